/*
 * Builds the results summary table for a model calibration task execution, with one row per
 * vertical and horizontal pairing. Results are read once by a task started in the constructor.
 * They are read again whenever the result service reports newly created results for the same task
 * execution. Both paths feed PopulateResults, which merges results into a dictionary of row view
 * models keyed by pairing and publishes only completed rows to the bound collection. Column
 * switches and header texts follow the last completed row processed. Row selection is pushed to an
 * optional publish target through NotifySelectionChanged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Data;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    public class DataMatchingResultsSummaryViewModel : DomainObjectViewModel<TaskExecution>
    {
        /// <summary>
        /// Initial load of results; IsLoading reports true until this task has completed.
        /// </summary>
        private readonly Task getResultTask;
        private readonly ModelCalibrationOperation operation;
        /// <summary>
        /// Rows for every pairing seen so far, keyed by VerticalName followed by HorizontalName,
        /// including rows that are not yet complete and so are not displayed.
        /// </summary>
        private readonly ConcurrentDictionary<string, ModelCalibrationResultRowViewModel> resultRowsDictionary;
        private readonly string title;
        private ListCollectionView resultsCollectionView;

        public DataMatchingResultsSummaryViewModel(TaskExecution task, IResultService resultService, string title, ModelCalibrationOperation operation) : base(task)
        {
            this.title = title;
            this.operation = operation;
            HasMeasuredData = true;

            // Collection bound to the view; only rows whose model is complete are added to it. It
            // is created with the dispatcher current at construction.
            DataMatchingResultRowViewModels = RegisterContent(new ThreadSafeCollection<ModelCalibrationResultRowViewModel>(CurrentDispatcher));
   
            resultRowsDictionary = new ConcurrentDictionary<string, ModelCalibrationResultRowViewModel>();

            // The subscription is registered before the initial load is started, so results
            // created while the load runs also reach PopulateResults through the event.
            RegisterSubscription(new ResultsChangedSubscription(resultService, ResultsService_ResultsChanged));

            getResultTask = RegisterNewTask(() => PopulateResults(resultService.GetResults(task, "FCMatchingSimulationResult")));

            // The default producer returns null, which makes NotifySelectionChanged return without
            // effect until a caller assigns a real target.
            GetDataMatchingPublishToModel = () => null;
        }

        public ModelCalibrationResultRowViewModel CurrentSelection { get; set; }

        public virtual ListCollectionView DataMatchingResults
        {
            get
            {
                // The view is built on first access and cached; it is the default view of the
                // collection, shared with any control bound directly to that collection.
                if (resultsCollectionView == null)
                {
                    resultsCollectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(DataMatchingResultRowViewModels);
                    
                    // Calibrated runs list the lowest calibrated total RMS first; for example,
                    // rows with 0.8 and 0.3 are shown as 0.3 then 0.8.
                    if (HasCalibrationResults)
                    {
                        resultsCollectionView.SortDescriptions.Add(new SortDescription(Expressions.GetPropertyName<ModelCalibrationResultRowViewModel, double>(row => row.CalibratedTotalRMS), ListSortDirection.Ascending));
                    }
                 
                }

                return resultsCollectionView;
            }
        }

        public bool IsLoading => !getResultTask.IsCompleted;

        public bool IsHorizontalFlowCorrelationCalibrated { get; private set; }

        public bool IsVerticalFlowCorrelationCalibrated { get; private set; }

        public bool IsHorizontalFrictionFactorEnabled { get; private set; }

        public bool IsHorizontalHoldupFactorEnabled { get; private set; }

        public bool IsVerticalFrictionFactorEnabled { get; private set; }

        public bool IsVerticalHoldupFactorEnabled { get; private set; }

        public bool IsUValueEnabled { get; private set; }

        public string HorizontalFrictionFactorHeader { get; private set; }

        public string HorizontalHoldupFactorHeader { get; private set; }

        public string VerticalFrictionFactorHeader { get; private set; }

        public string VerticalHoldupFactorHeader { get; private set; }

        public string UValueHeader { get; private set; }

        public override string Title => title;

        /// <summary>
        /// Subclasses override this to false when no calibration results apply. It decides the sort
        /// above and is passed into each row model as it is created.
        /// </summary>
        protected virtual bool HasCalibrationResults => true;

        /// <summary>
        /// The factory is invoked on every read of ModelCalibrationPublishToModel, so a replacement
        /// takes effect on the next selection change.
        /// </summary>
        public Func<IModelCalibrationPublishToModel> GetDataMatchingPublishToModel { private get; set; }

        private IModelCalibrationPublishToModel ModelCalibrationPublishToModel => GetDataMatchingPublishToModel();

        internal ObservableCollection<ModelCalibrationResultRowViewModel> DataMatchingResultRowViewModels { get; private set; }

        private bool _hasMeasuredData = true;

        public bool HasMeasuredData
        {
            get { return _hasMeasuredData; }
            set 
            {
                _hasMeasuredData = value;
                OnPropertyChanged(() => HasMeasuredData);
            }
        }

        private void PopulateResults(IEnumerable<Result> results)
        {
            // Results are ordered by the numeric value of their status, so a pairing seen with
            // several statuses in one batch is created from the lowest-valued one and updated by
            // the rest. OrderBy is stable, so equal statuses keep their input order.
            var modelCalibrationCaseResults = results
                .Select(r => new ModelCalibrationCaseResult(r, operation))
                .OrderBy(c => (int)c.Status);

            foreach (ModelCalibrationCaseResult modelCalibrationCaseResult in modelCalibrationCaseResults)
            {
                // For example, VerticalName "V1" and HorizontalName "H2" give the key "V1H2".
                string key = modelCalibrationCaseResult.VerticalName + modelCalibrationCaseResult.HorizontalName;

                if (!resultRowsDictionary.ContainsKey(key))
                {
                    // HasMeasuredData follows the most recent complete result processed, not a
                    // combination over all rows.
                    if (modelCalibrationCaseResult.Status == ModelCalibrationResultStatus.Complete)
                    {
                        HasMeasuredData = modelCalibrationCaseResult.ModelCalibrationDataRow.HasMeassuredData;                   
                    }

                    resultRowsDictionary[key] = RegisterContent(new ModelCalibrationResultRowViewModel(new ModelCalibrationResultRowModel(modelCalibrationCaseResult, HasCalibrationResults), this));
                }
                else
                {
                    // An existing row is updated in place rather than replaced, so the same view
                    // model instance stays in the displayed collection and keeps its selection
                    // state.
                    resultRowsDictionary[key].Model.Update(modelCalibrationCaseResult);

                    if (modelCalibrationCaseResult.Status == ModelCalibrationResultStatus.Complete)
                    {
                        HasMeasuredData = modelCalibrationCaseResult.ModelCalibrationDataRow.HasMeassuredData;
                    }
                }

                // A row becomes visible once its model reports completion, which may happen on the
                // first result for its pairing or on a later update.
                if (resultRowsDictionary[key].Model.IsComplete)
                {
                    // A completed row is added to the list only once, even when more complete
                    // results arrive for its pairing.
                    if (!DataMatchingResultRowViewModels.Contains(resultRowsDictionary[key]))
                    {
                        DataMatchingResultRowViewModels.Add(resultRowsDictionary[key]);
                    }
                    // This runs for every complete row, so when a batch holds several of them, the
                    // flags and headers end up reflecting the last one processed.
                    UpdateCalibrationSelection(resultRowsDictionary[key]);
                }
            }
        }
  
        /// <summary>
        /// Copies one row's calibration flags into the summary's column switches. Each header is
        /// chosen between the calibrated and the plain text by whether that factor is selected, and
        /// a change notification is raised after each assignment.
        /// </summary>
        private void UpdateCalibrationSelection(ModelCalibrationResultRowViewModel resultRow)
        {
            IsHorizontalFlowCorrelationCalibrated = resultRow.Model.IsHorizontalFlowCorrelationCalibrated;
            OnPropertyChanged(() => IsHorizontalFlowCorrelationCalibrated);

            IsVerticalFlowCorrelationCalibrated = resultRow.Model.IsVerticalFlowCorrelationCalibrated;
            OnPropertyChanged(() => IsVerticalFlowCorrelationCalibrated);

            IsHorizontalFrictionFactorEnabled = resultRow.Model.IsHorizontalFrictionCalibrated;
            OnPropertyChanged(() => IsHorizontalFrictionFactorEnabled);

            IsHorizontalHoldupFactorEnabled = resultRow.Model.IsHorizontalHoldupCalibrated;
            OnPropertyChanged(() => IsHorizontalHoldupFactorEnabled);

            IsVerticalFrictionFactorEnabled = resultRow.Model.IsVerticalFrictionCalibrated;
            OnPropertyChanged(() => IsVerticalFrictionFactorEnabled);

            IsVerticalHoldupFactorEnabled = resultRow.Model.IsVerticalHoldupCalibrated;
            OnPropertyChanged(() => IsVerticalHoldupFactorEnabled);

            IsUValueEnabled = resultRow.Model.IsUFactorCalibrated;
            OnPropertyChanged(() => IsUValueEnabled);

            HorizontalFrictionFactorHeader = resultRow.Model.IsHorizontalFrictionSelected ? CoreStrings.CalibratedHorizontalFrictionFactor : CoreStrings.HorizontalFrictionFactor;
            OnPropertyChanged(() => HorizontalFrictionFactorHeader);

            HorizontalHoldupFactorHeader = resultRow.Model.IsHorizontalHoldupSelected ? CoreStrings.CalibratedHorizontalHoldupFactor : CoreStrings.HorizontalHoldupFactor;
            OnPropertyChanged(() => HorizontalHoldupFactorHeader);

            VerticalFrictionFactorHeader = resultRow.Model.IsVerticalFrictionSelected ? CoreStrings.CalibratedVerticalFrictionFactor : CoreStrings.VerticalFrictionFactor;
            OnPropertyChanged(() => VerticalFrictionFactorHeader);

            VerticalHoldupFactorHeader = resultRow.Model.IsVerticalHoldupSelected ? CoreStrings.CalibratedVerticalHoldupFactor : CoreStrings.VerticalHoldupFactor;
            OnPropertyChanged(() => VerticalHoldupFactorHeader);

            UValueHeader = resultRow.Model.IsUFactorSelected ? CoreStrings.CalibratedUValueMultiplier : CoreStrings.UValueMultiplier;
            OnPropertyChanged(() => UValueHeader);
        }

        private void ResultsService_ResultsChanged(object sender, ResultsChangedEventArgs e)
        {
            // The service reports every created result, so only results of the type read by the
            // initial load and belonging to this summary's task execution are merged.
            var resultsCreated = e.ResultsCreated
                .Where(x => x.ResultType == "FCMatchingSimulationResult" && x.TaskExecution == DataSource)
                .ToList();

            PopulateResults(resultsCreated);
        }

        public void NotifySelectionChanged()
        {
            // The factory is evaluated here and again on assignment, so it is expected to return
            // the same target each time.
            if (ModelCalibrationPublishToModel == null)
            {
                return;
            }

            ModelCalibrationResultRowModel selectedRowModel = GetSelectedRowModel();
            ModelCalibrationPublishToModel.ResultRowModel = selectedRowModel;
        }

        private ModelCalibrationResultRowModel GetSelectedRowModel()
        {
            // Returns null when no row is selected; otherwise the first selected row found while
            // enumerating the dictionary is used.
            if (!resultRowsDictionary.Any(e => e.Value.IsSelected)) { return null; }

            ModelCalibrationResultRowViewModel rowViewModel = resultRowsDictionary.First(e => e.Value.IsSelected).Value;
            ModelCalibrationResultRowModel rowModel = rowViewModel.Model;

            return rowModel;
        }
    }
}
