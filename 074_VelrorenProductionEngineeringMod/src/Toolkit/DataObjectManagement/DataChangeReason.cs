/*
 * Bit flags giving why data changed. Reasons can combine; for example, Set | Commit gives 3.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
   [Flags]
   public enum DataChangeReason
  {
    None = 0,
    Set = 1,
    Commit = 2,
    Abandon = 4,
    Uncache = 8
  }
}
