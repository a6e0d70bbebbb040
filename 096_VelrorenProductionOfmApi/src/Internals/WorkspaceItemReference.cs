/*
 * Refers to a workspace item by its packed ID, which is the only part serialized, and keeps the
 * resolved item object in a field that is not serialized. On first read, Reference resolves a
 * non-null ID through the platform's item access. The Reference setter stores the item together
 * with its ID.
 */
using System.Runtime.Serialization;

namespace Velroren.Production.Ofm.Api.Internals
{
  [DataContract]
  internal struct WorkspaceItemReference<T> where T : WorkspaceItem
  {
    [DataMember(Order = 0)]
    private WorkspaceItemId _permanentReference;
    private T _transientReference;

    public WorkspaceItemReference(T item)
    {
      _transientReference = item;
      _permanentReference = item != null ? item.Id : WorkspaceItemId.Null;
    }

    public WorkspaceItemReference(WorkspaceItemId id)
    {
      _transientReference = null;
      _permanentReference = id;
    }

    public T Reference
    {
      get
      {
        if (_transientReference == null && IsNull == false)
          _transientReference = (T)WorkspaceItem.Platform.ItemAccess.GetItemById(_permanentReference);
        return _transientReference;
      }
      set
      {
        _transientReference = value;
        _permanentReference = value != null ? value.Id : WorkspaceItemId.Null;
      }
    }

    public WorkspaceItemId PermanentReference
    {
      get { return _permanentReference; }
      set
      {
        // Clears the cached item, so the next Reference read resolves the new ID instead of
        // returning the old object.
        _transientReference = null;
        _permanentReference = value;
      }
    }

    public ushort WorkspaceId { get { return _permanentReference.WorkspaceId; } }

    public WorkspaceItemType ItemType { get { return _permanentReference.ItemType; } }

    public uint InstanceId { get { return _permanentReference.InstanceId; } }

    public bool IsNull { get { return _permanentReference.IsNull; } }
  }
}
