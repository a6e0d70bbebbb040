/*
 * Independent concurrency bit flags that combine with bitwise OR; for example, 1 | 4 gives 5.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  [Flags]
  public enum ConcurrencyOptions
  {
    None = 0,
    LockInPersistentStore = 1,
    RefreshStaleCacheOnLock = 2,
    DetectConcurrencyViolations = 4
  }
}
