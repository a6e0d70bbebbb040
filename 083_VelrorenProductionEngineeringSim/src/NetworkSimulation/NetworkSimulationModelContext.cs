using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Simulation.NetworkSimulation
{
    /// <summary>
    /// A serializable context keyed by the operation's DurableId, so a saved view follows that
    /// operation.
    /// </summary>
    [Serializable]
    public class NetworkSimulationModelContext : ModelContext
    {
        public NetworkSimulationModelContext(NetworkSimOperation operation)
            : base(operation.DurableId)
        {
        }

        protected NetworkSimulationModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
