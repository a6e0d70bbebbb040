/*
 * Holds the interactive results for a well calibration run and fills them in as each test case
 * finishes. Every populated case gets a case view model plus test data, parameter tuning and chart
 * view models, stored in maps keyed by that case; the selected case picks which entries the
 * Selected* properties expose. When the whole run finishes, normalized charts are rebuilt, and
 * when more than one case converged, a synthetic "Normalized" case is added and selected. Publish
 * writes the chosen case's calibrated parameters back to the calibration operation found through
 * the task execution. Manager callbacks are queued through BeginInvoke, with normalized work at
 * ApplicationIdle, a lower priority than the Normal used for populating cases.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;
using Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.Normalized;
using Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.ParameterData;
using Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.TestData;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    public class WellCalibrationResultsViewModel : ViewModel, IWellCalibrationResultsHelper, IWellCalibrationResultsPublisher
    {
        /// <summary>
        /// Guards the one-time creation and setup of the sorted collection view.
        /// </summary>
        private readonly object _lockedObject = new object();
        private ICollectionView? _collectionView;
        /// <summary>
        /// Every case shown in the list, including the synthetic normalized case once it has been
        /// added.
        /// </summary>
        protected readonly ObservableCollection<WellCalibrationTestCaseViewModel> _wellCalibrationTestCaseViewModels = new();
        /// <summary>
        /// Test data per populated case; the normalized case never gets an entry here or in the
        /// other two maps.
        /// </summary>
        protected readonly ConcurrentDictionary<WellCalibrationTestCaseViewModel, WellCalibrationResultTestDataViewModel> _testDataViewModelsMap = new();
        private readonly ConcurrentDictionary<WellCalibrationTestCaseViewModel, WellCalibrationResultParameterTuningViewModel> _parameterViewModelsMap = new();
        protected readonly ConcurrentDictionary<WellCalibrationTestCaseViewModel, WellCalibrationChartViewModel> _chartViewModelsMap = new();
        /// <summary>
        /// Normalized charts for converged cases without a normalized result error, rebuilt from
        /// scratch by UpdateNormalizedCharts.
        /// </summary>
        private readonly ObservableCollection<WellCalibrationChartViewModel> _wellCalibrationChartViewModelForNormalized = new();
        private WellCalibrationTestCaseViewModel? _selectedCaseViewModel;
        private readonly IWellCalibrationResultManager? _wellCalibrationResultManager;
        private WellCalibrationResultNormalizedViewModel? _normalizedViewModel;

        public override string Title => CoreStrings.WellCalibrationResultsLabel;

        public ICollectionView CaseViewModels
        {
            get
            {
                // Once created, the view is returned as is, so the sort below is only set up on
                // the first call.
                if (_collectionView != null)
                {
                    return _collectionView;
                }

                lock (_lockedObject)
                {
                    _collectionView = CreateCollectionView();
                    // Any pending item edit is committed first, because a ListCollectionView
                    // refuses a sort change while an item is being edited.
                    if (_collectionView is IEditableCollectionView editableCollectionView && editableCollectionView.IsEditingItem)
                    {
                        editableCollectionView.CommitEdit();
                    }

                    // The name sort is only applied when no custom sort exists yet, so a comparer
                    // set elsewhere on the same view is kept.
                    if (_collectionView is ListCollectionView { CustomSort: null } listCollectionView)
                    {
                        listCollectionView.SortDescriptions.Clear();
                        listCollectionView.CustomSort = new TestCaseNameComparer();
                    }
                    return _collectionView!;
                }
            }
        }

        protected virtual ICollectionView CreateCollectionView()
        {
            // GetDefaultView returns the view WPF shares for this collection, so any binding to
            // the collection sees the same sort and current item.
            return System.Windows.Data.CollectionViewSource.GetDefaultView(_wellCalibrationTestCaseViewModels);
        }

        /// <summary>
        /// Accessor for the currently selected testData
        /// </summary>
        public WellCalibrationResultTestDataViewModel? SelectedTestDataViewModel => SelectedCaseViewModel != null ? _testDataViewModelsMap.TryGetValue(SelectedCaseViewModel, out var viewModel) ? viewModel : null : null;

        /// <summary>
        /// Accessor for the currently selected parameters
        /// </summary>
        public WellCalibrationResultParameterTuningViewModel? SelectedParameterTuningViewModel => SelectedCaseViewModel != null ? _parameterViewModelsMap.TryGetValue(SelectedCaseViewModel, out var viewModel) ? viewModel : null : null;

        /// <summary>
        /// Accessor for the currently selected normalized parameters
        /// </summary>
        public WellCalibrationResultNormalizedViewModel? SelectedNormalizedParameterViewModel => SelectedCaseViewModel != null ? SelectedCaseViewModel.IsNormalized ? NormalizedViewModel : null : null;

        /// <summary>
        /// Accessor for plots for each test case
        /// </summary>
        public WellCalibrationChartViewModel? SelectedChartViewModel
        {
            get
            {
                if (_selectedCaseViewModel == null)
                {
                    return null;
                }

                return _chartViewModelsMap.TryGetValue(_selectedCaseViewModel, out var chartViewModel) ? chartViewModel : null;
            }
        }

        /// <summary>
        /// Accessor for plots for each test case
        /// </summary>
        public IEnumerable<WellCalibrationChartViewModel> ChartViewModels => _chartViewModelsMap.Values;

        /// <summary>
        /// Accessor for normalized plots for each caseViewModel
        /// </summary>
        public IEnumerable<WellCalibrationChartViewModel> NormalizedChartViewModels => _wellCalibrationChartViewModelForNormalized;

        /// <summary>
        /// Returns the currently selected test case
        /// </summary>
        public WellCalibrationTestCaseViewModel? SelectedCaseViewModel
        {
            // Nothing is compared before notifying, so assigning the same case again still raises
            // every change notification below.
            get => _selectedCaseViewModel;
            set
            {
                _selectedCaseViewModel = value;
                // These names are the properties whose values derive from the selected case and
                // must be re-read by bindings.
                OnPropertyChanged("IsNormalized");
                OnPropertyChanged("SelectedCaseViewModel");
                OnPropertyChanged("SelectedTestDataViewModel");
                OnPropertyChanged("SelectedParameterTuningViewModel");
                OnPropertyChanged("SelectedChartViewModel");
                OnPropertyChanged("SelectedNormalizedParameterViewModel");
                OnPropertyChanged("IsPlotVisible");
            }
        }

        /// <summary>
        /// Whether there's enough result to display or not.
        /// </summary>
        public bool Visible => CaseViewModels != null && _testDataViewModelsMap.Count > 1;

        public event EventHandler<EventArgs>? NormalizedVisibilityChanged;

        public bool RadioButtonColumnVisible => Visible;

        /// <summary>
        /// Tells whether the currently selected item is the normalized viewmodel.
        /// </summary>
        public bool IsNormalized => _selectedCaseViewModel != null && _selectedCaseViewModel.IsNormalized;

        public int NumNormalizedChartRows => _wellCalibrationChartViewModelForNormalized.Count;

        /// <summary>
        /// Plots are only shown for a selected case that converged; for the normalized case this
        /// depends on its own IsConverged value.
        /// </summary>
        public bool IsPlotVisible => _wellCalibrationTestCaseViewModels != null && _wellCalibrationTestCaseViewModels.Count > 0 && SelectedCaseViewModel is { IsConverged: true };

        public WellCalibrationResultsViewModel(IWellCalibrationResultManager? wellCalibrationResultManager)
        {
            _wellCalibrationResultManager = wellCalibrationResultManager;
            // With no manager nothing is subscribed, so the view keeps no cases and CanPublish
            // stays false.
            if (wellCalibrationResultManager == null)
            {
                return;
            }
            RegisterSubscription(new WellCalibrationOperationFinishedSubscription(wellCalibrationResultManager, OnOperationRunFinished));
            RegisterSubscription(new WellCalibrationOperationCaseFinishedSubscription(wellCalibrationResultManager, OnCaseResultsLoaded));
        }
        
        private void OnCaseResultsLoaded(object? sender, CaseFinishedEventArgs e)
        {
            // Normalized updates are queued at ApplicationIdle so they run after any
            // Normal-priority population of cases already waiting in the queue.
            if (e.IsNormalizedRun)
            {
                BeginInvoke(() =>
                {
                    UpdateNormalizedValues(e.TestName);
                }, DispatcherPriority.ApplicationIdle);
            }
            else
            {
                BeginInvoke(() =>
                {
                    PopulateViewModels(e.TestName);
                }, DispatcherPriority.Normal);
            }
        }

        private void UpdateNormalizedValues(string testName)
        {
            // Collects test data and parameter view models whose ResultTestName matches the
            // finished test exactly (ordinal, case-sensitive) and asks each to refresh its
            // normalized values.
            var viewModels = _testDataViewModelsMap.Values.OfType<IWellCalibrationViewModel>()
                .Concat(_parameterViewModelsMap.Values)
                .Where(v => v.ResultTestName.Equals(testName));

            foreach (var viewModel in viewModels)
            {
                viewModel.UpdateNormalizedViewModels();
            }
        }

        private void PopulateViewModels(string testName)
        {
            try
            {
                // The manager indexer supplies the rate value and oil flag shown on the case row.
                var calibrationResult = _wellCalibrationResultManager![testName];
                var caseViewModel = RegisterContent(new WellCalibrationTestCaseViewModel(calibrationResult.RateValue,
                    calibrationResult.IsOil, testName, _wellCalibrationResultManager, this));
                var testDataViewModel = RegisterContent(new WellCalibrationResultTestDataViewModel(
                    testName, _wellCalibrationResultManager, this, caseViewModel));
                var parameterViewModel = RegisterContent(new WellCalibrationResultParameterTuningViewModel(
                    testName, _wellCalibrationResultManager, this, caseViewModel));
                var chartViewModel = RegisterContent(new WellCalibrationChartViewModel(testName,
                    _wellCalibrationResultManager, caseViewModel, WellCalibrationChartTypeObject.TestCase));

                // The maps are filled before the case enters the observable collection, so
                // bindings that react to the new row already find its test data, parameters and
                // chart.
                _testDataViewModelsMap[caseViewModel] = testDataViewModel;
                _parameterViewModelsMap[caseViewModel] = parameterViewModel;
                _chartViewModelsMap[caseViewModel] = chartViewModel;
                _wellCalibrationTestCaseViewModels.Add(caseViewModel);
            }
            catch (Exception ex)
            {
                // A failure while building any of the four view models leaves that test out, but
                // the selection reset and notifications below still run.
                NuLogger.Error("Populating viewModels failed", ex);
            }

            // Dictionary key order is not the display order, so this first pick is replaced just
            // below by the first case in the sorted view; as a result, each newly loaded case
            // resets the selection to the first case by name.
            SelectedCaseViewModel = _testDataViewModelsMap.Keys.FirstOrDefault();
            CaseViewModels.MoveCurrentToFirst();
            SelectedCaseViewModel = CaseViewModels.CurrentItem as WellCalibrationTestCaseViewModel;

            OnPropertyChanged("CaseViewModels");
            OnPropertyChanged("SelectedCaseViewModel");
            OnPropertyChanged("RadioButtonColumnVisible");
            OnPropertyChanged("ChartViewModels");
            // Listeners are told that the set of cases changed and the normalized option may need
            // to be shown or hidden.
            NormalizedVisibilityChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnOperationRunFinished(object? sender, EventArgs e)
        {
            BeginInvoke(() =>
            {
                // Normalized charts are rebuilt every time a run finishes, even when too few cases
                // converged to add the normalized case.
                UpdateNormalizedCharts();

                // With zero or one converged case there is nothing to compare; for example, three
                // cases with two converged go on to add and select the normalized case.
                if (_wellCalibrationTestCaseViewModels.Count(v => v.IsConverged) <= 1)
                {
                    return;
                }

                var normalizedCaseViewModel = _wellCalibrationTestCaseViewModels.FirstOrDefault(v => v.IsNormalized);
                // An existing normalized case is reused, so a second finished run does not add a
                // duplicate row.
                if (normalizedCaseViewModel == null)
                {
                    // The synthetic case carries rate 0, the oil flag set and the fixed name
                    // "Normalized"; it has no map entries, so test data, parameter and chart
                    // selections return null while it is selected.
                    normalizedCaseViewModel = RegisterContent(new WellCalibrationTestCaseViewModel(0, true, "Normalized",
                        _wellCalibrationResultManager!, this, true));
                    _wellCalibrationTestCaseViewModels.Add(normalizedCaseViewModel);
                }
                SelectedCaseViewModel = normalizedCaseViewModel;
                OnPropertyChanged("SelectedCaseViewModel");
                OnPropertyChanged("NormalizedChartViewModels");
            }, DispatcherPriority.ApplicationIdle);
        }

        private void UpdateNormalizedCharts()
        {
            _wellCalibrationChartViewModelForNormalized.Clear();

            // Walking the sorted view keeps the normalized charts in the same name order as the
            // case list.
            foreach (var caseViewModel in CaseViewModels.OfType<WellCalibrationTestCaseViewModel>())
            {
                // First throws if a case in the view has no chart; this holds because every
                // populated case gets a chart, and the normalized case, which has none, is
                // skipped.
                if (caseViewModel.IsNormalized)
                {
                    continue;
                }
                var kvp = _chartViewModelsMap.First(kvp => kvp.Key.Equals(caseViewModel));
                var chartViewModel = kvp.Value;
                if (chartViewModel != null)
                {
                    chartViewModel.UpdateNormalizedViewModels();
                    // A chart only joins the normalized set when its case converged and reported
                    // no normalized result error.
                    if (!kvp.Key.HasNormalizedResultError && kvp.Key.IsConverged)
                    {
                        _wellCalibrationChartViewModelForNormalized
                            .Add(RegisterContent(chartViewModel.GetNormalizedChartViewModel()));
                    }
                }
            }

            // A second pass refreshes each collected normalized chart after the list is complete.
            foreach (var viewModel in _wellCalibrationChartViewModelForNormalized)
            {
                viewModel.UpdateNormalizedViewModels();
            }
        }

        /// <summary>
        /// Created lazily and only once a normalized case exists; before that it returns null, and
        /// the first view model built is kept for all later reads.
        /// </summary>
        private WellCalibrationResultNormalizedViewModel? NormalizedViewModel
        {
            get
            {
                if (_normalizedViewModel != null)
                {
                    return _normalizedViewModel;
                }

                var caseViewModel =
                    _wellCalibrationTestCaseViewModels.FirstOrDefault(c => c.IsNormalized);
                if (caseViewModel != null)
                {
                    _normalizedViewModel =
                        RegisterContent(new WellCalibrationResultNormalizedViewModel(_wellCalibrationResultManager!));
                }

                return _normalizedViewModel;
            }
        }

        public bool CanPublish =>
            _wellCalibrationResultManager != null
            && !((IWellCalibrationNormalizedResultsProvider)_wellCalibrationResultManager).IsDisposed
            && _wellCalibrationResultManager.TaskExecution != null
            && _wellCalibrationTestCaseViewModels is { Count: > 0 }
            && _selectedCaseViewModel is { IsConverged: true };

        public void Publish()
        {
            if (!CanPublish)
            {
                return;
            }

            // The calibration operation is looked up from the task execution's configuration
            // reference; if it cannot be resolved, Publish returns without any message.
            var wellCalibrationOperation = FacadeAccessor.Resolve<WellCalibrationOperation>(new DurableId(_wellCalibrationResultManager.TaskExecution.ConfigurationReference));
            if (wellCalibrationOperation == null)
            {
                return;
            }

            var caseViewModel = GetCaseViewModelForPublish();
            if (caseViewModel == null)
            {
                return;
            }
            var publisher = new WellCalibrationPublishResults(_wellCalibrationResultManager, wellCalibrationOperation);
            var testName = caseViewModel.TestName;
            // For the normalized case the first converged test name is used, and the normalized
            // flag tells the publisher to write the normalized parameters.
            if (caseViewModel.IsNormalized)
            {
                testName = _wellCalibrationResultManager.ConvergedTestNames().FirstOrDefault();
            }
            // Only a publish that returns false shows an error, and only when a view service is
            // registered.
            if (!publisher.Publish(testName, caseViewModel.IsNormalized))
            {
                var viewService = ServiceDirectory.GetService<IViewService>();
                viewService?.Error(CoreStrings.WellCalibration_PublishCalibratedParameters, CoreResourceStrings.WellCalibration_PublishFailedMessage);
            }
        }

        private WellCalibrationTestCaseViewModel? GetCaseViewModelForPublish()
        {
            // With exactly one case it is used whether or not it is marked selected; with more,
            // the first case whose own IsSelected flag is set is used, or null when none is.
            return _wellCalibrationTestCaseViewModels.Count == 1 ? _wellCalibrationTestCaseViewModels.First() : _wellCalibrationTestCaseViewModels.FirstOrDefault(v => v.IsSelected);
        }
    }
}
