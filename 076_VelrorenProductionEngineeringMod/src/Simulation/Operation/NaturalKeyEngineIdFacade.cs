using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Written for the build: a user-defined flow path node as the engine knows it, by its natural
    /// key (its name and equipment type), the key by which the engine finds an equipment's index.
    /// The node is no model item, so it has no durable id.
    /// </summary>
    internal class NaturalKeyEngineIdFacade : IEquipmentDescription
    {
        private readonly UserDefinedFlowPathNode node;

        public NaturalKeyEngineIdFacade(UserDefinedFlowPathNode node)
        {
            this.node = node;
        }

        public string Name => node.Name;

        public EquipmentDataType Type => node.EquipmentDataType;

        public Type DomainObjectType => node.DomainObjectType;

        public DurableId DurableId => null;
    }
}
