using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// A flow path node that an operation adds to a well's flow path (UserDefinedFlowPathNode), seen
    /// as the equipment it stands for.
    /// </summary>
    public interface IUserDefinedNode
    {
        /// <summary>The equipment name the engine knows the node by.</summary>
        string Name { get; }

        /// <summary>The kind of equipment the node stands for.</summary>
        EquipmentDataType EquipmentDataType { get; }

        /// <summary>The model class of that equipment.</summary>
        Type DomainObjectType { get; }
    }
}
