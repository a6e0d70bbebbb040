/*
 * Declares public integer codes that name vertical transformations, one constant per code, for
 * callers to pass around and compare. Both type aliases resolve to System.Int32, so the class
 * holds values only and has no behaviour. Because the members are public const, their values are
 * compiled into each assembly that uses them, and a changed value reaches such callers only once
 * they are rebuilt.
 */
#pragma warning disable 1591

namespace ESRI.ArcGIS.PE
{
using System;


using pe_verttran_code = System.Int32;
using pe_transform_code = System.Int32;

/// <summary>
/// 
/// class PeVerttranDefs
/// 
/// </summary>
public class PeVerttranDefs 
{

	/// <summary>
	/// Codes 4441 through 4453 form one unbroken run that shares the NZVD2009 source, and each of
	/// these names ends in _1.
	/// </summary>
	public const pe_verttran_code PE_VT_NZVD2009_TO_ONE_TREE_POINT_1 = 4441;
	public const pe_verttran_code PE_VT_NZVD2009_TO_AUCKLAND_1 = 4442;
	public const pe_verttran_code PE_VT_NZVD2009_TO_MOTURIKI_1 = 4443;
	public const pe_verttran_code PE_VT_NZVD2009_TO_NELSON_1 = 4444;
	public const pe_verttran_code PE_VT_NZVD2009_TO_GISBORNE_1 = 4445;
	public const pe_verttran_code PE_VT_NZVD2009_TO_NAPIER_1 = 4446;
	public const pe_verttran_code PE_VT_NZVD2009_TO_TARANAKI_1 = 4447;
	public const pe_verttran_code PE_VT_NZVD2009_TO_WELLINGTON_1 = 4448;
	public const pe_verttran_code PE_VT_NZVD2009_TO_LYTTLETON_1 = 4449;
	public const pe_verttran_code PE_VT_NZVD2009_TO_DUNEDIN_1 = 4450;
	public const pe_verttran_code PE_VT_NZVD2009_TO_BLUFF_1 = 4451;
	public const pe_verttran_code PE_VT_NZVD2009_TO_STEWART_ISLAND_1 = 4452;
	public const pe_verttran_code PE_VT_NZVD2009_TO_DUNEDIN_BLUFF_1960_1 = 4453;
	/// <summary>
	/// From 5196 upward the values are not contiguous (5213 is followed by 5215, for instance), so
	/// treat them as distinct identifiers and never as a dense range to loop over or to index into
	/// an array by offset.
	/// </summary>
	public const pe_verttran_code PE_VT_HVRS_1971_HT_TO_EVRS_2000_HT_1 = 5196;
	public const pe_verttran_code PE_VT_HVRS_1971_HT_TO_EVRF_2007_HT_1 = 5197;
	public const pe_verttran_code PE_VT_OOSTENDE_HT_TO_EVRS_2000_HT_1 = 5198;
	public const pe_verttran_code PE_VT_OOSTENDE_HT_TO_EVRF_2007_HT_1 = 5199;
	public const pe_verttran_code PE_VT_BALTIC_1982_HT_TO_EVRF_2007_HT_1 = 5200;
	/// <summary>
	/// The trailing number tells variants of one source and target pair apart and does not follow
	/// value order: BALTIC_HT_TO_EVRS_2000_HT_4 is 5201 and _5 is 5209, yet _1 is 5436. A lookup
	/// must therefore go by the full name, not by sorting values.
	/// </summary>
	public const pe_verttran_code PE_VT_BALTIC_HT_TO_EVRS_2000_HT_4 = 5201;
	public const pe_verttran_code PE_VT_BALTIC_HT_TO_EVRF_2007_HT_1 = 5202;
	public const pe_verttran_code PE_VT_BALTIC_HT_TO_EVRF_2007_HT_2 = 5203;
	public const pe_verttran_code PE_VT_BALTIC_HT_TO_EVRF_2007_HT_3 = 5204;
	public const pe_verttran_code PE_VT_CONSTANTA_HT_TO_EVRS_2000_HT_1 = 5205;
	public const pe_verttran_code PE_VT_CONSTANTA_HT_TO_EVRF_2007_HT_1 = 5206;
	public const pe_verttran_code PE_VT_LN_1902_HT_TO_EVRF_2007_HT_1 = 5207;
	public const pe_verttran_code PE_VT_RH2000_HT_TO_EVRF_2007_HT_1 = 5208;
	public const pe_verttran_code PE_VT_BALTIC_HT_TO_EVRS_2000_HT_5 = 5209;
	public const pe_verttran_code PE_VT_BALTIC_HT_TO_EVRF_2007_HT_4 = 5210;
	public const pe_verttran_code PE_VT_DHHN92_HT_TO_EVRF_2007_HT_1 = 5211;
	public const pe_verttran_code PE_VT_DHHN85_HT_TO_EVRF_2007_HT_1 = 5212;
	public const pe_verttran_code PE_VT_GENOA_HT_TO_EVRS_2000_HT_1 = 5213;
	public const pe_verttran_code PE_VT_GENOA_HT_TO_EVRF_2007_HT_1 = 5215;
	public const pe_verttran_code PE_VT_GENOA_HT_TO_EVRS_2000_HT_2 = 5216;
	public const pe_verttran_code PE_VT_GENOA_HT_TO_EVRF_2007_HT_2 = 5217;
	public const pe_verttran_code PE_VT_BALTIC_TO_CASPIAN_1 = 5400;
	public const pe_verttran_code PE_VT_BALTIC_TO_AIOC95_DEPTH_1 = 5402;
	public const pe_verttran_code PE_VT_AIOC95_DEPTH_TO_CASPIAN_1 = 5403;
	public const pe_verttran_code PE_VT_BALTIC_TO_BLACK_SEA_1 = 5404;
	public const pe_verttran_code PE_VT_HONG_KONG_PRINCIPAL_TO_HONG_KONG_CHART_1 = 5405;
	public const pe_verttran_code PE_VT_BELFAST_TO_MALIN_HEAD_1 = 5406;
	public const pe_verttran_code PE_VT_POOLBEG_TO_MALIN_HEAD_1 = 5407;
	public const pe_verttran_code PE_VT_POOLBEG_TO_BELFAST_1 = 5408;
	/// <summary>
	/// These three NAD27 variants take consecutive values 5409, 5410 and 5411, while the ECW
	/// variant of the same pair sits at 110009, so grouping by numeric range would split them.
	/// </summary>
	public const pe_verttran_code PE_VT_NGVD29_TO_NAVD88_NAD27_1_WEST = 5409;
	public const pe_verttran_code PE_VT_NGVD29_TO_NAVD88_NAD27_2_CENTRAL = 5410;
	public const pe_verttran_code PE_VT_NGVD29_TO_NAVD88_NAD27_3_EAST = 5411;
	public const pe_verttran_code PE_VT_KOC_CD_TO_KUWAIT_PWD_1 = 5412;
	public const pe_verttran_code PE_VT_KOC_CD_TO_KOC_WD_1 = 5413;
	public const pe_verttran_code PE_VT_KOC_WD_TO_KUWAIT_PWD_1 = 5414;
	public const pe_verttran_code PE_VT_GHA_TO_EVRS_2000_1 = 5415;
	public const pe_verttran_code PE_VT_BALTIC_1982_TO_EVRS_2000_1 = 5416;
	public const pe_verttran_code PE_VT_DNN_TO_EVRS_2000_1 = 5417;
	public const pe_verttran_code PE_VT_BALTIC_TO_EVRS_2000_1 = 5418;
	public const pe_verttran_code PE_VT_NGF_IGN69_TO_EVRS_2000_1 = 5419;
	public const pe_verttran_code PE_VT_DHHN92_TO_EVRS_2000_1 = 5420;
	public const pe_verttran_code PE_VT_DHHN85_TO_EVRS_2000_1 = 5421;
	public const pe_verttran_code PE_VT_SNN76_TO_EVRS_2000_1 = 5422;
	public const pe_verttran_code PE_VT_EOMA_1980_TO_EVRS_2000_1 = 5424;
	public const pe_verttran_code PE_VT_NAP_TO_EVRS_2000_1 = 5425;
	public const pe_verttran_code PE_VT_NN54_TO_EVRS_2000_1 = 5426;
	public const pe_verttran_code PE_VT_CASCAIS_TO_EVRS_2000_1 = 5427;
	public const pe_verttran_code PE_VT_NVN99_TO_EVRS_2000_1 = 5428;
	public const pe_verttran_code PE_VT_ALICANTE_TO_EVRS_2000_1 = 5429;
	public const pe_verttran_code PE_VT_RH70_TO_EVRS_2000_1 = 5430;
	public const pe_verttran_code PE_VT_LN_1902_TO_EVRS_2000_1 = 5431;
	public const pe_verttran_code PE_VT_N60_TO_EVRS_2000_1 = 5432;
	public const pe_verttran_code PE_VT_BALTIC_TO_EVRS_2000_3 = 5435;
	public const pe_verttran_code PE_VT_BALTIC_HT_TO_EVRS_2000_HT_1 = 5436;
	public const pe_verttran_code PE_VT_BALTIC_TO_EVRS_2000_2 = 5437;
	/// <summary>
	/// BALTIC_TO_CASPIAN_1 is 5400 while BALTIC_HT_TO_CASPIAN_HT_1 is 5438; the suffixed and
	/// unsuffixed names are separate codes, and one must not be substituted for the other.
	/// </summary>
	public const pe_verttran_code PE_VT_BALTIC_HT_TO_CASPIAN_HT_1 = 5438;
	public const pe_verttran_code PE_VT_BALTIC_D_TO_CASPIAN_D_1 = 5440;
	public const pe_verttran_code PE_VT_BALTIC_D_TO_CASPIAN_HT_1 = 5441;
	public const pe_verttran_code PE_VT_BALTIC_HT_TO_BALTIC_D_1 = 5442;
	public const pe_verttran_code PE_VT_BALTIC_HT_TO_AIOC95_HT_1 = 5443;
	public const pe_verttran_code PE_VT_BALTIC_D_TO_AIOC95_D_1 = 5445;
	public const pe_verttran_code PE_VT_BALTIC_D_TO_AIOC95_HT_1 = 5446;
	public const pe_verttran_code PE_VT_BALTIC_HT_TO_BLACK_SEA_HT_1 = 5447;
	public const pe_verttran_code PE_VT_POOLBEG_HT_TO_MALIN_HEAD_HT_1 = 5448;
	public const pe_verttran_code PE_VT_POOLBEG_HT_TO_BELFAST_HT_1 = 5449;
	public const pe_verttran_code PE_VT_KOC_CD_HT_TO_KUWAIT_PWD_HT_1 = 5450;
	public const pe_verttran_code PE_VT_BELFAST_HT_TO_MALIN_HEAD_HT_1 = 5452;
	public const pe_verttran_code PE_VT_KOC_CD_HT_TO_KUWAIT_WD_D_FT_INTL_1 = 5453;
	public const pe_verttran_code PE_VT_HKPD_HT_TO_HKCD_D_1 = 5454;
	public const pe_verttran_code PE_VT_KOC_WD_D_TO_KUWAIT_PWD_HT_1 = 5455;
	/// <summary>
	/// GHA_TO_EVRF_2007_HT_1 at 5557 stands apart from GHA_TO_EVRS_2000_1 at 5415, and both its
	/// target name and its suffix differ.
	/// </summary>
	public const pe_verttran_code PE_VT_GHA_TO_EVRF_2007_HT_1 = 5557;
	/// <summary>
	/// These eleven are declared with the pe_transform_code alias rather than pe_verttran_code, but
	/// both aliases are System.Int32, so the declared alias changes nothing about their type or how
	/// they compare.
	/// </summary>
	public const pe_transform_code PE_VT_WGS_1984_TO_EGM_1996_GEOID_1 = 110007;
	public const pe_transform_code PE_VT_WGS_1984_TO_EGM_1984_GEOID_1 = 110008;
	public const pe_transform_code PE_VT_NGVD29_TO_NAVD88_NAD27_ECW = 110009;
	public const pe_transform_code PE_VT_NGVD29_TO_NAVD88_NAD83_EAST = 110010;
	public const pe_transform_code PE_VT_NGVD29_TO_NAVD88_NAD83_ECW = 110011;
	public const pe_transform_code PE_VT_NGVD29_TO_NAVD88_NAD83_CENTRAL = 110012;
	public const pe_transform_code PE_VT_NGVD29_TO_NAVD88_NAD83_WEST = 110013;
	public const pe_transform_code PE_VT_NGVD29_TO_NAVD88_HARN_EAST = 110014;
	public const pe_transform_code PE_VT_NGVD29_TO_NAVD88_HARN_ECW = 110015;
	public const pe_transform_code PE_VT_NGVD29_TO_NAVD88_HARN_CENTRAL = 110016;
	public const pe_transform_code PE_VT_NGVD29_TO_NAVD88_HARN_WEST = 110017;
	/// <summary>
	/// Values resume at 110083 under pe_verttran_code. WGS_1984_TO_EGM_1996_GEOID_2 is 110084 while
	/// its _1 counterpart is 110007 under the other alias, so the two variants sit in separate
	/// numeric blocks.
	/// </summary>
	public const pe_verttran_code PE_VT_NEWLYN_TO_EVRS_2000_1 = 110083;
	public const pe_verttran_code PE_VT_WGS_1984_TO_EGM_1996_GEOID_2 = 110084;
	public const pe_verttran_code PE_VT_WGS_1984_TO_EGM_1984_GEOID_2 = 110085;
}
}
