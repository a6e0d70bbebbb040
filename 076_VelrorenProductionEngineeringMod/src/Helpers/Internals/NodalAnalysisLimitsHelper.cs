/*
 * Maps the flow-rate kind chosen in a NodalAnalysisLimits (gas, liquid or mass) to a unit label,
 * that kind's maximum rate and a fixed small minimum. Each of the three properties branches on
 * MaxFlowRateType and throws InvalidDataException for any other value. The minimums are 0.00001 in
 * the converter's input unit, converted to SI once when the type is first used.
 */
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals
{
    class NodalAnalysisLimitsHelper
    {
        /// <summary>
        /// Every property reads MaxFlowRateType and the rates from here on each access rather than
        /// caching them.
        /// </summary>
        NodalAnalysisLimits limits;

        public NodalAnalysisLimitsHelper(NodalAnalysisLimits limits)
        {
            this.limits = limits;
        }

        /// <summary>
        /// Returns a label string for the selected kind; the kind's rate value itself comes from
        /// MaxRateValue.
        /// </summary>
        public string MaxRateMeasurement
        {
            get
            {
                if (limits.MaxFlowRateType == FlowRateType.GasFlowRate)
                {
                    return "MS3";
                }
                else if (limits.MaxFlowRateType == FlowRateType.LiquidFlowRate)
                {
                    return "MSTD";
                }
                else if (limits.MaxFlowRateType == FlowRateType.MassFlowRate)
                {
                    return "KG/hr";
                }
                else
                {
                    throw new InvalidDataException("Model not recognized");
                }
            }
        }

        /// <summary>
        /// Static initialisers run once, using whichever converter the factory returns at that
        /// moment, so a later change of converter does not update these values.
        /// </summary>
        private static double _minLiquidLimit = ModelUnitConverterFactory.UnitConverter.LiquidFlowrateToSI(0.00001);
        private static double _minGasLimit = ModelUnitConverterFactory.UnitConverter.GasFlowrateToSI(0.00001);
        private static double _minMassLimit = ModelUnitConverterFactory.UnitConverter.MassFlowrateToSI(0.00001);

        /// <summary>
        /// Returns only the maximum for the selected kind and ignores the other two stored rates.
        /// </summary>
        public double MaxRateValue
        {
            get
            {
                if (limits.MaxFlowRateType == FlowRateType.GasFlowRate)
                {
                    return limits.MaxGasRate;
                }
                else if (limits.MaxFlowRateType == FlowRateType.LiquidFlowRate)
                {
                    return limits.MaxLiquidRate;
                }
                else if (limits.MaxFlowRateType == FlowRateType.MassFlowRate)
                {
                    return limits.MaxMassRate;
                }
                else
                {
                    throw new InvalidDataException("Model not recognized");
                }
            }
        }

        /// <summary>
        /// Pairs with MaxRateValue through the same MaxFlowRateType switch, so the minimum and
        /// maximum always refer to the same kind.
        /// </summary>
        public double MinRateValue
        {
            get
            {
                if (limits.MaxFlowRateType == FlowRateType.GasFlowRate)
                {
                    return _minGasLimit;
                }
                else if (limits.MaxFlowRateType == FlowRateType.LiquidFlowRate)
                {
                    return _minLiquidLimit;
                }
                else if (limits.MaxFlowRateType == FlowRateType.MassFlowRate)
                {
                    return _minMassLimit;
                }
                else
                {
                    throw new InvalidDataException("Model not recognized");
                }
            }
        }
    }
}
