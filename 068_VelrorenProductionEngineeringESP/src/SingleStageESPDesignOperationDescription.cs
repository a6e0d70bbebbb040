/*
 * Describes a pump for design runs with a fixed stage count that comes from the constructor, 1 by
 * default, not from the operation. Its operating frequency is the design frequency, and its
 * operating speed equals its base speed, so OperatingSpeed divided by BaseSpeed is 1 whenever
 * BaseSpeed is a nonzero number.
 */
namespace Velroren.Production.Engineering.ESPDesign
{
    using System.Collections.Generic;
    using Model.StandardDomain;
    using Model.StandardDomain.Simulation.MemoryResidentEngine;

    internal class SingleStageESPDesignOperationDescription : ESPDesignOperationDescription
    {
        #region Fields

        private readonly ESPDesignOperation _operation;
        private readonly int _numberOfStages;

        #endregion

        #region Constructors and Destructors

        public SingleStageESPDesignOperationDescription(ESPDesignOperation operation, int numberOfStages = 1)
            : base(operation)
        {
            _operation = operation;
            _numberOfStages = numberOfStages;

            // The sub-code map is created empty before SetWellString runs.
            MainSubCodes = new Dictionary<string, string>();

            SetWellString();
        }

        #endregion

        public override double NumberStages
        {
            get { return _numberOfStages; }
        }

        /// <summary>
        /// The main frequency comes from the pump operating frequency, while OperatingFrequency
        /// below comes from the design frequency.
        /// </summary>
        public override double MainOperatingFrequency
        {
            get { return _operation.PumpOperatingFrequency; }
        }

        public override double OperatingFrequency
        {
            get { return _operation.DesignFrequency; }
        }


        public override int BaseStages
        {
            get { return _operation.PumpCatalogData.BaseStages; }
        }

        public override double OperatingSpeed
        {
            get { return BaseSpeed; }
        }
    }
}
