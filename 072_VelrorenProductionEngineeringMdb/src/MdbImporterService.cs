/*
 * Reads Jet databases and dBASE tables through OLE DB and returns their rows as DataSets. Both
 * public query methods build a Jet connection string and pass it to the private GetDataSet.
 * GetDataSet opens the connection, fills a DataSet with an invariant locale and disposes the
 * connection in a finally block. For a .dbf file, the source is first copied into a newly reserved
 * temp file. The temp folder then serves as the data source, the copy's name serves as the table,
 * and the copy is deleted after the read.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.ServiceModel;

namespace Velroren.Production.Engineering.MdbImporter
{
    /// <summary>
    /// Each client session gets its own instance; the class holds no instance fields, so sessions
    /// share only the temp folder.
    /// </summary>
    [ServiceBehavior(
       InstanceContextMode = InstanceContextMode.PerSession,
        ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class MdbImporterService : IMdbImporterService
    {
        [DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
		static extern int GetShortPathName(string pathName, StringBuilder shortName, int cbShortName);

		#region Public methods
		public string GetData(string value)
        {
            return string.Format("You entered: {0}", value);
        }

        /// <summary>
        /// A blank path returns null; otherwise the path becomes the Jet data source and the
        /// caller's query runs as given.
        /// </summary>
        public DataSet GetDataSet(string dbFilePathProperty, string selectQuery)
		{
		    if (string.IsNullOrWhiteSpace(dbFilePathProperty))
		    {
                return null;
		    }
            var connectionStringBuilder = new OleDbConnectionStringBuilder
            {
                Provider = "Microsoft.Jet.OLEDB.4.0",
                DataSource = dbFilePathProperty
            };
            var connectionString = connectionStringBuilder.ConnectionString;

            return GetDataSet(connectionString, dbFilePathProperty, selectQuery);
		}

        /// <summary>
        /// Tries dbf1, dbf2 and so on in the temp folder until an empty file can be created; for
        /// example, if dbf1.DBF already exists, dbf2.DBF is reserved. The loop gives up at index
        /// 10000.
        /// </summary>
        private static string UniqueDbfFileName(string extension)
        {
            int startIndex = 0;
            do
            {
                startIndex++;
            } while (!TryReserveFile(BuildFullPathFileName("dbf", startIndex, extension)) && (startIndex < 10000));

            var filePath = BuildFullPathFileName("dbf", startIndex, extension);
            return filePath;
        }

        private static bool TryReserveFile(string filePath)
        {
            try
            {
                // CreateNew throws IOException when the file exists, so the existence check and
                // the creation happen in one step.
                using (new FileStream(filePath, FileMode.CreateNew))
                {
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        private static string BuildFullPathFileName(string preFix, int index, string extension)
        {
            string path = Path.GetTempPath();

            string name = string.Format("{0}{1}{2}", preFix, index, extension);
            return Path.Combine(path, name);
        }

        /// <summary>
        /// Overwrites the reserved empty file and sets attributes to Normal, clearing read-only so
        /// the later File.Delete can remove the copy.
        /// </summary>
        private static string CopyToShortFileName(string dbFilePathProperty)
        {
            string shortfilePath = UniqueDbfFileName(".DBF");
            File.Copy(dbFilePathProperty, shortfilePath, true);
			File.SetAttributes(shortfilePath, FileAttributes.Normal);
            return shortfilePath;
        }

        public DataSet GetDbfDataSet(string dbFilePathProperty)
        {
            var shortfilePath = CopyToShortFileName(dbFilePathProperty);
            var connectionStringBuilder = new OleDbConnectionStringBuilder
            {
                Provider = "Microsoft.Jet.OLEDB.4.0",
                DataSource = Path.GetDirectoryName(shortfilePath)
            };
            // With this extended property, Jet treats the folder as the database and each .DBF
            // file in it as a table.
            connectionStringBuilder["Extended Properties"] = "dBASE 5.0";
            var connectionString = connectionStringBuilder.ConnectionString;
            // For a copy named dbf2.DBF, this gives SELECT * FROM [dbf2.DBF];.
            string selectQuery = "SELECT * FROM ["  + Path.GetFileNameWithoutExtension(shortfilePath) + ".DBF];";
            var ds = GetDataSet(connectionString, shortfilePath, selectQuery);
			File.Delete(shortfilePath);
			return ds;
        }

		DataSet GetDataSet(string connectionString, string shortfilePath, string selectQuery)
		{
			if (string.IsNullOrWhiteSpace(shortfilePath))
			{
				return null;
			}
			var cn = new OleDbConnection(connectionString);
			var select = new OleDbCommand(selectQuery, cn);
			var ds = new DataSet();
			try
			{
				// открыть базу данных
				cn.Open();
				var da = new OleDbDataAdapter();
				da.SelectCommand = select;
				// Set the local info.
				ds.Locale = CultureInfo.InvariantCulture;
				da.Fill(ds);
			}
			catch (Exception)
			{
				ds = null;
				throw;
			}
			finally
			{
				// The connection is disposed whether Fill succeeded or threw; the filled DataSet
				// stays usable without it.
				cn.Dispose();
			}
			return ds;
		}

		private bool GetShortName(string originalPath, out string shortPath)
		{
			shortPath = null;
			if (string.IsNullOrWhiteSpace(originalPath))
			{
				return false;
			}
			var shortNameBuffer = new StringBuilder(300);
			var result = GetShortPathName(originalPath, shortNameBuffer, 300);
			if (result == 0)
			{
				return false;
			}
			shortPath = shortNameBuffer.ToString();
			return true;
		}
        #endregion
    }
}
