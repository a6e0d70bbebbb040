namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// Main catalog model metadata for each provider. Only the SQLite model ships: the SQL Server
    /// Compact engine can't be had.
    /// </summary>
    internal class CatalogProviderSpecificData : ProviderSpecificData
    {
        public CatalogProviderSpecificData(string connectionString) : base(connectionString)
        {
        }

        protected override string SqlCeMetadata => @"res://*/Catalog.csdl|res://*/Catalog.ssdl|res://*/Catalog.msl";
        protected override string SqLiteMetadata => @"res://*/CatalogSqLite.csdl|res://*/CatalogSqLite.ssdl|res://*/CatalogSqLite.msl";
    }
}
