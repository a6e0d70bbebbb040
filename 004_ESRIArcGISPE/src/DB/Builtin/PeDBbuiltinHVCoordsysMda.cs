/*
 * Supplies the built-in table that links each PE_HVC_ coordinate system code to an area code, for
 * lookup through PeDBbuiltinMDAentry.find. The two-argument constructor leaves every entry's
 * accuracy at 0. getList returns the shared static array, so the order set here is the order find
 * searches.
 */
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE.DB.Builtin
{
	class PeDBbuiltinHVCoordsysMda
	{
		/// <summary>
		/// Entries must stay in ascending order of factory code (5554 first, 7422 last), since find
		/// rejects codes below the first or above the last entry and then binary-searches; for
		/// example find(7410) lands on PE_HVC_PSD93_AND_PHD93 and yields area code 3288, while
		/// find(5600) is in range but absent and returns null. Area codes may repeat, as 1326 does
		/// four times, because only factory codes are compared.
		/// </summary>
		static PeDBbuiltinMDAentry[] list = new PeDBbuiltinMDAentry[]{
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_ETRS_1989_UTM_31N_AND_DHHN92_HT ,3901 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_ETRS_1989_UTM_32N_AND_DHHN92_HT ,3904 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_ETRS_1989_UTM_33N_AND_DHHN92_HT ,3879 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_FEH2010_FEHMARNBELT_TM_AND_FCSVR10_HT ,3890 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_RGF_1993_LAMBERT_93_AND_NGF_IGN69_HT ,1326 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_RGF_1993_LAMBERT_93_AND_NGF_IGN78_HT ,1327 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_NTF_PARIS_LAMBERT_I_AND_NGF_IGN69_HT ,1731 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_NTF_PARIS_LAMBERT_IV_AND_NGF_IGN78_HT ,1327 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_DB_REF_3_DEG_GK_2_EN_AND_DHHN92 ,1624 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_DB_REF_3_DEG_GK_3_EN_AND_DHHN92 ,3993 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_DB_REF_3_DEG_GK_4_EN_AND_DHHN92 ,3996 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_DB_REF_3_DEG_GK_5_EN_AND_DHHN92 ,3998 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_NTF_PARIS_AND_NGF_IGN69_HEIGHT ,1326 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_RT90_AND_RH70_HEIGHT ,3313 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_OSGB36_BRITISH_NATIONAL_GRID_AND_ODN_HEIGHT ,2792 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_NAD27_AND_NGVD29_HEIGHT ,1323 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_NAD27_TEXAS_NORTH_AND_NGVD29_HEIGHT ,2253 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_ETRS89_AND_EVRF2000_HEIGHT ,1299 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_PSD93_AND_PHD93 ,3288 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_NTF_PARIS_LAMBERT_ZONE_II_AND_NGF_LALLEMAND_HEIGHT ,1326 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_TOKYO_AND_JSLD_HEIGHT ,3263 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_AMERSFOORT_RD_NEW_AND_NAP_HEIGHT ,1275 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_ETRS89_UTM_ZONE_32N_AND_DVR90_HEIGHT ,3471 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_ETRS89_UTM_ZONE_33N_AND_DVR90_HEIGHT ,3472 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_ETRS90_KP2000_JUTLAND_AND_DVR90_HEIGHT ,2531 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_ETRS89_KP2000_ZEALAND_AND_DVR90_HEIGHT ,2532 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_ETRS89_KP2000_BORNHOLM_AND_DVR90_HEIGHT ,2533 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_NTF_PARIS_LAMBERT_ZONE_II_AND_NGF_IGN69_HEIGHT ,1326 ),
			new PeDBbuiltinMDAentry(PeHVCoordsysDefs.PE_HVC_NTF_PARIS_LAMBERT_ZONE_III_AND_NGF_IGN69_HEIGHT ,1733 )
		};
		/// <summary>
		/// Returns the array itself, not a copy; sorting or overwriting it changes every later
		/// find.
		/// </summary>
		internal static	PeDBbuiltinMDAentry[] getList() {
			return list;
		}
	}
}
