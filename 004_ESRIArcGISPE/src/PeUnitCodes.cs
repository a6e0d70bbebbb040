namespace ESRI.ArcGIS.PE
{
    public partial class PeUnit
    {
        // Codes of the units in the unit tables (PeLinunitTbl, PeAngunitTbl), as the definition
        // tables PeDBbuiltinLinunitDef and PeDBbuiltinAngunitDef give them.
        internal const int UNIT_LIN_150_Kilomete = 109031; // 150_Kilometers
        internal const int UNIT_LIN_50_Kilometers = 109030; // 50_Kilometers
        internal const int UNIT_LIN_Centimeter = 1033; // Centimeter
        internal const int UNIT_LIN_Chain = 9097; // Chain
        internal const int UNIT_LIN_Chain_Benoit_1895_A = 9052; // Chain_Benoit_1895_A
        internal const int UNIT_LIN_CHAIN_BENOIT_1895_B = 9062; // Chain_Benoit_1895_B
        internal const int UNIT_LIN_CHAIN_CLARKE = 9038; // Chain_Clarke
        internal const int UNIT_LIN_CHAIN_SEARS = 9042; // Chain_Sears
        internal const int UNIT_LIN_CHAIN_SEARS_1922_TRUNC = 9301; // Chain_Sears_1922_Truncated
        internal const int UNIT_LIN_Chain_US = 9033; // Chain_US
        internal const int UNIT_LIN_DECIMETER = 109005; // Decimeter
        internal const int UNIT_LIN_Fathom = 9014; // Fathom
        internal const int UNIT_LIN_FOOT = 9002; // Foot
        internal const int UNIT_LIN_FOOT_1865 = 9070; // Foot_1865
        internal const int UNIT_LIN_Foot_Benoit_1895_A = 9051; // Foot_Benoit_1895_A
        internal const int UNIT_LIN_FOOT_BENOIT_1895_B = 9061; // Foot_Benoit_1895_B
        internal const int UNIT_LIN_Foot_British = 9095; // Foot_British_1936
        internal const int UNIT_LIN_FOOT_CLARKE = 9005; // Foot_Clarke
        internal const int UNIT_LIN_Foot_Gold_Coast = 9094; // Foot_Gold_Coast
        internal const int UNIT_LIN_INDIAN_FOOT = 9080; // Foot_Indian
        internal const int UNIT_LIN_INDIAN_FOOT_1937 = 9081; // Foot_Indian_1937
        internal const int UNIT_LIN_INDIAN_FOOT_1962 = 9082; // Foot_Indian_1962
        internal const int UNIT_LIN_INDIAN_FOOT_1975 = 9083; // Foot_Indian_1975
        internal const int UNIT_LIN_FOOT_SEARS = 9041; // Foot_Sears
        internal const int UNIT_LIN_FOOT_SEARS_1922_TRUNC = 9300; // Foot_Sears_1922_Truncated
        internal const int UNIT_LIN_Foot_US = 9003; // Foot_US
        internal const int UNIT_LIN_INCH = 109008; // Inch
        internal const int UNIT_LIN_INCH_US = 109009; // Inch_US
        internal const int UNIT_LIN_Kilometer = 9036; // Kilometer
        internal const int UNIT_LIN_LINK = 9098; // Link
        internal const int UNIT_LIN_Link_Benoit_1895_A = 9053; // Link_Benoit_1895_A
        internal const int UNIT_LIN_LINK_BENOIT_1895_B = 9063; // Link_Benoit_1895_B
        internal const int UNIT_LIN_LINK_CLARKE = 9039; // Link_Clarke
        internal const int UNIT_LIN_LINK_SEARS = 9043; // Link_Sears
        internal const int UNIT_LIN_LINK_SEARS_1922_TRUNC = 9302; // Link_Sears_1922_Truncated
        internal const int UNIT_LIN_Link_US = 9034; // Link_US
        internal const int UNIT_LIN_Meter = 9001; // Meter
        internal const int UNIT_LIN_Meter_German = 9031; // Meter_German
        internal const int UNIT_LIN_MICROMETER = 109017; // Micrometer
        internal const int UNIT_LIN_MILE_US = 9035; // Mile_US
        internal const int UNIT_LIN_Millimeter = 1025; // Millimeter
        internal const int UNIT_LIN_NANOMETER = 109018; // Nanometer
        internal const int UNIT_LIN_Nautical_Mile = 9030; // Nautical_Mile
        internal const int UNIT_LIN_NAUTICAL_MILE_UK = 109013; // Nautical_Mile_UK
        internal const int UNIT_LIN_NAUTICAL_MILE_US = 109012; // Nautical_Mile_US
        internal const int UNIT_LIN_Point = 109016; // Point
        internal const int UNIT_LIN_ROD = 109010; // Rod
        internal const int UNIT_LIN_ROD_US = 109011; // Rod_US
        internal const int UNIT_LIN_Smoot = 109014; // Smoot
        internal const int UNIT_LIN_Statute_Mile = 9093; // Statute_Mile
        internal const int UNIT_LIN_VARA_TX = 109015; // Vara_TX
        internal const int UNIT_LIN_Yard = 9096; // Yard
        internal const int UNIT_LIN_Yard_Benoit_1895_A = 9050; // Yard_Benoit_1895_A
        internal const int UNIT_LIN_YARD_BENOIT_1895_B = 9060; // Yard_Benoit_1895_B
        internal const int UNIT_LIN_YARD_CLARKE = 9037; // Yard_Clarke
        internal const int UNIT_LIN_INDIAN_YARD = 9084; // Yard_Indian
        internal const int UNIT_LIN_INDIAN_YARD_1937 = 9085; // Yard_Indian_1937
        internal const int UNIT_LIN_INDIAN_YARD_1962 = 9086; // Yard_Indian_1962
        internal const int UNIT_LIN_INDIAN_YARD_1975 = 9087; // Yard_Indian_1975
        internal const int UNIT_LIN_YARD_SEARS = 9040; // Yard_Sears
        internal const int UNIT_LIN_YARD_SEARS_1922_TRUNC = 9099; // Yard_Sears_1922_Truncated
        internal const int UNIT_LIN_Yard_US = 109002; // Yard_US
        internal const int UNIT_LIN_YARD_ALT = 9096; // Yard
        internal const int UNIT_LIN_CHAIN_ALT = 9097; // Chain
        internal const int UNIT_LIN_LINK_ALT = 9098; // Link
        internal const int UNIT_LIN_CENTIMETER_ALT = 1033; // Centimeter
        internal const int UNIT_LIN_MILLIMETER_ALT = 1025; // Millimeter
        internal const int UNIT_ANG_ARC_MINUTE = 9103; // Arcminute
        internal const int UNIT_ANG_ARC_SECOND = 9104; // Arcsecond
        internal const int UNIT_ANG_DEGREE = 9102; // Degree
        internal const int UNIT_ANG_GON = 9106; // Gon
        internal const int UNIT_ANG_Grad = 9105; // Grad
        internal const int UNIT_ANG_MICRORADIAN = 9109; // Microradian
        internal const int UNIT_ANG_MIL_6400 = 9114; // Mil_6400
        internal const int UNIT_ANG_MILLIARC_SECOND = 1031; // Milliarcsecond
        internal const int UNIT_ANG_CENTESIMAL_MINUTE = 9112; // Minute_Centesimal
        internal const int UNIT_ANG_RADIAN = 9101; // Radian
        internal const int UNIT_ANG_CENTESIMAL_SECOND = 9113; // Second_Centesimal
    }
}
