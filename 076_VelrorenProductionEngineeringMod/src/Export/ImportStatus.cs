/*
 * Import outcome codes. Success has value 9 and Failure comes last, so a default ImportStatus
 * reads UnableToFindWorkspace.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    public enum ImportStatus
    {
        UnableToFindWorkspace,
        ModelNotValid,
        UnableToFindModel,
        UnableToFindWell,
        MoreThanOneWell,
        OtherThenBlackOilFluid,
        NotSingleBrnachModel,
        NoWellStreamOutlet,
        ImportAdvancedWell,
        Success,
        Failure
    }
}
