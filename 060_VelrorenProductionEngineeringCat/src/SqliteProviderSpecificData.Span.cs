namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// SPAN catalog model metadata for each provider. The password argument is not used.
    /// </summary>
    internal class SpanCatalogProviderSpecificData : ProviderSpecificData
    {
        public SpanCatalogProviderSpecificData(string connectionString, string password) : base(connectionString)
        {
        }

        protected override string SqlCeMetadata => @"res://*/SPAN.SPANCatalog.csdl|res://*/SPAN.SPANCatalog.ssdl|res://*/SPAN.SPANCatalog.msl";
        protected override string SqLiteMetadata => @"res://*/SPAN.SPANCatalogSqLite.csdl|res://*/SPAN.SPANCatalogSqLite.ssdl|res://*/SPAN.SPANCatalogSqLite.msl";
    }
}
