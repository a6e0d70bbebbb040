/*
 * Presents system performance simulation results as node and branch grids, with two modes chosen
 * once in the constructor from the operation's HasSensitivityInResults flag. Without sensitivity
 * results, most overrides hand straight back to the base view model. With them, rows are tagged
 * with a SystemPerformanceCase: per-case results arrive as events from
 * ISystemPerformanceResultService through OnResultsLoaded, the first such event creates
 * SensitivityResultsViewModel, and rows are added only for selected cases. A change of selection
 * goes through OnSelectedCasesChanged, which clears both grids and rebuilds them case by case.
 * Grid work is started on a task and then posted to the dispatcher with BeginInvoke, and each step
 * checks IsDisposed first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Results.Extensions;
using Velroren.Production.Engineering.Results.NetworkSimulation;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Grid;
using Velroren.Production.Engineering.UI.Primitives;
using NuLogger = Velroren.Production.Engineering.Model.Infrastructure.System.NuLogger;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    public class SystemPerformanceResultsViewModel : NetworkSimulationSystemResultsViewModel, ISystemPerformanceResultsViewModel, ISystemPerformanceResultInteraction
    {
        /// <summary>
        /// Filled on first read of SysOperation and reused afterwards.
        /// </summary>
        private SystemPerformanceOperation _operation;
        /// <summary>
        /// Set only when SubscribeAndLoadResults subscribes. It is disposed and cleared either when
        /// a CompleteResults event arrives or in Dispose, so no events reach a disposed instance.
        /// </summary>
        private ISubscription _loadResultsSubscription;
        private bool isPopulatingNodeAndBranchTables;
        /// <summary>
        /// Becomes true on the first branch-results event, so columns built from result items are
        /// created only once per instance.
        /// </summary>
        private bool ExtraBranchColumnsCreated { get; set; }

        /// <summary>
        /// Set by SetPopulatingResultBusy and cleared when the dispatcher callback in
        /// OnSelectedCasesChanged finishes; each assignment raises PropertyChanged.
        /// </summary>
        public bool IsPopulatingNodeAndBranchTables
        {
            get => isPopulatingNodeAndBranchTables;
            set
            {
                isPopulatingNodeAndBranchTables = value;
                OnPropertyChanged(nameof(IsPopulatingNodeAndBranchTables));
            }
        }

        /// <summary>
        /// Resolves the operation through FacadeAccessor using the task's configuration reference.
        /// The as-cast gives null for any other operation type, and since null is not cached, the
        /// lookup runs again on the next read.
        /// </summary>
        private SystemPerformanceOperation SysOperation
        {
            get
            {
                if (_operation == null)
                {
                    _operation = FacadeAccessor.Resolve<Operation>(new DurableId(DataSource.ConfigurationReference)) as SystemPerformanceOperation;
                }
                return _operation;
            }
        }

        /// <summary>
        /// False only in sensitivity mode before the sensitivity view model exists. For example,
        /// HasSensitivityResult true with SensitivityResultsViewModel null gives false, so
        /// BranchResults and NodeResults return empty lists and the load handlers stop early.
        /// </summary>
        private bool CanAccessSensitivityResults => !HasSensitivityResult || (SensitivityResultsViewModel != null);

        /// <summary>
        /// Fetched once when the instance is created and may be null; in that case
        /// SubscribeAndLoadResults does not subscribe.
        /// </summary>
        private readonly ISystemPerformanceResultService _systemPerformanceResultService = ServiceDirectory.GetService<ISystemPerformanceResultService>();

        /// <summary>
        /// HasSensitivityResult is assigned before Initialize and before subscribing, so that all
        /// the mode checks that run afterwards see the right mode.
        /// </summary>
        public SystemPerformanceResultsViewModel(TaskExecution taskExecution)
            : base(taskExecution, true)
        {
            HasSensitivityResult = SysOperation.HasSensitivityInResults;
            Initialize();
            SubscribeAndLoadResults();
        }

        /// <summary>
        /// Subscribes only in sensitivity mode with a service present; every result event then
        /// reaches OnResultsLoaded. The registration is kept in _loadResultsSubscription so it can
        /// be disposed later.
        /// </summary>
        private void SubscribeAndLoadResults()
        {
            if (!HasSensitivityResult || _systemPerformanceResultService == null)
            {
                return;
            }

            _loadResultsSubscription = RegisterSubscription(new SystemPerformanceResultsLoadedSubscription(_systemPerformanceResultService, OnResultsLoaded));
        }

        /// <summary>
        /// Null until CreateSensitivityResultViewModelIfNeeded runs on the first per-case result
        /// event; it holds SelectedCases.
        /// </summary>
        public SystemPerformanceSensitivityResultsViewModel SensitivityResultsViewModel { get; private set; }

        /// <summary>
        /// Null until UpdateGridNames assigns a fixed sensitivity name.
        /// </summary>
        public string BranchGridName { get; private set; }

        public string NodeGridName { get; private set; }

        /// <summary>
        /// True exactly in sensitivity mode.
        /// </summary>
        public bool IgnoreDisplayIndex => HasSensitivityResult;

        /// <summary>
        /// Each read wraps the node grid's DefaultView in a new ListCollectionView whose filter
        /// hides null items, and returns null while the grid does not exist. Raising
        /// PropertyChanged for this property therefore hands bindings a fresh view.
        /// </summary>
        public ICollectionView NodeTableData
        {
            get
            {
                if (NodeResultsGrid == null)
                {
                    return null;
                }

                var view = NodeResultsGrid.DefaultView;

                return new ListCollectionView(view)
                {
                    Filter = o => o != null
                };
            }
        }

        /// <summary>
        /// Three cases: without sensitivity results, the base value; with them but no sensitivity
        /// view model yet, an empty list; otherwise the service's branch results for every selected
        /// case, also stored in the branchResults field.
        /// </summary>
        public override ICollection<Result> BranchResults
        {
            get
            {
                if (!HasSensitivityResult)
                {
                    return base.BranchResults;
                }

                if (!CanAccessSensitivityResults)
                {
                    return new List<Result>();
                }

                // SelectedCases is locked only while ToList copies it, so the service gets a
                // snapshot of the selection.
                lock (SensitivityResultsViewModel.SelectedCases)
                    return branchResults = _systemPerformanceResultService
                        .GetBranchResults(DataSource, SensitivityResultsViewModel.SelectedCases.ToList())
                        .ToArray();
            }
        }

        /// <summary>
        /// Mirrors BranchResults for node results, storing the service result in nodeResults.
        /// </summary>
        public override ICollection<Result> NodeResults
        {
            get
            {
                if (!HasSensitivityResult)
                {
                    return base.NodeResults;
                }

                if (!CanAccessSensitivityResults)
                {
                    return new List<Result>();
                }

                lock (SensitivityResultsViewModel.SelectedCases)
                    return nodeResults = _systemPerformanceResultService
                        .GetNodeResults(DataSource, SensitivityResultsViewModel.SelectedCases.ToList())
                        .ToArray();
            }
        }

        /// <summary>
        /// Built by joining the task's Type and TaskName with no separator.
        /// </summary>
        public override string Id => DataSource.Type + DataSource.TaskName;

        /// <summary>
        /// The subscription is dropped first so no further result events arrive. The service then
        /// removes its result manager for this task's DurableId, and the base dispose runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _loadResultsSubscription?.Dispose();
            _loadResultsSubscription = null;
            _systemPerformanceResultService?.RemoveResultManager(DataSource.DurableId);
            base.Dispose(disposing);
        }

        /// <summary>
        /// In sensitivity mode, fills one variable column row by row. A row is matched to results
        /// by its Name cell and its Case cell, and gets the first ScalarDataItem whose
        /// DictionaryKey equals the selected variable. Rows without a match keep their current
        /// value.
        /// </summary>
        protected override void PopulateBranchDataTableColumn(GridDataTable dataTable, string selectedVariable, IEnumerable<Result> results)
        {
            if (!HasSensitivityResult)
            {
                base.PopulateBranchDataTableColumn(dataTable, selectedVariable, results);
                return;
            }

            try
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    var caseData = dataRow["Case"];
                    // Rows whose Case cell is not a SystemPerformanceCase are left untouched.
                    if (!(caseData is SystemPerformanceCase systemPerformanceCase))
                    {
                        continue;
                    }

                    var name = dataRow["Name"].ToString();
                    // The results sequence is filtered again for every row, and the case comes
                    // from each result through GetCaseFromResult.
                    var relevantResults = results.Where(x => x.Name == name && systemPerformanceCase.Equals(x.GetCaseFromResult()));
                    var resultItem = relevantResults.SelectMany(x => x.ResultItems).OfType<ScalarDataItem>().FirstOrDefault(x => x.DictionaryKey == selectedVariable);
                    if (resultItem != null)
                    {
                        dataRow.SetValue(selectedVariable, resultItem.DoubleValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so rows after the failing one are not filled; it is
                // only written to the console.
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// In sensitivity mode, replaces the branch grid with a new table whose fixed columns are
        /// Case, Name and FlowDirection, sorted by name and then by case.
        /// </summary>
        protected override void RefreshBranchResultsTable()
        {
            if (!HasSensitivityResult)
            {
                base.RefreshBranchResultsTable();
                return;
            }

            BranchResultsGrid = RegisterContent(new GridDataTable("BranchResults"));

            // Add Fixed Columns
            BranchResultsGrid.CreateColumn(CoreStrings.Case, typeof(SystemPerformanceCase), BindingMode.OneWay, CoreStrings.Case);
            BranchResultsGrid.CreateColumn(CoreStrings.Name, BindingMode.OneWay, CoreStrings.Name);
            BranchResultsGrid.CreateColumn(CoreStrings.FlowDirection, BindingMode.OneWay, CoreStrings.FlowDirection);
            // With no direction on Name, the DataView sorts it ascending too, so rows for the same
            // branch stay together in case order.
            BranchResultsGrid.DefaultView.Sort = CoreStrings.Name + "," + CoreStrings.Case + " ASC";

            BranchColumns.AddRange(BranchResultsGrid.ViewColumns);

            // Indexes 0 and 1 are the Case and Name columns when BranchColumns held nothing before
            // the AddRange.
            BranchColumns[0].SetInputSize(SizeDimension.VeryLarge);
            BranchColumns[1].SetInputSize(SizeDimension.Medium);

            // Add the selected result columns
            BranchResultsGrid.CreateStandardResultColumnsFromMap(BranchColumns, DefaultBranchResultVariablesInfo);
        }

        /// <summary>
        /// The sensitivity sort groups node rows by name, then case, then type.
        /// </summary>
        protected override void SetupNodeTableSort()
        {
            if (!HasSensitivityResult)
            {
                base.SetupNodeTableSort();
                return;
            }
            NodeResultsGrid.DefaultView.Sort = CoreStrings.Name + ", " + CoreStrings.Case + ", " + CoreStrings.Type + "  ASC";
        }

        /// <summary>
        /// Nothing is added until the node grid exists. In sensitivity mode the fixed columns are
        /// Case, Name and Type in that order, which matches FrozenNodeColumnCount of 3 set in
        /// PopulateNodeResultsGrid.
        /// </summary>
        protected override void AddFixedColumns()
        {
            if (NodeResultsGrid == null)
            {
                return;
            }

            if (HasSensitivityResult)
            {
                AddCaseColum();
                AddNameColum();
                AddTypeColum();
            }
            else
            {
                base.AddFixedColumns();
            }
        }

        /// <summary>
        /// Keys each result by equipment name, equipment type and branch name, joined with
        /// ResultsMapSeparatorChar. Null results, results with no items and results with no named
        /// item are skipped. When two results give the same key, the later one replaces the
        /// earlier.
        /// </summary>
        protected override Dictionary<string, Result> GetResultsMap(ICollection<Result> results)
        {
            var tmpResultsMap = new Dictionary<string, Result>();

            foreach (var result in results)
            {
                if (result == null || result.ResultItems.Count == 0) continue;

                var namedItem = result.GetNamedItemFromResult();
                if (namedItem == null) continue;

                var branchName = result.Name;
                var equipmentType = result.Comments;
                var equipmentName = ParseDescription(result);

                // A distributed-completion perforation takes the branch name as its equipment
                // name.
                if (namedItem is Perforation perf && perf.IsDistributedCompletion())
                    equipmentName = branchName;

                string condensedEquipmentType = null;
                // For anything but a TubingSection, the type is the display value of its equipment
                // data type enum. If that is empty, or the item is a TubingSection, the result's
                // Comments are used instead. For example, equipment P1 with display type Pump on
                // branch B1 gives P1, Pump and B1 joined by the separator.
                if (namedItem.GetType() != typeof(TubingSection))
                {
                    var model = namedItem.GetEquipmentDataType();
                    var resource = new EnumResource(model);
                    var filteredEquipmentType = resource.DisplayValue;
                    if (!string.IsNullOrEmpty(filteredEquipmentType))
                        condensedEquipmentType = filteredEquipmentType;
                }

                var uniqueKeyName = string.Join(ResultsMapSeparatorChar, new[] { equipmentName, condensedEquipmentType ?? equipmentType, branchName });
                tmpResultsMap[uniqueKeyName] = result;
            }
            return tmpResultsMap;
        }

        /// <summary>
        /// Pulls the name, type and branch of a node result. IsValid stays false and the other
        /// values stay null when the result has no named item. PopulateNodeResultsGrid uses it to
        /// build rows, and PopulateNodeDataTableColumn uses it to match rows by their Name cell.
        /// </summary>
        private class EquipmentData
        {
            public EquipmentData(Result nodeResult)
            {
                NamedItem = nodeResult.GetNamedItemFromResult();
                if (NamedItem == null)
                {
                    return;
                }

                BranchName = nodeResult.Name;
                EquipmentType = nodeResult.Comments;
                EquipmentName = GetEquipmentNameFromResult(nodeResult);
                if (NamedItem is Perforation perf && perf.IsDistributedCompletion())
                    EquipmentName = BranchName;

                IsValid = true;
            }

            public bool IsValid { get; }

            public string EquipmentName { get; }

            public string EquipmentType { get; }

            public string BranchName { get; }

            public NamedItem NamedItem { get; }
        }

        /// <summary>
        /// A call made off the dispatcher thread is posted back to the dispatcher and returns at
        /// once. In sensitivity mode, the current selection is replayed through
        /// OnSelectedCasesChanged, which rebuilds both grids; before the sensitivity view model
        /// exists, nothing happens.
        /// </summary>
        protected override void PopulateNodeResults()
        {
            if (CurrentDispatcher != null && !CurrentDispatcher.CheckAccess())
            {
                CurrentDispatcher.BeginInvoke(new Action(PopulateNodeResults));
                return;
            }

            if (DataSource == null)
            {
                return;
            }

            if (HasSensitivityResult)
            {
                if (!CanAccessSensitivityResults)
                {
                    return;
                }

                OnSelectedCasesChanged(SensitivityResultsViewModel.SelectedCases.ToArray());
            }
            else
            {
                NodeResultsGrid.Clear();
                // Without sensitivity results, every row is tagged with
                // SystemPerformanceCase.Empty.
                PopulateNodeResultsGrid(NodeResults, SystemPerformanceCase.Empty);
                OnPropertyChanged(nameof(NodeTableData));
            }
        }

        /// <summary>
        /// In sensitivity mode, groups the node grid's rows by their case, keeping only selected
        /// cases. Node results are fetched once per case, and each row gets the value from the
        /// first valid result whose equipment name equals its Name cell. For example, two rows for
        /// case A and one for case B lead to two service calls.
        /// </summary>
        protected override void PopulateNodeDataTableColumn(GridDataTable dataTable, ICollection<Result> results1, string selectedVariable, ICollection<ResultVariableInfo> variableInfoCollection)
        {
            if (!HasSensitivityResult)
            {
                base.PopulateNodeDataTableColumn(dataTable, results1, selectedVariable, variableInfoCollection);
                return;
            }

            // A variable key not found in DefaultNodeResultVariablesInfo leaves the grid
            // unchanged.
            var resultVariableInfo = DefaultNodeResultVariablesInfo.Values.FirstOrDefault(x => x.VariableResourceKey == selectedVariable);

            if (resultVariableInfo == null)
            {
                return;
            }

            var pairs = new Dictionary<SystemPerformanceCase, List<DataRow>>();
            foreach (DataRow row in NodeResultsGrid.Rows)
            {
                if (!(row["Case"] is SystemPerformanceCase rowCase))
                {
                    continue;
                }

                if (!SensitivityResultsViewModel.SelectedCases.Contains(rowCase))
                {
                    continue;
                }

                if (!pairs.TryGetValue(rowCase, out var dataRows))
                {
                    dataRows = new List<DataRow>();
                    pairs.Add(rowCase, dataRows);
                }

                dataRows.Add(row);
            }

            var resultName = resultVariableInfo.Name;
            foreach (var pair in pairs)
            {
                var results = _systemPerformanceResultService.GetNodeResults(DataSource, new[] { pair.Key }).ToList();
                foreach (var row in pair.Value)
                {
                    foreach (var res in results)
                    {
                        var equipmentData = new EquipmentData(res);
                        if (!equipmentData.IsValid || !row["Name"].Equals(equipmentData.EquipmentName))
                        {
                            continue;
                        }

                        // The value is looked up by the variable's Name but stored under its
                        // resource key column; break keeps the first match.
                        row[resultVariableInfo.VariableResourceKey] = res.FindValue(resultName);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// In sensitivity mode, every node column is hidden first. Case, Name and Type are then
        /// shown, along with any column whose header matches a ShowAsDefault entry in the
        /// sensitivity variable map; those headers are recorded in nodeVisibleVariables.
        /// </summary>
        protected override void HandleNodeColumnsVisibility()
        {
            if (!HasSensitivityResult)
            {
                base.HandleNodeColumnsVisibility();
                return;
            }

            foreach (var column in NodeColumns)
            {
                column.Visibility = Visibility.Hidden;
                // Headers are matched as strings against display names, so a renamed display
                // string no longer matches its variable.
                var variableDisplayName = column.Header.ToString();
                if (variableDisplayName == CoreStrings.Name || variableDisplayName == CoreStrings.Type
                    || variableDisplayName == CoreStrings.Case)
                {
                    column.Visibility = Visibility.Visible;
                }
                else
                {
                    var resultVariableInfo = ResultMapping.WithSensitivityNodeResultVarMap.Values.FirstOrDefault(x => x.DisplayName == variableDisplayName);
                    if (resultVariableInfo != null && resultVariableInfo.ShowAsDefault)
                    {
                        column.Visibility = Visibility.Visible;
                        nodeVisibleVariables.Add(column.Header.ToString());
                    }
                }

                // Every column, shown or not, gets a visibility-changed handler, and its
                // descriptor is stored in visibilityChangedNodeColumnCache keyed by the column.
                var dependencyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(DataGridColumn.VisibilityProperty, typeof(DataGridColumn));
                visibilityChangedNodeColumnCache.Add(column, dependencyPropertyDescriptor);
                dependencyPropertyDescriptor.AddValueChanged(column, OnNodeColumnVisibilityChanged);
            }
        }

        protected override int MaxVisibleColumnsForBranch
        {
            get
            {
                if (!HasSensitivityResult)
                {
                    return base.MaxVisibleColumnsForBranch;
                }

                // In sensitivity mode the limit is fixed at 20 instead of the base value.
                return 20;
            }
        }

        protected override IEnumerable<Result> GetSelectedBranchResults()
        {
            if (HasSensitivityResult)
            {
                // In sensitivity mode this is every selected case's branch results, taken from the
                // service.
                return BranchResults;
            }
            return base.GetSelectedBranchResults();
        }

        /// <summary>
        /// Sets the busy flag only when it is clear, so repeated calls raise no extra
        /// notifications; OnSelectedCasesChanged clears it.
        /// </summary>
        public void SetPopulatingResultBusy()
        {
            if (IsPopulatingNodeAndBranchTables)
            {
                return;
            }

            IsPopulatingNodeAndBranchTables = true;
        }

        /// <summary>
        /// An empty array returns at once and leaves the busy flag as it was. Otherwise a task
        /// posts one ApplicationIdle callback that clears both grids and fills them case by case.
        /// For example, cases A and B give four service calls, and A's rows are added before B's.
        /// </summary>
        public void OnSelectedCasesChanged(SystemPerformanceCase[] selectedCases)
        {
            if (!selectedCases.Any())
            {
                return;
            }

            RegisterTask(Task.Factory.StartNew(() =>
            {
                BeginInvoke(new Action(() =>
                    {
                        // The node grid may not exist yet when sensitivity results arrive before
                        // normal initialization; it is built here with the Case, Name and Type
                        // fixed columns.
                        if (NodeResultsGrid == null)
                        {
                            NodeColumns = RegisterContent(new ThreadSafeCollection<DataGridColumn>(CurrentDispatcher));
                            NodeResultsGrid = RegisterContent(new GridDataTable("NodeResults"));
                            AddCaseColum();
                            AddNameColum();
                            AddTypeColum();
                            OnPropertyChanged(nameof(NodeTableData));
                            OnPropertyChanged(nameof(NodeResultsGrid));
                            OnPropertyChanged(nameof(NodeColumns));
                        }

                        // The branch grid is cleared with a null check, since it may not have been
                        // built yet.
                        NodeResultsGrid?.Clear();
                        BranchResultsGrid?.Clear();
                        foreach (var @case in selectedCases)
                        {
                            var nodeResults = _systemPerformanceResultService.GetNodeResults(DataSource, new[] { @case });
                            PopulateNodeResultsGrid(nodeResults, @case);
                            // The same variable is reused, here holding branch results.
                            nodeResults = _systemPerformanceResultService.GetBranchResults(DataSource, new[] { @case });
                            PopulateBranchResultsGrid(nodeResults, @case);
                        }

                        OnPropertyChanged(nameof(NodeTableData));
                        OnPropertyChanged(nameof(BranchData));
                        IsPopulatingNodeAndBranchTables = false;
                    }),
                    DispatcherPriority.ApplicationIdle);
            }));
        }

        /// <summary>
        /// Events arriving after disposal, or belonging to a different task execution, are ignored;
        /// unknown result types fall through.
        /// </summary>
        private void OnResultsLoaded(object sender, SystemPerformanceResultsLoadedEvent e)
        {
            if (IsDisposed)
            {
                return;
            }

            if (e.ResultsManager.TaskExecution != DataSource)
            {
                return;
            }

            switch (e.ResultType)
            {
                case SystemPerformanceResultTypes.BranchResults:
                    OnBranchResultsLoaded(e);
                    break;
                    
                case SystemPerformanceResultTypes.NodeResults:
                    OnNodeResultsLoaded(e);
                    break;
                    
                case SystemPerformanceResultTypes.CompleteResults:
                    OnAllResultsLoaded();
                    break;
                
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs at ApplicationIdle, so callbacks already queued at higher priority, such as the
        /// Send-priority ones from the per-case handlers, run before the subscription is dropped.
        /// </summary>
        private void OnAllResultsLoaded()
        {
            BeginInvoke(new Action(() =>
                {
                    _loadResultsSubscription?.Dispose();
                    _loadResultsSubscription = null;
                }
            ), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Events without a case are ignored. If the sensitivity view model still cannot be
        /// reached, IsInitializingResults is cleared and the event goes no further.
        /// </summary>
        private void OnBranchResultsLoaded(SystemPerformanceResultsLoadedEvent e)
        {
            if (e.SystemPerformanceCase == null)
            {
                return;
            }

            CreateSensitivityResultViewModelIfNeeded();

            if (!CanAccessSensitivityResults)
            {
                IsInitializingResults = false;
                return;
            }

            RegisterTask(Task.Factory.StartNew(() =>
            {
                // Disposal is checked both on the task and in the dispatcher callback, because it
                // can happen between the two.
                if (IsDisposed)
                {
                    return;
                }

                BeginInvoke(
                    new Action(() =>
                    {
                        if (IsDisposed)
                        {
                            return;
                        }

                        lock (BranchResults)
                        {
                            // Only the first branch event creates the extra columns, from the
                            // result items of that event's results, and then wires the branch
                            // visibility handlers.
                            if (!ExtraBranchColumnsCreated)
                            {
                                ExtraBranchColumnsCreated = true;

                                foreach (var res in e.Results)
                                {
                                    if (IsDisposed)
                                    {
                                        return;
                                    }

                                    BranchResultsGrid.CreateSystemResultColumnsFromResultItems(
                                        BranchColumns,
                                        res);
                                }

                                SetupBranchColumnVisibilityChanged();
                            }
                        }

                        // AddCaseAndSelectIfApplicable runs first; SelectedCases.Contains is
                        // checked only when it returns false. Rows are added only for a case that
                        // is, or has just become, selected.
                        if (SensitivityResultsViewModel.AddCaseAndSelectIfApplicable(e)
                            || SensitivityResultsViewModel.SelectedCases.Contains(e.SystemPerformanceCase))
                        {
                            PopulateBranchResultsGrid(e.Results, e.SystemPerformanceCase);
                            OnPropertyChanged("BranchData");
                            UpdateGridNames();
                        }

                        // Reported for every event that gets past the disposal check, whether or
                        // not rows were added.
                        _systemPerformanceResultService.ResultHandled(SystemPerformanceProgressResultTypes.BranchResultAvailable, e);
                    }),
                    DispatcherPriority.Send);
            }));
        }

        /// <summary>
        /// Same flow as OnBranchResultsLoaded for node results, without creating any columns.
        /// </summary>
        private void OnNodeResultsLoaded(SystemPerformanceResultsLoadedEvent e)
        {
            if (e.SystemPerformanceCase == null)
            {
                return;
            }

            CreateSensitivityResultViewModelIfNeeded();

            if (!CanAccessSensitivityResults)
            {
                IsInitializingResults = false;
                return;
            }

            RegisterTask(Task.Factory.StartNew(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                BeginInvoke(
                    new Action(() =>
                    {
                        if (IsDisposed)
                        {
                            return;
                        }

                        if (SensitivityResultsViewModel.AddCaseAndSelectIfApplicable(e)
                            || SensitivityResultsViewModel.SelectedCases.Contains(e.SystemPerformanceCase))
                        {
                            PopulateNodeResultsGrid(e.Results, e.SystemPerformanceCase);
                            OnPropertyChanged(nameof(NodeTableData));
                        }

                        _systemPerformanceResultService.ResultHandled(
                            SystemPerformanceProgressResultTypes.NodeResultAvailable, e);
                    }),
                    DispatcherPriority.Send);
            }));
        }

        /// <summary>
        /// Creates the sensitivity view model at most once, with the null check repeated inside the
        /// inner lock. It then announces the new property and switches the grid names.
        /// </summary>
        private void CreateSensitivityResultViewModelIfNeeded()
        {
            lock (NodeResults)
            {
                if (SensitivityResultsViewModel != null)
                {
                    return;
                }
                
                lock (NodeResultsGrid)
                {
                    if (SensitivityResultsViewModel != null)
                    {
                        return;
                    }

                    SensitivityResultsViewModel = RegisterContent(new SystemPerformanceSensitivityResultsViewModel(this));
                    OnPropertyChanged(nameof(SensitivityResultsViewModel));
                    UpdateGridNames();
                }
            }
        }

        /// <summary>
        /// Adds one row per result that has data; a null row from PopulateBranchTableRow is
        /// skipped.
        /// </summary>
        private void PopulateBranchResultsGrid(IEnumerable<Result> results, SystemPerformanceCase @case)
        {
            foreach (var resultSet in results)
            {
                if (resultSet.HasData())
                {
                    var dr = PopulateBranchTableRow(resultSet, @case);
                    if (dr != null)
                        BranchResultsGrid.Rows.Add(dr);
                }
            }
        }

        private void PopulateNodeResultsGrid(IEnumerable<Result> results, SystemPerformanceCase @case)
        {
            // The first three node columns are frozen.
            FrozenNodeColumnCount = 3;
            lock (NodeResultsGrid)
            {
                foreach (var nodeResult in results.Where(nr => nr.HasData()))
                {
                    // Results involving more than one entity, or with null Comments, get no row.
                    if (nodeResult.InvolvedEntities.Count > 1 || nodeResult.Comments == null)
                    {
                        continue;
                    }

                    var equipmentData = new EquipmentData(nodeResult);
                    if (equipmentData.IsValid)
                    {
                        var (newRow, _) = PopulateNodeTableRow(nodeResult, equipmentData.EquipmentName, equipmentData.EquipmentType, equipmentData.BranchName, @case);

                        // Extra detail for advanced branches is added to the row before the row
                        // enters the grid.
                        GenerateNodeDetailForAdvancedBranch(equipmentData.NamedItem, newRow, nodeResult);

                        try
                        {
                            NodeResultsGrid.Rows.Add(newRow);
                        }
                        catch (Exception)
                        {
                            // A row that the table rejects is logged and dropped, and filling
                            // continues.
                            NuLogger.Info("Could not add row in NodeResultsGrid.Rows.Add(newRow)");
                        }
                    }

                    // Without sensitivity results, the third node column is made visible once any
                    // result with data has been processed.
                    if (NodeColumns.Count > 2 && HasSensitivityResult == false)
                    {
                        NodeColumns[2].Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Sets fixed sensitivity grid names and also raises HasSensitivityResult, so bindings
        /// re-read it.
        /// </summary>
        private void UpdateGridNames()
        {
            BranchGridName = "Sensitivity";
            NodeGridName = "NodeSensitivity";
            OnPropertyChanged(nameof(BranchGridName));
            OnPropertyChanged(nameof(NodeGridName));
            OnPropertyChanged(nameof(HasSensitivityResult));
        }
    }
}
