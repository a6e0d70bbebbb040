/*
 * Shows system-analysis results for one branch as a case table, a per-case node table and a chart
 * of case variables grouped by case group. The constructor builds default columns and then
 * attaches handlers to the result stream. Incoming groups, cases, nodes and variables are merged
 * into concurrent maps and column collections. Selecting case groups, where the first groups up to
 * a settings-defined cap are picked automatically, drives UpdateCaseDetail to build the row view
 * models and RefreshChart to rebuild the series. Both run on the dispatcher at background
 * priority, repeated requests are merged through counters, and SuspendUpdates holds them back
 * until the outermost suspension is disposed.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.Controls;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Results.SingleBranchResults
{
    public class SingleBranchSystemResultsViewModel : TaskResultViewModel
    {
        #region Constants

        /// <summary>
        /// Default X-axis parameter, used when the first case's tags have no "SystemX" entry; it is
        /// matched against active parameter names ignoring case, so with no match the X axis gets
        /// no parameter and no series are drawn.
        /// </summary>
        private const string StocktankLiquidFlowrate = "Stock-tank liquid flowrate at outlet";
        /// <summary>
        /// Protected so that derived classes overriding GetYAxisParam can fall back to it.
        /// </summary>
        protected const string SystemOutletPressure = "System outlet pressure";

        #endregion Constants

        #region Comparers

        /// <summary>
        /// Sorts the CaseGroups view: if either group has Id -1 the two are ordered by name,
        /// otherwise by Id. For example, ids 3 and 1 put 1 first, while (-1, "B") against (2, "A")
        /// puts "A" first.
        /// </summary>
        private class CaseGroupComparer : IComparer
        {
            private static readonly IComparer<int> IdComparer = Comparer<int>.Default;
            private static readonly IComparer<string> NameComparer = Comparer<string>.Default;

            private static int Compare(ResultGroup x, ResultGroup y)
            {
                if (x.Id == -1 || y.Id == -1)
                {
                    return NameComparer.Compare(x.Name, y.Name);
                }

                return IdComparer.Compare(x.Id, y.Id);
            }

            /// <summary>
            /// ListCollectionView.CustomSort needs the non-generic IComparer; the casts throw
            /// InvalidCastException if the view ever holds something other than a ResultGroup.
            /// </summary>
            public int Compare(object x, object y)
            {
                return Compare((ResultGroup)x, (ResultGroup)y);
            }
        }

        #endregion Comparers

        private readonly string title;

        private readonly string taskName;

        private readonly ISettingsService settingsService;

        /// <summary>
        /// Protected so derived views can read the result; IsLoading also checks its loading state.
        /// </summary>
        protected readonly SystemAnalysisResult resultSource;

        /// <summary>
        /// Request counter for chart rebuilds: 0 means idle, and 1 or more means a RefreshChart is
        /// queued or running, with values above 1 meaning more requests came in during that pass.
        /// </summary>
        private int refreshChartCount;

        /// <summary>
        /// Same request-counter scheme as refreshChartCount, used for UpdateCaseDetail.
        /// </summary>
        private int updateCaseCount;

        /// <summary>
        /// Nesting depth of SuspendUpdates; while it is above zero both Begin methods return at
        /// once, and the final dispose starts both updates.
        /// </summary>
        private int suspendCount;

        #region ViewModel Properties

        /// <summary>
        /// Case-table rows, holding only cases of currently selected groups.
        /// </summary>
        private readonly ThreadSafeCollection<BranchRowViewModel> caseCollection = new ThreadSafeCollection<BranchRowViewModel>(ViewModel.CurrentDispatcher);
        /// <summary>
        /// Every case received, keyed by Id; a repeated Id is merged into the first instance, and
        /// RefreshChart reads a case from it for axis tags.
        /// </summary>
        private readonly ConcurrentDictionary<int, ResultCase> caseMap = new ConcurrentDictionary<int, ResultCase>();
        private readonly ThreadSafeCollection<GridColumnViewModel> caseColumnCollection = new ThreadSafeCollection<GridColumnViewModel>(ViewModel.CurrentDispatcher);
        /// <summary>
        /// Every case group ever received, in arrival order; the CaseGroups view sorts it.
        /// </summary>
        private readonly ObservableCollection<ResultGroup> caseGroupCollection = new ThreadSafeCollection<ResultGroup>(ViewModel.CurrentDispatcher);
        /// <summary>
        /// Case groups keyed by Id so that a group reported again is merged instead of listed
        /// twice.
        /// </summary>
        private readonly ConcurrentDictionary<int, ResultGroup> caseGroupMap = new ConcurrentDictionary<int, ResultGroup>();
        private readonly ThreadSafeCollection<NodeRowViewModel> nodeCollection = new ThreadSafeCollection<NodeRowViewModel>(ViewModel.CurrentDispatcher);
        /// <summary>
        /// Nodes keyed by ProfileKey and then NodeKey; UpdateCaseDetail looks up the outer key by
        /// case name, so a node shows only under the case whose Name equals its ProfileKey.
        /// </summary>
        private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, ResultNode>> nodeMap = new ConcurrentDictionary<string, ConcurrentDictionary<string, ResultNode>>();
        private readonly ThreadSafeCollection<GridColumnViewModel> nodeColumnCollection = new ThreadSafeCollection<GridColumnViewModel>(ViewModel.CurrentDispatcher);
        /// <summary>
        /// Case and node variables keyed by resource key; TryAdd on these maps ensures each key
        /// creates a grid column only once.
        /// </summary>
        private readonly ConcurrentDictionary<string, ResultVariableInfo> caseVariableMap = new ConcurrentDictionary<string, ResultVariableInfo>();
        private readonly ConcurrentDictionary<string, ResultVariableInfo> nodeVariableMap = new ConcurrentDictionary<string, ResultVariableInfo>();

        private ListCollectionView caseGroupCollectionView;

        private readonly ObservableCollection<ResultGroup> selectedCaseGroupCollection = new ThreadSafeCollection<ResultGroup>(ViewModel.CurrentDispatcher);
        private readonly HashSet<string> selectedCaseGroupsHash = new HashSet<string>();

        /// <summary>
        /// Case ids that already have a row, so repeated UpdateCaseDetail passes don't add
        /// duplicate rows.
        /// </summary>
        private readonly HashSet<int> activeCaseHash = new HashSet<int>();
        /// <summary>
        /// (case name, node key) pairs that already have a node row; Tuple equality compares
        /// values, so freshly built tuples match stored ones.
        /// </summary>
        private readonly HashSet<Tuple<string, string>> activeNodeHash = new HashSet<Tuple<string, string>>();

        #endregion ViewModel Properties

        #region ConstructorDestructor

        /// <summary>
        /// Resolves the settings service from ServiceDirectory and passes everything on to the
        /// private constructor.
        /// </summary>
        public SingleBranchSystemResultsViewModel(TaskExecution task, SystemAnalysisResult result, string taskName, string resultTitle, bool displayMdColumn = false) : this(task, result, taskName, resultTitle, ServiceDirectory.GetService<ISettingsService>(), displayMdColumn)
        {
        }

        /// <summary>
        /// Throws ArgumentNullException when no settings service is available. Default columns are
        /// built before the stream handlers are attached, so the fixed columns come before any
        /// columns added later at run time.
        /// </summary>
        private SingleBranchSystemResultsViewModel(TaskExecution task, SystemAnalysisResult result, string taskName, string resultTitle, ISettingsService settingsService, bool displayMdColumn) : base(task)
        {
            if (settingsService == null)
            {
                throw new ArgumentNullException(nameof(settingsService));
            }

            this.settingsService = settingsService;

            title = resultTitle;
            this.taskName = taskName;

            resultSource = result;

            // Create default Case properties
            var nameVar = new ResultVariableInfo("Name", "Name", CoreStrings.Case, CoreStrings.Case, string.Empty, true, "BranchOrCaseNames");
            // The case-name column and all system variables are shown by default (true), whatever
            // their own ShowAsDefault says.
            if (caseVariableMap.TryAdd(nameVar.VariableResourceKey, nameVar))
            {
                OnCaseVariableAdded(nameVar, true);
            }

            foreach (var v in ResultMapping.SystemAnalysisSystemVarMap.Values)
            {
                if (caseVariableMap.TryAdd(v.VariableResourceKey, v))
                {
                    OnCaseVariableAdded(v, true);
                }
            }

            // Create default Node properties
            var equipmentVar = new ResultVariableInfo("Equipment", "Equipment", CoreStrings.Equipment, CoreStrings.Equipment, string.Empty, true, "BranchEquipmentNames");
            var eqpTypeVar = new ResultVariableInfo("Type", "Type", CoreStrings.Type, CoreStrings.Type, string.Empty, true, "BranchEquipmentTypes");
            // The measured-depth column is created every time but only added when displayMdColumn
            // is set.
            var mdVar = new ResultVariableInfo("Md", "Md", CoreStrings.MeasuredDepth, CoreStrings.MeasuredDepth, "Measured_Depth", true, "MeasuredDepth");

            // nameVar is reused here, so the node table also starts with the case-name column.
            var nodeVariableArr = new List<ResultVariableInfo> { nameVar, equipmentVar, eqpTypeVar };
            if (displayMdColumn)
            {
                nodeVariableArr.Add(mdVar);
            }

            foreach (var v in nodeVariableArr)
            {
                if (nodeVariableMap.TryAdd(v.VariableResourceKey, v))
                {
                    OnNodeVariableAdded(v, v.ShowAsDefault);
                }
            }

            // Mapped node variables come after the fixed ones and follow their own ShowAsDefault;
            // a key already taken by a fixed column is skipped.
            foreach (var v in ResultMapping.NodeResultVarMap.Values)
            {
                if (nodeVariableMap.TryAdd(v.VariableResourceKey, v))
                {
                    OnNodeVariableAdded(v, v.ShowAsDefault);
                }
            }

            // subscribe to selectedCaseGroupCollection
            RegisterSubscription(new CollectionChangedSubscription(selectedCaseGroupCollection, SelectedCaseGroupCollection_Changed, false));

            // register content
            using (result.GetStream(out SystemAnalysisResultStream stream))
            {
                RegisterContent(stream);
                stream.GroupsAdded += SystemResult_CaseGroupsAdded;
                stream.CasesAdded += SystemResult_CasesAdded;
                stream.CaseVariablesAdded += SystemResult_CaseVariablesAdded;
                stream.NodesUpdated += SystemResult_NodesUpdated;
                stream.NodeVariablesAdded += SystemResult_NodeVariablesAdded;
            }
        }

        #endregion ConstructorDestructor

        #region Properties

        #region ViewModel Properties

        /// <summary>
        /// Built from the data source type followed by its task name.
        /// </summary>
        public override string Id => DataSource.Type + DataSource.TaskName;
        public bool ShowPlotBar { get; set; }
        public bool ChartLegendHasCheckBoxes { get; set; }

        /// <summary>
        /// With no current dispatcher the raw, unsorted collection is returned. Otherwise the
        /// default collection view is created on first access, given CaseGroupComparer, and cached.
        /// </summary>
        public IEnumerable CaseGroups
        {
            get
            {
                if (ViewModel.CurrentDispatcher == null)
                {
                    return caseGroupCollection;
                }

                if (caseGroupCollectionView == null)
                {
                    caseGroupCollectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(caseGroupCollection);
                    caseGroupCollectionView.CustomSort = new CaseGroupComparer();
                }

                return caseGroupCollectionView;
            }
        }

        /// <summary>
        /// An int rather than a bool: 1 when more than one case group exists, otherwise 0.
        /// SystemResult_CaseGroupsAdded raises the change.
        /// </summary>
        public int ShowCaseGroupTable {
            get {
                return caseGroupCollection.Count > 1 ? 1 : 0;
            }
        }

        public ObservableCollection<ResultGroup> SelectedCaseGroupCollection => selectedCaseGroupCollection;

        private ListCollectionView nodeCollectionView;

        public bool SortNodesBasedOnMd { get; set; }

        /// <summary>
        /// The view is created lazily with NodeFilter. Sorting by measured depth applies only if
        /// SortNodesBasedOnMd is already true when the view is created.
        /// </summary>
        public ListCollectionView CaseGroupNodeData
        {
            get
            {
                if (nodeCollectionView == null)
                {
                    nodeCollectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(nodeCollection);
                    nodeCollectionView.Filter = NodeFilter;
                    if (SortNodesBasedOnMd)
                    {
                        nodeCollectionView.CustomSort = new NodeRowViewModel.ValveParameterComparer();
                    }
                }

                return nodeCollectionView;
            }
        }

        public IEnumerable<BranchRowViewModel> CaseGroupBranchData { get { return caseCollection; } }
        public IEnumerable<GridColumnViewModel> CaseGroupNodeColumns { get { return nodeColumnCollection; } }
        public IEnumerable<GridColumnViewModel> CaseGroupBranchColumns { get { return caseColumnCollection; } }

        public override string Title
        {
            get
            {
                return title;
            }
        }

        private DisplayMode selectedDisplayMode = DisplayMode.Grid;

        public DisplayMode SelectedDisplayMode
        {
            get { return selectedDisplayMode; }
            set
            {
                if (selectedDisplayMode != value)
                {
                    selectedDisplayMode = value;
                    OnPropertyChanged(nameof(SelectedDisplayMode));
                }
            }
        }

        /// <summary>
        /// Equipment type filters currently present in the node rows
        /// </summary>
        private readonly List<EquipmentDataType> _equipmentFilters = new List<EquipmentDataType> { EquipmentDataType.All };

        public List<EquipmentDataType> EquipmentFilters { get { return _equipmentFilters; } }

        private EquipmentDataType _selectedFilter;

        /// <summary>
        /// No equality check: every assignment raises both notifications and rebuilds the node
        /// view.
        /// </summary>
        public EquipmentDataType SelectedFilter
        {
            get { return _selectedFilter; }
            set
            {
                _selectedFilter = value;
                OnPropertyChanged(nameof(SelectedFilter));
                // Clearing the cache makes the next CaseGroupNodeData read assign Filter again.
                // GetDefaultView returns the same default view for the same source, so that
                // assignment re-runs NodeFilter with the new selection.
                nodeCollectionView = null;
                OnPropertyChanged(nameof(CaseGroupNodeData));
            }
        }

        public ChartAreaDefinition ChartDefinition { get; private set; }

        /// <summary>
        /// True while the source is still loading or while a case-detail or chart pass is queued or
        /// running.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                lock (selectedCaseGroupsHash)
                {
                    return resultSource.IsLoading || refreshChartCount > 0 || updateCaseCount > 0;
                }
            }
        }

        #endregion ViewModel Properties

        #region Results Management

        /// <summary>
        /// Removed groups take their case and node rows with them. On Reset OldItems is null, so
        /// all rows are cleared instead. The suspension makes the dispose schedule a single detail
        /// update and a single chart refresh, and those passes also drop the stale ids from the
        /// active hashes.
        /// </summary>
        private void SelectedCaseGroupCollection_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            using (SuspendUpdates())
            {
                if (e.OldItems != null)
                {
                    var caseGroupsRemoved = e.OldItems.OfType<ResultGroup>().ToList();

                    var removeBranch = caseCollection.Where(x => caseGroupsRemoved.Contains(x.CaseGroup)).ToList();
                    removeBranch.ForEach(x => caseCollection.Remove(x));
                    var removeNode = nodeCollection.Where(x => caseGroupsRemoved.Contains(x.CaseGroup)).ToList();
                    removeNode.ForEach(x => nodeCollection.Remove(x));
                }

                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    caseCollection.Clear();
                    nodeCollection.Clear();
                }
            }
        }

        /// <summary>
        /// Groups are merged into caseGroupMap by Id. Only groups that are new to the map reach
        /// groupsAdded and caseGroupCollection; a known Id is merged into the existing group.
        /// </summary>
        private void SystemResult_CaseGroupsAdded(object sender, GroupsAddedEventArgs e)
        {
            var groupsAdded = new List<ResultGroup>();

            // Auto-selection cap, default 20. For example, with 3 groups already selected and 25
            // new ones, only the first 17 new groups are selected.
            var maxNumCases = settingsService.GetValueOrDefault("MaxAutoSelectedProfileResults", 20);

            foreach (var caseGroup in e.Groups)
            {
                var caseGroupCapture = caseGroup;
                caseGroupMap.AddOrUpdate(caseGroup.Id, x =>
                    {
                        groupsAdded.Add(caseGroupCapture);
                        return OnCaseGroupAdded(caseGroupCapture);
                    },
                    (x, y) => y.MergeWith(caseGroupCapture));
            }

            // Adding several groups under one suspension produces one detail update and one chart
            // refresh instead of one per group.
            using (SuspendUpdates())
            {
                // first x case groups will get added to the display
                foreach (var caseGroup in groupsAdded)
                {
                    if (SelectedCaseGroupCollection.Count < maxNumCases)
                    {
                        selectedCaseGroupCollection.Add(caseGroup);
                    }
                }
            }
            OnPropertyChanged(nameof(ShowCaseGroupTable));
        }

        private ResultGroup OnCaseGroupAdded(ResultGroup caseGroup)
        {
            caseGroupCollection.Add(caseGroup);
            return caseGroup;
        }

        /// <summary>
        /// Each case is stored or merged by Id, and no refresh is started here; rows come from the
        /// selected groups' Cases during UpdateCaseDetail.
        /// </summary>
        private void SystemResult_CasesAdded(object sender, CasesAddedEventArgs e)
        {
            foreach (var cs in e.Cases)
            {
                var caseCapture = cs;
                caseMap.AddOrUpdate(cs.Id, x => OnCaseAdded(caseCapture), (x, y) => OnCaseUpdated(y, caseCapture));
            }
        }

        #endregion Results Management

        #region Update Chart

        /// <summary>
        /// Each call increments the depth, and disposing the returned token decrements it; only the
        /// decrement that reaches zero starts the updates. For example, with two nested suspensions
        /// the inner dispose leaves 1 and does nothing, and the outer dispose reaches 0 and starts
        /// both.
        /// </summary>
        private IDisposable SuspendUpdates()
        {
            var decCount = new Action(() =>
            {
                if (Interlocked.Decrement(ref suspendCount) == 0)
                {
                    BeginUpdateCaseDetail();
                    BeginRefreshChart();
                }
            });

            Interlocked.Increment(ref suspendCount);
            return new DisposableToken(decCount);
        }

        /// <summary>
        /// Requests made while suspended are dropped, because the final SuspendUpdates dispose
        /// starts a pass anyway. Only the 0→1 increment queues a pass; later increments just mark
        /// that another pass is needed.
        /// </summary>
        private void BeginUpdateCaseDetail()
        {
            if (suspendCount > 0)
            {
                return;
            }

            if (Interlocked.Increment(ref updateCaseCount) == 1)
            {
                BeginInvoke(UpdateCaseDetail, System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        private void UpdateCaseDetail()
        {
            // Resets the counter to 1 so that requests arriving during this pass raise it above 1
            // and are caught by the check at the end.
            Interlocked.Exchange(ref updateCaseCount, 1);

            var selectedCaseIds = new HashSet<int>();
            var selectedNodeIds = new HashSet<Tuple<string, string>>();

            // Rows are added only for cases and nodes not yet active, so rows that already exist
            // are kept as they are.
            foreach (var caseGroup in selectedCaseGroupCollection)
            {
                foreach (var resultCase in caseGroup.Cases)
                {
                    selectedCaseIds.Add(resultCase.Id);
                    if (activeCaseHash.Add(resultCase.Id))
                    {
                        caseCollection.Add(RegisterContent(new BranchRowViewModel(caseGroup, resultCase)));
                    }

                    if (nodeMap.TryGetValue(resultCase.Name, out var caseNodeList))
                    {
                        foreach (var item in caseNodeList)
                        {
                            selectedNodeIds.Add(new Tuple<string, string>(resultCase.Name, item.Key));
                            if (activeNodeHash.Add(new Tuple<string, string>(resultCase.Name, item.Key)))
                            {
                                nodeCollection.Add(RegisterContent(new NodeRowViewModel(caseGroup, item.Value, resultCase.Name, resultCase.Id, DataSource.DataSource)));
                            }
                        }
                    }
                }
            }

            // Recomputes the alternating row marking after rows were added.
            InterlacedRowExtension.SetInterlacedRow(caseCollection);

            // Ids that are no longer selected leave the hashes, so reselecting their group later
            // creates fresh rows.
            activeCaseHash.RemoveWhere(x => (!selectedCaseIds.Contains(x)));
            activeNodeHash.RemoveWhere(x => (!selectedNodeIds.Contains(x)));

            // Updates the equipment-type choices from the nodes now known.
            UpdateFilter();

            // If no request arrived during the pass, the counter goes 1→0 and the loop stops.
            // Otherwise, for example with two new requests (counter 3), one more pass is queued,
            // and that pass resets the counter to 1.
            if (Interlocked.CompareExchange(ref updateCaseCount, 0, 1) != 1)
            {
                BeginInvoke(UpdateCaseDetail, System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Same suspend and merging scheme as BeginUpdateCaseDetail; the chart definition also
        /// calls this when its parameters change.
        /// </summary>
        private void BeginRefreshChart()
        {
            if (suspendCount > 0)
            {
                return;
            }

            if (Interlocked.Increment(ref refreshChartCount) == 1)
            {
                BeginInvoke(RefreshChart, System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        private void RefreshChart()
        {
            // The chart is created on the first refresh only, so its parameters are the case
            // columns present at that moment; case variables added later do not become chart
            // parameters.
            if (ChartDefinition == null)
            {
                // Gives "taskName : DataSource.TaskName" when a data source is set, otherwise just
                // taskName.
                string chartSurfaceTitle = DataSource == null ? taskName : String.Join(" : ", taskName, DataSource.TaskName);
                var activeParameters = caseColumnCollection.Select(x => new Parameter(x.VariableInfo.VariableResourceKey, x.VariableInfo.UnitMeasurement, x.VariableInfo.VariableResourceKey, false)).ToList();
                ChartDefinition = RegisterContent(new ChartAreaDefinition(chartSurfaceTitle, activeParameters, (s, p) => BeginRefreshChart(), true)
                {
                    CanShowPlotBar = ShowPlotBar,
                    LegendHasCheckBoxes = ChartLegendHasCheckBoxes
                });

                // Axis defaults come from the tags of whichever case the concurrent map enumerates
                // first, or from an empty tag string when no case has arrived yet.
                var tags = ResultTagCollection.FromString(caseMap.Count > 0 ? caseMap.First().Value.Tag : string.Empty);
                var customXAxisParam = GetXAxisParam(tags);
                var customYAxisParam = GetYAxisParam(tags);
                ChartDefinition.PrimaryAxis.PrimaryParameter = activeParameters.FirstOrDefault(x => x.Name.Equals(customXAxisParam, StringComparison.InvariantCultureIgnoreCase));
                ChartDefinition.SecondaryAxis.PrimaryParameter = activeParameters.FirstOrDefault(x => x.Name.Equals(customYAxisParam, StringComparison.InvariantCultureIgnoreCase));

                OnPropertyChanged(nameof(ChartDefinition));
            }

            // Same counter reset as in UpdateCaseDetail.
            Interlocked.Exchange(ref refreshChartCount, 1);

            // All series are rebuilt from scratch on every pass.
            ChartDefinition.ClearAllSeries();
            var activeParams = ChartDefinition.ActiveParameters.ToList();
            var primaryParam = ChartDefinition.PrimaryAxis.PrimaryParameter;
            // Nothing is plotted without active parameters or without an X parameter.
            if (activeParams.Count > 0 && primaryParam != Parameter.NONE)
            {
                foreach (var caseGroup in selectedCaseGroupCollection.Where(x => x != null).ToArray())
                {
                    // X and Y data use the same sorted ids, so the points pair up by index.
                    var caseIds = caseGroup.SortedCaseIds;
                    var xDataList = CreateParameterData(primaryParam, caseGroup, caseIds);

                    // Adds one series per selected group for each active parameter other than X;
                    // all series of a group carry the group's name.
                    foreach (var yAxisParam in ChartDefinition.ActiveParameters.Where(x => x != primaryParam))
                    {
                        var yDataList = CreateParameterData(yAxisParam, caseGroup, caseIds);
                        ChartDefinition.AddSeries(caseGroup.Name, xDataList, yDataList, SeriesStyleType.Marker, SeriesSortOrder.X, AxisPosition.Left, AxisPosition.Left, false, true);
                    }
                }
            }

            if (Interlocked.CompareExchange(ref refreshChartCount, 0, 1) != 1)
            {
                BeginInvoke(RefreshChart, System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Derived views can change the axis choice; a "SystemY" tag takes precedence over the
        /// default.
        /// </summary>
        protected virtual string GetYAxisParam(ResultTagCollection tags)
        {
            return tags["SystemY"] ?? SystemOutletPressure;
        }

        protected virtual string GetXAxisParam(ResultTagCollection tags)
        {
            return tags["SystemX"] ?? StocktankLiquidFlowrate;
        }

        private static NumericParameterData CreateParameterData(Parameter parameter, ResultGroup caseGroup, IEnumerable<int> caseIds)
        {
            var paramDatas = new NumericParameterData(parameter);
            // A case that lacks the value contributes NaN, which keeps the X and Y lists the same
            // length.
            paramDatas.AddRange(caseGroup.SelectCases(caseIds).Select(x => x.GetValueOrDefault(parameter.EngineKey, y => y.DoubleValue, double.NaN)));
            return paramDatas;
        }

        #endregion Update Chart

        #region Result Cases
        private ResultCase OnCaseAdded(ResultCase @case)
        {
            return @case;
        }

        /// <summary>
        /// Merges into the stored instance and keeps it in the map.
        /// </summary>
        private ResultCase OnCaseUpdated(ResultCase existingCase, ResultCase updatedCase)
        {
            existingCase.MergeWith(updatedCase);
            return existingCase;
        }

        /// <summary>
        /// Variables reported at run time become hidden case columns; keys already known are
        /// skipped.
        /// </summary>
        private void SystemResult_CaseVariablesAdded(object sender, VariablesAddedEventArgs e)
        {
            foreach (var kvp in e.Variables)
            {
                if (caseVariableMap.TryAdd(kvp.Key, kvp.Value))
                {
                    OnCaseVariableAdded(kvp.Value, false);
                }
            }
        }

        private void OnCaseVariableAdded(ResultVariableInfo variableInfo, bool defaultVisibility)
        {
            caseColumnCollection.Add(new GridColumnViewModel(variableInfo, defaultVisibility));
        }
        #endregion Result Cases

        #region Result Nodes

        /// <summary>
        /// A node key already present under a profile keeps its first node, since TryAdd ignores
        /// later ones. A detail update is requested afterwards.
        /// </summary>
        private void SystemResult_NodesUpdated(object sender, NodesAddedEventArgs e)
        {
            foreach (var node in e.Nodes)
            {
                var profileKeyDic = nodeMap.GetOrAdd(node.ProfileKey, x => new ConcurrentDictionary<string, ResultNode>());
                profileKeyDic.TryAdd(node.NodeKey, node);
            }

            BeginUpdateCaseDetail();
        }

        /// <summary>
        /// A variable is accepted only if it is one of NodeResultVarMap's values and its key is
        /// still new; accepted variables become hidden columns.
        /// </summary>
        private void SystemResult_NodeVariablesAdded(object sender, VariablesAddedEventArgs e)
        {
            foreach (var kvp in e.Variables)
            {
                if (ResultMapping.NodeResultVarMap.Values.Contains(kvp.Value) && nodeVariableMap.TryAdd(kvp.Key, kvp.Value))
                {
                    OnNodeVariableAdded(kvp.Value, false);
                }
            }
        }

        private void OnNodeVariableAdded(ResultVariableInfo variableInfo, bool defaultVisibility)
        {
            nodeColumnCollection.Add(new GridColumnViewModel(variableInfo, defaultVisibility));
        }

        /// <summary>
        /// With All selected every row passes. Otherwise the row's equipment-type value, which must
        /// be a boxed double for the cast to work, is compared with the enum's integer value within
        /// a tolerance; for example, 3.0 passes a filter whose value is 3.
        /// </summary>
        private bool NodeFilter(object obj)
        {
            if (_selectedFilter == EquipmentDataType.All)
            {
                return true;
            }

            var row = (NodeRowViewModel)obj;

            double type = (double)row.Node["BranchEquipmentTypes"];
            return DataHelper.AlmostEqual(type, (int)_selectedFilter);
        }

        /// <summary>
        /// Choices are built from every node in nodeMap, not only from the selected cases, and All
        /// is always included. Types that are gone are removed and new ones are appended.
        /// </summary>
        private void UpdateFilter()
        {
            var current = false;

            if (nodeVariableMap.ContainsKey("BranchEquipmentTypes"))
            {
                // determine what the choices for equipment filter should be
                var types = new HashSet<EquipmentDataType>
            {
                EquipmentDataType.All
            };
                // NaN and negative type values are ignored. Convert.ToInt32 rounds to the nearest
                // integer, so 2.6 maps to 3.
                foreach (var eqpType in nodeMap.SelectMany(x => x.Value.Values).Select(x => x["BranchEquipmentTypes"]).OfType<double>().Where(x => !double.IsNaN(x) && x >= 0))
                {
                    types.Add((EquipmentDataType)Convert.ToInt32(eqpType));
                }

                // remove the ones that are no longer going to be available
                var existing = new HashSet<EquipmentDataType>(EquipmentFilters);
                var removing = existing.Except(types).ToList();
                foreach (var x in removing)
                {
                    // Notes whether the current selection is among the removed types.
                    if (!current && x == SelectedFilter)
                    {
                        current = true;
                    }

                    _ = EquipmentFilters.Remove(x);
                }

                // add the new entries
                var adding = types.Except(existing);
                foreach (var x in adding)
                {
                    EquipmentFilters.Add(x);
                }
            }

            // if our currently selected filter is getting removed due to none of the equipment having that type
            // revert to showing all
            if (current)
            {
                // Going through the setter also rebuilds the node view, so rows hidden by the
                // removed type show again.
                SelectedFilter = EquipmentDataType.All;
            }
        }

        #endregion Result Nodes

        #endregion Properties
    }
}
