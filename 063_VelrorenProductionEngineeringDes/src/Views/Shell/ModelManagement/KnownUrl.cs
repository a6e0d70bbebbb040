// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    /// <summary>
    /// Paths under the cloud portal's address (IModelManagementConfigurationService.DelfiCloudUrl).
    /// </summary>
    internal static class KnownUrl
    {
        /// <summary>
        /// The model-management pages that the embedded view opens (DelfiOpenUrl and DelfiPublishUrl
        /// lie under "/olga/"), as a web resource filter.
        /// </summary>
        public const string ModelManagement = "/olga/*";
    }
}
