// Written for the build: no part held this namespace. The connection keys and the names of the
// workspace database's layer table that the desktop's WorkspaceConnectionInfo (063) reads a
// model's template type with; the names stand as themselves.
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.OdtTools
{
    /// <summary>Keys of a workspace's connection string.</summary>
    public static class ConnectionProperties
    {
        /// <summary>The workspace database file.</summary>
        public const string DataSourceWd = "Data Source";

        /// <summary>The folder the database engine keeps its temporary files in.</summary>
        public const string TempDirectory = "Temp Directory";
    }

    /// <summary>The workspace database's tables.</summary>
    public static class TableName
    {
        public const string NonComputedLayer = "NonComputedLayer";
    }

    /// <summary>The columns the workspace database's tables share.</summary>
    public static class ColumnName
    {
        public const string WorkDomain = "WorkDomain";
    }

    /// <summary>The layer table's columns.</summary>
    public static class Layer
    {
        /// <summary>The layer's underlying (template) type.</summary>
        public static class Underlying
        {
            public const string ColumnName = "Underlying";
        }
    }

    /// <summary>The work domain a layer belongs to.</summary>
    public enum WorkDomain
    {
        Production
    }
}
