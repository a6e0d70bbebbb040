/*
 * Holds two fixed lookup tables built into the PE database code: one pairs vertical datum codes
 * with their names, and the other pairs one integer code with a replacement code. Each table is a
 * private static array, built once when its class is first touched and reached only through an
 * internal static getList. Neither class searches, copies or checks its table, so every lookup,
 * and any reliance on row order, is left to the callers. Editing a row changes what every caller
 * of the matching getList sees, and nothing else here needs to be updated with it.
 */
namespace ESRI.ArcGIS.PE.DB.Builtin
{
  /// <summary>
  /// Each PeDBbuiltinVDatum row holds an integer code and a datum name. The rows are in strictly
  /// ascending code order with no repeated code: 1027 to 1140, then 5100 to 5215, then the two
  /// six-digit codes 105100 and 105103. Blank lines and comment lines inside the initializer only
  /// group the rows and have no effect on the array. To keep that ascending sequence for any caller
  /// that relies on it, insert a new row at its place in code order rather than appending it at the
  /// end.
  /// </summary>
  class PeDBbuiltinVDatumDat
  {

    // Key = code
    // Value = name
    static PeDBbuiltinVDatum[] list = new PeDBbuiltinVDatum[]
    {
      new PeDBbuiltinVDatum(1027, "EGM2008_Geoid"),
      new PeDBbuiltinVDatum(1028, "Fao_1979"),
      new PeDBbuiltinVDatum(1030, "N2000"),
      new PeDBbuiltinVDatum(1039, "New_Zealand_Vertical_Datum_2009"),
      new PeDBbuiltinVDatum(1040, "Dunedin_Bluff_1960"),
      new PeDBbuiltinVDatum(1049, "Incheon"),
      new PeDBbuiltinVDatum(1050, "Trieste"),
      new PeDBbuiltinVDatum(1051, "Genoa"),
      new PeDBbuiltinVDatum(1054, "Sri_Lanka_Vertical_Datum"),
      new PeDBbuiltinVDatum(1059, "Faroe_Islands_Vertical_Reference_2009"),
      new PeDBbuiltinVDatum(1079, "Fehmarnbelt_Vertical_Reference_2010"),

      new PeDBbuiltinVDatum(1080, "Lowest_Astronomic_Tide"),
      new PeDBbuiltinVDatum(1082, "Highest_Astronomic_Tide"),
      new PeDBbuiltinVDatum(1083, "Lower_Low_Water_Large_Tide"),
      new PeDBbuiltinVDatum(1084, "Higher_High_Water_Large_Tide"),
      new PeDBbuiltinVDatum(1085, "Indian_Spring_Low_Water"),
      new PeDBbuiltinVDatum(1086, "Mean_Lower_Low_Water_Spring_Tides"),
      new PeDBbuiltinVDatum(1087, "Mean_Low_Water_Spring_Tides"),
      new PeDBbuiltinVDatum(1088, "Mean_High_Water_Spring_Tides"),
      new PeDBbuiltinVDatum(1089, "Mean_Lower_Low_Water"),
      new PeDBbuiltinVDatum(1090, "Mean_Higher_High_Water"),
      new PeDBbuiltinVDatum(1091, "Mean_Low_Water"),
      new PeDBbuiltinVDatum(1092, "Mean_High_Water"),
      new PeDBbuiltinVDatum(1093, "Low_Water"),
      new PeDBbuiltinVDatum(1094, "High_Water"),

      new PeDBbuiltinVDatum(1096, "Norway_Normal_Null_2000"),
      new PeDBbuiltinVDatum(1097, "Grand_Cayman_Vertical_Datum_1954"),
      new PeDBbuiltinVDatum(1098, "Little_Cayman_Vertical_Datum_1961"),
      new PeDBbuiltinVDatum(1099, "Cayman_Brac_Vertical_Datum_1961"),

      // Portugal National Vertical Control System, Azores
      new PeDBbuiltinVDatum(1101, "Cais_da_Pontinha-Funchal"),
      new PeDBbuiltinVDatum(1102, "Cais_da_Vila-Porto_Santo"),
      new PeDBbuiltinVDatum(1103, "Cais_das_Velas"),
      new PeDBbuiltinVDatum(1104, "Horta"),
      new PeDBbuiltinVDatum(1105, "Cais_da_Madalena"),
      new PeDBbuiltinVDatum(1106, "Santa_Cruz_da_Graciosa"),
      new PeDBbuiltinVDatum(1107, "Cais_da_Figueirinha-Angra_do_Heroismo"),
      new PeDBbuiltinVDatum(1108, "Santa_Cruz_das_Flores"),
      new PeDBbuiltinVDatum(1109, "Cais_da_Vila_do_Porto"),
      new PeDBbuiltinVDatum(1110, "Ponta_Delgada"),

      // Northern Marianas, American Samoa, Guam, Puerto Rico, U.S.Virgin Islands, American Samoa
      new PeDBbuiltinVDatum(1119, "Northern_Marianas_Vertical_Datum_of_2003"),
      new PeDBbuiltinVDatum(1121, "Tutuila_Vertical_Datum_of_1962"),
      new PeDBbuiltinVDatum(1122, "Guam_Vertical_Datum_of_1963"),
      new PeDBbuiltinVDatum(1123, "Puerto_Rico_Vertical_Datum_of_2002"),
      new PeDBbuiltinVDatum(1124, "Virgin_Islands_Vertical_Datum_of_2009"),
      new PeDBbuiltinVDatum(1125, "American_Samoa_Vertical_Datum_of_2002"),
      new PeDBbuiltinVDatum(1126, "Guam_Vertical_Datum_of_2004"),
      new PeDBbuiltinVDatum(1127, "Canadian_Geodetic_Vertical_Datum_of_2013"),
      new PeDBbuiltinVDatum(1129, "Japanese_Standard_Levelling_Datum_1972"),
      new PeDBbuiltinVDatum(1130, "Japanese_Geodetic_Datum_2000_vertical"),
      new PeDBbuiltinVDatum(1131, "Japanese_Geodetic_Datum_2011_vertical"),
      new PeDBbuiltinVDatum(1140, "Singapore_Height_Datum"),

      new PeDBbuiltinVDatum(5100, "Mean_Sea_Level"),
      new PeDBbuiltinVDatum(5101, "Ordnance_Datum_Newlyn"),
      new PeDBbuiltinVDatum(5102, "National_Geodetic_Vertical_Datum_1929"),
      new PeDBbuiltinVDatum(5103, "North_American_Vertical_Datum_1988"),
      new PeDBbuiltinVDatum(5104, "Yellow_Sea_1956"),
      new PeDBbuiltinVDatum(5105, "Baltic_Sea"),
      new PeDBbuiltinVDatum(5106, "Caspian_Sea"),
      new PeDBbuiltinVDatum(5109, "Normaal_Amsterdams_Peil"),
      new PeDBbuiltinVDatum(5110, "Oostende"),
      new PeDBbuiltinVDatum(5111, "Australian_Height_Datum"),
      new PeDBbuiltinVDatum(5112, "Australian_Height_Datum_Tasmania"),
      new PeDBbuiltinVDatum(5113, "Sea_Level"),
      new PeDBbuiltinVDatum(5114, "Canadian_Geodetic_Vertical_Datum_of_1928"),
      new PeDBbuiltinVDatum(5115, "Piraeus_Harbour_1986"),
      new PeDBbuiltinVDatum(5116, "Helsinki_1960"),
      new PeDBbuiltinVDatum(5117, "Rikets_Hojdsystem_1970"),
      new PeDBbuiltinVDatum(5118, "Nivellement_General_de_la_France_Lallemand"),
      new PeDBbuiltinVDatum(5119, "Nivellement_General_de_la_France_IGN69"),
      new PeDBbuiltinVDatum(5120, "Nivellement_General_de_la_France_IGN78"),
      new PeDBbuiltinVDatum(5121, "Maputo"),
      new PeDBbuiltinVDatum(5122, "Japanese_Standard_Levelling_Datum_1969"),
      new PeDBbuiltinVDatum(5123, "PDO_Height_Datum_1993"),
      new PeDBbuiltinVDatum(5124, "Fahud_Height_Datum"),
      new PeDBbuiltinVDatum(5125, "Ha_Tien_1960"),
      new PeDBbuiltinVDatum(5126, "Hon_Dau_1992"),
      new PeDBbuiltinVDatum(5127, "Landesnivellement_1902"),
      new PeDBbuiltinVDatum(5128, "Landeshohennetz_1995"),
      new PeDBbuiltinVDatum(5129, "European_Vertical_Reference_Frame_2000"),
      new PeDBbuiltinVDatum(5130, "Malin_Head"),
      new PeDBbuiltinVDatum(5131, "Belfast"),
      new PeDBbuiltinVDatum(5132, "Dansk_Normal_Nul"),
      new PeDBbuiltinVDatum(5133, "AIOC_1995"),
      new PeDBbuiltinVDatum(5134, "Black_Sea"),
      new PeDBbuiltinVDatum(5135, "Hong_Kong_Principal_Datum"),
      new PeDBbuiltinVDatum(5136, "Hong_Kong_Chart_Datum"),
      new PeDBbuiltinVDatum(5137, "Yellow_Sea_1985"),
      new PeDBbuiltinVDatum(5138, "Ordnance_Datum_Newlyn_Orkney_Isles"),
      new PeDBbuiltinVDatum(5139, "Fair_Isle"),
      new PeDBbuiltinVDatum(5140, "Lerwick"),
      new PeDBbuiltinVDatum(5141, "Foula"),
      new PeDBbuiltinVDatum(5142, "Sule_Skerry"),
      new PeDBbuiltinVDatum(5143, "North_Rona"),
      new PeDBbuiltinVDatum(5144, "Stornoway"),
      new PeDBbuiltinVDatum(5145, "St_Kilda"),
      new PeDBbuiltinVDatum(5146, "Flannan_Isles"),
      new PeDBbuiltinVDatum(5147, "St_Marys"),
      new PeDBbuiltinVDatum(5148, "Douglas"),
      new PeDBbuiltinVDatum(5149, "Fao"),
      new PeDBbuiltinVDatum(5150, "Bandar_Abbas"),
      new PeDBbuiltinVDatum(5151, "Nivellement_General_de_Nouvelle_Caledonie"),
      new PeDBbuiltinVDatum(5152, "Poolbeg"),
      new PeDBbuiltinVDatum(5153, "Nivellement_General_Guyanais_1977"),
      new PeDBbuiltinVDatum(5154, "IGN_1987"),
      new PeDBbuiltinVDatum(5155, "IGN_1988"),
      new PeDBbuiltinVDatum(5156, "IGN_1989"),
      new PeDBbuiltinVDatum(5157, "Auckland"),
      new PeDBbuiltinVDatum(5158, "Bluff"),
      new PeDBbuiltinVDatum(5159, "Dunedin"),
      new PeDBbuiltinVDatum(5160, "Gisborne"),
      new PeDBbuiltinVDatum(5161, "Lyttleton"),
      new PeDBbuiltinVDatum(5162, "Moturiki"),
      new PeDBbuiltinVDatum(5163, "Napier"),
      new PeDBbuiltinVDatum(5164, "Nelson"),
      new PeDBbuiltinVDatum(5165, "One_Tree_Point"),
      new PeDBbuiltinVDatum(5166, "Tararu"),
      new PeDBbuiltinVDatum(5167, "Taranaki"),
      new PeDBbuiltinVDatum(5168, "Wellington"),
      new PeDBbuiltinVDatum(5169, "Chatham_Island"),
      new PeDBbuiltinVDatum(5170, "Stewart_Island"),
      new PeDBbuiltinVDatum(5171, "EGM96_Geoid"),
      new PeDBbuiltinVDatum(5172, "Nivellement_General_du_Luxembourg"),
      new PeDBbuiltinVDatum(5173, "Antalya"),
      new PeDBbuiltinVDatum(5174, "Norway_Normal_Null_1954"),
      new PeDBbuiltinVDatum(5175, "Durres"),
      new PeDBbuiltinVDatum(5176, "Gebrauchshohen_Adria"),
      new PeDBbuiltinVDatum(5177, "National_Vertical_Network_1999"),
      new PeDBbuiltinVDatum(5178, "Cascais"),
      new PeDBbuiltinVDatum(5179, "Constanta"),
      new PeDBbuiltinVDatum(5180, "Alicante"),
      new PeDBbuiltinVDatum(5181, "Deutches_Haupthoehennetz_1992"),
      new PeDBbuiltinVDatum(5182, "Deutches_Haupthoehennetz_1985"),
      new PeDBbuiltinVDatum(5183, "SNN76"),
      new PeDBbuiltinVDatum(5184, "Baltic_1982"),
      new PeDBbuiltinVDatum(5185, "Baltic_1980"),
      new PeDBbuiltinVDatum(5186, "Kuwait_PWD"),
      new PeDBbuiltinVDatum(5187, "KOC_Well_Datum"),
      new PeDBbuiltinVDatum(5188, "KOC_Construction_Datum"),
      new PeDBbuiltinVDatum(5189, "Nivellement_General_de_la_Corse_1948"),
      new PeDBbuiltinVDatum(5190, "Danger_1950"),
      new PeDBbuiltinVDatum(5191, "Mayotte_1950"),
      new PeDBbuiltinVDatum(5192, "Martinique_1955"),
      new PeDBbuiltinVDatum(5193, "Guadeloupe_1951"),
      new PeDBbuiltinVDatum(5194, "Lagos_1955"),
      new PeDBbuiltinVDatum(5195, "Nivellement_General_de_Polynesie_Francaise"),
      new PeDBbuiltinVDatum(5196, "IGN_1966"),
      new PeDBbuiltinVDatum(5197, "Moorea_SAU_1981"),
      new PeDBbuiltinVDatum(5198, "Raiatea_SAU_2001"),
      new PeDBbuiltinVDatum(5199, "Maupiti_SAU_2001"),
      new PeDBbuiltinVDatum(5200, "Huahine_SAU_2001"),
      new PeDBbuiltinVDatum(5201, "Tahaa_SAU_2001"),
      new PeDBbuiltinVDatum(5202, "Bora_Bora_SAU_2001"),
      new PeDBbuiltinVDatum(5203, "EGM84_Geoid"),
      new PeDBbuiltinVDatum(5204, "International_Great_Lakes_Datum_1955"),
      new PeDBbuiltinVDatum(5205, "International_Great_Lakes_Datum_1985"),
      new PeDBbuiltinVDatum(5206, "Dansk_Vertikal_Reference_1990"),
      new PeDBbuiltinVDatum(5207, "Croatian_Vertical_Reference_System_1971"),
      new PeDBbuiltinVDatum(5208, "Rikets_Hojdsystem_2000"),
      new PeDBbuiltinVDatum(5209, "Rikets_Hojdsystem_1900"),
      new PeDBbuiltinVDatum(5210, "IGN_1988_LS"),
      new PeDBbuiltinVDatum(5211, "IGN_1988_MG"),
      new PeDBbuiltinVDatum(5212, "IGN_1992_LD"),
      new PeDBbuiltinVDatum(5213, "IGN_1988_SB"),
      new PeDBbuiltinVDatum(5214, "IGN_1988_SM"),
      new PeDBbuiltinVDatum(5215, "European_Vertical_Reference_Frame_2007"),

      new PeDBbuiltinVDatum(105100, "WGS_1984_Geoid"),
      new PeDBbuiltinVDatum(105103, "Red_Espanola_de_Nivelacion_de_Alta_Precision")
    };

