/*
 * Adapts a user-defined node to IEquipmentDescription. The name and equipment type are read from
 * the node on every access, while the domain object type is copied once in the constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    [ExcludeFromCodeCoverage]
    internal class UserDefinedEquipmentDescription : IEquipmentDescription
    {

        #region Constructors

        public UserDefinedEquipmentDescription(IUserDefinedNode node)
        {
            ArgumentValidation.CheckForNullReference(node, nameof(node));

            this.node = node;
            // The value is taken once, so a later change to the node's DomainObjectType does not
            // show here.
            DomainObjectType = node.DomainObjectType;
        }

        #endregion

        #region IEquipmentDescription Members
        public string Name
        {
            get { return node.Name; }
        }

        public EquipmentDataType Type
        {
            get { return node.EquipmentDataType; }
        }

        public Type DomainObjectType
        {
            get;
            private set;
        }

        public DurableId DurableId
        {
            // A new id is built on each access from this class's full name and the node's current
            // name, so nodes that share a name give ids built from the same pair.
            get { return new DurableId(typeof(UserDefinedEquipmentDescription).FullName, Name); }
        }
        #endregion

        readonly IUserDefinedNode node;
    }
}
