/*
 * A WPF command whose availability tracks whether a well head is dual-string and its tubing string
 * has no non-tail-pipe sections. The constructor subscribes to a state-service topic and to the
 * tubing sections collection. Either notification queues a background re-evaluation of CanExecute,
 * which raises CanExecuteChanged only when the result flips. Dispose detaches both subscriptions.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
	public class DualStringCommand : ICommand, IDisposable
	{
		/// <summary>
		/// Last result of CanExecute. It starts false, so the first true evaluation raises the
		/// change event.
		/// </summary>
		private bool _previousCanExecute;
		private readonly WellHead _wellHead;
		private readonly ISubscription _stateChangedEventSubscription;
		private readonly IInvokeMethodService _invokeService;
		/// <summary>
		/// Initialised with an empty delegate so it can be invoked without a null check.
		/// </summary>
		private event EventHandler _canExecuteChanged = delegate
		{
		};

		public DualStringCommand(WellHead wellHead)
		{
			_wellHead = wellHead;
			var stateService = ServiceDirectory.GetService<IStateService>();
			if (stateService != null)
			{
				// Only subscribed when a state service is registered; otherwise the field stays
				// null and Dispose skips it.
				_stateChangedEventSubscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, OnStateChanged);
			}
			_wellHead.DefaultBorehole.TubingWellString.Sections.CollectionChanged += TubingSections_CollectionChanged;
			_invokeService = ServiceDirectory.GetService<IInvokeMethodService>();
		}

		public bool CanExecute(object parameter)
		{
			var value = _wellHead.WellType == WellType.DualString && !_wellHead.DefaultBorehole.TubingWellString.NoneTailPipeSections.Any();
			// A changed result is stored before the event fires, so handlers that call CanExecute
			// again see no change and do not re-raise.
			if (value != _previousCanExecute)
			{
				_previousCanExecute = value;
				_canExecuteChanged(this, null);
			}
			return value;
		}

		public void Execute(object parameter)
		{
		}

		public event EventHandler CanExecuteChanged
		{
			add
			{
				// Handlers join both the global requery event and the private event, so they fire
				// on a WPF requery or on a flip seen in CanExecute.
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
			// Other topics are ignored.
			if (e.Key == "topic://WellStatusChanged")
			{
				// Re-evaluation is queued at background priority rather than run on the notifying
				// thread. With no invoke service, nothing happens.
				_invokeService?.BeginInvoke(delegate
				{
					CanExecute(null);
				}, PipesimDispatcherPriority.Background);
			}
		}

		private void TubingSections_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			_invokeService?.BeginInvoke(delegate
			{
				CanExecute(null);
			}, PipesimDispatcherPriority.Background);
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
