/*
 * Bit flags for a data object's state, each a distinct power of two. The trailing names are
 * aliases: Dirty for UpdatePending (4), and Deleted and Removed for DeletePending (8).
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  [Flags]
  public enum DataObjectStates
  {
    None = 0,
    InitialCreatePending = 1,
    Created = 2,
    UpdatePending = 4,
    DeletePending = 8,
    DataStoreDeleted = 16,
    IsJoin = 32,
    Uncached = 64,
    Expired = 128,

    // Other names that callers give these values.
    Deleted = DeletePending,
    Dirty = UpdatePending,
    Removed = DeletePending,
  }
}
