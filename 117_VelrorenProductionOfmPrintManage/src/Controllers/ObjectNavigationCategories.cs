// Written for this build: the first commit's print manager view model uses this enum (beside the
// names its analysis lists) but no part holds it.
namespace Velroren.Production.Ofm.PrintManager.Controllers
{
    /// <summary>
    /// The fixed navigation categories the print manager offers besides patterns and workspace
    /// categories; Current prints the current entity only.
    /// </summary>
    public enum ObjectNavigationCategories
    {
        Completion,
        Wellbore,
        FilterArchive,
        Current
    }
}
