/*
 * Holds the LAS header mnemonics as const strings: version, wrap and delimiter, index range, null
 * value, and well and location items. It also holds the three delimiter words and the full CLR
 * type names used to name data types. Code that compares header text against these needs only one
 * spelling of each.
 */
namespace Velroren.Petrel.Log.IO.Las
{
	internal static class Constants
	{
		internal const string VERS = "VERS";
		internal const string DLM = "DLM";

		internal const string WRAP = "WRAP";

		internal const string STRT = "STRT";
		internal const string STOP = "STOP";
		internal const string STEP = "STEP";

		internal const string NULL = "NULL";

		internal const string WELL = "WELL";
		internal const string COMP = "COMP";
		internal const string FLD = "FLD";
		internal const string LOC = "LOC";
		internal const string SRVC = "SRVC";
		internal const string DATE = "DATE";
		internal const string PROV = "PROV";
		internal const string UWI = "UWI";
		internal const string STAT = "STAT";

		internal const string CTRY = "CTRY";
		internal const string CNTY = "CNTY";
		internal const string API  = "API";
		internal const string LIC  = "LIC";

		internal const string LATI = "LATI";
		internal const string LONG = "LONG";
		internal const string GDAT = "GDAT";
		internal const string X	   = "X";
		internal const string Y    = "Y";
		internal const string HZCS = "HZCS";

		/// <summary>
		/// COMMA, TAB and SPACE are the values a DLM item can take, one for each of the three
		/// LasDelimiter members.
		/// </summary>
		internal const string COMMA = "COMMA";

		internal const string TAB = "TAB";
		internal const string SPACE = "SPACE";

		internal const string VERSION = "VERSION";

		/// <summary>
		/// These match Type.FullName for string, float, double, DateTime, int, long and short.
		/// OLEDate is a separate tag, not a type name.
		/// </summary>
		internal const string StringType = "System.String";
		internal const string FloatType = "System.Single";
		internal const string DoubleType = "System.Double";
		internal const string DateTimeType = "System.DateTime";
		internal const string IntegerType = "System.Int32";
		internal const string LongType = "System.Int64";
		internal const string Int16Type = "System.Int16";
		internal const string OLEDate = "OLEDATE";
	}
}
