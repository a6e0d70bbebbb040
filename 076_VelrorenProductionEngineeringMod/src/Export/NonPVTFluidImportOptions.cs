/*
 * Choices for copying PVT and non-PVT fluids. Both enums end with Abort, but their zero members
 * differ.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    public enum PVTFluidImportOptions
    {
        ImportAll,
        ImportNonPVTOnly,
        Abort
    }

    public enum NonPVTFluidImportOptions
    {
        ImportNotPresent, //Default
        ImportAll,
        Abort
    }
}
