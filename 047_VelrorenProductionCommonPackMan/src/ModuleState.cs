/*
 * Ordered life-cycle states; PlugInRunner compares them numerically, so declaration order matters.
 */
namespace Velroren.Production.Common.PackMan
{
    public enum ModuleState
    {
        None,
        Created,
        Initialized,
        Integrated,
        IntegratedPresentation,
        Disintegrated,
        Disposed
    }
}
