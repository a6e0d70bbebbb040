/**********************************************************************************
MODULE LONG NAME:   Projection Engine Database Objedit
MODULE SHORT NAME:  peObjedit
***********************************************************************************/


namespace ESRI.ArcGIS.PE.DB.Builtin
{
	/** @defgroup DbBuildinHVCoordsysDef Builtin Database HV Coordinate System Definitions */
	internal class PeDBbuiltinHVCoordsysDef
	{
		//#####################################################################
		private static PeDBbuiltinDefEntry[] list = new PeDBbuiltinDefEntry[] { new PeDBbuiltinDefEntry(7415, "PE_HVC_AMERSFOORT_RD_NEW_AND_NAP_HEIGHT"), 
            new PeDBbuiltinDefEntry(5832, "PE_HVC_DB_REF_3_DEG_GK_2_EN_AND_DHHN92"), 
            new PeDBbuiltinDefEntry(5833, "PE_HVC_DB_REF_3_DEG_GK_3_EN_AND_DHHN92"), 
            new PeDBbuiltinDefEntry(5834, "PE_HVC_DB_REF_3_DEG_GK_4_EN_AND_DHHN92"), 
            new PeDBbuiltinDefEntry(5835, "PE_HVC_DB_REF_3_DEG_GK_5_EN_AND_DHHN92"), 
            new PeDBbuiltinDefEntry(7409, "PE_HVC_ETRS89_AND_EVRF2000_HEIGHT"), 
            new PeDBbuiltinDefEntry(7420, "PE_HVC_ETRS89_KP2000_BORNHOLM_AND_DVR90_HEIGHT"), 
            new PeDBbuiltinDefEntry(7419, "PE_HVC_ETRS89_KP2000_ZEALAND_AND_DVR90_HEIGHT"), 
            new PeDBbuiltinDefEntry(7416, "PE_HVC_ETRS89_UTM_ZONE_32N_AND_DVR90_HEIGHT"), 
            new PeDBbuiltinDefEntry(7417, "PE_HVC_ETRS89_UTM_ZONE_33N_AND_DVR90_HEIGHT"), 
            new PeDBbuiltinDefEntry(7418, "PE_HVC_ETRS90_KP2000_JUTLAND_AND_DVR90_HEIGHT"), 
            new PeDBbuiltinDefEntry(5554, "PE_HVC_ETRS_1989_UTM_31N_AND_DHHN92_HT"), 
            new PeDBbuiltinDefEntry(5555, "PE_HVC_ETRS_1989_UTM_32N_AND_DHHN92_HT"), 
            new PeDBbuiltinDefEntry(5556, "PE_HVC_ETRS_1989_UTM_33N_AND_DHHN92_HT"), 
            new PeDBbuiltinDefEntry(5598, "PE_HVC_FEH2010_FEHMARNBELT_TM_AND_FCSVR10_HT"), 
            new PeDBbuiltinDefEntry(7406, "PE_HVC_NAD27_AND_NGVD29_HEIGHT"), 
            new PeDBbuiltinDefEntry(7407, "PE_HVC_NAD27_TEXAS_NORTH_AND_NGVD29_HEIGHT"), 
            new PeDBbuiltinDefEntry(7400, "PE_HVC_NTF_PARIS_AND_NGF_IGN69_HEIGHT"), 
            new PeDBbuiltinDefEntry(5708, "PE_HVC_NTF_PARIS_LAMBERT_IV_AND_NGF_IGN78_HT"), 
            new PeDBbuiltinDefEntry(5707, "PE_HVC_NTF_PARIS_LAMBERT_I_AND_NGF_IGN69_HT"), 
            new PeDBbuiltinDefEntry(7422, "PE_HVC_NTF_PARIS_LAMBERT_ZONE_III_AND_NGF_IGN69_HEIGHT"), 
            new PeDBbuiltinDefEntry(7421, "PE_HVC_NTF_PARIS_LAMBERT_ZONE_II_AND_NGF_IGN69_HEIGHT"), 
            new PeDBbuiltinDefEntry(7411, "PE_HVC_NTF_PARIS_LAMBERT_ZONE_II_AND_NGF_LALLEMAND_HEIGHT"), 
            new PeDBbuiltinDefEntry(7405, "PE_HVC_OSGB36_BRITISH_NATIONAL_GRID_AND_ODN_HEIGHT"), 
            new PeDBbuiltinDefEntry(7410, "PE_HVC_PSD93_AND_PHD93"), 
            new PeDBbuiltinDefEntry(5698, "PE_HVC_RGF_1993_LAMBERT_93_AND_NGF_IGN69_HT"), 
            new PeDBbuiltinDefEntry(5699, "PE_HVC_RGF_1993_LAMBERT_93_AND_NGF_IGN78_HT"), 
            new PeDBbuiltinDefEntry(7404, "PE_HVC_RT90_AND_RH70_HEIGHT"), 
            new PeDBbuiltinDefEntry(7414, "PE_HVC_TOKYO_AND_JSLD_HEIGHT") 
        };

		/// <summary>
		/// Returns the class's static table of builtin entries, 29 rows, each pairing an integer
		/// code with a name that starts with PE_HVC_. The codes are all distinct. The rows are
		/// ordered by name in ordinal (ASCII) order, not by code, which is why 7415 comes first and
		/// 5832 second. So the codes rise and fall through the list, and a caller that looks an
		/// entry up by code has to scan every row or sort them itself.
		/// </summary>
		internal static PeDBbuiltinDefEntry[] getList()
		{
			// The static array itself is handed out, not a copy. An element that any caller
			// replaces is therefore seen by every later caller of getList for the rest of the
			// process.
			return list;
		}
	}
}
