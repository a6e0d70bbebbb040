/*
 * Three choices for how well import and export handle requested file names.
 */
namespace Velroren.Production.Engineering.WebApi.Controllers.Helpers
{
    public enum WellImportExportRequestedFilenameType
    {
        UseUrls,
        CreateUrls,
        None,
    }
}
