// Written for the build: private constants and fields that these classes use and do not declare.
// A constant holds its own name (the names of the Seabed model are hidden); a field is typed by
// the values assigned to it.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    partial class ExpanderEquipmentWriter
    {
        private const string KeywordNoSubcode = "KeywordNoSubcode";
    }

    partial class GenericEquipmentEquipmentWriter
    {
        private const string KeywordNoSubcode = "KeywordNoSubcode";
        private const string KeywordNoSubcodeEnding = "KeywordNoSubcodeEnding";
        private const string KeywordNoSubcodeJoinedByComma = "KeywordNoSubcodeJoinedByComma";
    }

    partial class GenericPumpEquipmentWriter
    {
        private const string MASTER_SUBCODE_KEYWORD = "MASTER_SUBCODE_KEYWORD";
        private const string MASTER_SUBCODE_KEYWORD_CURVE_SPEED = "MASTER_SUBCODE_KEYWORD_CURVE_SPEED";
        private const string MASTER_SUBCODE_KEYWORD_CURVE_STAGES = "MASTER_SUBCODE_KEYWORD_CURVE_STAGES";
        private const string MASTER_SUBCODE_KEYWORD_DELTAP = "MASTER_SUBCODE_KEYWORD_DELTAP";
        private const string MASTER_SUBCODE_KEYWORD_EFFICIENCY = "MASTER_SUBCODE_KEYWORD_EFFICIENCY";
        private const string MASTER_SUBCODE_KEYWORD_POWER = "MASTER_SUBCODE_KEYWORD_POWER";
        private const string MASTER_SUBCODE_KEYWORD_RATIO = "MASTER_SUBCODE_KEYWORD_RATIO";
        private const string PROP_EFFICIENCY = "PROP_EFFICIENCY";
        private const string PROP_EFFICIENCY_UNIT = "PROP_EFFICIENCY_UNIT";
        private const string PROP_NB_STAGE = "PROP_NB_STAGE";
        private const string PROP_NB_STAGE_UNIT = "PROP_NB_STAGE_UNIT";
        private const string PROP_POWER = "PROP_POWER";
        private const string PROP_POWER_UNIT = "PROP_POWER_UNIT";
        private const string PROP_PRESSURE = "PROP_PRESSURE";
        private const string PROP_PRESSURE_DIFFERENTIAL = "PROP_PRESSURE_DIFFERENTIAL";
        private const string PROP_PRESSURE_DIFFERENTIAL_UNIT = "PROP_PRESSURE_DIFFERENTIAL_UNIT";
        private const string PROP_PRESSURE_RATIO = "PROP_PRESSURE_RATIO";
        private const string PROP_PRESSURE_UNIT = "PROP_PRESSURE_UNIT";
        private const string PROP_SPEED = "PROP_SPEED";
        private const string PROP_SPEED_UNIT = "PROP_SPEED_UNIT";
    }

    partial class HeatExchangerEquipmentWriter
    {
        private const string MASTER_SUBCODE_KEYWORD_DELTA_PRESS = "MASTER_SUBCODE_KEYWORD_DELTA_PRESS";
        private const string MASTER_SUBCODE_KEYWORD_DELTA_TEMP = "MASTER_SUBCODE_KEYWORD_DELTA_TEMP";
        private const string MASTER_SUBCODE_KEYWORD_DUTY_UNIT = "MASTER_SUBCODE_KEYWORD_DUTY_UNIT";
        private const string MASTER_SUBCODE_KEYWORD_PRESS = "MASTER_SUBCODE_KEYWORD_PRESS";
        private const string MASTER_SUBCODE_KEYWORD_TEMP = "MASTER_SUBCODE_KEYWORD_TEMP";
        private const string PROP_DUTY_PLAIN_TEXT = "PROP_DUTY_PLAIN_TEXT";
        private const string PROP_DUTY_UNIT = "PROP_DUTY_UNIT";
        private const string PROP_PRESSURE = "PROP_PRESSURE";
        private const string PROP_PRESSURE_DIFFERENTIAL = "PROP_PRESSURE_DIFFERENTIAL";
        private const string PROP_PRESSURE_DIFFERENTIAL_UNIT = "PROP_PRESSURE_DIFFERENTIAL_UNIT";
        private const string PROP_PRESSURE_UNIT = "PROP_PRESSURE_UNIT";
        private const string PROP_TEMPERATURE = "PROP_TEMPERATURE";
        private const string PROP_TEMPERATURE_DIFFERENTIAL = "PROP_TEMPERATURE_DIFFERENTIAL";
        private const string PROP_TEMPERATURE_DIFFERENTIAL_UNIT = "PROP_TEMPERATURE_DIFFERENTIAL_UNIT";
        private const string PROP_TEMPERATURE_UNIT = "PROP_TEMPERATURE_UNIT";
    }

    partial class MultiplierAdderEquipmentWriter
    {
        private const string MASTER_SUBCODE_KEYWORD_FACTOR = "MASTER_SUBCODE_KEYWORD_FACTOR";
        private const string MASTER_SUBCODE_KEYWORD_QG = "MASTER_SUBCODE_KEYWORD_QG";
        private const string MASTER_SUBCODE_KEYWORD_QM = "MASTER_SUBCODE_KEYWORD_QM";
        private const string MASTER_SUBCODE_KEYWORD_QO = "MASTER_SUBCODE_KEYWORD_QO";
        private const string PROP_GAS_FLOW_RATE_UNIT = "PROP_GAS_FLOW_RATE_UNIT";
        private const string PROP_GAS_MASS_FLOW_RATE = "PROP_GAS_MASS_FLOW_RATE";
        private const string PROP_LIQUIDMASS_FLOW_RATE = "PROP_LIQUIDMASS_FLOW_RATE";
        private const string PROP_LIQUID_FLOW_RATE_UNIT = "PROP_LIQUID_FLOW_RATE_UNIT";
        private const string PROP_MASS_FLOW_RATE = "PROP_MASS_FLOW_RATE";
        private const string PROP_MASS_FLOW_RATE_UNIT = "PROP_MASS_FLOW_RATE_UNIT";
        private const string PROP_SCALER = "PROP_SCALER";
    }

    partial class SinglephaseSeparatorEquipmentWriter
    {
        private const string MASTER_SUBCODE_KEYWORD_EFFICIENCY = "MASTER_SUBCODE_KEYWORD_EFFICIENCY";
        private const string PROP_EFFICIENCY = "PROP_EFFICIENCY";
        private const string PROP_EFFICIENCY_UNIT = "PROP_EFFICIENCY_UNIT";
        private const string SEPARATOR_UID_KEYWORD = "SEPARATOR_UID_KEYWORD";
    }

    partial class TwoPhaseSeparatorEquipmentWriter
    {
        private const string MASTER_SUBCODE_KEYWORD_EFFICIENCY = "MASTER_SUBCODE_KEYWORD_EFFICIENCY";
        private const string PROP_EFFICIENCY = "PROP_EFFICIENCY";
        private const string PROP_EFFICIENCY_UNIT = "PROP_EFFICIENCY_UNIT";
        private const string PROP_LIQUID_UID = "PROP_LIQUID_UID";
        private const string PROP_WATER_UID = "PROP_WATER_UID";
    }
}
