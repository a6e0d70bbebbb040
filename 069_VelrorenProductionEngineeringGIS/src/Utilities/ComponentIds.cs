/*
 * Holds a fixed GUID string for this component as a compile-time constant.
 */
namespace Velroren.Production.Engineering.GISNetwork.Utilities
{
    internal static class ComponentIds
    {
        internal const string ComponentGuid = "1D2A5809-C492-4BF0-9165-263E0AC29E7E";
    }
}
