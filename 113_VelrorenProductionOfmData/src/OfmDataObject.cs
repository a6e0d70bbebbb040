/*
 * Holds process-wide callback slots through which a host supplies ODBC work: listing tables into a
 * DataTable, building or reporting a connection string, listing data source names, opening a
 * connection and echoing SQL text. Each public property reads or replaces one private static
 * delegate field without any check. Every slot is therefore null until a host assigns it, and
 * callers must test for null before invoking. A private helper turns an OleDbType into the name of
 * the matching C# type as text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Data.OleDb;


namespace Velroren.Production.Ofm.Data
{
	public class OfmDataObject
	{
		/// <summary>
		/// Table search callback: the caller passes the DataTable to fill and four search filters.
		/// Because strErr is by ref, the callee can hand back replacement text in the caller's own
		/// variable alongside the bool result.
		/// </summary>
		public delegate bool GetODBCTables(string dsn, DataTable dt, ref string strErr, string sQualSrch, string sOwnerSrch, string sTableNameSrch ,string sTableType);
		public delegate string OdbcConnectString(string dsn, string outConnectStr, bool bSet);
        public delegate List<string> OdbcGetDSNs();
        public delegate bool OdbcOpenConnection(string dsn, string user, string pwd);
        public delegate void OutputTracingSql(string sqlStmt);
 
        /// <summary>
        /// Static, so one assignment serves every caller in the process; each slot holds a single
        /// delegate, not a list.
        /// </summary>
        private static GetODBCTables odbcTables = null;
		private static OdbcConnectString connStr = null;
		private static OdbcOpenConnection openConn = null;
        private static OdbcGetDSNs getDSNs = null;
        private static OutputTracingSql dumpSqlCmd = null;
       
        /// <summary>
        /// Assigning replaces any earlier callback and assigning null clears the slot; the same
        /// holds for the four properties below.
        /// </summary>
        public static GetODBCTables OdbcTablesCB
        {
            get { return odbcTables; }
            set { odbcTables = value; }
        }
        public static OdbcConnectString OdbcConnectStringCB
        {
            get { return connStr; }
            set { connStr = value; }
        }
        public static OdbcOpenConnection OdbcOpenConnectionCB
        {
            get { return openConn; }
            set { openConn = value; }
        }
        public static OdbcGetDSNs OdbcGetDSNsCB
        {
            get { return getDSNs; }
            set { getDSNs = value; }
        }
        public static OutputTracingSql DumpSqlCmdCB
        {
            get { return dumpSqlCmd; }
            set { dumpSqlCmd = value; }
        }

        /// <summary>
        /// Several provider types share one name: BSTR, Char, VarChar, WChar and their long and
        /// wide forms all give "string", while Date, DBDate, DBTimeStamp and Filetime all give
        /// "DateTime".
        /// </summary>
        private static string CSharpType(OleDbType dbType)
        {
            switch (dbType)
            {
                case OleDbType.BigInt:
                    return ("long");

                case OleDbType.Binary:
                    return ("byte[]");

                case OleDbType.Boolean:
                    return ("bool");

                case OleDbType.BSTR:
                    return ("string");

                case OleDbType.Char:
                    return ("string");

                case OleDbType.Currency:
                    return ("decimal");

                case OleDbType.Date:
                    return ("DateTime");

                case OleDbType.DBDate:
                    return ("DateTime");

                case OleDbType.DBTime:
                    return ("TimeSpan");

                case OleDbType.DBTimeStamp:
                    return ("DateTime");

                case OleDbType.Decimal:
                    return ("decimal");

                case OleDbType.Double:
                    return ("double");

                case OleDbType.Filetime:
                    return ("DateTime");

                case OleDbType.Guid:
                    return ("Guid");

                case OleDbType.Integer:
                    return ("int");

                case OleDbType.LongVarBinary:
                    return ("byte[]");

                case OleDbType.LongVarChar:
                    return ("string");

                case OleDbType.LongVarWChar:
                    return ("string");

                case OleDbType.Numeric:
                    return ("decimal");

                case OleDbType.Single:
                    return ("float");

                case OleDbType.SmallInt:
                    return ("short");

                // TinyInt is signed, so it maps to sbyte; the unsigned form below maps to byte.
                case OleDbType.TinyInt:
                    return ("sbyte");

                case OleDbType.UnsignedBigInt:
                    return ("ulong");

                case OleDbType.UnsignedInt:
                    return ("uint");

                case OleDbType.UnsignedSmallInt:
                    return ("ushort");

                case OleDbType.UnsignedTinyInt:
                    return ("byte");

                case OleDbType.VarBinary:
                    return ("byte[]");

                case OleDbType.VarChar:
                    return ("string");

                case OleDbType.Variant:
                    return ("object");

                case OleDbType.VarNumeric:
                    return ("decimal");

                case OleDbType.VarWChar:
                    return ("string");

                case OleDbType.WChar:
                    return ("string");

                // Any value not listed, such as OleDbType.Empty, falls back to "object", the same
                // name Variant gets.
                default:
                    return ("object");

            }
        }
    }

}
