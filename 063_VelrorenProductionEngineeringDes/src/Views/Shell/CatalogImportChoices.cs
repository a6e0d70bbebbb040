namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>Where the catalog options import the user's catalog data from: a previous version's catalog or a file.</summary>
    public enum CatalogSource
    {
        Versioned,
        File,
    }

    /// <summary>What the import does with an entry the catalog has already: overwrite it or keep it.</summary>
    public enum DuplicatesAction
    {
        Overwrite,
        Skip,
    }
}
