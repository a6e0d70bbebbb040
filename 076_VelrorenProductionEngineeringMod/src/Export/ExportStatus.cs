/*
 * Export outcome codes. Success has value 4, so a default ExportStatus reads
 * UnableToFindWorkspace.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    public enum ExportStatus
    {
        UnableToFindWorkspace,
        UnableToFindModel,
        UnableToFindWell,
        UnableToFindNodes,
        Success,
        NoWellStreamOutlet,
        FileAccessError,
        WellsAndTargetsNotMatch

    }
}
