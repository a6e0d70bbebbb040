using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// Interface for the equipment description.
    /// </summary>
    public interface IEquipmentDescription
    {
        /// <summary>
        /// The name of an equipment.
        /// </summary>
        string Name {
            // Describes one piece of equipment; Type names its data kind and DomainObjectType its
            // model class.
            get;
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        EquipmentDataType Type
        {
            // Equipment types without a label attribute, such as NotSet, All and Undefined, have
            // no domain type.
            get;
        }

        /// <summary>
        /// Gets the type of the domain object.
        /// </summary>
        /// <value>
        /// The type of the domain object.
        /// </value>
        Type DomainObjectType { get; }

        /// <summary>
        /// Gets the durable id.
        /// </summary>
        DurableId DurableId { get; }
    }
}
