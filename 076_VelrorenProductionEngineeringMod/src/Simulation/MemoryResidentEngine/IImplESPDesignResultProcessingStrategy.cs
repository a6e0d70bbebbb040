/*
 * Receives ESP design run outputs: an ESPDesignResult context, plus system, fluid, equipment and
 * profile values, each tagged with a case index, a result name and a unit string.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// The interface for collecting results from the esp design operations.
    /// </summary>
    public interface IImplESPDesignResultProcessingStrategy
    {
        void AddContext(ESPDesignResult context);

        void AddSystemResult(int caseIndex, string resultName, string description, string variableKey, string unitMeasurement, double data);

        void AddFluidResult(int caseIndex, string resultName, string direction, string unitMeasurement, double value);

        /// <summary>
        /// The four overloads differ only in the value type (double, int, bool or string), so the
        /// caller's argument type picks the overload.
        /// </summary>
        void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, double value);

        void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, int value);

        void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, bool value);

        void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, string value);

        /// <summary>
        /// A profile result carries a whole array of values for the case instead of one number.
        /// </summary>
        void AddProfileResult(int caseIndex, string resultName, string variableKey, string unitMeasurement, double[] value);
    }
}
