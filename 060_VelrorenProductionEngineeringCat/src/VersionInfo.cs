namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// Row of the catalog's version table; the newest row is the schema version
    /// (CatalogUpgradeService).
    /// </summary>
    public class VersionInfo
    {
        public int VersionID { get; set; }
        public int VersionMajor { get; set; }
        public int VersionMinor { get; set; }
        public int VersionBuild { get; set; }
        public int VersionRevision { get; set; }
    }
}
