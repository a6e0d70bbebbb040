/*
 * Lock request flags in groups. The level bits 1, 2 and 4 form LockLevelMask (7), the kind bits 8
 * and 16 form LockTypeMask (24), and NoWait and WaitLock add wait behaviour.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  [Flags]
  public enum LockTypes
  {
    None = 0,
    RowLock = 1,
    PageLock = 2,
    TableLock = 4,
    LockLevelMask = RowLock | PageLock | TableLock,
    ShareLock = 8,
    ExclusiveLock = 16,
    LockTypeMask = ShareLock | ExclusiveLock,
    NoWait = 32,
    WaitLock = 64
  }

}
