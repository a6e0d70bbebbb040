
/*
 * Holds one result value tagged with its case index, its equipment, a result name, a variable key
 * and a unit of measure. The constructor fills these fields and private setters keep them fixed
 * afterwards.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    public class ESPDesignEquipmentResultItem<T>
    {
        /// <summary>
        /// The generic T lets one holder carry numeric, text or other result types without
        /// conversion.
        /// </summary>
        public ESPDesignEquipmentResultItem(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string variableKey, string unitMeasurement, T value)
        {
            CaseIndex = caseIndex;
            EquipmentDescription = equipmentDescription;
            ResultName = resultName;
            VariableKey = variableKey;
            UnitMeasurement = unitMeasurement;
            Value = value;
        }

        public string PropertyName { get; private set; }

        public int CaseIndex { get; private set; }
        public IEquipmentDescription EquipmentDescription { get; private set; }
        public string ResultName { get; private set; }
        public string VariableKey { get; private set; }
        public string UnitMeasurement { get; private set; }
        public T Value { get; private set; }
    }
}
