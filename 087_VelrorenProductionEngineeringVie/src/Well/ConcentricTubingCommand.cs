/*
 * Implements an ICommand that performs no action. Its enabled state reports whether a well is a
 * concentric gas-lift well with no tubing sections other than tail pipe. The state is recomputed
 * on the dispatcher at idle priority whenever a well-status topic arrives or the tubing section
 * collection changes, and listeners are told only when the computed value flips. Dispose releases
 * both the state subscription and the collection handler.
 */
using System;
using System.Linq;
using System.Collections.Specialized;
using System.Windows.Input;

using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    public class ConcentricTubingCommand : ICommand, IDisposable
    {
        private bool _previousCanExecute;
        private readonly WellHead _wellHead;
        private readonly ISubscription _stateChangedEventSubscription;
        private readonly IInvokeMethodService _invokeService;
        /// <summary>
        /// Starts with an empty handler so the call at 194 needs no null check, even with no
        /// subscribers.
        /// </summary>
        private event System.EventHandler _canExecuteChanged = (a, b) => { };
        public ConcentricTubingCommand(WellHead wellHead)
        {
            _wellHead = wellHead;
            var stateService = Model.Infrastructure.Basics.ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
            {
                // Created only when the state service is registered; without it, status changes
                // trigger no re-evaluation.
                _stateChangedEventSubscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, OnStateChanged);
            }
            _wellHead.DefaultBorehole.TubingWellString.Sections.CollectionChanged += TubingSections_CollectionChanged;
            _invokeService = Model.Infrastructure.Basics.ServiceDirectory.GetService<IInvokeMethodService>();
        }

        public bool CanExecute(object parameter)
        {
            var result = _wellHead.WellType == WellType.ConcentricGasLift && !_wellHead.DefaultBorehole.TubingWellString.NoneTailPipeSections.Any();
            // Example: with a cached false and a new result of true, it stores true and raises the
            // event once; a second true returns without raising it.
            if (result == _previousCanExecute)
                return result;

            _previousCanExecute = result;
            _canExecuteChanged(this, null);
            return result;
        }

        public void Execute(object parameter)
        {
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Handlers are added to both events, so they run on WPF's general requery and on a
                // flip detected here.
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
                // CanExecute is called only for its side effect of raising the change event; with
                // no invoke service, nothing happens.
                _invokeService?.BeginInvoke(() => { CanExecute(null); }, PipesimDispatcherPriority.ContextIdle);
            }
        }

        private void TubingSections_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _invokeService?.BeginInvoke(() => { CanExecute(null); }, PipesimDispatcherPriority.ContextIdle);
        }

        public void Dispose()
        {
            _stateChangedEventSubscription?.Dispose();
            if (_wellHead != null)
            {
                _wellHead.DefaultBorehole.TubingWellString.Sections.CollectionChanged -= TubingSections_CollectionChanged;
            }
        }
    }
}
