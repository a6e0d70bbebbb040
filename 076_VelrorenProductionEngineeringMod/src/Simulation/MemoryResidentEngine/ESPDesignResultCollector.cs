using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// The base of the strategies that collect the engine's results of an ESP design sub-operation
    /// into its ESPDesignResult: each kind takes the system or profile results it needs; fluid and
    /// equipment results are not collected.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal abstract class ESPDesignResultCollector : IImplESPDesignResultProcessingStrategy
    {
        /// <summary>The result being filled.</summary>
        protected ESPDesignResult ESPDesignResult { get; private set; }

        public virtual void AddContext(ESPDesignResult context)
        {
            ESPDesignResult = context;
        }

        public abstract void AddSystemResult(int caseIndex, string resultName, string description, string variableKey, string unitMeasurement, double data);

        public abstract void AddProfileResult(int caseIndex, string resultName, string variableKey, string unitMeasurement, double[] values);

        public virtual void AddFluidResult(int caseIndex, string resultName, string direction, string unitMeasurement, double value)
        {
        }

        public virtual void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, double value)
        {
        }

        public virtual void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, int value)
        {
        }

        public virtual void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, bool value)
        {
        }

        public virtual void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, string value)
        {
        }
    }
}
