using System.Runtime.Serialization;

namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// A reference to that is resolvable to a worksapce item when the base type is known, the actual type of the object is not known.  The reference is 
    /// composed of 3 dynamically determinable items (workspaceid, workspaceitem type and itemname) that are bundled together into a WorkspaceItemId which 
    /// serves as the permanent reference.
    /// </summary>
    [DataContract]
    internal struct WorkspaceItemNameReference<T> where T : NamedWorkspaceItem
    {
        // must hold these as serializable chunks
        [DataMember(Order = 0)]
        private WorkspaceItemId _permanentReference;

        // holding onto this data is quite redundant in the get methods, it exists as serialized data for the set methods.
        [DataMember(Order = 1)]
        private string _permanentName;

        // our non-serilaized component
        private T _transientReference;

        public WorkspaceItemNameReference(T item)
        {
            _transientReference = item;
            // A null item gives a null reference whose IsNull is true.
            _permanentReference = (item != default(T)) ? item.Id : WorkspaceItemId.Null;
            _permanentName = (item != default(T)) ? item.Name : null;
        }

        public WorkspaceItemNameReference(ushort workspaceId, WorkspaceItemType itemType, string name)
        {
            _transientReference = default(T);
            // The id holds only the workspace and type; the name identifies the item, and it is
            // resolved on first read of Reference.
            _permanentReference = new WorkspaceItemId(workspaceId, itemType);
            _permanentName = name;
        }

        public T Reference
        {
            get
            {
                // Resolution is cached in this struct copy only. Copies made earlier will resolve
                // again on their own.
                if ((_transientReference == default(T)) && !IsNull)
                {
                    // Uses the static platform, so it fails if no platform has been assigned. The
                    // cast throws if the platform returns a different type.
                    _transientReference = (T)(WorkspaceItem.Platform.ItemAccess.GetItemByName(_permanentReference.WorkspaceId, _permanentReference.ItemType,
                        _permanentName));
                }
                return _transientReference;
            }
            set
            {
                _transientReference = value;
                if (value != default(T))
                {
                    _permanentReference = value.Id;
                    _permanentName = value.Name;
                }
                else
                {
                    _permanentReference = WorkspaceItemId.Null;
                    _permanentName = null;
                }
            }
        }
        public string PermanentName { get { return _permanentName; } }

        public ushort WorkspaceId { get { return _permanentReference.WorkspaceId; } }
        public WorkspaceItemType ItemType { get { return _permanentReference.ItemType; } }
        /// <summary>
        /// A reference counts as null when either the id or the name is missing, so a name without
        /// a workspace id never resolves.
        /// </summary>
        public bool IsNull { get { return _permanentReference.IsNull || _permanentName == null; } }

        public void SetPermanentReference(ushort workspaceId, WorkspaceItemType itemType, string name)
        {
            // Clears the resolved item so the next read looks it up under the new name.
            _transientReference = default(T);
            _permanentReference = new WorkspaceItemId(workspaceId, itemType);
            _permanentName = name;
        }
    }
}
