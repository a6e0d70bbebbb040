namespace ESRI.ArcGIS.PE
{
  //
  // Spheroid Codes
  //

  /// <exclude/>
  public class PeSpheroidDefs
  {
      /// <summary>
      /// CGCS2000
      /// </summary>
      public const int PE_S_CGCS2000 = 1024;

      /// <summary>
      /// Airy 1830
      /// </summary>
      public const int PE_S_AIRY_1830 = 7001;

      /// <summary>
      /// Modified Airy
      /// </summary>
      public const int PE_S_AIRY_MOD = 7002;

      /// <summary>
      /// Australian
      /// </summary>
      public const int PE_S_AUSTRALIAN                    = 7003;

      /// <summary>
      /// Bessel 1841
      /// </summary>
      public const int PE_S_BESSEL_1841                   = 7004;

      /// <summary>
      /// Modified Bessel
      /// </summary>
      public const int PE_S_BESSEL_MOD                    = 7005;

      /// <summary>
      /// Bessel (Namibia)
      /// </summary>
      public const int PE_S_BESSEL_NAMIBIA                = 7006;

      /// <summary>
      /// Clarke 1858
      /// </summary>
      public const int PE_S_CLARKE_1858                   = 7007;

      /// <summary>
      /// Clarke 1866
      /// </summary>
      public const int PE_S_CLARKE_1866                   = 7008;

      /// <summary>
      /// Clarke 1866 (Michigan)
      /// </summary>
      public const int PE_S_CLARKE_1866_MICH              = 7009;

      /// <summary>
      /// Clarke 1880 (Benoit)
      /// </summary>
      public const int PE_S_CLARKE_1880_BENOIT            = 7010;

      /// <summary>
      /// Clarke 1880 (IGN)
      /// </summary>
      public const int PE_S_CLARKE_1880_IGN               = 7011;

      /// <summary>
      /// Clarke 1880 (RGS)
      /// </summary>
      public const int PE_S_CLARKE_1880_RGS               = 7012;

      /// <summary>
      /// Clarke 1880 (Arc)
      /// </summary>
      public const int PE_S_CLARKE_1880_ARC               = 7013;

      /// <summary>
      /// Clarke 1880 (SGA)
      /// </summary>
      public const int PE_S_CLARKE_1880_SGA               = 7014;

      /// <summary>
      /// Everest (1830 Adjustment 1937)
      /// </summary>
      public const int PE_S_EVEREST_ADJ_1937              = 7015;

      /// <summary>
      /// Everest (1830 Definition 1967)
      /// </summary>
      public const int PE_S_EVEREST_DEF_1967              = 7016;

      /// <summary>
      /// Modified Everest
      /// </summary>
      public const int PE_S_EVEREST_MOD                   = 7018;

      /// <summary>
      /// GRS 80
      /// </summary>
      public const int PE_S_GRS_1980                      = 7019;

      /// <summary>
      /// Helmert 1906
      /// </summary>
      public const int PE_S_HELMERT_1906                  = 7020;

      /// <summary>
      /// Indonesian
      /// </summary>
      public const int PE_S_INDONESIAN                    = 7021;

      /// <summary>
      /// International 1924
      /// </summary>
      public const int PE_S_INTERNATIONAL_1924            = 7022;

      /// <summary>
      /// International 1967
      /// </summary>
      public const int PE_S_INTERNATIONAL_1967            = 7023;

      /// <summary>
      /// Krassovsky 1940
      /// </summary>
      public const int PE_S_KRASOVSKY_1940                = 7024;

      /// <summary>
      /// NWL 9D
      /// </summary>
      public const int PE_S_NWL_9D                        = 7025;

      /// <summary>
      /// NWL 10D
      /// </summary>
      public const int PE_S_NWL_10D                       = 7026;

      /// <summary>
      /// Plessis 1817
      /// </summary>
      public const int PE_S_PLESSIS_1817                  = 7027;

      /// <summary>
      /// Struve 1860
      /// </summary>
      public const int PE_S_STRUVE_1860                   = 7028;

      /// <summary>
      /// War Office
      /// </summary>
      public const int PE_S_WAR_OFFICE                    = 7029;

      /// <summary>
      /// WGS 1984
      /// </summary>
      public const int PE_S_WGS_1984                      = 7030;

      /// <summary>
      /// GEM 10C
      /// </summary>
      public const int PE_S_GEM_10C                       = 7031;

      /// <summary>
      /// OSU86F
      /// </summary>
      public const int PE_S_OSU_86F                       = 7032;

      /// <summary>
      /// OSU91A
      /// </summary>
      public const int PE_S_OSU_91A                       = 7033;

      /// <summary>
      /// Clarke 1880
      /// </summary>
      public const int PE_S_CLARKE_1880                   = 7034;

      /// <summary>
      /// Sphere
      /// </summary>
      public const int PE_S_SPHERE                        = 7035;

      /// <summary>
      /// GRS 1967
      /// </summary>
      public const int PE_S_GRS_1967                      = 7036;

      /// <summary>
      /// ATS77
      /// </summary>
      public const int PE_S_ATS_1977                      = 7041;

      /// <summary>
      /// Everest 1830
      /// </summary>
      public const int PE_S_EVEREST_1830                  = 7042;

      /// <summary>
      /// WGS 1972
      /// </summary>
      public const int PE_S_WGS_1972                      = 7043;

      /// <summary>
      /// Everest Modified (1962 Definition)
      /// </summary>
      public const int PE_S_EVEREST_DEF_1962              = 7044;

      /// <summary>
      /// Everest Modified (1975 Definition)
      /// </summary>
      public const int PE_S_EVEREST_DEF_1975              = 7045;

      /// <summary>
      /// Sphere of GRS-80 Authalic Radius
      /// </summary>
      public const int PE_S_SPHERE_GRS_1980_AUTHALIC      = 7048;

      /// <summary>
      /// Xian 1980
      /// </summary>
      public const int PE_S_XIAN_1980                     = 7049;

      /// <summary>
      /// GRS 1967 (Truncated)
      /// </summary>
      public const int PE_S_GRS_1967_TRUNC                = 7050;

      /// <summary>
      /// Danish 1876
      /// </summary>
      public const int PE_S_DANISH_1876                   = 7051;

      /// <summary>
      /// Sphere of Clarke 1866 Authalic Radius
      /// </summary>
      public const int PE_S_SPHERE_CLARKE_1866_AUTHALIC   = 7052;

      /// <summary>
      /// Modified Hough (International 1930)
      /// </summary>
      public const int PE_S_HOUGH_1960                    = 7053;

      /// <summary>
      /// Pulkovo 1990
      /// </summary>
      public const int PE_S_PZ_1990                       = 7054;

      /// <summary>
      /// Clarke 1880 (Institut Geographique du Portugal)
      /// </summary>
      public const int PE_S_CLARKE_1880_IFT               = 7055;

      /// <summary>
      /// Modified Everest 1969
      /// </summary>
      public const int PE_S_EVEREST_MOD_1969              = 7056;

      /// <summary>
      /// Sphere of International 1924 Authalic Radius
      /// </summary>
      public const int PE_S_SPHERE_INTL_1924_AUTHALIC     = 7057;

      /// <summary>
      /// Hughes 1980
      /// </summary>
      public const int PE_S_HUGHES_1980                   = 7058;

      /// <summary>
      /// Sphere of the Major Auxiliary Sphere of WGS 84
      /// </summary>
      public const int PE_S_SPHERE_WGS_1984_MAJOR_AUXILIARY = 7059;

      // 100000s Range

      /// <summary>
      /// WGS 1966
      /// </summary>
      public const int PE_S_WGS_1966                      = 107001;

      /// <summary>
      /// Fischer 1960
      /// </summary>
      public const int PE_S_FISCHER_1960                  = 107002;

      /// <summary>
      /// Fischer 1968
      /// </summary>
      public const int PE_S_FISCHER_1968                  = 107003;

      /// <summary>
      /// Modified Fischer
      /// </summary>
      public const int PE_S_FISCHER_MOD                   = 107004;

      /// <summary>
      /// Walbeck
      /// </summary>
      public const int PE_S_WALBECK                       = 107007;

      /// <summary>
      /// SPHERE_AUTH_SPHERE_INTL_1924
      /// </summary>
      public const int PE_S_SPHERE_AI                     = 107008;

      /// <summary>
      /// SPHERE_EMEP
      /// </summary>
      public const int PE_S_SPHERE_EMEP                   = 107009;

      // Minnesota range

      /// <summary>
      /// MN_ANOKA - Anoka (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_ANOKA                = 107700;

      /// <summary>
      /// MN_BECKR - Becker (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_BECKER               = 107701;

      /// <summary>
      /// MN_BELN - Beltrami North (1983): adj 1990
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_BELTRAMI_N           = 107702;

      /// <summary>
      /// MN_BELS - Beltrami South (1983): adj 1988
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_BELTRAMI_S           = 107703;

      /// <summary>
      /// MN_BENTON - Benton (1983)
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_BENTON               = 107704;

      /// <summary>
      /// MN_BS - Big Stone (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_BIG_STONE            = 107705;

      /// <summary>
      /// MN_BLUEHL - Blue Earth (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_BLUE_EARTH           = 107706;

      /// <summary>
      /// MN_BROWN - Brown (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_BROWN                = 107707;

      /// <summary>
      /// MN_CARL - Carlton (1983): adj 1988
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_CARLTON              = 107708;

      /// <summary>
      /// MN_CARV - Carver (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_CARVER               = 107709;

      /// <summary>
      /// MN_CASSN - Cass North (1983): adj 1988
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_CASS_N               = 107710;

      /// <summary>
      /// MN_CASSS - Cass South (1983): adj 1991
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_CASS_S               = 107711;

      /// <summary>
      /// MN_CHIP - Chippewa (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_CHIPPEWA             = 107712;

      /// <summary>
      /// MN_CHIS - Chisago (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_CHISAGO              = 107713;

      /// <summary>
      /// MN_COOKN - Cook North (1983): adj 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_COOK_N               = 107714;

      /// <summary>
      /// MN_COOKS - Cook South (1983): adj 1992
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_COOK_S               = 107715;

      /// <summary>
      /// MN_COTT - Cottonwood (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_COTTONWOOD           = 107716;

      /// <summary>
      /// MN_CW - Crow Wing (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_CROW_WING            = 107717;

      /// <summary>
      /// MN_DAKOTA - Dakota (1983): adj 1990
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_DAKOTA               = 107718;

      /// <summary>
      /// MN_DODGE - Dodge (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_DODGE                = 107719;

      /// <summary>
      /// MN_DOUG - Douglas (1983): adj 1988
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_DOUGLAS              = 107720;

      /// <summary>
      /// MN_FARI - Faribault (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_FARIBAULT            = 107721;

      /// <summary>
      /// MN_FILLM - Fillmore (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_FILLMORE             = 107722;

      /// <summary>
      /// MN_FREEB - Freeborn (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_FREEBORN             = 107723;

      /// <summary>
      /// MN_GOODH - Goodhue (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_GOODHUE              = 107724;

      /// <summary>
      /// MN_GRANT - Grant (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_GRANT                = 107725;

      /// <summary>
      /// MN_HEIA - Hennepin  (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_HENNEPIN             = 107726;

      /// <summary>
      /// MN_HOUST - Houston (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_HOUSTON              = 107727;

      /// <summary>
      /// MN_ISANTI - Isanti (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_ISANTI               = 107728;

      /// <summary>
      /// MN_ITASCAN - Itasca North (1983): adj 1995
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_ITASCA_N             = 107729;

      /// <summary>
      /// MN_ITASCAS - Itasca South (1983): adj 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_ITASCA_S             = 107730;

      /// <summary>
      /// MN_JACKS - Jackson (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_JACKSON              = 107731;

      /// <summary>
      /// MN_KANABEC - Kanabec (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_KANABEC              = 107732;

      /// <summary>
      /// MN_KANDIYOHI - Kandiyohi (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_KANDIYOHI            = 107733;

      /// <summary>
      /// MN_KITTSON - Kittson (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_KITTSON              = 107734;

      /// <summary>
      /// MN_KOOCH - Koochiching (1983): adj 1989
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_KOOCHICHING          = 107735;

      /// <summary>
      /// MN_LAQUIP - Lac qui Parle (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_LAC_QUI_PARLE        = 107736;

      /// <summary>
      /// MN_LOOWN - Lake of the Woods North (1983): adj 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_LAKE_OF_THE_WOODS_N  = 107737;

      /// <summary>
      /// MN_LOOWS - Lake of the Woods South (1983): adj 1989
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_LAKE_OF_THE_WOODS_S  = 107738;

      /// <summary>
      /// MN_LS - Le Sueur (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_LE_SUEUR             = 107739;

      /// <summary>
      /// MN_LINC - Lincoln (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_LINCOLN              = 107740;

      /// <summary>
      /// MN_LYON - Lyon (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_LYON                 = 107741;

      /// <summary>
      /// MN_MCLEOD - McLeod (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_MCLEOD               = 107742;

      /// <summary>
      /// MN_MAHNOM - Mahnomen (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_MAHNOMEN             = 107743;

      /// <summary>
      /// MN_MARSHAL - Marshall (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_MARSHALL             = 107744;

      /// <summary>
      /// MN_MARTIN - Martin (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_MARTIN               = 107745;

      /// <summary>
      /// MN_MEEKER - Meeker (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_MEEKER               = 107746;

      /// <summary>
      /// MN_MORR - Morrison (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_MORRISON             = 107747;

      /// <summary>
      /// MN_MOWER - Mower (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_MOWER                = 107748;

      /// <summary>
      /// MN_MURRAY - Murray (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_MURRAY               = 107749;

      /// <summary>
      /// MN_NICOLLET - Nicollet (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_NICOLLET             = 107750;

      /// <summary>
      /// MN_NOBLES - Nobles (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_NOBLES               = 107751;

      /// <summary>
      /// MN_NORMAN - Norman  (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_NORMAN               = 107752;

      /// <summary>
      /// MN_OLMSTED - Olmsted (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_OLMSTED              = 107753;

      /// <summary>
      /// MN_OTTERTAIL - Otter Tail (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_OTTERTAIL            = 107754;

      /// <summary>
      /// MN_PENN - Pennington (1983): 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_PENNINGTON           = 107755;

      /// <summary>
      /// MN_PINE - Pine (1983): adj 1989
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_PINE                 = 107756;

      /// <summary>
      /// MN_PIPESTONE - Pipestone (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_PIPESTONE            = 107757;

      /// <summary>
      /// MN_POLK - Polk (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_POLK                 = 107758;

      /// <summary>
      /// MN_POPE - Pope (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_POPE                 = 107759;

      /// <summary>
      /// MN_RAMSEY - Ramsey (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_RAMSEY               = 107760;

      /// <summary>
      /// MN_REDLAKE - Red Lake (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_RED_LAKE             = 107761;

      /// <summary>
      /// MN_REDW - Redwood (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_REDWOOD              = 107762;

      /// <summary>
      /// MN_RENVILLE - Renville (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_RENVILLE             = 107763;

      /// <summary>
      /// MN_RICE - Rice (1983): adj 1990
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_RICE                 = 107764;

      /// <summary>
      /// MN_ROCK - Rock (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_ROCK                 = 107765;

      /// <summary>
      /// MN_ROSE - Roseau (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_ROSEAU               = 107766;

      /// <summary>
      /// MN_ST.LOUIS NORTH - St. Louis North (1983): adj 1990
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_ST_LOUIS_N           = 107767;

      /// <summary>
      /// MN_ST.LOUIS C - St. Louis Central (1983): adj 1988
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_ST_LOUIS_C           = 107768;

      /// <summary>
      /// MN_ST.LOUIS S - St. Louis South (1983): adj 1992
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_ST_LOUIS_S           = 107769;

      /// <summary>
      /// MN_SCOTT - Scott (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_SCOTT                = 107770;

      /// <summary>
      /// MN_SHERB - Sherburne (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_SHERBURNE            = 107771;

      /// <summary>
      /// MN_SIBLEY - Sibley (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_SIBLEY               = 107772;

      /// <summary>
      /// MN_STEARNS - Stearns (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_STEARNS              = 107773;

      /// <summary>
      /// MN_STEELE - Steele (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_STEELE               = 107774;

      /// <summary>
      /// MN_STEVENS - Stevens (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_STEVENS              = 107775;

      /// <summary>
      /// MN_SWIFT - Swift (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_SWIFT                = 107776;

      /// <summary>
      /// MN_TODD - Todd (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_TODD                 = 107777;

      /// <summary>
      /// MN_TRAV - Traverse (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_TRAVERSE             = 107778;

      /// <summary>
      /// MN_WABASHA - Wabasha (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_WABASHA              = 107779;

      /// <summary>
      /// MN_WAD - Wadena (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_WADENA               = 107780;

      /// <summary>
      /// MN_WASECA - Waseca (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_WASECA               = 107781;

      /// <summary>
      /// MN_WATONWAN - Watonwan (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_WATONWAN             = 107782;

      /// <summary>
      /// MN_WINONA - Winona (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_WINONA               = 107783;

      /// <summary>
      /// MN_WRIGHT - Wright (1983): adj 1987
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_WRIGHT               = 107784;

      /// <summary>
      /// MN_YMED - Yellow Medicine (1983): adj 1986
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_YELLOW_MEDICINE      = 107785;

      /// <summary>
      /// MN_STLOUIS - St. Louis (1983): 1996 (MOST BASIC DATUM)
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_MN_ST_LOUIS             = 107786;

      // Wisconsin

      /// <summary>
      /// WI_ADDITIONAL - Additional Wisconsin data (1983): 1997
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_AL                   = 107800;

      /// <summary>
      /// WI_BAYFIEL- Bayfield (1983): 1991
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_BA                   = 107801;

      /// <summary>
      /// WI_BUFFAL - Buffalo (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_BF                   = 107802;

      /// <summary>
      /// WI_BROWN - Brown (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_BR                   = 107803;

      /// <summary>
      /// WI_BURNETT - Burnett (1983): 1992
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_BU                   = 107804;

      /// <summary>
      /// WI_BURNETT_N - Burnett North (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_BN                   = 107805;

      /// <summary>
      /// WI_CHIPPEWA - Chippewa(1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_CP                   = 107806;

      /// <summary>
      /// WI_COLUMBIA - Columbia (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_CK                   = 107807;

      /// <summary>
      /// WI_COTTONWOOD - Cottonwood (1983): 1992
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_CO                   = 107808;

      /// <summary>
      /// WI_CLARK - Clark (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_CR                   = 107809;

      /// <summary>
      /// WI_DAANE - Daane (1983): 1992
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_DN                   = 107810;

      /// <summary>
      /// WI_DRUMMOND - Drummond (1983): 1992
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_DR                   = 107811;

      /// <summary>
      /// WI_DODGE - Dodge (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_DG                   = 107812;

      /// <summary>
      /// WI_DUNN - Dunn (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_DU                   = 107813;

      /// <summary>
      /// WI_ECLAIRE - Eau Claire (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_EC                   = 107814;

      /// <summary>
      /// WI_FLORENCE - Florence (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_FN                   = 107815;

      /// <summary>
      /// WI_FOREST_N - Forest North (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_FR                   = 107816;

      /// <summary>
      /// WI_GRANT - Grant (1983): 1995
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_GT                   = 107817;

      /// <summary>
      /// WI_IOWA - Iowa (1983): 1992
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_IA                   = 107818;

      /// <summary>
      /// WI_IRON - Iron (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_IR                   = 107819;

      /// <summary>
      /// WI_JACKSON - Jackson (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_JA                   = 107820;

      /// <summary>
      /// WI_LACROSSE - La Crosse (1983): 1990
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_LC                   = 107821;

      /// <summary>
      /// WI_LANGLADE - Langlade (1983): 1990
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_LG                   = 107822;

      /// <summary>
      /// WI_LINCOLN - Lincoln (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_LN                   = 107823;

      /// <summary>
      /// WI_MARATHON - Marathon (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_MA                   = 107824;

      /// <summary>
      /// WI_MANITOWOC - Manitowoc (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_MN                   = 107825;

      /// <summary>
      /// WI_MARINETT_1983 - Marinette (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_ME                   = 107826;

      /// <summary>
      /// WI_MARQUETTE - Marquette (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_MR                   = 107827;

      /// <summary>
      /// WI_OCONTO - Oconto (1983): 1992
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_OC                   = 107828;

      /// <summary>
      /// WI_ONEIDA - Oneida (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_ON                   = 107829;

      /// <summary>
      /// WI_PACAGE - Pacage (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_PK                   = 107830;

      /// <summary>
      /// WI_POLK - Polk (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_PT                   = 107831;

      /// <summary>
      /// WI_PORTAGE - Portage (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_PR                   = 107832;

      /// <summary>
      /// WI_RACINE - Racine (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_RC                   = 107833;

      /// <summary>
      /// WI_ROCK - Rock (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_RK                   = 107834;

      /// <summary>
      /// WI_RUSK - Rusk (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_RS                   = 107835;

      /// <summary>
      /// Has no summary, unlike its neighbours. Its code sits between WI_RS (107835) and WI_SK
      /// (107837) in the unbroken Wisconsin run from 107800 to 107858. Callers match on the number,
      /// so reusing or shifting it would quietly select a different ellipsoid.
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_SC                   = 107836;

      /// <summary>
      /// WI_SAUK - Sauk (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_SK                   = 107837;

      /// <summary>
      /// WI_SAWYER - Sawyer (1983): 1992
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_SW                   = 107838;

      /// <summary>
      /// WI_SHAWANO - Shawano (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_SH                   = 107839;

      /// <summary>
      /// WI_TAYLOR - Taylor (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_TA                   = 107840;

      /// <summary>
      /// WI_TREMPEALEAU - Trempealeau (1983): 1991
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_TR                   = 107841;

      /// <summary>
      /// WI_VERNON - Vernon (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_VR                   = 107842;

      /// <summary>
      /// WI_VILAS - Vilas (1983): 1992
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_VI                   = 107843;

      /// <summary>
      /// WI_WALWORTH - Walworth (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_WW                   = 107844;

      /// <summary>
      /// WI_WASHBURN - Washburn (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_WB                   = 107845;

      /// <summary>
      /// WI_WASHINGTON - Washington (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_WA                   = 107846;

      /// <summary>
      /// WI_WAUKESHA - Waukesha (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_WK                   = 107847;

      /// <summary>
      /// WI_WAUPACA - Waupaca (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_WP                   = 107848;

      /// <summary>
      /// WI_WAUSHARA - Waushara (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_WS                   = 107849;

      /// <summary>
      /// WI_WOOD - Wood (1983): 1993
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_WD                   = 107850;

      /// <summary>
      /// WI_ADAMS_JUNEAU - Adams,Juneau (COUNTIES) (1983): 1995
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_AD_JN                = 107851;

      /// <summary>
      /// WI_GREEN_LAFAYETTE - Green,Lafayette (COUNTIES) (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_GR_LF                = 107852;

      /// <summary>
      /// WI_GREENLAKE_MARQUETTE - Green Lake, Marquette (COUNTIES) (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_GL_MQ                = 107853;

      /// <summary>
      /// DODGE_JEFFERSON - Dodge, Jefferson (COUNTIES) (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_DD_JF                = 107854;

      /// <summary>
      /// WI_PORTAGE_PRICE - Portage, Price (COUNTIES) (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_PP_PC                = 107855;

      /// <summary>
      /// WI_CLARK_FLORENCE_ONEIDA_WOOD - Clark, Florence, Oneida, Wood (COUNTIES) (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_CL_FL_OG_WN          = 107856;

      /// <summary>
      /// WI_KEWAUNEE_MARATHON_OZAUKEE_RACINE - Kewaunee, Marathon, Ozaukee, Racine (COUNTIES) (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_KN_MW_OZ_RA          = 107857;

      /// <summary>
      /// WI_KEWAUNEE_MANITOWOC_SHEBOYGAN - Kewaunee, Manitowoc, Sheboygan (COUNTIES) (1983): 1994
      /// </summary>
      public const int PE_S_GRS_1980_ADJ_WI_KW_MT_SG             = 107858;

      /// <summary>
      /// The extraterrestrial block starts at 107900. That leaves 107859 to 107899 free after the
      /// Wisconsin run, so the two ranges cannot overlap. The block runs without gaps to 107970, 71
      /// codes in all. Each planet is listed first, followed by its moons in alphabetical order.
      /// </summary>
      public const int PE_S_XT_MERCURY_2000                      = 107900;
      /// <summary>
      /// Venus has two entries, 107901 and 107902, told apart only by the year suffix. Code that
      /// picks a body by name must also pick the suffix, or it may get the other entry.
      /// </summary>
      public const int PE_S_XT_VENUS_1985                        = 107901;
      public const int PE_S_XT_VENUS_2000                        = 107902;
      public const int PE_S_XT_MOON_2000                         = 107903;
      /// <summary>
      /// Mars also has two entries, 107904 and 107905, told apart by the suffix. Its moons Deimos
      /// and Phobos follow in alphabetical order.
      /// </summary>
      public const int PE_S_XT_MARS_1979                         = 107904;
      public const int PE_S_XT_MARS_2000                         = 107905;
      public const int PE_S_XT_DEIMOS_2000                       = 107906;
      public const int PE_S_XT_PHOBOS_2000                       = 107907;
      /// <summary>
      /// The Jupiter group runs from 107908 to 107924. Jupiter comes first, then its sixteen moons
      /// from Adrastea to Thebe in alphabetical order.
      /// </summary>
      public const int PE_S_XT_JUPITER_2000                      = 107908;
      public const int PE_S_XT_ADRASTEA_2000                     = 107909;
      public const int PE_S_XT_AMALTHEA_2000                     = 107910;
      public const int PE_S_XT_ANANKE_2000                       = 107911;
      public const int PE_S_XT_CALLISTO_2000                     = 107912;
      public const int PE_S_XT_CARME_2000                        = 107913;
      public const int PE_S_XT_ELARA_2000                        = 107914;
      public const int PE_S_XT_EUROPA_2000                       = 107915;
      public const int PE_S_XT_GANYMEDE_2000                     = 107916;
      public const int PE_S_XT_HIMALIA_2000                      = 107917;
      public const int PE_S_XT_IO_2000                           = 107918;
      public const int PE_S_XT_LEDA_2000                         = 107919;
      public const int PE_S_XT_LYSITHEA_2000                     = 107920;
      public const int PE_S_XT_METIS_2000                        = 107921;
      public const int PE_S_XT_PASIPHAE_2000                     = 107922;
      public const int PE_S_XT_SINOPE_2000                       = 107923;
      public const int PE_S_XT_THEBE_2000                        = 107924;
      /// <summary>
      /// The Saturn group runs from 107925 to 107943. Saturn comes first, then its moons from Atlas
      /// to Titan in alphabetical order.
      /// </summary>
      public const int PE_S_XT_SATURN_2000                       = 107925;
      public const int PE_S_XT_ATLAS_2000                        = 107926;
      public const int PE_S_XT_CALYPSO_2000                      = 107927;
      public const int PE_S_XT_DIONE_2000                        = 107928;
      public const int PE_S_XT_ENCELADUS_2000                    = 107929;
      public const int PE_S_XT_EPIMETHEUS_2000                   = 107930;
      public const int PE_S_XT_HELENE_2000                       = 107931;
      public const int PE_S_XT_HYPERION_2000                     = 107932;
      public const int PE_S_XT_IAPETUS_2000                      = 107933;
      public const int PE_S_XT_JANUS_2000                        = 107934;
      public const int PE_S_XT_MIMAS_2000                        = 107935;
      public const int PE_S_XT_PAN_2000                          = 107936;
      public const int PE_S_XT_PANDORA_2000                      = 107937;
      public const int PE_S_XT_PHOEBE_2000                       = 107938;
      public const int PE_S_XT_PROMETHEUS_2000                   = 107939;
      public const int PE_S_XT_RHEA_2000                         = 107940;
      public const int PE_S_XT_TELESTO_2000                      = 107941;
      public const int PE_S_XT_TETHYS_2000                       = 107942;
      public const int PE_S_XT_TITAN_2000                        = 107943;
      /// <summary>
      /// The Uranus group runs from 107944 to 107959. Uranus comes first, then its moons from Ariel
      /// to Umbriel in alphabetical order.
      /// </summary>
      public const int PE_S_XT_URANUS_2000                       = 107944;
      public const int PE_S_XT_ARIEL_2000                        = 107945;
      public const int PE_S_XT_BELINDA_2000                      = 107946;
      public const int PE_S_XT_BIANCA_2000                       = 107947;
      public const int PE_S_XT_CORDELIA_2000                     = 107948;
      public const int PE_S_XT_CRESSIDA_2000                     = 107949;
      public const int PE_S_XT_DESDEMONA_2000                    = 107950;
      public const int PE_S_XT_JULIET_2000                       = 107951;
      public const int PE_S_XT_MIRANDA_2000                      = 107952;
      public const int PE_S_XT_OBERON_2000                       = 107953;
      public const int PE_S_XT_OPHELIA_2000                      = 107954;
      public const int PE_S_XT_PORTIA_2000                       = 107955;
      public const int PE_S_XT_PUCK_2000                         = 107956;
      public const int PE_S_XT_ROSALIND_2000                     = 107957;
      public const int PE_S_XT_TITANIA_2000                      = 107958;
      public const int PE_S_XT_UMBRIEL_2000                      = 107959;
      /// <summary>
      /// The Neptune group runs from 107960 to 107968. Neptune comes first, then its moons from
      /// Despina to Triton in alphabetical order.
      /// </summary>
      public const int PE_S_XT_NEPTUNE_2000                      = 107960;
      public const int PE_S_XT_DESPINA_2000                      = 107961;
      public const int PE_S_XT_GALATEA_2000                      = 107962;
      public const int PE_S_XT_LARISSA_2000                      = 107963;
      public const int PE_S_XT_NAIAD_2000                        = 107964;
      public const int PE_S_XT_NEREID_2000                       = 107965;
      public const int PE_S_XT_PROTEUS_2000                      = 107966;
      public const int PE_S_XT_THALASSA_2000                     = 107967;
      public const int PE_S_XT_TRITON_2000                       = 107968;
      /// <summary>
      /// Pluto (107969) and Charon (107970) close the block. A new body placed here would take
      /// 107971, so the numbers of existing entries stay the same.
      /// </summary>
      public const int PE_S_XT_PLUTO_2000                        = 107969;
      public const int PE_S_XT_CHARON_2000                       = 107970;
  }
}
