/*
 * Two choices, API and DeadOilDensity, with fixed values 0 and 1.
 */
namespace Velroren.Production.Engineering.Views.Fluid
{
    public enum APIandDODEnum
    {
        API = 0,
        DeadOilDensity = 1
    }
}
