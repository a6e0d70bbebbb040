/*
 * Choices for where placed items go: original, new or specified location.
 */
namespace Velroren.Production.Engineering.Desktop.Commands
{
    internal enum PlacementMode
    {
        OriginalLocation,
        NewLocation,
        SpecifiedLocation
    }
}
