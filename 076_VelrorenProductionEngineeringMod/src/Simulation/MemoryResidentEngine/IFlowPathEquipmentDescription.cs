using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// Describes an equipment placed along the flow path.
    /// </summary>
    internal interface IFlowPathEquipmentDescription
    {
        /// <summary>
        /// Returns the engine profile text for this equipment along the flow path.
        /// </summary>
        string GenerateProfileLines();

        /// <summary>
        /// Breaks the tie when equipment shares a depth, so placement order stays fixed.
        /// </summary>
        int FlowPathPriority { get; }

        string Name { get; }

        EquipmentDataType EquipmentDataType { get; }

        Type DomainObjectType { get; }

        /// <summary>
        /// Measured depth of the equipment along the flow path.
        /// </summary>
        double MD { get; }
    }
}
