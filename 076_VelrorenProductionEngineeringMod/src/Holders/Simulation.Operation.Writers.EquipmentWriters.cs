// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    // Used in ExpanderEquipmentWriter.cs, FlowControlValveEquipmentWriter.cs, GenericEquipmentEquipmentWriter.cs.
    internal static partial class EngineKeyword
    {
        internal const string CRITSIZE = "CRITSIZE";
        internal const string DISCHARGE_TEMP = "DISCHARGE_TEMP";
        internal const string DUTY = "DUTY";
        internal const string EC = "EC";
        internal const string EFFICIENCY = "EFFICIENCY";
        internal const string GASCOEFF = "GASCOEFF";
        internal const string GAS_COEFF = "GAS_COEFF";
        internal const string LIQCOEFF = "LIQCOEFF";
        internal const string LIQ_COEFF = "LIQ_COEFF";
        internal const string MAX_GAS_RATE = "MAX_GAS_RATE";
        internal const string MAX_LIQ_RATE = "MAX_LIQ_RATE";
        internal const string MAX_MASS_FLOW = "MAX_MASS_FLOW";
        internal const string MAX_WATER_RATE = "MAX_WATER_RATE";
        internal const string OPEN_AREA = "OPEN_AREA";
        internal const string PORT = "PORT";
        internal const string PORTSIZE = "PORTSIZE";
        internal const string PORT_DIAM = "PORT_DIAM";
        internal const string POSITION = "POSITION";
        internal const string PRESSURE = "PRESSURE";
        internal const string PRESS_DROP = "PRESS_DROP";
        internal const string PRESS_RATIO = "PRESS_RATIO";
        internal const string SUB_CRIT_TBLU = "SUB_CRIT_TBLU";
        internal const string TEMP_DROP = "TEMP_DROP";
    }

    // Used in ExpanderEquipmentWriter.cs, FlowControlValveEquipmentWriter.cs, GenericEquipmentEquipmentWriter.cs.
    internal static partial class EngineUnit
    {
        internal const string Dimensionless = "Dimensionless";
        internal const string Efficient = "Efficient";
        internal const string GasVolumePerTime = "GasVolumePerTime";
        internal const string Mass = "Mass";
        internal const string MassVolumePerTime = "MassVolumePerTime";
        internal const string OpeningArea = "OpeningArea";
        internal const string OperatingSpeed = "OperatingSpeed";
        internal const string Power = "Power";
        internal const string Pressure = "Pressure";
        internal const string PressureDrop = "PressureDrop";
        internal const string TemperatureDrop = "TemperatureDrop";
        internal const string TemperatureFarenheit = "TemperatureFarenheit";
    }

    // Used in FlowControlValveEquipmentWriter.cs.
    internal static partial class Flag
    {
        internal const string FALSE = "FALSE";
    }

    // Used in BaseEquipmentWriter.cs, CompressorEquipmentWriter.cs.
    internal static partial class UnitHelper
    {
        internal const string Fraction100 = "Fraction100";
        internal const string GasFlowrate = "GasFlowrate";
        internal const string Power = "Power";
        internal const string SmallPressure = "SmallPressure";
        internal const string SmallPressureDifferential = "SmallPressureDifferential";
        internal const string SmallTemperature = "SmallTemperature";
        internal const string Speed = "Speed";
    }
}
