/*
 * Holds settable activation and disabled flags, read-only single and multi-selection flags, and a
 * StatusChanged event.
 */
#region

using System;

#endregion

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IInteractionService
    {
        event EventHandler StatusChanged;
        bool IsActivated { get; set; }
        bool IsSingleSelection { get; }
        bool IsMultiSelection { get; }
        bool IsDisabled { get; set; }
    }
}
