/*
 * Gives names to integer codes for vertical coordinate systems as public const int fields of a
 * class with no other members. Callers pass these names wherever such a code is expected, and the
 * C# compiler copies each value into the calling assembly, so editing a value here takes effect
 * only after callers are rebuilt. Being constants, the fields also work as switch case labels and
 * attribute arguments. Values run in ascending order from 3855 to 115702, except the last field,
 * which repeats an earlier value.
 */
namespace ESRI.ArcGIS.PE
{
   public class PeVertcsDefs
   {
      /// <summary>
      /// Values climb with gaps, such as 3900 to 4440; putting a new field beside its numeric
      /// neighbours keeps the order and makes a reused value easy to spot.
      /// </summary>
      public const  int PE_VCS_EGM2008_GEOID = 3855;
      public const  int PE_VCS_FAO_1979 = 3886;
      public const  int PE_VCS_N2000 = 3900;
      public const  int PE_VCS_NZVD2009 = 4440;
      public const  int PE_VCS_DUNEDIN_BLUFF_1960 = 4458;
      public const  int PE_VCS_INCHEON_HT = 5193;
      public const  int PE_VCS_TRIESTE_HT = 5195;
      public const  int PE_VCS_GENOA_HT = 5214;
      public const  int PE_VCS_SLVD_HT = 5237;
      public const  int PE_VCS_FVR09_HT = 5317;
      public const  int PE_VCS_BLACK_SEA_D = 5336;
      public const int  PE_VCS_FCSVR10_HT = 5597;
      /// <summary>
      /// 5600 through 5621 are twenty-two consecutive values with no gap.
      /// </summary>
      public const  int PE_VCS_NGPF = 5600;
      public const  int PE_VCS_IGN_1966 = 5601;
      public const  int PE_VCS_MOOREA_SAU_1981 = 5602;
      public const  int PE_VCS_RAIATEA_SAU_2001 = 5603;
      public const  int PE_VCS_MAUPITI_SAU_2001 = 5604;
      public const  int PE_VCS_HUAHINE_SAU_2001 = 5605;
      public const  int PE_VCS_TAHAA_SAU_2001 = 5606;
      public const  int PE_VCS_BORA_BORA_SAU_2001 = 5607;
      public const  int PE_VCS_IGLD_1955 = 5608;
      public const  int PE_VCS_IGLD_1985 = 5609;
      public const  int PE_VCS_HVRS_1971 = 5610;
      public const  int PE_VCS_CASPIAN_HEIGHT = 5611;
      /// <summary>
      /// PE_VCS_BALTIC_DEPTH (5612) and PE_VCS_BALTIC (5705) differ only by a name suffix yet hold
      /// distinct values, as do PE_VCS_CASPIAN_HEIGHT (5611) and PE_VCS_CASPIAN (5706), so one
      /// cannot stand in for the other.
      /// </summary>
      public const  int PE_VCS_BALTIC_DEPTH = 5612;
      public const  int PE_VCS_RH2000 = 5613;
      public const  int PE_VCS_KOC_WD_DEPTH_FT = 5614;
      public const  int PE_VCS_RH1900 = 5615;
      public const  int PE_VCS_IGN_1988_LS = 5616;
      public const  int PE_VCS_IGN_1988_MG = 5617;
      public const  int PE_VCS_IGN_1992_LD = 5618;
      public const  int PE_VCS_IGN_1988_SB = 5619;
      public const  int PE_VCS_IGN_1988_SM = 5620;
      public const  int PE_VCS_EVRF_2007 = 5621;
      /// <summary>
      /// After 5701 to 5703 the values skip 5704, 5707 and 5708, then 5709 to 5799 follow with no
      /// gap.
      /// </summary>
      public const  int PE_VCS_NEWLYN = 5701;
      public const  int PE_VCS_NGVD_1929 = 5702;
      public const  int PE_VCS_NAVD_1988 = 5703;
      public const  int PE_VCS_BALTIC = 5705;
      public const  int PE_VCS_CASPIAN = 5706;
      public const  int PE_VCS_NAP = 5709;
      public const  int PE_VCS_OOSTENDE = 5710;
      public const  int PE_VCS_AHD = 5711;
      public const  int PE_VCS_AHD_TASMANIA = 5712;
      public const  int PE_VCS_CGVD_1928 = 5713;
      public const  int PE_VCS_MSL_HEIGHT = 5714;
      public const  int PE_VCS_MSL_DEPTH = 5715;
      public const  int PE_VCS_PIRAEUS = 5716;
      public const  int PE_VCS_N60 = 5717;
      public const  int PE_VCS_RH70 = 5718;
      public const  int PE_VCS_NGF_LALLEMAND = 5719;
      public const  int PE_VCS_NGF_IGN69 = 5720;
      public const  int PE_VCS_NGF_IGN78 = 5721;
      public const  int PE_VCS_MAPUTO = 5722;
      /// <summary>
      /// PE_VCS_JAPAN_STD_LEVEL_DATUM_1949 at the end of the class also holds 5723, so the two
      /// names cannot both be case labels in one switch without a compile error.
      /// </summary>
      public const  int PE_VCS_JAPAN_STD_LEVEL_DATUM_1969 = 5723;
      public const  int PE_VCS_PDO_HEIGHT_DATUM_1993 = 5724;
      public const  int PE_VCS_FAHUD_HEIGHT_DATUM_1993 = 5725;
      public const  int PE_VCS_HA_TIEN_1960 = 5726;
      public const  int PE_VCS_HON_DAU_1992 = 5727;
      public const  int PE_VCS_LN_1902 = 5728;
      public const  int PE_VCS_LHN95 = 5729;
      public const  int PE_VCS_EVRS_2000 = 5730;
      public const  int PE_VCS_MALIN_HEAD = 5731;
      public const  int PE_VCS_BELFAST = 5732;
      public const  int PE_VCS_DANSK_NORMAL_NUL = 5733;
      public const  int PE_VCS_AIOC95_DEPTH = 5734;
      public const  int PE_VCS_BLACK_SEA = 5735;
      public const  int PE_VCS_YELLOW_SEA_1956 = 5736;
      public const  int PE_VCS_YELLOW_SEA_1985 = 5737;
      public const  int PE_VCS_HONG_KONG_PRINCIPAL_DATUM = 5738;
      public const  int PE_VCS_HONG_KONG_CHART_DATUM = 5739;
      public const  int PE_VCS_NEWLYN_ORKNEY_ISLES = 5740;
      public const  int PE_VCS_FAIR_ISLE = 5741;
      public const  int PE_VCS_LERWICK = 5742;
      public const  int PE_VCS_FOULA = 5743;
      public const  int PE_VCS_SULE_SKERRY = 5744;
      public const  int PE_VCS_NORTH_RONA = 5745;
      public const  int PE_VCS_STORNOWAY = 5746;
      public const  int PE_VCS_ST_KILDA = 5747;
      public const  int PE_VCS_FLANNAN_ISLES = 5748;
      public const  int PE_VCS_ST_MARYS = 5749;
      public const  int PE_VCS_DOUGLAS = 5750;
      public const  int PE_VCS_FAO = 5751;
      public const  int PE_VCS_BANDAR_ABBAS = 5752;
      public const  int PE_VCS_NGNC = 5753;
      public const  int PE_VCS_POOLBEG = 5754;
      public const  int PE_VCS_NGG_1977 = 5755;
      public const  int PE_VCS_IGN_1987 = 5756;
      public const  int PE_VCS_IGN_1988 = 5757;
      public const  int PE_VCS_IGN_1989 = 5758;
      public const  int PE_VCS_AUCKLAND = 5759;
      public const  int PE_VCS_BLUFF = 5760;
      public const  int PE_VCS_DUNEDIN = 5761;
      public const  int PE_VCS_GISBORNE = 5762;
      public const  int PE_VCS_LYTTLETON = 5763;
      public const  int PE_VCS_MOTURIKI = 5764;
      public const  int PE_VCS_NAPIER = 5765;
      public const  int PE_VCS_NELSON = 5766;
      public const  int PE_VCS_ONE_TREE_POINT = 5767;
      public const  int PE_VCS_TARARU = 5768;
      public const  int PE_VCS_TARANAKI = 5769;
      public const  int PE_VCS_WELLINGTON = 5770;
      public const  int PE_VCS_CHATHAM_ISLAND = 5771;
      public const  int PE_VCS_STEWART_ISLAND = 5772;
      /// <summary>
      /// PE_VCS_EGM96_GEOID (5773), PE_VCS_EGM84_GEOID (5798), PE_VCS_EGM2008_GEOID (3855) and
      /// PE_VCS_WGS_1984_GEOID (105700) each carry their own value, so a test for one does not
      /// match the others.
      /// </summary>
      public const  int PE_VCS_EGM96_GEOID = 5773;
      public const  int PE_VCS_NG_L = 5774;
      public const  int PE_VCS_ANTALYA = 5775;
      public const  int PE_VCS_NN54 = 5776;
      public const  int PE_VCS_DURRES = 5777;
      public const  int PE_VCS_GHA = 5778;
      public const  int PE_VCS_NVN99 = 5779;
      public const  int PE_VCS_CASCAIS = 5780;
      public const  int PE_VCS_CONSTANTA = 5781;
      public const  int PE_VCS_ALICANTE = 5782;
      public const  int PE_VCS_DHHN92 = 5783;
      public const  int PE_VCS_DHHN85 = 5784;
      public const  int PE_VCS_SNN76 = 5785;
      public const  int PE_VCS_BALTIC_1982 = 5786;
      public const  int PE_VCS_EOMA_1980 = 5787;
      public const  int PE_VCS_KUWAIT_PWD = 5788;
      public const  int PE_VCS_KOC_WELL_DATUM = 5789;
      public const  int PE_VCS_KOC_CONSTRUCTION_DATUM = 5790;
      public const  int PE_VCS_NGC_1948 = 5791;
      public const  int PE_VCS_DANGER_1950 = 5792;
      public const  int PE_VCS_MAYOTTE_1950 = 5793;
      public const  int PE_VCS_MARTINIQUE_1955 = 5794;
      public const  int PE_VCS_GUADELOUPE_1951 = 5795;
      public const  int PE_VCS_LAGOS_1955 = 5796;
      public const  int PE_VCS_AIOC95_HEIGHT = 5797;
      public const  int PE_VCS_EGM84_GEOID = 5798;
      public const  int PE_VCS_DANSK_VERT_REF_1990 = 5799;
      /// <summary>
      /// 5829 and 5831 are the only values between 5800 and 5860.
      /// </summary>
      public const  int PE_VCS_INST_WATER_LEVEL_HT = 5829;
      public const  int PE_VCS_INST_WATER_LEVEL_D = 5831;
      /// <summary>
      /// 5861 through 5874 are fourteen consecutive values.
      /// </summary>
      public const  int PE_VCS_LAT_D = 5861;
      public const  int PE_VCS_LLWLT_D = 5862;
      public const  int PE_VCS_ISLW_D = 5863;
      public const  int PE_VCS_MLLWS_D = 5864;
      public const  int PE_VCS_MLWS_D = 5865;
      public const  int PE_VCS_MLLW_D = 5866;
      public const  int PE_VCS_MLW_D = 5867;
      public const  int PE_VCS_MHW_HT = 5868;
      public const  int PE_VCS_MHHW_HT = 5869;
      public const  int PE_VCS_MHWS_HT = 5870;
      public const  int PE_VCS_HHWLT_HT = 5871;
      public const  int PE_VCS_HAT_HT = 5872;
      public const  int PE_VCS_LW_D = 5873;
      public const  int PE_VCS_HW_HT = 5874;
      public const  int PE_VCS_NN2000_HT = 5941;
      public const  int PE_VCS_GCVD54_HT = 6130;
      public const  int PE_VCS_LCVD61_HT = 6131;
      public const  int PE_VCS_CBVD61_HT = 6132;
      /// <summary>
      /// 6178 through 6187 are ten consecutive values.
      /// </summary>
      public const  int PE_VCS_CAIS_DA_PONTINHA_FUNCHAL_HT = 6178;
      public const  int PE_VCS_CAIS_DA_VILA_PORTO_SANTO_HT = 6179;
      public const  int PE_VCS_CAIS_DAS_VELAS_HT = 6180;
      public const  int PE_VCS_HORTA_HT = 6181;
      public const  int PE_VCS_CAIS_DA_MADALENA_HT = 6182;
      public const  int PE_VCS_SANTA_CRUZ_DA_GRACIOSA_HT = 6183;
      public const  int PE_VCS_CAIS_DA_FIGUEIRINHA_HT = 6184;
      public const  int PE_VCS_SANTA_CRUZ_DAS_FLORES_HT = 6185;
      public const  int PE_VCS_CAIS_DA_VILA_DO_PORTO_HT = 6186;
      public const  int PE_VCS_PONTA_DELGADA_HT = 6187;
      /// <summary>
      /// Names built on NAVD88 or NAVD_1988 occur with five distinct values, 5703, 6357, 6358, 6360
      /// and 105703, so the suffix decides which code a caller passes.
      /// </summary>
      public const  int PE_VCS_NAVD88_D = 6357;
      public const  int PE_VCS_NAVD88_D_USFT = 6358;
      public const  int PE_VCS_NGVD29_D = 6359;
      public const  int PE_VCS_NAVD88_HT_USFT = 6360;
      /// <summary>
      /// 6638 through 6644 run without a gap; 6645 and 6646 are skipped before 6647.
      /// </summary>
      public const  int PE_VCS_TUTUILA_1962_HT = 6638;
      public const  int PE_VCS_GUAM_1963_HT = 6639;
      public const  int PE_VCS_NMVD03_HT = 6640;
      public const  int PE_VCS_PRVD02_HT = 6641;
      public const  int PE_VCS_VIVD09_HT = 6642;
      public const  int PE_VCS_ASVD02_HT = 6643;
      public const  int PE_VCS_GUVD04_HT = 6644;
      public const  int PE_VCS_CGVD2013_HT = 6647;
      public const  int PE_VCS_JSLD72_HT = 6693;
      public const  int PE_VCS_JGD_2000_HT = 6694;
      public const  int PE_VCS_JGD_2011_HT = 6695;
      public const  int PE_VCS_SHD_HT = 6916;
      /// <summary>
      /// Six-digit values begin here in two blocks, from 105603 and from 115700; they sort after
      /// every four-digit value, so the ascending order holds through 115702.
      /// </summary>
      public const  int PE_VCS_REDNAP = 105603;
      public const  int PE_VCS_WGS_1984_GEOID = 105700;
      public const  int PE_VCS_NAVD_1988_USFT = 105703;
      /// <summary>
      /// 115700 to 115702 are the largest values in the class.
      /// </summary>
      public const  int PE_VCS_WGS_1984 = 115700;
      public const  int PE_VCS_ETRS_1989 = 115701;
      public const  int PE_VCS_NAD_1983 = 115702;
      /// <summary>
      /// This last field breaks the ascending order by reusing 5723, so it compares equal to
      /// PE_VCS_JAPAN_STD_LEVEL_DATUM_1969, and mapping 5723 back to a name, for example by
      /// reflecting over the fields, finds two matches.
      /// </summary>
      public const  int PE_VCS_JAPAN_STD_LEVEL_DATUM_1949 = 5723;
   }
}
