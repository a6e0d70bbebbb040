namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The file extensions of saved models: the legacy model file and the archive (zip) that
    /// FileArchiveManager writes; ArchiveHelpers tells them apart by their zip signature.
    /// </summary>
    internal static class FileDialogFilters
    {
        internal const string LegacyModelFileExtension = ".pips";

        internal const string ArchiveModelFileExtension = ".zip";
    }
}
