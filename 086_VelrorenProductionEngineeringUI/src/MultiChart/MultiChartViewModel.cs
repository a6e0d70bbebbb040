/*
 * Turns selections of upper and lower keys into a grid of chart view models, and subclasses supply
 * the key lists and chart definitions. A change to either selected-key collection pushes keys into
 * a Reactive subject whose 500 ms buffer calls RefreshCharts. A background check refreshes anyway
 * if no buffer fired within 1000 ms. RefreshCharts is guarded by ChartIsInitializing and queues
 * RefreshChartsAsync on the dispatcher at idle priority, which builds one SingleChartViewModel per
 * definition, swaps ChartViewModels and releases the old models. Unit setting changes also trigger
 * a refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Threading;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.UI.MultiChart
{
	public abstract class MultiChartViewModel : ViewModel, IMultiChartDataModel
	{
		/// <summary>
		/// These sets hold the keys currently selected on each side and follow the add and remove
		/// events. Each change replays the whole set into the matching subject.
		/// </summary>
		private readonly HashSet<IValueAndName> _requestedUpperKeysHash = new HashSet<IValueAndName>();
		private readonly HashSet<IValueAndName> _requestedLowerKeysHash = new HashSet<IValueAndName>();

		private readonly Subject<IValueAndName> lowerKeyRequestSubject;
		private readonly Subject<IValueAndName> upperKeyRequestSubject;

		public abstract ObservableCollection<IValueAndName> UpperKeys { get; protected set; }
		public abstract ObservableCollection<IValueAndName> LowerKeys { get; protected set; }
		public ObservableCollection<IValueAndName> SelectedUpperKeys { get; protected set; } = new ObservableCollection<IValueAndName>();

		public ObservableCollection<IValueAndName> SelectedLowerKeys { get; protected set; } = new ObservableCollection<IValueAndName>();

		public double KeyColumnWidth { get; protected set; } = 250;

		public ObservableCollection<IChartDefinitionViewModel> ChartViewModels { get; private set; } = new ObservableCollection<IChartDefinitionViewModel>();

		protected MultiChartViewModel()
		{
			RegisterSubscription(new CollectionChangedSubscription(SelectedUpperKeys, OnSelectedUpperKeysChanged));
			RegisterSubscription(new CollectionChangedSubscription(SelectedLowerKeys, OnSelectedLowerKeysChanged));

			var settings = ServiceDirectory.GetService<IUnitServiceSettings>();
			RegisterSubscription(new UnitSettingsChangedSubscription(settings, UnitSettingsChanged));

			this.lowerKeyRequestSubject = new Subject<IValueAndName>();

			// DistinctUntilChanged drops a key equal to the one pushed just before it, and Buffer
			// groups pushes into 500 ms windows. TakeWhile ends the pipeline at the first window
			// closed after disposal, and empty windows are filtered out, so only windows that hold
			// keys cause a refresh.
			this.lowerKeyRequestSubject.
				DistinctUntilChanged().
				Buffer(TimeSpan.FromMilliseconds(MilliSecondsDelay)).
				TakeWhile(buffer => !IsDisposed).
				Where(buffer => buffer.Count > 0).
				Subscribe(OnLowerKeysRequested);

			this.upperKeyRequestSubject = new Subject<IValueAndName>();

			this.upperKeyRequestSubject.
				DistinctUntilChanged().
				Buffer(TimeSpan.FromMilliseconds(MilliSecondsDelay)).
				TakeWhile(buffer => !IsDisposed).
				Where(buffer => buffer.Count > 0).
				Subscribe(OnUpperKeysRequested);
		}

		public virtual void OnUnitSettingsChanged()
		{
		}

		protected void ForceRedraw()
		{
			OnPropertyChanged(nameof(LowerKeys));
			OnPropertyChanged(nameof(UpperKeys));
			OnPropertyChanged(nameof(SelectedUpperKeys));
			OnPropertyChanged(nameof(SelectedLowerKeys));
			BeginInvoke(RefreshCharts, DispatcherPriority.ApplicationIdle);
		}

		public int? MaxNumberOfColumns { get; set; }
		public int? MaxNumberOfRows { get; set; }

		public virtual int NumColumns
		{
			get
			{
				if (IsSingleColumn)
				{
					return 1;
				}
				// The cap applies only when MaxNumberOfColumns is set, positive and exceeded. A
				// cap of 3 with 5 selected upper keys gives 3, while a null cap makes the
				// comparison false and gives 5.
				return MaxNumberOfColumns > 0 && SelectedUpperKeys.Count > MaxNumberOfColumns ? MaxNumberOfColumns.Value : SelectedUpperKeys.Count;
			}
		}

		public virtual int NumRows
		{
			get
			{
				if (IsSingleColumn)
				{
					return SelectedUpperKeys.Count;

				}
				return MaxNumberOfRows > 0 && SelectedUpperKeys.Count > MaxNumberOfRows ? MaxNumberOfRows.Value : SelectedUpperKeys.Count;
			}
		}

		public IChartDefinitionViewModel CreateChartDefinitionViewModel(IMultiChartDefinition definition)
		{
			// The model is registered as content, so it is released through
			// UnregisterContentCollection when charts are rebuilt or cleared.
			return RegisterContent(new SingleChartViewModel(definition));
		}

		/// <summary>
		/// Either buffered key request sets this true, and each selection change sets it false. The
		/// delayed check reads it to decide whether a fallback refresh is needed.
		/// </summary>
		private bool ChartRefreshCalled { get; set; }

		public bool UpperKeysAreString
		{
			get { return string.IsNullOrEmpty(UpperKeyLabelAndMeasurement.UnitMeasurement) || UpperKeyLabelAndMeasurement.UnitMeasurement.Equals("Dimensionless"); }
		}


		public bool LowerKeysAreString
		{
			get { return string.IsNullOrEmpty(LowerKeyLabelAndMeasurement.UnitMeasurement) || LowerKeyLabelAndMeasurement.UnitMeasurement.Equals("Dimensionless"); }
		}

		public bool IsLoadingCharts => false;

		public bool IsSingleColumn { get; protected set; }



		public abstract IEnumerable<IMultiChartDefinition> GetChartDefinitions(IEnumerable<IValueAndName> selectedUpperKeys, IEnumerable<IValueAndName> selectedLowerKeys);

		public  abstract IValueAndName UpperKeyLabelAndMeasurement { get; }

		public abstract IValueAndName LowerKeyLabelAndMeasurement { get; }

		private bool _chartIsInitializing;

		/// <summary>
		/// While this is true, RefreshCharts ignores further calls. It is set at the start of a
		/// rebuild and cleared only at a later dispatcher idle point.
		/// </summary>
		public bool ChartIsInitializing
		{
			get { return _chartIsInitializing; }
			set
			{
				_chartIsInitializing = value;
				OnPropertyChanged(nameof(ChartIsInitializing));
			}
		}



		private void UnitSettingsChanged(object sender, UnitSettingsEventArgs e)
		{
			OnUnitSettingsChanged();
			RefreshCharts();
		}

		private void ResetChartInitialization()
		{
			BeginInvoke(delegate { ChartIsInitializing = false; }, DispatcherPriority.ApplicationIdle);
		}

		protected virtual void OnSelectedUpperKeysChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (var newKey in e.NewItems.OfType<IValueAndName>())
				{
					lock (_requestedUpperKeysHash)
						_requestedUpperKeysHash.Add(newKey);
				}
			}
			if (e.OldItems != null)
			{
				foreach (var newKey in e.OldItems.OfType<IValueAndName>())
				{
					lock (_requestedUpperKeysHash)
						_requestedUpperKeysHash.Remove(newKey);
				}
			}
			OnPropertyChanged(nameof(NumColumns));
			OnPropertyChanged(nameof(NumRows));

			// Every selected key is replayed, not only the changed ones, so the buffer gets
			// content and a refresh follows.
			lock (upperKeyRequestSubject)
			{
				foreach (var x in this._requestedUpperKeysHash)
				{
					this.upperKeyRequestSubject.OnNext(x);
				}
			}
			if (!SelectedUpperKeys.Any())
			{
				ClearCharts();
				return;
			}
			// This is reset before the fallback check starts, so only a buffer emitted after this
			// change counts as a refresh.
			ChartRefreshCalled = false;

			RegisterTask(Task.Factory.StartNew(CheckRefreshChartExecuted));
		}

		protected virtual void OnSelectedLowerKeysChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (var newKey in e.NewItems.OfType<IValueAndName>())
				{
					lock (_requestedLowerKeysHash)
						_requestedLowerKeysHash.Add(newKey);
				}
			}
			if (e.OldItems != null)
			{
				foreach (var newKey in e.OldItems.OfType<IValueAndName>())
				{
					lock (_requestedLowerKeysHash)
						_requestedLowerKeysHash.Remove(newKey);
				}
			}
			OnPropertyChanged(nameof(NumColumns));
			OnPropertyChanged(nameof(NumRows));
			lock (lowerKeyRequestSubject)
			{
				foreach (var x in this._requestedLowerKeysHash)
				{
					this.lowerKeyRequestSubject.OnNext(x);
				}
			}
			if (!SelectedLowerKeys.Any())
			{
				ClearCharts();
				return;
			}
			ChartRefreshCalled = false;

			RegisterTask(Task.Factory.StartNew(CheckRefreshChartExecuted));
		}

		private void CheckRefreshChartExecuted()
		{
			Task.Factory.StartNew(() =>
			{
				// The check waits two buffer windows, 1000 ms. If no buffered request set
				// ChartRefreshCalled in that time, for example because DistinctUntilChanged
				// dropped a repeated single key, the refresh is queued here instead.
				System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(MilliSecondsDelay * 2));
				if (!ChartRefreshCalled)
				{
					BeginInvoke(RefreshCharts, DispatcherPriority.ApplicationIdle);
				}
			});
		}

		private void RefreshCharts()
		{
			// It returns early when either side has no selection or a rebuild is already pending,
			// so a burst of triggers produces one rebuild.
			if (!SelectedLowerKeys.Any() ||
				!SelectedUpperKeys.Any() ||
				ChartIsInitializing)
			{
				return;
			}
			ChartIsInitializing = true;
			Task.Factory.StartNew(() =>
			{
				BeginInvoke(RefreshChartsAsync, DispatcherPriority.ApplicationIdle);
			});
		}

		/// <summary>
		/// Without a dispatcher, the action runs inline on the calling thread unless the view model
		/// is already disposed.
		/// </summary>
		protected override void  BeginInvoke(Action method, DispatcherPriority priority)
		{
			if (CurrentDispatcher != null)
			{
				CurrentDispatcher.BeginInvoke(method, priority);
			}
			else
			{
				if (IsDisposed)
					return;
				method();
			}
		}

		private void ClearCharts()
		{
			var oldChartDefinitionViewModels = ChartViewModels.OfType<IDisposable>().ToList();
			ChartViewModels.Clear();
			UnregisterContentCollection(oldChartDefinitionViewModels);
		}


		private void RefreshChartsAsync()
		{
			var oldChartDefinitionViewModels = ChartViewModels.OfType<IDisposable>().ToList();

			if (!SelectedLowerKeys.Any() || !SelectedUpperKeys.Any())
			{
				UnregisterContentCollection(oldChartDefinitionViewModels);
				ChartIsInitializing = false;
				return;
			}
			// This runs on the dispatcher. A new collection instance replaces ChartViewModels and
			// is announced before the old models are released, and then each new chart builds its
			// content.
			var definitions = GetChartDefinitions(SelectedUpperKeys, SelectedLowerKeys).ToList();
			var vms = definitions.Select(CreateChartDefinitionViewModel).ToList();
			ChartViewModels = new ObservableCollection<IChartDefinitionViewModel>(vms);
			OnPropertyChanged(nameof(ChartViewModels));

			UnregisterContentCollection(oldChartDefinitionViewModels);
			foreach (var x in ChartViewModels)
			{
				x.RefreshChart();
			}

			// Clearing the flag goes through a task and then an idle-priority dispatcher call, so
			// refresh requests that arrive during this rebuild are ignored.
			RegisterTask(Task.Factory.StartNew(ResetChartInitialization));
		}


		internal const int MilliSecondsDelay = 500;


		/// <summary>
		/// The buffered keys themselves are not used. Any non-empty buffer only marks a refresh as
		/// done and rebuilds.
		/// </summary>
		private void OnLowerKeysRequested(IList<IValueAndName> requestedLowerKeys)
		{
			ChartRefreshCalled = true;
			this.RefreshCharts();
		}

		private void OnUpperKeysRequested(IList<IValueAndName> requestedUpperKeys)
		{
			ChartRefreshCalled = true;
			this.RefreshCharts();
		}
	}
}
