/*
 * Flowrate kinds, and inlet, outlet or all stream selectors, for equipment stream results.
 */
using CapeOpenAccessForAvroSchemas;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile
{
    public enum FlowrateType
    {
        Liquid,
        Gas,
        Mass
    }

    public enum StreamResultType
    {
        Inlet,
        Outlet,
        All
    }
}
