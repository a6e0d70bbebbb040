/*
 * Packs a workspace ID, an item type and an instance ID into one 64-bit value that serves as a
 * comparable, hashable and serializable identity for workspace items. Only the packed value is
 * serialized, and each property setter rewrites its own bit field while keeping the other two.
 */
using System.Runtime.Serialization;

namespace Velroren.Production.Ofm.Api.Internals
{
  [DataContract]
  internal struct WorkspaceItemId
  {
    [DataMember(Order = 0)]
    private ulong _id;
    private static WorkspaceItemId _nullId;

    internal WorkspaceItemId(ulong id) { _id = id; }

    /// <summary>
    /// Asks the platform's item access for a fresh instance ID in the given workspace, then packs
    /// it together with the workspace and type.
    /// </summary>
    internal static WorkspaceItemId New(ushort workspaceId, WorkspaceItemType itemType)
    {
      return new WorkspaceItemId(workspaceId, itemType, WorkspaceItem.Platform.ItemAccess.AllocateNewInstanceId(workspaceId));
    }

    internal WorkspaceItemId(ushort workspaceId, WorkspaceItemType itemType, uint InstanceId = 0)
    {
      // The layout puts the workspace in bits 48 to 63, the item type in bits 32 to 47 and the
      // instance in bits 0 to 31; for example, workspace 3, type 2, instance 5 packs to
      // 0x0003000200000005.
      _id = ((ulong)workspaceId << 48) | ((ulong)(int)itemType << 32) | InstanceId;
    }

    internal ushort WorkspaceId
    {
      get { return (ushort)(_id >> 48); }
      set { _id &= 0x0000FFFFFFFFFFFF; _id |= ((ulong)value << 48); }
    }

    internal WorkspaceItemType ItemType
    {
      get { return (WorkspaceItemType)(int)((_id & 0x0000FFFF00000000) >> 32); }
      set { _id &= 0xFFFF0000FFFFFFFF; _id |= ((ulong)(int)value << 32); }
    }

    internal uint InstanceId
    {
      get { return (uint)(_id & 0x00000000FFFFFFFF); }
      set { _id &= 0xFFFFFFFF00000000; _id |= (ulong)value; }
    }

    internal bool IsNull { get { return _id == 0; } }
    /// <summary>
    /// _nullId is never assigned, so Null returns the struct's default value, for which IsNull is
    /// true.
    /// </summary>
    internal static WorkspaceItemId Null { get { return _nullId; } }

    internal ulong ToUInt64() { return _id; }

    public static bool operator ==(WorkspaceItemId lhs, WorkspaceItemId rhs) { return lhs._id == rhs._id; }
    public static bool operator !=(WorkspaceItemId lhs, WorkspaceItemId rhs) { return lhs._id != rhs._id; }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      else if (obj is WorkspaceItemId)
      {
        WorkspaceItemId id = (WorkspaceItemId)obj;
        return _id == id._id;
      }
      else
        return false;
    }

    /// <summary>
    /// Folds the high and low 32-bit halves together with XOR, so all three packed fields affect
    /// the hash.
    /// </summary>
    public override int GetHashCode() { return (int)(_id >> 32) ^ (int)_id; }
  }
}
