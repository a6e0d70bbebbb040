using System;
using System.Diagnostics.Contracts;
using System.Linq;

using Velroren.Production.Ofm.Api.Internals;
using System.Runtime.Serialization;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Describes an item in the OFM datamodel.
    /// </summary>
    [DataContract]
    public class WorkspaceItem
    {
        /// <summary>
        /// A workspace independent representation of the item.
        /// </summary>

        [DataMember(Order = 0)]
        private WorkspaceItemId _id;

        /// <summary>
        /// de-serialization index
        /// </summary>
        [DataMember(Order = 1)]
        internal uint internalIndex;

        private bool _canBeUsed; 
        
        protected internal WorkspaceItem()
        {
            // A parameterless item has a null id and an unset index, with uint.MaxValue as the
            // marker for no deserialization index.
            _id = WorkspaceItemId.Null;
            _canBeUsed = true;
            internalIndex = uint.MaxValue;
        }

        internal WorkspaceItem(WorkspaceItemId id)
        {
            _id = id;
            _canBeUsed = true;
            internalIndex = uint.MaxValue;
        }

        internal WorkspaceItem(WorkspaceItemId id, uint internalIndex)
        {
            _id = id;
            _canBeUsed = true;
            this.internalIndex = internalIndex;
        }

        internal WorkspaceItemId Id { get { return _id; } }
        internal ushort WorkspaceId { get { return Id.WorkspaceId; } }
        internal WorkspaceItemType ItemType { get { return Id.ItemType; } }
        internal uint InstanceId { get { return Id.InstanceId; } }

        /// <summary>
        /// Gets the workspace object, if any
        /// </summary>
        public Workspace Workspace
        {
            get
            {
                // Platform is static and shared by all items. Before it is assigned, every item
                // reports no workspace.
                return (Platform == null) ? null : Platform.ItemAccess.GetWorkspaceById(this.WorkspaceId);
            }
        }

        /// <summary>
        /// The parent item, if any.
        /// </summary>
        public virtual WorkspaceItem Parent
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the workspace item type for a workspace item
        /// <para>(Relation between the workspace item and its type is
        /// established by WorkspaceItemAttribute)</para>
        /// </summary>
        internal static WorkspaceItemType WorkspaceItemTypeForType(Type type)
        {
            if (type == null) throw new ArgumentNullException("type");

            // Inherited attributes count. When several are found, only the first one is used.
            object[] attributes = type.GetCustomAttributes(typeof(WorkspaceItemAttribute), true);
            // Types without WorkspaceItemAttribute are rejected rather than mapped to a default.
            if (attributes.Length == 0) throw new ArgumentOutOfRangeException("type");
            return ((WorkspaceItemAttribute)attributes[0]).ItemType;
        }

        /// <summary>
        /// The platform this workspace item belongs to via the workspace portion of it's id
        /// </summary>
        internal static IPlatform Platform { get; set; }

        /// <summary>
        /// If FALSE, this item is stale and may no longer be used
        /// </summary>
        public virtual bool CanBeUsed { get { return _canBeUsed; } internal set { _canBeUsed = value; } }
    }

    /// <summary>
    /// This exception is thrown when accessing a workspace that is no longer valid, for example
    /// if the workspace has been wiped from memory (i.e. when you close your OFM worksheet).
    /// </summary>
    [Serializable]
    public class WorkspaceUnloadedException : Exception
    {
        /// <summary>
        /// Creates a new WorkspaceUnloadedException
        /// </summary>
        public WorkspaceUnloadedException()
        {
        }
    }

    /// <summary>
    /// This exception is thrown when accessing a workspace item that is no longer valid, for example
    /// if the item has been deleted through API or other channel.
    /// </summary>
    [Serializable]
    public class WorkspaceItemRemovedException : Exception
    {
        /// <summary>
        /// Creates a new WorkspaceItemRemovedException
        /// </summary>
        public WorkspaceItemRemovedException()
        {
        }
    }
}
