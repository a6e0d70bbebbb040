/*
 * Commit validation flags, where All (3) equals Validate (1) combined with ValidatePersistentData
 * (2).
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement 
{
  [Flags]
  public enum CommitValidationOptions
  {
    None = 0,
    Validate = 1,
    ValidatePersistentData = 2,
    All = 3
  }
}
