/*
 * Gives fixed integer codes names as public int constants, so other code can write a name instead
 * of a bare number. The class holds no state and no methods, and each constant is implicitly
 * static and read through the type name. The values fall into separate, mostly ascending runs:
 * 1024–1145, 6001–6055, 6120–6765, 6896–6903 and 106002–106970. The runs have gaps, and a few
 * values are given to more than one name. A code is therefore found by value, but a value cannot
 * always be traced back to a single name.
 */
namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Only constants live here, so the class is used through its name, as in
    /// PeDatumDefs.PE_D_WGS_1984, and never needs an instance. Because every member is const, the
    /// compiler copies the number itself into each caller. Editing a value here changes nothing in
    /// an already built caller until that caller is recompiled. Renaming or removing a constant
    /// breaks callers at compile time rather than at run time.
    /// </summary>
    public class PeDatumDefs
    {
        /// <summary>
        /// First run, 1024 to 1145, listed in ascending order but not dense. For example, no
        /// constant holds 1027, 1028 or 1030. Code that steps through a span of integers must not
        /// expect a name for every value it meets.
        /// </summary>
        public const int PE_D_HUNGARIAN_DATUM_1909 = 1024;
        public const int PE_D_TWD_1967 = 1025;
        public const int PE_D_TWD_1997 = 1026;
        public const int PE_D_IRAQI_GEOSPATIAL_REFERENCE_SYSTEM = 1029;
        /// <summary>
        /// Shares a stem with PE_D_MGI (6312) but has its own value. Throughout the class, a shared
        /// stem or an extra year does not imply a shared value. The only values held by more than
        /// one name are the aliases noted further down, at 6140, 6155, 6626, 6628, 6629 and 6698.
        /// </summary>
        public const int PE_D_MGI_1901 = 1031;
        public const int PE_D_MOLDREF99 = 1032;
        public const int PE_D_RESEAU_GEODESIQUE_DE_LA_RDC_2005 = 1033;
        public const int PE_D_SERBIAN_REFERENCE_NETWORK_1998 = 1034;
        public const int PE_D_RED_GEODESICA_DE_CANARIAS_1995 = 1035;
        public const int PE_D_RESEAU_GEODESIQUE_DE_MAYOTTE_2004 = 1036;
        public const int PE_D_CADASTRE_1997 = 1037;
        public const int PE_D_RESEAU_GEODESIQUE_DE_ST_PIERRE_MIQUELON_2006 = 1038;
        public const int PE_D_PTRA08 = 1041;
        public const int PE_D_MEXICAN_DATUM_1993 = 1042;
        public const int PE_D_CHINA_2000 = 1043;
        public const int PE_D_SAO_TOME = 1044;
        public const int PE_D_NEW_BEIJING = 1045;
        public const int PE_D_PRINCIPE = 1046;
        public const int PE_D_RRAF_1991 = 1047;
        /// <summary>
        /// PE_D_S_JTSK_05 (1052), PE_D_S_JTSK_05_FERRO (1055) and PE_D_S_JTSK (6156) are three
        /// separate codes. A test such as code == PeDatumDefs.PE_D_S_JTSK is true only for 6156 and
        /// false for both of the other two.
        /// </summary>
        public const int PE_D_S_JTSK_05 = 1052;
        public const int PE_D_SRI_LANKA_DATUM_1999 = 1053;
        public const int PE_D_S_JTSK_05_FERRO = 1055;
        public const int PE_D_GDBD2009 = 1056;
        public const int PE_D_TURKISH_NRF = 1057; 
        public const int PE_D_BHUTAN_NATIONAL_GEODETIC_DATUM = 1058;
        public const int PE_D_ISLANDS_NETWORK_2004 = 1060;
        /// <summary>
        /// This ITRF name sits in the first run at 1061. The other ITRF names are 6647–6656 and
        /// 6896. A check that treats only the 6647–6656 span as ITRF codes would miss both this one
        /// and PE_D_ITRF_2005.
        /// </summary>
        public const int PE_D_ITRF_2008 = 1061; 
        /// <summary>
        /// The POSGAR names are spread over three runs: 1062 here, 6172 (PE_D_POSGAR), 6190
        /// (PE_D_POSGAR_1998) and 6694 (PE_D_POSGAR_1994). Their numeric order does not follow the
        /// years in their names: 6190 for 1998 is lower than 6694 for 1994. Sorting by value
        /// therefore does not sort by the year in the name.
        /// </summary>
        public const int PE_D_POSGAR_2007 = 1062; 
        public const int PE_D_MARCO_GEODESICO_NACIONAL = 1063; 
        /// <summary>
        /// The SIRGAS names are 1064, 1068 and 1069 in this run, plus PE_D_SIRGAS at 6170 and
        /// PE_D_SIRGAS_2000 at 6674. All five are distinct, so matching on one of them never
        /// matches another.
        /// </summary>
        public const int PE_D_SIRGAS_CHILE = 1064;
        public const int PE_D_COSTA_RICA_2005 = 1065; 
        public const int PE_D_SGNP_MARCARIO_SOLIS = 1066; 
        public const int PE_D_PERU96 = 1067;
        public const int PE_D_SIRGAS_ROU98 = 1068; 
        public const int PE_D_SIRGAS_ES2007_8 = 1069;
        public const int PE_D_OCOTEPEQUE_1935 = 1070;
        public const int PE_D_SIBUN_GORGE_1922 = 1071; 
        public const int PE_D_PANAMA_COLON_1911 = 1072; 
        public const int PE_D_RESEAU_GEODESIQUE_DES_ANTILLES_FRANCAISES_2009 = 1073;
        /// <summary>
        /// Distinct from PE_D_CORREGO_ALEGRE (6225), even though the names differ only by the year
        /// suffix.
        /// </summary>
        public const int PE_D_CORREGO_ALEGRE_1961 = 1074; 
        /// <summary>
        /// Distinct from PE_D_SAD_1969 (6618). The _96 suffix gives a separate code, not an alias.
        /// </summary>
        public const int PE_D_SAD_1969_96 = 1075; 
        public const int PE_D_PAPUA_NEW_GUINEA_GEODETIC_DATUM_1994 = 1076;
        public const int PE_D_UKRAINE_2000 = 1077; 
        public const int PE_D_FEHMARNBELT_2010 = 1078;
        public const int PE_D_DB_REF = 1081; 
        /// <summary>
        /// From 1081 upward the gaps widen: the next values are 1095, 1100 and 1111. Counting the
        /// names between two values does not give the difference between those values.
        /// </summary>
        public const int PE_D_TONGA_2005 = 1095; 
        public const int PE_D_CAYMAN_ISLANDS_GEODETIC_DATUM_2011 = 1100; 
        public const int PE_D_NEPAL_NAGARKOT = 1111; 
        /// <summary>
        /// The NAD_1983 names are scattered across runs. Here they are 1116, 1117, 1118 and 1133.
        /// Elsewhere they are 6140, 6152, 6269, 6759, 106209, 106210 and the adjustment blocks
        /// starting at 106700 and 106800. Any grouping of them has to list each value explicitly
        /// rather than rely on a numeric range.
        /// </summary>
        public const int PE_D_NAD_1983_2011 = 1116; 
        public const int PE_D_NAD_1983_PA11 = 1117; 
        public const int PE_D_NAD_1983_MA11 = 1118;
        public const int PE_D_MEXICO_ITRF2008 = 1120; 
        public const int PE_D_JGD_2011 = 1128; 
        public const int PE_D_RETE_DINAMICA_NAZIONALE_2008 = 1132; 
        public const int PE_D_NAD_1983_CORS96 = 1133;
        public const int PE_D_ADEN_1925 = 1135; 
        public const int PE_D_BIOKO = 1136; 
        public const int PE_D_BEKAA_VALLEY_1920 = 1137; 
        public const int PE_D_SOUTH_EAST_ISLAND_1943 = 1138; 
        public const int PE_D_GAMBIA = 1139; 
        /// <summary>
        /// PE_D_IG05_INTERM_DATUM through PE_D_ISRAELI_GEODETIC_DATUM_2005_2012 (1142–1145) close
        /// the first run. The next constant jumps straight to 6001.
        /// </summary>
        public const int PE_D_IG05_INTERM_DATUM = 1142; 
        public const int PE_D_ISRAELI_GEODETIC_DATUM_2005 = 1143; 
        public const int PE_D_IG05_12_INTERM_DATUM = 1144; 
        public const int PE_D_ISRAELI_GEODETIC_DATUM_2005_2012 = 1145; 
        /// <summary>
        /// Second run, 6001 to 6055, ascending. It has no names for 6017, 6026, 6030, 6037–6041,
        /// 6043, 6046 or 6048–6051.
        /// </summary>
        public const int PE_D_AIRY_1830 = 6001;
        public const int PE_D_AIRY_MOD = 6002;
        public const int PE_D_AUSTRALIAN = 6003;
        public const int PE_D_BESSEL_1841 = 6004;
        public const int PE_D_BESSEL_MOD = 6005;
        public const int PE_D_BESSEL_NAMIBIA = 6006;
        public const int PE_D_CLARKE_1858 = 6007;
        public const int PE_D_CLARKE_1866 = 6008;
        public const int PE_D_CLARKE_1866_MICH = 6009;
        public const int PE_D_CLARKE_1880_BENOIT = 6010;
        public const int PE_D_CLARKE_1880_IGN = 6011;
        public const int PE_D_CLARKE_1880_RGS = 6012;
        public const int PE_D_CLARKE_1880_ARC = 6013;
        public const int PE_D_CLARKE_1880_SGA = 6014;
        public const int PE_D_EVEREST_ADJ_1937 = 6015;
        public const int PE_D_EVEREST_DEF_1967 = 6016;
        public const int PE_D_EVEREST_MOD = 6018;
        public const int PE_D_GRS_1980 = 6019;
        public const int PE_D_HELMERT_1906 = 6020;
        public const int PE_D_INDONESIAN = 6021;
        public const int PE_D_INTERNATIONAL_1924 = 6022;
        public const int PE_D_INTERNATIONAL_1967 = 6023;
        public const int PE_D_KRASOVSKY_1940 = 6024;
        public const int PE_D_NWL_9D = 6025;
        public const int PE_D_PLESSIS_1817 = 6027;
        public const int PE_D_STRUVE_1860 = 6028;
        public const int PE_D_WAR_OFFICE = 6029;
        public const int PE_D_GEM_10C = 6031;
        public const int PE_D_OSU_86F = 6032;
        public const int PE_D_OSU_91A = 6033;
        /// <summary>
        /// PE_D_CLARKE_1880 (6034) is a code of its own. It is not an alias of the suffixed
        /// CLARKE_1880 names at 6010–6014, so code == PE_D_CLARKE_1880 is false for each of those
        /// five.
        /// </summary>
        public const int PE_D_CLARKE_1880 = 6034;
        /// <summary>
        /// Seven names start with PE_D_SPHERE: 6035 here, 6047, 6052, 6053, 6055, 106008 and
        /// 106276. They are all different values. Telling whether a code is one of them takes a
        /// comparison against each value, because they are spread over two runs.
        /// </summary>
        public const int PE_D_SPHERE = 6035;
        public const int PE_D_GRS_1967 = 6036;
        public const int PE_D_EVEREST_1830 = 6042;
        public const int PE_D_EVEREST_DEF_1962 = 6044;
        public const int PE_D_EVEREST_DEF_1975 = 6045;
        public const int PE_D_SPHERE_GRS_1980_AUTHALIC = 6047;
        public const int PE_D_SPHERE_CLARKE_1866_AUTHALIC = 6052;
        public const int PE_D_SPHERE_INTL_1924_AUTHALIC = 6053;
        public const int PE_D_HUGHES_1980 = 6054;
        public const int PE_D_SPHERE_WGS_1984_MAJOR_AUXILIARY = 6055;
        /// <summary>
        /// Third run, 6120 to 6765. It is in ascending order apart from PE_D_NAD_1983_CSRS98, two
        /// lines down, which is listed between 6124 and 6125.
        /// </summary>
        public const int PE_D_GREEK = 6120;
        public const int PE_D_GGRS_1987 = 6121;
        public const int PE_D_ATS_1977 = 6122;
        public const int PE_D_KKJ = 6123;
        public const int PE_D_RT90 = 6124;
        /// <summary>
        /// Listed out of numeric order, and holds the same value, 6140, as PE_D_NAD_1983_CSRS
        /// below. Both names compare equal, and a switch cannot carry both as case labels, because
        /// two case labels with the same constant value do not compile.
        /// </summary>
        public const int PE_D_NAD_1983_CSRS98 = 6140;
        public const int PE_D_SAMBOJA = 6125;
        public const int PE_D_LITHUANIA_1994 = 6126;
        public const int PE_D_TETE = 6127;
        public const int PE_D_MADZANSUA = 6128;
        public const int PE_D_OBSERVATARIO = 6129;
        public const int PE_D_MOZNET = 6130;
        public const int PE_D_INDIAN_1960 = 6131;
        public const int PE_D_FD_1958 = 6132;
        public const int PE_D_ESTONIA_1992 = 6133;
        public const int PE_D_PDO_1993 = 6134;
        public const int PE_D_OLD_HAWAIIAN = 6135;
        public const int PE_D_ST_LAWRENCE_ISLAND = 6136;
        public const int PE_D_ST_PAUL_ISLAND = 6137;
        public const int PE_D_ST_GEORGE_ISLAND = 6138;
        public const int PE_D_PUERTO_RICO = 6139;

        /// <summary>
        /// Second name for 6140. Building a value-to-name map by reflecting over the public fields
        /// and calling Dictionary.Add for each one throws on whichever of this pair comes second.
        /// The same happens at 6155, 6626, 6628, 6629 and 6698.
        /// </summary>
        public const int PE_D_NAD_1983_CSRS = 6140;
        public const int PE_D_ISRAEL = 6141;
        public const int PE_D_LOCODJO_1965 = 6142;
        public const int PE_D_ABIDJAN_1987 = 6143;
        public const int PE_D_KALIANPUR_1937 = 6144;
        public const int PE_D_KALIANPUR_1962 = 6145;
        public const int PE_D_KALIANPUR_1975 = 6146;
        public const int PE_D_HANOI_1972 = 6147;
        public const int PE_D_HARTEBEESTHOEK94 = 6148;
        public const int PE_D_CH1903 = 6149;
        public const int PE_D_CH1903_PLUS = 6150;
        public const int PE_D_CHTRF_1995 = 6151;
        /// <summary>
        /// PE_D_NAD_1983_HARN (6152) is separate from every PE_D_NAD_1983_HARN_ADJ_ name. Those
        /// start at 106700, so a value test for this one matches none of them.
        /// </summary>
        public const int PE_D_NAD_1983_HARN = 6152;
        public const int PE_D_RASSADIRAN = 6153;
        public const int PE_D_ED_1950_ED77 = 6154;
        public const int PE_D_DABOLA = 6155;
        /// <summary>
        /// Alias: shares 6155 with PE_D_DABOLA on the line above. A value of 6155 cannot say which
        /// of the two names a caller used.
        /// </summary>
        public const int PE_D_DABOLA_1981 = 6155;
        public const int PE_D_S_JTSK = 6156;
        public const int PE_D_MOUNT_DILLON = 6157;
        public const int PE_D_NAPARIMA_1955 = 6158;
        public const int PE_D_EUROPEAN_LIBYAN_1979 = 6159;
        public const int PE_D_CHOS_MALAL_1914 = 6160;
        public const int PE_D_PAMPA_DEL_CASTILLO = 6161;
        public const int PE_D_KOREAN_1985 = 6162;
        public const int PE_D_YEMEN_NGN_1996 = 6163;
        public const int PE_D_SOUTH_YEMEN = 6164;
        public const int PE_D_BISSAU = 6165;
        public const int PE_D_KOREAN_1995 = 6166;
        public const int PE_D_NZGD_2000 = 6167;
        public const int PE_D_ACCRA = 6168;
        public const int PE_D_SAMOA_1962 = 6169;
        /// <summary>
        /// PE_D_SIRGAS (6170) and PE_D_SIRGAS_2000 (6674) are distinct codes, roughly 500 apart in
        /// this run.
        /// </summary>
        public const int PE_D_SIRGAS = 6170;
        public const int PE_D_RGF_1993 = 6171;
        public const int PE_D_POSGAR = 6172;
        public const int PE_D_IRENET95 = 6173;
        public const int PE_D_SIERRA_LEONE_1924 = 6174;
        public const int PE_D_SIERRA_LEONE_1968 = 6175;
        public const int PE_D_AUSTRALIAN_ANTARCTIC_1998 = 6176;
        /// <summary>
        /// No constant holds 6177, so the values jump from 6176 to 6178 here. Likewise 6186 and
        /// 6187 are skipped after PE_D_MADEIRA_1936.
        /// </summary>
        public const int PE_D_PULKOVO_1942_ADJ_1983 = 6178;
        public const int PE_D_PULKOVO_1942_ADJ_1958 = 6179;
        public const int PE_D_ESTONIA_1997 = 6180;
        public const int PE_D_LUXEMBOURG_1930 = 6181;
        public const int PE_D_AZORES_OCCIDENTAL_ISLANDS_1939 = 6182;
        public const int PE_D_AZORES_CENTRAL_ISLANDS_1948 = 6183;
        public const int PE_D_AZORES_ORIENTAL_ISLANDS_1940 = 6184;
        public const int PE_D_MADEIRA_1936 = 6185;
        public const int PE_D_OSNI_1952 = 6188;
        public const int PE_D_REGVEN = 6189;
        public const int PE_D_POSGAR_1998 = 6190;
        public const int PE_D_ALBANIAN_1987 = 6191;
        public const int PE_D_DOUALA_1948 = 6192;
        public const int PE_D_MANOCA_1962 = 6193;
        public const int PE_D_QORNOQ_1927 = 6194;
        public const int PE_D_SCORESBYSUND_1952 = 6195;
        public const int PE_D_AMMASSALIK_1958 = 6196;
        public const int PE_D_GAROUA = 6197;
        public const int PE_D_KOUSSERI = 6198;
        public const int PE_D_EGYPT_1930 = 6199;
        public const int PE_D_PULKOVO_1995 = 6200;
        public const int PE_D_ADINDAN = 6201;
        public const int PE_D_AGD_1966 = 6202;
        public const int PE_D_AGD_1984 = 6203;
        public const int PE_D_AIN_EL_ABD_1970 = 6204;
        public const int PE_D_AFGOOYE = 6205;
        public const int PE_D_AGADEZ = 6206;
        public const int PE_D_LISBON = 6207;
        public const int PE_D_ARATU = 6208;
        public const int PE_D_ARC_1950 = 6209;
        public const int PE_D_ARC_1960 = 6210;
        public const int PE_D_BATAVIA = 6211;
        public const int PE_D_BARBADOS_1938 = 6212;
        public const int PE_D_BEDUARAM = 6213;
        public const int PE_D_BEIJING_1954 = 6214;
        public const int PE_D_BELGE_1950 = 6215;
        public const int PE_D_BERMUDA_1957 = 6216;
        public const int PE_D_BERN_1898 = 6217;
        public const int PE_D_BOGOTA = 6218;
        public const int PE_D_BUKIT_RIMPAH = 6219;
        public const int PE_D_CAMACUPA = 6220;
        public const int PE_D_CAMPO_INCHAUSPE = 6221;
        public const int PE_D_CAPE = 6222;
        public const int PE_D_CARTHAGE = 6223;
        public const int PE_D_CHUA = 6224;
        public const int PE_D_CORREGO_ALEGRE = 6225;
        public const int PE_D_COTE_D_IVOIRE = 6226;
        public const int PE_D_DEIR_EZ_ZOR = 6227;
        public const int PE_D_DOUALA = 6228;
        public const int PE_D_EGYPT_1907 = 6229;
        /// <summary>
        /// PE_D_ED_1950 (6230), PE_D_ED_1950_ED77 (6154) and PE_D_ED_1987 (6231) are three distinct
        /// codes. They are not numerically adjacent in the way their names might suggest.
        /// </summary>
        public const int PE_D_ED_1950 = 6230;
        public const int PE_D_ED_1987 = 6231;
        public const int PE_D_FAHUD = 6232;
        public const int PE_D_GANDAJIKA_1970 = 6233;
        public const int PE_D_GUYANE_FRANCAISE = 6235;
        public const int PE_D_HU_TZU_SHAN = 6236;
        public const int PE_D_HUNGARIAN_1972 = 6237;
        public const int PE_D_INDONESIAN_1974 = 6238;
        public const int PE_D_INDIAN_1954 = 6239;
        public const int PE_D_INDIAN_1975 = 6240;
        public const int PE_D_JAMAICA_1875 = 6241;
        public const int PE_D_JAMAICA_1969 = 6242;
        public const int PE_D_KALIANPUR_1880 = 6243;
        public const int PE_D_KANDAWALA = 6244;
        public const int PE_D_KERTAU = 6245;
        public const int PE_D_KOC = 6246;
        public const int PE_D_LA_CANOA = 6247;
        public const int PE_D_PSAD_1956 = 6248;
        public const int PE_D_LAKE = 6249;
        public const int PE_D_LEIGON = 6250;
        public const int PE_D_LIBERIA_1964 = 6251;
        public const int PE_D_LOME = 6252;
        public const int PE_D_LUZON_1911 = 6253;
        public const int PE_D_HITO_XVIII_1963 = 6254;
        public const int PE_D_HERAT_NORTH = 6255;
        public const int PE_D_MAHE_1971 = 6256;
        public const int PE_D_MAKASSAR = 6257;
        /// <summary>
        /// PE_D_ETRS_1989 (6258) and PE_D_ETRF_1989 (106258) have similar names and similar digits
        /// but are separate values, so one cannot stand in for the other in a comparison.
        /// </summary>
        public const int PE_D_ETRS_1989 = 6258;
        public const int PE_D_MALONGO_1987 = 6259;
        public const int PE_D_MANOCA = 6260;
        public const int PE_D_MERCHICH = 6261;
        public const int PE_D_MASSAWA = 6262;
        public const int PE_D_MINNA = 6263;
        /// <summary>
        /// PE_D_MHAST (6264) is separate from PE_D_MHAST_1951 (6703), PE_D_MHAST_ONSHORE (6704) and
        /// PE_D_MHAST_OFFSHORE (6705).
        /// </summary>
        public const int PE_D_MHAST = 6264;
        public const int PE_D_MONTE_MARIO = 6265;
        public const int PE_D_MPORALOKO = 6266;
        public const int PE_D_NAD_1927 = 6267;
        public const int PE_D_NAD_MICH = 6268;
        /// <summary>
        /// PE_D_NAD_1983 holds 6269. Each NAD_1983 variant listed elsewhere has a different value,
        /// so this code matches only itself.
        /// </summary>
        public const int PE_D_NAD_1983 = 6269;
        public const int PE_D_NAHRWAN_1967 = 6270;
        public const int PE_D_NAPARIMA_1972 = 6271;
        public const int PE_D_NZGD_1949 = 6272;
        public const int PE_D_NGO_1948 = 6273;
        public const int PE_D_DATUM_73 = 6274;
        public const int PE_D_NTF = 6275;
        public const int PE_D_NSWC_9Z_2 = 6276;
        public const int PE_D_OSGB_1936 = 6277;
        public const int PE_D_OSGB_1970_SN = 6278;
        public const int PE_D_OS_SN_1980 = 6279;
        public const int PE_D_PADANG_1884 = 6280;
        public const int PE_D_PALESTINE_1923 = 6281;
        public const int PE_D_POINTE_NOIRE = 6282;
        public const int PE_D_GDA_1994 = 6283;
        public const int PE_D_PULKOVO_1942 = 6284;
        public const int PE_D_QATAR = 6285;
        public const int PE_D_QATAR_1948 = 6286;
        public const int PE_D_QORNOQ = 6287;
        public const int PE_D_LOMA_QUINTANA = 6288;
        public const int PE_D_AMERSFOORT = 6289;
        public const int PE_D_SAPPER_HILL_1943 = 6292;
        public const int PE_D_SCHWARZECK = 6293;
        public const int PE_D_SEGORA = 6294;
        public const int PE_D_SERINDUNG = 6295;
        public const int PE_D_SUDAN = 6296;
        public const int PE_D_TANANARIVE_1925 = 6297;
        public const int PE_D_TIMBALAI_1948 = 6298;
        public const int PE_D_TM65 = 6299;
        public const int PE_D_TM75 = 6300;
        public const int PE_D_TOKYO = 6301;
        public const int PE_D_TRINIDAD_1903 = 6302;
        public const int PE_D_TRUCIAL_COAST_1948 = 6303;
        public const int PE_D_VOIROL_1875 = 6304;
        public const int PE_D_VOIROL_UNIFIE_1960 = 6305;
        public const int PE_D_BERN_1938 = 6306;
        public const int PE_D_NORD_SAHARA_1959 = 6307;
        public const int PE_D_STOCKHOLM_1938 = 6308;
        public const int PE_D_YACARE = 6309;
        public const int PE_D_YOFF = 6310;
        public const int PE_D_ZANDERIJ = 6311;
        public const int PE_D_MGI = 6312;
        public const int PE_D_BELGE_1972 = 6313;
        public const int PE_D_DHDN = 6314;
        public const int PE_D_CONAKRY_1905 = 6315;
        public const int PE_D_DEALUL_PISCULUI_1933 = 6316;
        public const int PE_D_DEALUL_PISCULUI_1970 = 6317;
        public const int PE_D_NGN = 6318;
        public const int PE_D_KUDAMS = 6319;
        /// <summary>
        /// The WGS names are 6322, 6324 and 6326, plus PE_D_WGS_1966 at 6760. No constant holds
        /// 6323 or 6325.
        /// </summary>
        public const int PE_D_WGS_1972 = 6322;
        public const int PE_D_WGS_1972_BE = 6324;
        public const int PE_D_WGS_1984 = 6326;
        /// <summary>
        /// After 6326 the values jump to 6600. Nothing in 6327–6599 has a name.
        /// </summary>
        public const int PE_D_ANGUILLA_1957 = 6600;
        public const int PE_D_ANTIGUA_1943 = 6601;
        public const int PE_D_DOMINICA_1945 = 6602;
        public const int PE_D_GRENADA_1953 = 6603;
        public const int PE_D_MONTSERRAT_1958 = 6604;
        public const int PE_D_ST_KITTS_1955 = 6605;
        public const int PE_D_ST_LUCIA_1955 = 6606;
        public const int PE_D_ST_VINCENT_1945 = 6607;
        public const int PE_D_NAD_1927_DEF_1976 = 6608;
        public const int PE_D_NAD_1927_CGQ77 = 6609;
        public const int PE_D_XIAN_1980 = 6610;
        public const int PE_D_HONG_KONG_1980 = 6611;
        public const int PE_D_JGD_2000 = 6612;
        public const int PE_D_GUNUNG_SEGARA = 6613;
        public const int PE_D_QND_1995 = 6614;
        public const int PE_D_PORTO_SANTO_1936 = 6615;
        public const int PE_D_SELVAGEM_GRANDE_1938 = 6616;
        public const int PE_D_SAD_1969 = 6618;
        public const int PE_D_SWEREF99 = 6619;
        public const int PE_D_POINT58 = 6620;
        public const int PE_D_FORT_MARIGOT = 6621;
        public const int PE_D_SAINTE_ANNE = 6622;
        public const int PE_D_CSG_1967 = 6623;
        public const int PE_D_RGFG_1995 = 6624;
        public const int PE_D_FORT_DESAIX = 6625;
        /// <summary>
        /// PE_D_PITON_DES_NEIGES, PE_D_REUNION and PE_D_REUNION_1947 all hold 6626. All three
        /// compare equal, and this is the only value shared by three names. For example,
        /// PE_D_REUNION == PE_D_PITON_DES_NEIGES evaluates to true.
        /// </summary>
        public const int PE_D_PITON_DES_NEIGES = 6626;
        public const int PE_D_REUNION = 6626;
        public const int PE_D_REUNION_1947 = 6626;
        public const int PE_D_RGR_1992 = 6627;
        /// <summary>
        /// PE_D_TAHITI_1952 and PE_D_TAHITI both hold 6628. PE_D_TAHITI_1979 at 6690 is a separate
        /// code, so "Tahiti" names are equal only within the pair at 6628.
        /// </summary>
        public const int PE_D_TAHITI_1952 = 6628;
        public const int PE_D_TAHITI = 6628;
        /// <summary>
        /// PE_D_TAHAA_1954 and PE_D_TAHAA both hold 6629. As with the Tahiti pair, either name can
        /// be used and the compiled value is the same.
        /// </summary>
        public const int PE_D_TAHAA_1954 = 6629;
        public const int PE_D_TAHAA = 6629;
        public const int PE_D_IGN72_NUKU_HIVA = 6630;
        public const int PE_D_COMBANI_1950 = 6632;
        public const int PE_D_IGN56_LIFOU = 6633;
        public const int PE_D_IGN72_GRANDE_TERRE = 6634;
        public const int PE_D_PETRELS_1972 = 6636;
        public const int PE_D_POINTE_GEOLOGIE_PERROUD_1950 = 6637;
        public const int PE_D_SAINT_PIERRE_ET_MIQUELON_1950 = 6638;
        public const int PE_D_MOP78 = 6639;
        public const int PE_D_IGN53_MARE = 6641;
        public const int PE_D_ST84_ILE_DES_PINS = 6642;
        public const int PE_D_ST71_BELEP = 6643;
        public const int PE_D_NEA74_NOUMEA = 6644;
        public const int PE_D_RGNC_1991 = 6645;
        public const int PE_D_GRAND_COMOROS = 6646;
        /// <summary>
        /// The ITRF series runs 6647–6656 in steps of one. There is no name between 1994 (6653) and
        /// 1996 (6654). PE_D_ITRF_2005 and PE_D_ITRF_2008 are outside this span, at 6896 and 1061.
        /// </summary>
        public const int PE_D_ITRF_1988 = 6647;
        public const int PE_D_ITRF_1989 = 6648;
        public const int PE_D_ITRF_1990 = 6649;
        public const int PE_D_ITRF_1991 = 6650;
        public const int PE_D_ITRF_1992 = 6651;
        public const int PE_D_ITRF_1993 = 6652;
        public const int PE_D_ITRF_1994 = 6653;
        public const int PE_D_ITRF_1996 = 6654;
        public const int PE_D_ITRF_1997 = 6655;
        public const int PE_D_ITRF_2000 = 6656;
        public const int PE_D_REYKJAVIK_1900 = 6657;
        public const int PE_D_HJORSEY_1955 = 6658;
        public const int PE_D_ISLANDS_NETWORK_1993 = 6659;
        public const int PE_D_HELLE_1954 = 6660;
        public const int PE_D_LATVIA_1992 = 6661;
        public const int PE_D_PORTO_SANTO_1995 = 6663;
        public const int PE_D_AZORES_ORIENTAL_ISLANDS_1995 = 6664;
        public const int PE_D_AZORES_CENTRAL_ISLANDS_1995 = 6665;
        public const int PE_D_LISBON_1890 = 6666;
        public const int PE_D_IRAQ_KUWAIT_BOUNDARY_1992 = 6667;
        public const int PE_D_EUROPEAN_1979 = 6668;
        public const int PE_D_IGM_1995 = 6670;
        /// <summary>
        /// Distinct from PE_D_VOIROL_1875 (6304) and PE_D_VOIROL_UNIFIE_1960 (6305).
        /// </summary>
        public const int PE_D_VOIROL_1879 = 6671;
        public const int PE_D_CHATHAM_ISLAND_1971 = 6672;
        public const int PE_D_CHATHAM_ISLANDS_1979 = 6673;
        public const int PE_D_SIRGAS_2000 = 6674;
        public const int PE_D_GUAM_1963 = 6675;
        public const int PE_D_VIENTIANE_1982 = 6676;
        public const int PE_D_LAO_1993 = 6677;
        public const int PE_D_LAO_1997 = 6678;
        public const int PE_D_JOUIK_1961 = 6679;
        public const int PE_D_NOUAKCHOTT_1965 = 6680;
        public const int PE_D_GULSHAN_303 = 6682;
        public const int PE_D_PRS_1992 = 6683;
        public const int PE_D_GAN_1970 = 6684;
        public const int PE_D_MAGNA = 6686;
        public const int PE_D_RGPF = 6687;
        public const int PE_D_FATU_IVA_1972 = 6688;
        public const int PE_D_IGN63_HIVA_OA = 6689;
        public const int PE_D_TAHITI_1979 = 6690;
        public const int PE_D_MOOREA_1987 = 6691;
        public const int PE_D_MAUPITI_1983 = 6692;
        public const int PE_D_NAKHL_E_GHANEM = 6693;
        public const int PE_D_POSGAR_1994 = 6694;
        public const int PE_D_KATANGA_1955 = 6695;
        public const int PE_D_KASAI_1953 = 6696;
        public const int PE_D_IGC_1962_6TH_PARALLEL_S = 6697;
        /// <summary>
        /// PE_D_KERGUELEN_ISLAND_1949 and PE_D_K0_1949 both hold 6698. The short name is used as it
        /// stands and is simply a second name for the same code.
        /// </summary>
        public const int PE_D_KERGUELEN_ISLAND_1949 = 6698;
        public const int PE_D_K0_1949 = 6698;
        public const int PE_D_LE_POUCE_1934 = 6699;
        public const int PE_D_IGN_ASTRO_1960 = 6700;
        public const int PE_D_IGCB_1955 = 6701;
        public const int PE_D_MAURITANIA_1999 = 6702;
        public const int PE_D_MHAST_1951 = 6703;
        public const int PE_D_MHAST_ONSHORE = 6704;
        public const int PE_D_MHAST_OFFSHORE = 6705;
        public const int PE_D_EGYPT_GULF_SUEZ_S_650_TL = 6706;
        public const int PE_D_TERN_ISLAND_1961 = 6707;
        public const int PE_D_ANNA_1_1965 = 6708;
        public const int PE_D_BEACON_E_1945 = 6709;
        public const int PE_D_DOS_71_4 = 6710;
        public const int PE_D_ASTRO_1952 = 6711;
        public const int PE_D_ASCENSION_ISLAND_1958 = 6712;
        public const int PE_D_AYABELLE = 6713;
        public const int PE_D_BELLEVUE = 6714;
        public const int PE_D_CAMP_AREA = 6715;
        public const int PE_D_CANTON_1966 = 6716;
        public const int PE_D_CAPE_CANAVERAL = 6717;
        public const int PE_D_SOLOMON_1968 = 6718;
        public const int PE_D_EASTER_ISLAND_1967 = 6719;
        public const int PE_D_FIJI_1986 = 6720;
        public const int PE_D_FIJI_1956 = 6721;
        public const int PE_D_ISTS_061_1968 = 6722;
        public const int PE_D_GRAND_CAYMAN_1959 = 6723;
        public const int PE_D_ISTS_073_1969 = 6724;
        public const int PE_D_JOHNSTON_ISLAND_1961 = 6725;
        public const int PE_D_LITTLE_CAYMAN_1961 = 6726;
        public const int PE_D_MIDWAY_1961 = 6727;
        public const int PE_D_PICO_DE_LAS_NIEVES = 6728;
        public const int PE_D_PITCAIRN_1967 = 6729;
        public const int PE_D_SANTO_DOS_1965 = 6730;
        public const int PE_D_VITI_LEVU_1916 = 6731;
        public const int PE_D_WAKE_ENIWETOK_1960 = 6732;
        public const int PE_D_WAKE_ISLAND_1952 = 6733;
        public const int PE_D_TRISTAN_1968 = 6734;
        public const int PE_D_KUSAIE_1951 = 6735;
        public const int PE_D_DECEPTION_ISLAND = 6736;
        public const int PE_D_KOREA_2000 = 6737;
        /// <summary>
        /// PE_D_HONG_KONG_1963 (6738), PE_D_HONG_KONG_1963_67 (6739) and PE_D_HONG_KONG_1980 (6611)
        /// are three separate codes.
        /// </summary>
        public const int PE_D_HONG_KONG_1963 = 6738;
        public const int PE_D_HONG_KONG_1963_67 = 6739;
        public const int PE_D_PZ_1990 = 6740;
        public const int PE_D_FAROE_DATUM_1954 = 6741;
        public const int PE_D_GDM_2000 = 6742;
        public const int PE_D_KARBALA_1979_POLSERVICE = 6743;
        public const int PE_D_NAHRWAN_1934 = 6744;
        public const int PE_D_RAUENBERG_DATUM_1983 = 6745;
        public const int PE_D_POTSDAM_DATUM_1983 = 6746;
        public const int PE_D_GREENLAND_1996 = 6747;
        public const int PE_D_VANUA_LEVU_1915 = 6748;
        /// <summary>
        /// Distinct from PE_D_RGNC_1991 (6645). The _93 suffix gives its own value, not an alias.
        /// </summary>
        public const int PE_D_RGNC_1991_93 = 6749;
        public const int PE_D_ST87_OUVEA = 6750;
        public const int PE_D_KERTAU_RSO = 6751;
        public const int PE_D_VITI_LEVU_1912 = 6752;
        public const int PE_D_FK_1989 = 6753;
        public const int PE_D_LIBYAN_GEODETIC_DATUM_2006 = 6754;
        public const int PE_D_DATUM_GEODESI_NASIONAL_1995 = 6755;
        public const int PE_D_VIETNAM_2000 = 6756;
        public const int PE_D_SVY21 = 6757;
        public const int PE_D_JAMAICA_2001 = 6758;
        public const int PE_D_NAD_1983_NSRS2007 = 6759;
        public const int PE_D_WGS_1966 = 6760;
        public const int PE_D_CROATIAN_TERRESTRIAL_REFERENCE_SYSTEM = 6761;
        public const int PE_D_BERMUDA_2000 = 6762;
        public const int PE_D_PITCAIRN_2006 = 6763;
        public const int PE_D_ROSS_SEA_REGION_GEODETIC_DATUM_2000 = 6764;
        /// <summary>
        /// Last value of the third run. The values then jump to 6896, and 6766–6895 has no names.
        /// </summary>
        public const int PE_D_SLOVENIA_GEODETIC_DATUM_1996 = 6765;
        
        /// <summary>
        /// Short fourth run: 6896, then 6901–6903. No constant holds 6897–6900.
        /// </summary>
        public const int PE_D_ITRF_2005 = 6896;
        public const int PE_D_ATF = 6901;
        public const int PE_D_NDG = 6902;
        public const int PE_D_MADRID_1870 = 6903;

        /// <summary>
        /// Fifth run, starting at 106002. Up to 106284 it is sparse, with many unnamed values
        /// between entries. It is followed by three dense blocks that start at 106700, 106800 and
        /// 106900.
        /// </summary>
        public const int PE_D_FISCHER_1960 = 106002;
        public const int PE_D_FISCHER_1968 = 106003;
        public const int PE_D_FISCHER_MOD = 106004;
        public const int PE_D_HOUGH_1960 = 106005;
        public const int PE_D_EVEREST_MOD_1969 = 106006;
        public const int PE_D_WALBECK = 106007;
        public const int PE_D_SPHERE_AI = 106008;
        public const int PE_D_KYRG_06 = 106009;
        public const int PE_D_ESTONIA_1937 = 106101;
        public const int PE_D_HERMANNSKOGEL = 106102;
        public const int PE_D_SIERRA_LEONE_1960 = 106103;
        public const int PE_D_EVEREST_BANGLADESH = 106202;
        public const int PE_D_EVEREST_INDIA_NEPAL = 106203;
        public const int PE_D_OMAN = 106206;
        public const int PE_D_S_ASIA_SINGAPORE = 106207;
        /// <summary>
        /// PE_D_NAD_1983_PACP00 (106209) and PE_D_NAD_1983_MARP00 (106210) differ from
        /// PE_D_NAD_1983_PA11 (1117) and PE_D_NAD_1983_MA11 (1118). All four are separate codes.
        /// </summary>
        public const int PE_D_NAD_1983_PACP00 = 106209;
        public const int PE_D_NAD_1983_MARP00 = 106210;
        public const int PE_D_DOS_1968 = 106218;
        public const int PE_D_GUX_1 = 106221;
        public const int PE_D_CYPRUS_GRS_1993 = 106225;
        public const int PE_D_FORT_THOMAS_1955 = 106240;
        public const int PE_D_GRACIOSA_1948 = 106241;
        public const int PE_D_LC5_1961 = 106243;
        public const int PE_D_OBSERV_METEOR_1939 = 106245;
        public const int PE_D_MACAO_2008 = 106248;
        public const int PE_D_SAO_BRAZ = 106249;
        public const int PE_D_S42_HUNGARY = 106257;
        public const int PE_D_ETRF_1989 = 106258;
        public const int PE_D_ALASKAN_ISLANDS = 106260;
        /// <summary>
        /// PE_D_LISBOA_BESSEL (106262) and PE_D_LISBOA_HAYFORD (106263) are separate from
        /// PE_D_LISBON (6207) and PE_D_LISBON_1890 (6666).
        /// </summary>
        public const int PE_D_LISBOA_BESSEL = 106262;
        public const int PE_D_LISBOA_HAYFORD = 106263;
        public const int PE_D_POHNPEI = 106266;
        public const int PE_D_BAB_SOUTH = 106269;
        public const int PE_D_MAJURO = 106270;
        public const int PE_D_OBSERV_METEOR_1965 = 106274;
        public const int PE_D_ROMA_1940 = 106275;
        public const int PE_D_SPHERE_EMEP = 106276;
        public const int PE_D_JORDAN = 106277;
        public const int PE_D_D48 = 106278;
        /// <summary>
        /// Distinct from PE_D_OLD_HAWAIIAN (6135). This is the last value before the dense block at
        /// 106700.
        /// </summary>
        public const int PE_D_OLD_HAWAIIAN_INTL_1924 = 106284;
        /// <summary>
        /// Dense block 106700–106786 with no gaps: 87 names, each one above the last. Here a range
        /// test such as code &gt;= 106700 &amp;&amp; code &lt;= 106786 covers exactly the names in
        /// this block.
        /// </summary>
        public const int PE_D_NAD_1983_HARN_ADJ_MN_ANOKA = 106700;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_BECKER = 106701;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_BELTRAMI_N = 106702;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_BELTRAMI_S = 106703;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_BENTON = 106704;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_BIG_STONE = 106705;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_BLUE_EARTH = 106706;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_BROWN = 106707;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_CARLTON = 106708;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_CARVER = 106709;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_CASS_N = 106710;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_CASS_S = 106711;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_CHIPPEWA = 106712;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_CHISAGO = 106713;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_COOK_N = 106714;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_COOK_S = 106715;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_COTTONWOOD = 106716;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_CROW_WING = 106717;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_DAKOTA = 106718;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_DODGE = 106719;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_DOUGLAS = 106720;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_FARIBAULT = 106721;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_FILLMORE = 106722;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_FREEBORN = 106723;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_GOODHUE = 106724;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_GRANT = 106725;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_HENNEPIN = 106726;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_HOUSTON = 106727;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_ISANTI = 106728;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_ITASCA_N = 106729;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_ITASCA_S = 106730;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_JACKSON = 106731;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_KANABEC = 106732;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_KANDIYOHI = 106733;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_KITTSON = 106734;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_KOOCHICHING = 106735;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_LAC_QUI_PARLE = 106736;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_LAKE_OF_THE_WOODS_N = 106737;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_LAKE_OF_THE_WOODS_S = 106738;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_LE_SUEUR = 106739;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_LINCOLN = 106740;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_LYON = 106741;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_MCLEOD = 106742;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_MAHNOMEN = 106743;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_MARSHALL = 106744;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_MARTIN = 106745;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_MEEKER = 106746;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_MORRISON = 106747;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_MOWER = 106748;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_MURRAY = 106749;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_NICOLLET = 106750;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_NOBLES = 106751;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_NORMAN = 106752;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_OLMSTED = 106753;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_OTTERTAIL = 106754;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_PENNINGTON = 106755;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_PINE = 106756;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_PIPESTONE = 106757;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_POLK = 106758;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_POPE = 106759;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_RAMSEY = 106760;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_RED_LAKE = 106761;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_REDWOOD = 106762;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_RENVILLE = 106763;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_RICE = 106764;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_ROCK = 106765;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_ROSEAU = 106766;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_ST_LOUIS_N = 106767;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_ST_LOUIS_C = 106768;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_ST_LOUIS_S = 106769;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_SCOTT = 106770;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_SHERBURNE = 106771;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_SIBLEY = 106772;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_STEARNS = 106773;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_STEELE = 106774;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_STEVENS = 106775;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_SWIFT = 106776;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_TODD = 106777;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_TRAVERSE = 106778;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_WABASHA = 106779;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_WADENA = 106780;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_WASECA = 106781;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_WATONWAN = 106782;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_WINONA = 106783;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_WRIGHT = 106784;
        public const int PE_D_NAD_1983_HARN_ADJ_MN_YELLOW_MEDICINE = 106785;
        /// <summary>
        /// PE_D_NAD_1983_HARN_ADJ_MN_ST_LOUIS (106786) is its own code. It is not an alias of the
        /// _N, _C and _S names at 106767–106769, and it sits at the end of the block rather than
        /// next to them.
        /// </summary>
        public const int PE_D_NAD_1983_HARN_ADJ_MN_ST_LOUIS = 106786;
        /// <summary>
        /// Dense block 106800–106858 with no gaps: 59 names, so a range test over 106800 to 106858
        /// covers exactly this block. Nothing holds 106787–106799.
        /// </summary>
        public const int PE_D_NAD_1983_HARN_ADJ_WI_AL = 106800;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_BA = 106801;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_BF = 106802;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_BR = 106803;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_BU = 106804;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_BN = 106805;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_CP = 106806;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_CK = 106807;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_CO = 106808;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_CR = 106809;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_DN = 106810;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_DR = 106811;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_DG = 106812;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_DU = 106813;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_EC = 106814;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_FN = 106815;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_FR = 106816;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_GT = 106817;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_IA = 106818;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_IR = 106819;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_JA = 106820;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_LC = 106821;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_LG = 106822;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_LN = 106823;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_MA = 106824;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_MN = 106825;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_ME = 106826;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_MR = 106827;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_OC = 106828;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_ON = 106829;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_PK = 106830;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_PT = 106831;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_PR = 106832;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_RC = 106833;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_RK = 106834;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_RS = 106835;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_SC = 106836;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_SK = 106837;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_SW = 106838;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_SH = 106839;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_TA = 106840;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_TR = 106841;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_VR = 106842;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_VI = 106843;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_WW = 106844;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_WB = 106845;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_WA = 106846;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_WK = 106847;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_WP = 106848;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_WS = 106849;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_WD = 106850;
        /// <summary>
        /// Names from here to the end of the block join several short suffixes, such as AD_JN. Each
        /// name is still a single value in the sequence, with no aliasing between them.
        /// </summary>
        public const int PE_D_NAD_1983_HARN_ADJ_WI_AD_JN = 106851;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_GR_LF = 106852;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_GL_MQ = 106853;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_DD_JF = 106854;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_PP_PC = 106855;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_CL_FL_OG_WN = 106856;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_KN_MW_OZ_RA = 106857;
        public const int PE_D_NAD_1983_HARN_ADJ_WI_KW_MT_SG = 106858;
        /// <summary>
        /// Dense block 106900–106970 with no gaps: 71 names. The values 106859–106899 have no
        /// names.
        /// </summary>
        public const int PE_D_XT_MERCURY_2000 = 106900;
        public const int PE_D_XT_VENUS_1985 = 106901;
        public const int PE_D_XT_VENUS_2000 = 106902;
        public const int PE_D_XT_MOON_2000 = 106903;
        public const int PE_D_XT_MARS_1979 = 106904;
        public const int PE_D_XT_MARS_2000 = 106905;
        public const int PE_D_XT_DEIMOS_2000 = 106906;
        public const int PE_D_XT_PHOBOS_2000 = 106907;
        public const int PE_D_XT_JUPITER_2000 = 106908;
        public const int PE_D_XT_ADRASTEA_2000 = 106909;
        public const int PE_D_XT_AMALTHEA_2000 = 106910;
        public const int PE_D_XT_ANANKE_2000 = 106911;
        public const int PE_D_XT_CALLISTO_2000 = 106912;
        public const int PE_D_XT_CARME_2000 = 106913;
        public const int PE_D_XT_ELARA_2000 = 106914;
        public const int PE_D_XT_EUROPA_2000 = 106915;
        public const int PE_D_XT_GANYMEDE_2000 = 106916;
        public const int PE_D_XT_HIMALIA_2000 = 106917;
        public const int PE_D_XT_IO_2000 = 106918;
        public const int PE_D_XT_LEDA_2000 = 106919;
        public const int PE_D_XT_LYSITHEA_2000 = 106920;
        public const int PE_D_XT_METIS_2000 = 106921;
        public const int PE_D_XT_PASIPHAE_2000 = 106922;
        public const int PE_D_XT_SINOPE_2000 = 106923;
        public const int PE_D_XT_THEBE_2000 = 106924;
        public const int PE_D_XT_SATURN_2000 = 106925;
        public const int PE_D_XT_ATLAS_2000 = 106926;
        public const int PE_D_XT_CALYPSO_2000 = 106927;
        public const int PE_D_XT_DIONE_2000 = 106928;
        public const int PE_D_XT_ENCELADUS_2000 = 106929;
        public const int PE_D_XT_EPIMETHEUS_2000 = 106930;
        public const int PE_D_XT_HELENE_2000 = 106931;
        public const int PE_D_XT_HYPERION_2000 = 106932;
        public const int PE_D_XT_IAPETUS_2000 = 106933;
        public const int PE_D_XT_JANUS_2000 = 106934;
        public const int PE_D_XT_MIMAS_2000 = 106935;
        public const int PE_D_XT_PAN_2000 = 106936;
        public const int PE_D_XT_PANDORA_2000 = 106937;
        public const int PE_D_XT_PHOEBE_2000 = 106938;
        public const int PE_D_XT_PROMETHEUS_2000 = 106939;
        public const int PE_D_XT_RHEA_2000 = 106940;
        public const int PE_D_XT_TELESTO_2000 = 106941;
        public const int PE_D_XT_TETHYS_2000 = 106942;
        public const int PE_D_XT_TITAN_2000 = 106943;
        public const int PE_D_XT_URANUS_2000 = 106944;
        public const int PE_D_XT_ARIEL_2000 = 106945;
        public const int PE_D_XT_BELINDA_2000 = 106946;
        public const int PE_D_XT_BIANCA_2000 = 106947;
        public const int PE_D_XT_CORDELIA_2000 = 106948;
        public const int PE_D_XT_CRESSIDA_2000 = 106949;
        public const int PE_D_XT_DESDEMONA_2000 = 106950;
        public const int PE_D_XT_JULIET_2000 = 106951;
        public const int PE_D_XT_MIRANDA_2000 = 106952;
        public const int PE_D_XT_OBERON_2000 = 106953;
        public const int PE_D_XT_OPHELIA_2000 = 106954;
        public const int PE_D_XT_PORTIA_2000 = 106955;
        public const int PE_D_XT_PUCK_2000 = 106956;
        public const int PE_D_XT_ROSALIND_2000 = 106957;
        public const int PE_D_XT_TITANIA_2000 = 106958;
        public const int PE_D_XT_UMBRIEL_2000 = 106959;
        public const int PE_D_XT_NEPTUNE_2000 = 106960;
        public const int PE_D_XT_DESPINA_2000 = 106961;
        public const int PE_D_XT_GALATEA_2000 = 106962;
        public const int PE_D_XT_LARISSA_2000 = 106963;
        public const int PE_D_XT_NAIAD_2000 = 106964;
        public const int PE_D_XT_NEREID_2000 = 106965;
        public const int PE_D_XT_PROTEUS_2000 = 106966;
        public const int PE_D_XT_THALASSA_2000 = 106967;
        public const int PE_D_XT_TRITON_2000 = 106968;
        public const int PE_D_XT_PLUTO_2000 = 106969;
        /// <summary>
        /// Last constant, and the highest value in the class, 106970. It and every other value fit
        /// easily in a 32-bit int.
        /// </summary>
        public const int PE_D_XT_CHARON_2000 = 106970;
    }
}
