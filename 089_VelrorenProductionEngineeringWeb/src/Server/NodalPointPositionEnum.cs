/*
 * Nodal point positions; WellHead is the zero member, so it is the default.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server
{
    public enum NodalPointPositionEnum
    {
        WellHead,
        BottomHole
    }
}
