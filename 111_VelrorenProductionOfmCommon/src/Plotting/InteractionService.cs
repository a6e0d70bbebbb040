// Written for this build: the first commit's service factory (112) registers this interaction
// service of the Ofm common assembly (the host sets it while Ctrl or Shift is held, the charts'
// pick behaviours read it), but no part holds it. The members of IInteractionService, which its
// callers use.
using System;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Common.Plotting
{
    /// <summary>
    /// Whether a pick on a chart selects entities: it does while the service is activated and not
    /// disabled. With Ctrl held a pick adds or removes its entities (multiple selection), else it
    /// replaces the current entities (single selection). Every change of either flag raises
    /// StatusChanged.
    /// </summary>
    public class InteractionService : IInteractionService
    {
        private bool _isActivated;
        private bool _isDisabled;

        public event EventHandler StatusChanged;

        public bool IsActivated
        {
            get { return _isActivated; }
            set { SetFlag(ref _isActivated, value); }
        }

        public bool IsDisabled
        {
            get { return _isDisabled; }
            set { SetFlag(ref _isDisabled, value); }
        }

        public bool IsSingleSelection => IsSelecting && !KeyPressState.IsCtrlKey();

        public bool IsMultiSelection => IsSelecting && KeyPressState.IsCtrlKey();

        private bool IsSelecting => _isActivated && !_isDisabled;

        private void SetFlag(ref bool flag, bool value)
        {
            if (flag == value)
            {
                return;
            }

            flag = value;
            StatusChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
