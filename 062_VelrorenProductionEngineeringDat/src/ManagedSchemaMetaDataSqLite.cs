namespace Velroren.Production.Engineering.DatabaseProviderSqLite
{
    /// <summary>
    /// The table in which a SQLite database keeps its schema metadata.
    /// </summary>
    public static class ManagedSchemaMetaDataSqLite
    {
        public const string SchemaMetadataTableName = "SchemaMetadata";
    }
}