    /// <summary>
    /// Returns the static array itself, not a copy, so every caller shares one instance and an
    /// element replaced by one caller is seen by all later callers. The result is never null, and
    /// its length is fixed by the initializer above because arrays cannot grow.
    /// </summary>
    internal static PeDBbuiltinVDatum[] getList()
    {
      return list;
    }
  }

  /// <summary>
  /// Each row is a two-element int array: index 0 holds the code to match and index 1 holds the
  /// code to use in its place. Rows are ordered by their first element, from 107005 to 107038, but
  /// the second elements follow no order, so a search keyed on index 1 cannot assume sorting. For
  /// example, a caller that finds 107036 at index 0 takes 7050 from index 1 of the same row. Every
  /// first-column code has six digits and every second-column code has four.
  /// </summary>
  class PeDBbuiltinSpheroidChg
  {

    // Key = standard
    // Value = updated
    static int[][] list = new int[][]
    {
      new int[]{ 107005, 7053 },
      new int[]{ 107006, 7056 },
      new int[]{ 107036, 7050 },
      new int[]{ 107037, 7059 },
      new int[]{ 107038, 1024 }
    };

    /// <summary>
    /// Hands back the shared jagged array rather than a copy, so all callers see the same rows.
    /// Each row has exactly two elements, so readers must use only indexes 0 and 1. The result is
    /// never empty, because the initializer fixes five rows.
    /// </summary>
    internal static int[][] getList()
    {
      return list;
    }
  }
}
