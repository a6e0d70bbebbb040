namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>The member a ribbon gallery of workspace objects shows for each item.</summary>
    internal static class GalleryCategoryMetadataConventions
    {
        public const string NAPA_WORKSPACE_OBJECT_GALLERY_CATEGORY_PATH = "Title";
    }
}
