namespace Velroren.Production.Ofm.Data
{
	/// <summary>
	/// DataProviderName contains the possible data provider names.
	/// </summary>
	public class DataProviderName
	{
		/// <summary>
		/// Values are compile-time constants copied into calling assemblies, so changing one
		/// requires rebuilding every caller.
		/// </summary>
		public const string Odbc			=	"ODBC";
		public const string OleDb			=	"OLEDB";
		public const string Oracle			=	"ORACLE";
		public const string SqlServer		=	"SQLSERVER";
		public const string SqlServerCe		=	"SQLSERVERCE";
		public const string Hana			=	"HANA";
		public const string HanaOdbc		=	"HANAODBC32";
	}
}
