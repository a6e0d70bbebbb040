/*
 * Exposes a WPF command that is available only when the well head is an injection well whose
 * default borehole can accept a tail pipe. Availability is re-checked on WPF's CommandManager
 * requery and, when the state service reports a well status change, through a dispatcher call at
 * render priority. Subscribers hear CanExecuteChanged only when the computed result flips, and
 * Dispose ends the state subscription.
 */
using System;
using System.Windows.Input;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
namespace Velroren.Production.Engineering.Views.Well
{
    public class TailPipeCommand : ICommand, IDisposable
    {
        #region Fields
        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check even when nobody
        /// has subscribed.
        /// </summary>
        private event EventHandler _canExecuteChanged = (a, b) => { };
        /// <summary>
        /// Last result of CanExecute; it starts false, so the first evaluation raises a change only
        /// if it returns true.
        /// </summary>
        private bool _previousCanExecute;
        private readonly WellHead _wellHead;
        private readonly ISubscription _stateChangedEventSubscription;
        private readonly IInvokeMethodService _invokeService;
        #endregion
        #region Constructor
        public TailPipeCommand(WellHead wellHead)
        {
            _wellHead = wellHead;
            var stateService = ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
            {
                // Without a state service no subscription exists, and the command is refreshed
                // only by CommandManager requery.
                _stateChangedEventSubscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, OnStateChanged);
            }
            _invokeService = ServiceDirectory.GetService<IInvokeMethodService>();
        }
        #endregion
        #region Methods
        public bool CanExecute(object parameter)
		{
            var canExecute = _wellHead.WellType == WellType.Injection && _wellHead.DefaultBorehole.CanAddTailPipe(true);
            if (canExecute == _previousCanExecute)
            {
                return canExecute;
            }
            _previousCanExecute = canExecute;
            // Raising here may make WPF query again; that call finds the value unchanged and
            // returns without raising, so no loop forms.
            _canExecuteChanged(this, null);
            return canExecute;
        }

		public void Execute(object parameter)
		{
        }

		public event EventHandler CanExecuteChanged
		{
			add
			{
				// Handlers join both WPF's global requery and the private event, so either source
				// can prompt them to re-query.
				CommandManager.RequerySuggested += value;
				_canExecuteChanged += value;
			}
			remove
			{
				CommandManager.RequerySuggested -= value;
				_canExecuteChanged -= value;
			}
        }

        private void OnStateChanged(ActionEventArgs<string, object, object> e)
        {
            if (e.Key == "topic://WellStatusChanged")
            {
               // Queued rather than run inline, so the check and any notification it raises happen
               // on the dispatcher; with no invoke service the status change is ignored.
               _invokeService?.BeginInvoke(() => CanExecute(null), PipesimDispatcherPriority.Render);
            }
        }
        #region Disposable
        public void Dispose()
        {
            // Null when no state service was found at construction.
            _stateChangedEventSubscription?.Dispose();
        }
        #endregion
        #endregion
    }
}
