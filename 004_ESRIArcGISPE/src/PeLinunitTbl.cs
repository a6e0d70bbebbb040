/*
 * Maps each linear unit code to a name and the factor that turns one of that unit into meters, so
 * Meter is 1. The factors follow known unit relations. Foot is 0.3048, and a Chain of 66 feet is
 * 66 times 0.3048, or 20.1168. A Link is a hundredth of that, 0.201168. Statute_Mile is 5280 feet,
 * or 1609.344.
 */
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE
{
    /**
     * Linear Units Table
     */
    internal class PeLinunitTbl 
    {
        /// <summary>
        /// Rows up to Yard_US are ordered by name. The last five repeat the names and factors of
        /// Yard, Chain, Link, Centimeter and Millimeter under separate _ALT code constants, so the
        /// name column alone does not tell those rows apart. The US survey entries scale by
        /// 1200/3937: Foot_US is 0.30480060960121924 and Mile_US is 5280 of those,
        /// 1609.3472186944375.
        /// </summary>
        static internal PeUnitTblEntry[] list = new PeUnitTblEntry[]
        { new PeUnitTblEntry(PeUnit.UNIT_LIN_150_Kilomete,"150_Kilometers",150000),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_50_Kilometers,"50_Kilometers",50000),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Centimeter,"Centimeter",0.01),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Chain,"Chain",20.1168),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Chain_Benoit_1895_A,"Chain_Benoit_1895_A",20.1167824),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_CHAIN_BENOIT_1895_B,"Chain_Benoit_1895_B",20.116782494375872),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_CHAIN_CLARKE,"Chain_Clarke",20.1166195164),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_CHAIN_SEARS,"Chain_Sears",20.116765121552632),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_CHAIN_SEARS_1922_TRUNC,"Chain_Sears_1922_Truncated",20.116756),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Chain_US,"Chain_US",20.11684023368047),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_DECIMETER,"Decimeter",0.1),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Fathom,"Fathom",1.8288),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_FOOT,"Foot",0.3048),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_FOOT_1865,"Foot_1865",0.30480083333333335),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Foot_Benoit_1895_A,"Foot_Benoit_1895_A",0.3047997333333333),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_FOOT_BENOIT_1895_B,"Foot_Benoit_1895_B",0.30479973476327077),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Foot_British,"Foot_British_1936",0.3048007491),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_FOOT_CLARKE,"Foot_Clarke",0.3047972654),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Foot_Gold_Coast, "Foot_Gold_Coast", 0.3047997101815088),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_INDIAN_FOOT,"Foot_Indian",0.30479951024814694),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_INDIAN_FOOT_1937,"Foot_Indian_1937",0.30479841),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_INDIAN_FOOT_1962,"Foot_Indian_1962",0.3047996),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_INDIAN_FOOT_1975,"Foot_Indian_1975",0.3047995),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_FOOT_SEARS,"Foot_Sears",0.3047994715386762),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_FOOT_SEARS_1922_TRUNC,"Foot_Sears_1922_Truncated",0.30479933333333337),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Foot_US,"Foot_US",0.30480060960121924),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_INCH,"Inch",0.0254),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_INCH_US,"Inch_US",0.025400050800101603),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Kilometer,"Kilometer",1000),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_LINK,"Link",0.201168),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Link_Benoit_1895_A,"Link_Benoit_1895_A",0.201167824),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_LINK_BENOIT_1895_B,"Link_Benoit_1895_B",0.2011678249437587),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_LINK_CLARKE,"Link_Clarke",0.201166195164),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_LINK_SEARS,"Link_Sears",0.2011676512155263),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_LINK_SEARS_1922_TRUNC,"Link_Sears_1922_Truncated",0.20116756),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Link_US,"Link_US",0.2011684023368047),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Meter,"Meter",1),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Meter_German,"Meter_German",1.0000135965),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_MICROMETER,"Micrometer",0.000001),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_MILE_US,"Mile_US",1609.3472186944375),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Millimeter,"Millimeter",0.001),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_NANOMETER,"Nanometer",0.000000001),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Nautical_Mile,"Nautical_Mile",1852),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_NAUTICAL_MILE_UK,"Nautical_Mile_UK",1853.184),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_NAUTICAL_MILE_US,"Nautical_Mile_US",1853.248),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Point,"Point",0.00035277777777777776),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_ROD,"Rod",5.0292),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_ROD_US,"Rod_US",5.029210058420118),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Smoot,"Smoot",1.7018),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Statute_Mile,"Statute_Mile",1609.344),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_VARA_TX,"Vara_TX",0.8466683600033867),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Yard,"Yard",0.9144),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Yard_Benoit_1895_A,"Yard_Benoit_1895_A",0.9143992),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_YARD_BENOIT_1895_B,"Yard_Benoit_1895_B",0.9143992042898124),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_YARD_CLARKE,"Yard_Clarke",0.9143917962000001),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_INDIAN_YARD,"Yard_Indian",0.9143985307444408),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_INDIAN_YARD_1937,"Yard_Indian_1937",0.91439523),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_INDIAN_YARD_1962,"Yard_Indian_1962",0.9143988),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_INDIAN_YARD_1975,"Yard_Indian_1975",0.9143985),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_YARD_SEARS,"Yard_Sears",0.9143984146160287),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_YARD_SEARS_1922_TRUNC,"Yard_Sears_1922_Truncated",0.914398),
          new PeUnitTblEntry(PeUnit.UNIT_LIN_Yard_US, "Yard_US", 0.9144018288036576),

          /*YARD*/
          new PeUnitTblEntry(PeUnit.UNIT_LIN_YARD_ALT,"Yard",0.9144),
          /*CHAIN*/
          new PeUnitTblEntry(PeUnit.UNIT_LIN_CHAIN_ALT,"Chain",20.1168),
          /*LINK*/
          new PeUnitTblEntry(PeUnit.UNIT_LIN_LINK_ALT,"Link",0.201168),
          /*CENTIMETER*/
          new PeUnitTblEntry(PeUnit.UNIT_LIN_CENTIMETER_ALT,"Centimeter",0.01),
          /*MILLIMETER*/
          new PeUnitTblEntry (PeUnit.UNIT_LIN_MILLIMETER_ALT,"Millimeter",0.001)
        };
    }
}
