/*
 * Holds the length of each linear unit in meters: multiplying by a factor converts into meters and
 * dividing converts back. For example, 10 feet × 0.3048 = 3.048 meters, and the meter itself is
 * 1.0.
 */
namespace ESRI.ArcGIS.PE
{
  public class PeLinunitFactor
  {
    /// <summary>
    /// Fixed lengths of 150 km and 50 km, expressed in meters.
    /// </summary>
    public const double PE_U_KM150_FACTOR = 150000.0;

    public const double PE_U_KM50_FACTOR = 50000.0;

    public const double PE_U_CENTIMETER_FACTOR = 0.01;

    /// <summary>
    /// The chain is 66 feet: 66 × 0.3048 = 20.1168. Each variant below is 66 of the foot of the
    /// same name, e.g. 66 × 0.3047972654 = 20.1166195164 for Clarke.
    /// </summary>
    public const double PE_U_CHAIN_FACTOR = 20.1168;

    public const double PE_U_CHAIN_BENOIT_A_FACTOR = 20.1167824;
    public const double PE_U_CHAIN_BENOIT_B_FACTOR = 20.116782494375872;
    public const double PE_U_CHAIN_CLARKE_FACTOR = 20.1166195164;
    public const double PE_U_CHAIN_SEARS_FACTOR = 20.116765121552632;
    public const double PE_U_CHAIN_SEARS_1922_TRUNC_FACTOR = 20.116756;
    public const double PE_U_CHAIN_US_FACTOR = 20.11684023368047;

    public const double PE_U_DECIMETER_FACTOR = 0.1;

    /// <summary>
    /// The fathom is 6 feet: 6 × 0.3048 = 1.8288.
    /// </summary>
    public const double PE_U_FATHOM_FACTOR = 1.8288;

    public const double PE_U_FOOT_FACTOR = 0.3048;
    public const double PE_U_FOOT_1865_FACTOR = 0.30480083333333335;
    public const double PE_U_FOOT_BENOIT_A_FACTOR = 0.3047997333333333;
    public const double PE_U_FOOT_BENOIT_B_FACTOR = 0.30479973476327077;
    public const double PE_U_FOOT_BRITISH_1936_FACTOR = 0.3048007491;
    public const double PE_U_FOOT_CLARKE_FACTOR = 0.3047972654;
    public const double PE_U_FOOT_GOLD_COAST_FACTOR = 0.3047997101815088;
    public const double PE_U_FOOT_INDIAN_FACTOR = 0.30479951024814694;
    public const double PE_U_FOOT_INDIAN_1937_FACTOR = 0.30479841;
    public const double PE_U_FOOT_INDIAN_1962_FACTOR = 0.3047996;
    public const double PE_U_FOOT_INDIAN_1975_FACTOR = 0.3047995;
    public const double PE_U_FOOT_SEARS_FACTOR = 0.3047994715386762;
    public const double PE_U_FOOT_SEARS_1922_TRUNC_FACTOR = 0.30479933333333337;
    /// <summary>
    /// This foot is slightly longer than the 0.3048 m foot, and the US inch, mile, rod, chain, link
    /// and yard below are all built from it.
    /// </summary>
    public const double PE_U_FOOT_US_FACTOR = 0.30480060960121924;

    /// <summary>
    /// The inch is one twelfth of the matching foot, e.g. 0.3048 / 12 = 0.0254.
    /// </summary>
    public const double PE_U_INCH_FACTOR = 0.0254;
    public const double PE_U_INCH_US_FACTOR = 0.025400050800101603;

    public const double PE_U_KILOMETER_FACTOR = 1000.0;

    /// <summary>
    /// Each link is one hundredth of the chain of the same name: 20.1168 / 100 = 0.201168.
    /// </summary>
    public const double PE_U_LINK_FACTOR = 0.201168;
    public const double PE_U_LINK_BENOIT_A_FACTOR = 0.201167824;
    public const double PE_U_LINK_BENOIT_B_FACTOR = 0.2011678249437587;
    public const double PE_U_LINK_CLARKE_FACTOR = 0.201166195164;
    public const double PE_U_LINK_SEARS_FACTOR = 0.2011676512155263;
    public const double PE_U_LINK_SEARS_1922_TRUNC_FACTOR = 0.20116756;
    public const double PE_U_LINK_US_FACTOR = 0.2011684023368047;

    public const double PE_U_METER_FACTOR = 1.0;
    public const double PE_U_METER_GERMAN_FACTOR = 1.0000135965;
    public const double PE_U_MICROMETER_FACTOR = 1E-06;
    /// <summary>
    /// The US mile is 5280 US feet: 5280 × 0.30480060960121924 ≈ 1609.3472.
    /// </summary>
    public const double PE_U_MILE_US_FACTOR = 1609.3472186944375;

    public const double PE_U_MILLIMETER_FACTOR = 0.001;
    public const double PE_U_NANOMETER_FACTOR = 1E-09;
    public const double PE_U_NAUTICAL_MILE_FACTOR = 1852.0;
    public const double PE_U_NAUTICAL_MILE_UK_FACTOR = 1853.184;
    public const double PE_U_NAUTICAL_MILE_US_FACTOR = 1853.248;

    /// <summary>
    /// The DTP point is 1/72 of an inch: 0.0254 / 72 ≈ 0.000352778.
    /// </summary>
    public const double PE_U_DTP_POINT_FACTOR = 0.00035277777777777776;

    /// <summary>
    /// The rod is 16.5 feet: 16.5 × 0.3048 = 5.0292.
    /// </summary>
    public const double PE_U_ROD_FACTOR = 5.0292;
    public const double PE_U_ROD_US_FACTOR = 5.029210058420118;

    public const double PE_U_SMOOT_FACTOR = 1.7018;

    /// <summary>
    /// The statute mile is 5280 feet: 5280 × 0.3048 = 1609.344.
    /// </summary>
    public const double PE_U_MILE_STATUTE_FACTOR = 1609.344;

    public const double PE_U_VARA_TX_FACTOR = 0.8466683600033867;

    /// <summary>
    /// The yard is 3 feet: 3 × 0.3048 = 0.9144. Each variant below is three of the foot of the same
    /// name, e.g. 3 × 0.3047995 = 0.9143985 for Indian 1975.
    /// </summary>
    public const double PE_U_YARD_FACTOR = 0.9144;
    public const double PE_U_YARD_BENOIT_A_FACTOR = 0.9143992;
    public const double PE_U_YARD_BENOIT_B_FACTOR = 0.9143992042898124;
    public const double PE_U_YARD_CLARKE_FACTOR = 0.9143917962000001;
    public const double PE_U_YARD_INDIAN_FACTOR = 0.9143985307444408;
    public const double PE_U_YARD_INDIAN_1937_FACTOR = 0.91439523;
    public const double PE_U_YARD_INDIAN_1962_FACTOR = 0.9143988;
    public const double PE_U_YARD_INDIAN_1975_FACTOR = 0.9143985;
    public const double PE_U_YARD_SEARS_FACTOR = 0.9143984146160287;
    public const double PE_U_YARD_SEARS_1922_TRUNC_FACTOR = 0.914398;
    public const double PE_U_YARD_US_FACTOR = 0.9144018288036576;
  }
}
