// Written for this build: Schema.GetConnectionInfos fills these records, which the first commit
// does not hold.
namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// One source behind the linked tables of an Access file, keyed by DSN, driver or file path.
    /// </summary>
    public class DataSourceInfo
    {
        public string database;
        public DatabaseType driver;
        public string strServer;
        public string strTNSName;
        public string sourceKey;
        public string strDSN;
    }

    /// <summary>
    /// One linked table of an Access file and the source it reads.
    /// </summary>
    public class TableInfo
    {
        public string accessTableName;
        public string remoteTableName;
        public string sourceKey;
        public string owner;
    }
}
