/*
 * Base for user-defined flow path nodes. It tags itself with the UserDefined node type, keeps the
 * owning well head for subclasses, and leaves the profile lines, priority, name and equipment type
 * to them. FlowPathNodeUpdater uses FlowPathPriority to order nodes at one depth, lower first.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    [ExcludeFromCodeCoverage]
    public abstract class UserDefinedFlowPathNode
        : Extension.FlowPathNodes.FlowPathNode, IUserDefinedNode
    {
        #region Fields
        readonly WellHead wellHead;
        /// <summary>
        /// Stays null until a subclass or internal code sets DomainObjectType.
        /// </summary>
        Type domainObjectType;
        #endregion

        #region Constructors

        protected UserDefinedFlowPathNode(WellHead wellHead)
            : base(Extension.FlowPathNodes.FlowPathNodeType.UserDefined)
        {
            // Stored as given, without a null check.
            this.wellHead = wellHead;
        }
        #endregion
        #region Abastract Members
        public abstract string GenerateProfileLines();
        public abstract int FlowPathPriority { get; }
        public abstract string Name { get; }
        public abstract EquipmentDataType EquipmentDataType { get; set; }
        #endregion
        #region IEquipmentDescription

        public Type DomainObjectType
        {
            get { return domainObjectType; }
            protected internal set { domainObjectType = value; }
        }

        #endregion
        #region Class members
        protected WellHead WellHead
        {
            get { return wellHead; }
        }

        #endregion
    }
}
