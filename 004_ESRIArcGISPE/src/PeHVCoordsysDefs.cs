/*
 * Declares the integer codes of the PE_HVC_ coordinate systems; PeDBbuiltinHVCoordsysMda uses them
 * as the factory codes it searches. Values are C# constants, so they are compiled into each
 * referencing assembly and a changed value takes effect there only after a rebuild.
 */
namespace ESRI.ArcGIS.PE {
    public class PeHVCoordsysDefs {
        /// <summary>
        /// Values rise in declaration order from 5554 to 7422, and the table in
        /// PeDBbuiltinHVCoordsysMda lists them in that same order, which its binary search by code
        /// depends on.
        /// </summary>
        public const int PE_HVC_ETRS_1989_UTM_31N_AND_DHHN92_HT = 5554; 
        public const int PE_HVC_ETRS_1989_UTM_32N_AND_DHHN92_HT = 5555;
        public const int PE_HVC_ETRS_1989_UTM_33N_AND_DHHN92_HT = 5556;
        public const int PE_HVC_FEH2010_FEHMARNBELT_TM_AND_FCSVR10_HT = 5598;
        public const int PE_HVC_RGF_1993_LAMBERT_93_AND_NGF_IGN69_HT = 5698;
        public const int PE_HVC_RGF_1993_LAMBERT_93_AND_NGF_IGN78_HT = 5699;
        public const int PE_HVC_NTF_PARIS_LAMBERT_I_AND_NGF_IGN69_HT = 5707;
        public const int PE_HVC_NTF_PARIS_LAMBERT_IV_AND_NGF_IGN78_HT = 5708;
        public const int PE_HVC_DB_REF_3_DEG_GK_2_EN_AND_DHHN92 = 5832;
        public const int PE_HVC_DB_REF_3_DEG_GK_3_EN_AND_DHHN92 = 5833;
        public const int PE_HVC_DB_REF_3_DEG_GK_4_EN_AND_DHHN92 = 5834;
        public const int PE_HVC_DB_REF_3_DEG_GK_5_EN_AND_DHHN92 = 5835;
        /// <summary>
        /// The values jump from 5835 to 7400 here and later skip 7401 to 7403, 7408, 7412 and 7413;
        /// a new constant's table entry goes wherever its value sorts, not at the end.
        /// </summary>
        public const int PE_HVC_NTF_PARIS_AND_NGF_IGN69_HEIGHT = 7400;
        public const int PE_HVC_RT90_AND_RH70_HEIGHT = 7404;
        public const int PE_HVC_OSGB36_BRITISH_NATIONAL_GRID_AND_ODN_HEIGHT = 7405;
        public const int PE_HVC_NAD27_AND_NGVD29_HEIGHT = 7406;
        public const int PE_HVC_NAD27_TEXAS_NORTH_AND_NGVD29_HEIGHT = 7407;
        public const int PE_HVC_ETRS89_AND_EVRF2000_HEIGHT = 7409;
        public const int PE_HVC_PSD93_AND_PHD93 = 7410;
        public const int PE_HVC_NTF_PARIS_LAMBERT_ZONE_II_AND_NGF_LALLEMAND_HEIGHT = 7411;
        public const int PE_HVC_TOKYO_AND_JSLD_HEIGHT = 7414;
        public const int PE_HVC_AMERSFOORT_RD_NEW_AND_NAP_HEIGHT = 7415;
        public const int PE_HVC_ETRS89_UTM_ZONE_32N_AND_DVR90_HEIGHT = 7416;
        public const int PE_HVC_ETRS89_UTM_ZONE_33N_AND_DVR90_HEIGHT = 7417;
        public const int PE_HVC_ETRS90_KP2000_JUTLAND_AND_DVR90_HEIGHT = 7418;
        public const int PE_HVC_ETRS89_KP2000_ZEALAND_AND_DVR90_HEIGHT = 7419;
        public const int PE_HVC_ETRS89_KP2000_BORNHOLM_AND_DVR90_HEIGHT = 7420;
        public const int PE_HVC_NTF_PARIS_LAMBERT_ZONE_II_AND_NGF_IGN69_HEIGHT = 7421;
        public const int PE_HVC_NTF_PARIS_LAMBERT_ZONE_III_AND_NGF_IGN69_HEIGHT = 7422;
    }
}
