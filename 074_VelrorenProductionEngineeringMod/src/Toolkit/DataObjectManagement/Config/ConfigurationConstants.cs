namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config
{
    /// <summary>Names and defaults of the data store configuration.</summary>
    internal static class ConfigurationConstants
    {
        /// <summary>The parameters are the default collection of a data model element, so they have no element name.</summary>
        public const string DataModel_Element = "";

        public const string defaultLoggerCategory = "General";
    }
}
