/*
 * Built-in ribbon tabs, used by ActivateTab and GetElement.
 */
namespace Velroren.Production.Engineering.UI.Ribbon
{
    public enum WellKnownTab
    {
        Home,

        Insert,

        Format
    }
}
