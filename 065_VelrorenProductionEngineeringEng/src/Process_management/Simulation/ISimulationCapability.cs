/*
 * Synchronous initialize and calculate contract for a simulation engine that, unlike the actor
 * interfaces, returns response messages directly and takes a cancellation token on each call.
 */
using Velroren.Production.EngineService.Simulation;
using System.Threading;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
    internal interface ISimulationCapability
    {
        InitializationResponseMessage Initialize(InitializationMessage initializationMessage, CancellationToken cancellationToken);
        SimulationResponseMessage Calculate(SimulationRequestMessage requestMessage, CancellationToken cancellationToken);
    }
}
