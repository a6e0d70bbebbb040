/*
 * Transaction error flags grouped by category masks; AND an error value with a mask to test which
 * category it belongs to.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  [Flags]
  public enum TransactionErrorTypes
  {
    None = 0,
    Unknown = 1,
    MissingMandatoryAttribute = 2,
    UndefinedAttribute = 4,
    /// <summary>
    /// 6 = MissingMandatoryAttribute (2) | UndefinedAttribute (4).
    /// </summary>
    DataModelMask = 6,
    Timeout = 8,
    ConcurrencyViolation = 16,
    LockFailure = 32,
    DeadlockDetected = 64,
    /// <summary>
    /// 120 = 8 + 16 + 32 + 64, covering Timeout through DeadlockDetected.
    /// </summary>
    ConcurrencyMask = 120,
    GeneralIntegrityConstraintFailure = 128,
    UniquenessViolation = 256,
    ReferenceViolation = 512,
    RangeViolation = 1024,
    /// <summary>
    /// 1920 = 128 + 256 + 512 + 1024, covering GeneralIntegrityConstraintFailure through
    /// RangeViolation.
    /// </summary>
    IntegrityConstraintMask = 1920,
    LicenseFailure = 2048,
    LoginFailure = 4096
  }
}
