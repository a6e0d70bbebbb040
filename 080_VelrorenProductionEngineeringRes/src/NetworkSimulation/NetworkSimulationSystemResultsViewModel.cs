/*
 * Builds and fills two WPF data grids of network simulation results for one task execution: a node
 * table with one row per equipment result and a branch table with one row per branch result. The
 * constructor runs Initialize (unless late initialization is requested), which creates the column
 * collections, builds both table schemas and then sets the two filters, whose setters fill the
 * rows. Results are queried lazily through IResultService and cached in the nodeResults and
 * branchResults fields until cleared. Each grid column's Visibility is watched: showing a column
 * fills that column's values in the existing rows, and hiding it removes the variable from the
 * lists of visible variables. Work that touches the tables is re-posted to the dispatcher thread
 * when it is called from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Grid;
using Velroren.Production.Engineering.UI.Primitives;
using Velroren.Production.Engineering.Results.Extensions;
using Simulation = Velroren.Production.Engineering.Model.StandardDomain.Simulation;

namespace Velroren.Production.Engineering.Results.NetworkSimulation
{
    public class NetworkSimulationSystemResultsViewModel : DomainObjectViewModel<TaskExecution>
    {
        #region Private Variables

        /// <summary>
        /// Branch variable descriptions built once by the static constructor and searched by
        /// GetBranchResultVariableInfo; in/out entries share the Name of the variable they were
        /// built from.
        /// </summary>
        private static readonly ICollection<ResultVariableInfo> branchVariablInfoCollection;
        /// <summary>
        /// Suffix appended, after a space, to display names to make the inlet copy of a variable.
        /// </summary>
        private static readonly string inStr = "(in)";
        /// <summary>
        /// Suffix appended, after a space, to display names to make the outlet copy of a variable.
        /// </summary>
        private static readonly string outStr = "(out)";

        /// <summary>
        /// One-character string (the line-feed character) used to join and split the Name, Type and
        /// Branch parts of a node row key; index [0] gives the char for string.Split.
        /// </summary>
        protected static readonly string ResultsMapSeparatorChar = ((Char)0xa).ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Lazily filled by EquipmentFilters on first read and never refreshed afterwards.
        /// </summary>
        private List<EquipmentDataType> _equipmentFilters;

        /// <summary>
        /// Maps each node column to the descriptor its visibility handler was attached through, so
        /// ClearNodeColumnVisibilityChangedCache can detach every handler it added.
        /// </summary>
        protected readonly Dictionary<DataGridColumn, DependencyPropertyDescriptor>
            visibilityChangedNodeColumnCache = new Dictionary<DataGridColumn, DependencyPropertyDescriptor>();

        /// <summary>
        /// Same role as the node cache, for branch columns and OnBranchColumnVisibilityChanged.
        /// </summary>
        private readonly Dictionary<DataGridColumn, DependencyPropertyDescriptor>
            visibilityChangedBranchColumnCache = new Dictionary<DataGridColumn, DependencyPropertyDescriptor>();

        /// <summary>
        /// Result-type filter used by NodeResults when querying the result service.
        /// </summary>
        private static readonly Model.StandardDomain.ResultAccessor.QueryCriteria NodeResultCriteria = new Model.StandardDomain.ResultAccessor.QueryCriteria
        {
            ResultType = "NetworkSimulationNodeResult"
        };

        /// <summary>
        /// Result-type filter used by BranchResults when querying the result service.
        /// </summary>
        private static readonly Model.StandardDomain.ResultAccessor.QueryCriteria BranchResultCriteria = new Model.StandardDomain.ResultAccessor.QueryCriteria
        {
            ResultType = "NetworkSimulationBranchResult"
        };

        /// <summary>
        /// Headers of branch columns currently visible; entries are removed when a column is
        /// hidden.
        /// </summary>
        private List<string> branchVisibleVariables = new List<string>();
        /// <summary>
        /// When non-empty, restricts the item names that BranchResults asks the result service for.
        /// </summary>
        private List<string> branchVariableNames = new List<string>();

        /// <summary>
        /// Display names of node variable columns that are visible; PopulateNodeTableRow fills a
        /// cell only for these names, so the order of HandleNodeColumnsVisibility before row
        /// creation matters.
        /// </summary>
        protected List<string> nodeVisibleVariables = new List<string>();

        /// <summary>
        /// Cached branch query result; null or empty makes BranchResults query again.
        /// </summary>
        protected ICollection<Result> branchResults;

        protected EquipmentDataType selectedFilter;

        /// <summary>
        /// Cached node query result; an empty collection makes NodeResults query again, which
        /// OnNodeColumnVisibilityChanged relies on after clearing it.
        /// </summary>
        protected ICollection<Result> nodeResults = new List<Result>();

        private bool _isInitializingResults = false;

        protected EquipmentDataType selectedBranchesFilter;

        /// <summary>
        /// Starts in node mode, so the node grid is shown first.
        /// </summary>
        private bool isNodeMode = true;

        #endregion Private Variables

        #region Instance constructor.

        /// <summary>
        /// Fills branchVariablInfoCollection in map order. For a scalar variable whose name ends in
        /// "Max" and whose stem is in the in/out map (for example "PressureMax" with "Pressure"),
        /// the "(in)" and "(out)" entries of the stem are added just before the Max entry. After
        /// that, every node variable is added twice with "(in)" and "(out)" display names.
        /// </summary>
        static NetworkSimulationSystemResultsViewModel()
        {
            branchVariablInfoCollection = new System.Collections.ObjectModel.Collection<ResultVariableInfo>();

            string maxStr = "Max";

            //MakesSure the input out pair come before the max value
            foreach (var kvp in ResultMapping.BranchScalarResultVarMap)
            {
                var variableName = kvp.Key;
                var info = kvp.Value;

                ResultVariableInfo inOutInfo;

                // Remove cuts the last three characters, so "TemperatureMax" is looked up as
                // "Temperature"; a name not ending in "Max" skips the lookup entirely.
                if (variableName.EndsWith(maxStr) && ResultMapping.BranchInOutResultVarMap.TryGetValue(variableName.Remove(variableName.Length - maxStr.Length), out inOutInfo))
                {
                    branchVariablInfoCollection.Add(new ResultVariableInfo(inOutInfo.Name, inOutInfo.EngineVarName, inOutInfo.DisplayName + " " + inStr, inOutInfo.ShortName, inOutInfo.UnitMeasurement, inOutInfo.ShowAsDefault));
                    branchVariablInfoCollection.Add(new ResultVariableInfo(inOutInfo.Name, inOutInfo.EngineVarName, inOutInfo.DisplayName + " " + outStr, inOutInfo.ShortName, inOutInfo.UnitMeasurement, inOutInfo.ShowAsDefault));
                }

                branchVariablInfoCollection.Add(info);
            }

            foreach (var info in ResultMapping.NodeResultVarMap.Values)
            {
                branchVariablInfoCollection.Add(new ResultVariableInfo(info.Name, info.EngineVarName, info.DisplayName + " " + inStr, info.ShortName, info.UnitMeasurement, info.ShowAsDefault));
                branchVariablInfoCollection.Add(new ResultVariableInfo(info.Name, info.EngineVarName, info.DisplayName + " " + outStr, info.ShortName, info.UnitMeasurement, info.ShowAsDefault));
            }
        }

        /// <summary>
        /// With lateInitialization true only the frozen column count is set; the caller or a
        /// derived class must then call Initialize before the grids or column collections are used.
        /// </summary>
        public NetworkSimulationSystemResultsViewModel(TaskExecution taskExecution, bool lateInitialization = false) : base(taskExecution)
        {
            // Name and Type stay frozen at the left edge; SetBranchColumnToVisible raises this to
            // 3 once the Branch column is shown.
            FrozenNodeColumnCount = 2;
            if (lateInitialization)
            {
                return;
            }
            Initialize();
        }

        /// <summary>
        /// Order matters: the column collections must exist before the Setup methods add to them,
        /// and setting the filters last runs their setters, which call PopulateNodeResults and
        /// PopulateBranchResults to fill rows into the freshly built tables.
        /// </summary>
        protected void Initialize()
        {
            NodeColumns = RegisterContent(new ThreadSafeCollection<DataGridColumn>(CurrentDispatcher));
            BranchColumns = RegisterContent(new ThreadSafeCollection<DataGridColumn>(CurrentDispatcher));

            branchVisibleVariables = new List<string>();
            branchVariableNames = new List<string>();
            nodeVisibleVariables = new List<string>();

            // Setting the property rather than the field also raises its change notification.
            IsInitializingResults = false;

            SetupNodesResultsTable();
            SetupBranchResultsTable();

            // Assigning default still runs the setter, so the node rows are filled here even
            // though the value stays the same.
            SelectedFilter = default;
            SelectedBranchesFilter = default;
        }
        #endregion Instance constructor.

        #region Node

        /// <summary>
        /// Off the dispatcher thread the whole setup is queued with BeginInvoke and this call
        /// returns at once without building the table.
        /// </summary>
        private void SetupNodesResultsTable()
        {
            if (CurrentDispatcher != null && !CurrentDispatcher.CheckAccess())
            {
                CurrentDispatcher.BeginInvoke(new Action(SetupNodesResultsTable));
                return;
            }

            // A new GridDataTable replaces any previous one; RegisterContent ties it to this view
            // model.
            NodeResultsGrid = RegisterContent(new GridDataTable("NodeResults"));
            OnPropertyChanged(nameof(NodeResultsGrid));

            // Fixed columns are added before the result columns, which puts Name, Type and Branch
            // at indices 0, 1 and 2 of NodeColumns.
            AddFixedColumns();
            RefreshNodeResultsTable();

            OnPropertyChanged(nameof(NodeColumns));
        }

        protected virtual void SetupNodeTableSort()
        {
            NodeResultsGrid.DefaultView.Sort = CoreStrings.Type + ", " + CoreStrings.Name + " ASC";
        }

        /// <summary>
        /// Adds one column per entry of DefaultNodeResultVariablesInfo, then resets the visibility
        /// handlers. The cache is cleared before HandleNodeColumnsVisibility because that method
        /// uses Dictionary.Add, which throws on a column that is already a key.
        /// </summary>
        protected virtual void RefreshNodeResultsTable()
        {
            NodeResultsGrid.CreateStandardUnitResultColumnsFromMap(NodeColumns, DefaultNodeResultVariablesInfo);

            SetupNodeTableSort();

            ClearNodeColumnVisibilityChangedCache();

            OnPropertyChanged(nameof(NodeData));
            OnPropertyChanged(nameof(NodeResultsGrid));
            OnPropertyChanged(nameof(NodeColumns));

            HandleNodeColumnsVisibility();
        }

        /// <summary>
        /// Every column starts collapsed; Name, Type and Case headers are shown, and a variable
        /// column is shown only if its DisplayName matches a map entry with ShowAsDefault set. The
        /// Branch column also starts collapsed here and is shown later by
        /// SetBranchColumnVisibility. Each column then gets a Visibility change handler recorded in
        /// the node cache.
        /// </summary>
        protected virtual void HandleNodeColumnsVisibility()
        {
            foreach (var column in NodeColumns)
            {
                column.Visibility = Visibility.Collapsed;
                string colHeader = column.Header.ToString();
                if (colHeader == CoreStrings.Name || colHeader == CoreStrings.Type || colHeader == CoreStrings.Case)
                {
                    column.Visibility = Visibility.Visible;
                }
                else
                {
                    ResultVariableInfo variableInfo = GetNodeResultVariableInfo(colHeader);
                    if (variableInfo != null && variableInfo.ShowAsDefault)
                    {
                        column.Visibility = Visibility.Visible;
                        // Visible variables are recorded by header so PopulateNodeTableRow fills
                        // their cells when rows are created.
                        nodeVisibleVariables.Add(column.Header.ToString());
                    }
                }

                // The descriptor is kept in the cache because RemoveValueChanged needs it to
                // detach the same handler later.
                var property =
                    DependencyPropertyDescriptor.FromProperty(DataGridColumn.VisibilityProperty, typeof(DataGridColumn));
                visibilityChangedNodeColumnCache.Add(column, property);

                property.AddValueChanged(column, OnNodeColumnVisibilityChanged);
            }
        }

        /// <summary>
        /// Case is not added here; AddCaseColum exists for subclasses that need the Case column,
        /// which PopulateNodeTableRow only fills when it is present.
        /// </summary>
        protected virtual void AddFixedColumns()
        {
            // First column is Equipment Name
            AddNameColum();

            // Second column is Equipment Type
            AddTypeColum();

            // Third column is Branch
            AddBranchColum();
        }

        protected void AddCaseColum()
        {
            AddNodeColumn("Case", NetworkColumnNames.CaseCaption, SizeDimension.Small);
        }

        protected void AddNameColum()
        {
            AddNodeColumn("Name", NetworkColumnNames.NameCaption, SizeDimension.Medium);
        }

        protected void AddTypeColum()
        {
            AddNodeColumn("Type", NetworkColumnNames.TypeCaption, SizeDimension.Default);
        }

        protected void AddBranchColum()
        {
            AddNodeColumn("Branch", NetworkColumnNames.BranchCaption, SizeDimension.Default);
        }

        /// <summary>
        /// Adds both the data column and its matching grid view column under a lock on the table. A
        /// name already present returns early, so repeated calls add nothing. Case is stored as a
        /// read-only SystemPerformanceCase column instead of text. Default size leaves the view
        /// column at its standard width.
        /// </summary>
        private void AddNodeColumn(string columnName, string caption, SizeDimension sizeDimension = SizeDimension.Default)
        {
            lock (NodeResultsGrid)
            {
                if (NodeResultsGrid.Columns.Contains(columnName))
                {
                    return;
                }
                //If case we need to use special column since is a SystemPerformanceCase
                if (columnName.Equals("Case"))
                {
                    var column = new DataColumn(columnName, typeof(SystemPerformanceCase));
                    column.ReadOnly = true;
                    column.Caption = caption;
                    NodeResultsGrid.Columns.Add(column);
                }
                else
                {
                    NodeResultsGrid.Columns.Add(TableExtensions.CreateNewTextDataColumn(columnName, caption));
                }

                CustomDataGridTextColumn customDataGridTextColumn =
                    TableExtensions.CreateNewTextColumn(columnName, caption);

                    if (sizeDimension != SizeDimension.Default)
                    {
                        customDataGridTextColumn.SetInputSize(sizeDimension);
                    }

                NodeColumns.Add(customDataGridTextColumn);
            }
        }

        /// <summary>
        /// Matches on DisplayName, the same text used as node column headers.
        /// </summary>
        private ResultVariableInfo GetNodeResultVariableInfo(string displayName)
        {
            return DefaultNodeResultVariablesInfo.Values.FirstOrDefault(x => x.DisplayName == displayName);
        }

        /// <summary>
        /// Matches on Name; since in/out copies share a Name, the first matching entry in
        /// collection order is returned.
        /// </summary>
        protected ResultVariableInfo GetBranchResultVariableInfo(string displayName)
        {
            return branchVariablInfoCollection.FirstOrDefault(x => x.Name == displayName);
        }

        #endregion Node

        #region Branch

        private void SetupBranchResultsTable()
        {
            RefreshBranchResultsTable();
        }

        /// <summary>
        /// Rebuilds the branch table from scratch on the dispatcher thread: Name and FlowDirection
        /// columns first, then the standard result columns from the variable map, then one set of
        /// columns derived from every stored branch result. Visibility handlers are attached last,
        /// after BranchColumns is complete.
        /// </summary>
        protected virtual void RefreshBranchResultsTable()
        {
            if (CurrentDispatcher != null && !CurrentDispatcher.CheckAccess())
            {
                CurrentDispatcher.BeginInvoke(new Action(RefreshBranchResultsTable));
                return;
            }

            BranchResultsGrid = RegisterContent(new GridDataTable("BranchResults"));

            BranchResultsGrid.CreateColumn(CoreStrings.Name, BindingMode.OneWay, CoreStrings.Name);

            BranchResultsGrid.CreateColumn(CoreStrings.FlowDirection, BindingMode.OneWay, CoreStrings.FlowDirection);

            // Rows are ordered by equipment name ascending.
            BranchResultsGrid.DefaultView.Sort = NetworkColumnNames.NameCaption + " ASC";

            BranchColumns.AddRange(BranchResultsGrid.ViewColumns);

            // Index 0 is the Name column created just above.
            BranchColumns[0].SetInputSize(SizeDimension.Medium);

            BranchResultsGrid.CreateStandardResultColumnsFromMap(BranchColumns, DefaultBranchResultVariablesInfo);

            var resultService = ServiceDirectory.GetService<IResultService>();
            // Reads all stored branch results for the task directly from the service, independent
            // of the branchResults cache.
            var allResults = resultService.GetResults(DataSource, "NetworkSimulationBranchResult");

            CreateSystemResultColumnsFromResultItems(allResults);

            ClearBranchColumnVisibilityChangedCache();

            OnPropertyChanged(nameof(BranchColumns));

            // This clears the cache again itself before attaching, so calling it on its own is
            // also valid.
            SetupBranchColumnVisibilityChanged();
        }

        /// <summary>
        /// Sets up the branch column visibility changed.
        /// </summary>
        protected void SetupBranchColumnVisibilityChanged()
        {
            // Locking the cache keeps the clear-and-reattach sequence from interleaving with
            // another call.
            lock (visibilityChangedBranchColumnCache)
            {
                ClearBranchColumnVisibilityChangedCache();
                foreach (var column in BranchColumns)
                {
                    var property =
                        DependencyPropertyDescriptor.FromProperty(DataGridColumn.VisibilityProperty, typeof(DataGridColumn));
                    visibilityChangedBranchColumnCache.Add(column, property);

                    property.AddValueChanged(column, OnBranchColumnVisibilityChanged);
                }
            }
        }

        /// <summary>
        /// Each result may contribute further columns; Status and Stability items are excluded from
        /// this step.
        /// </summary>
        protected virtual void CreateSystemResultColumnsFromResultItems(IEnumerable<Result> allResults)
        {
            foreach (var result in allResults)
            {
                //Ignore status and stability since where planned to set on table columns at selectVariableTreeView_RadioButtonChanged
                BranchResultsGrid.CreateSystemResultColumnsFromResultItems(BranchColumns, result, new string[] { "Status", "Stability" });
            }
        }

        /// <summary>
        /// Marshalled to the dispatcher thread like the other table methods; with no DataSource
        /// nothing happens and existing rows are kept.
        /// </summary>
        protected virtual void PopulateBranchResults()
        {
            if (CurrentDispatcher != null && !CurrentDispatcher.CheckAccess())
            {
                CurrentDispatcher.BeginInvoke(new Action(PopulateBranchResults));
                return;
            }

            if (DataSource != null)
            {
                CreateRows(BranchResults.ToArray());
            }
        }

        /// <summary>
        /// Clears all rows and adds one row per result that has data, each tagged with
        /// SystemPerformanceCase.Empty. A null table returns without change; results without data
        /// produce no row.
        /// </summary>
        protected void CreateRows(Result[] selectedBranchResults)
        {
            if (BranchResultsGrid == null)
            {
                return;
            }
            BranchResultsGrid.Clear();

            foreach (var branchResult in selectedBranchResults)
            {
                if (branchResult.HasData())
                {
                    var newRow = PopulateBranchTableRow(branchResult, SystemPerformanceCase.Empty);
                    if (newRow != null)
                    {
                        BranchResultsGrid.Rows.Add(newRow);
                    }
                }
            }

            OnPropertyChanged(nameof(BranchData));
        }

        /// <summary>
        /// Returns the same second segment of Description as GetDirectionFromResult; see
        /// ParseDescription.
        /// </summary>
        public static string GetEquipmentNameFromResult(Result result)
        {
            return ParseDescription(result);
        }

        protected string GetDirectionFromResult(Result result)
        {
            return ParseDescription(result);
        }

        /// <summary>
        /// Splits Description on ';' and returns the segment at index 1. For
        /// "SystemPerformanceOperation;Forward" it returns "Forward"; a null description or one
        /// with no ';' gives an empty string, and any segments after the second are ignored.
        /// </summary>
        protected static string ParseDescription(Result result)
        {
            string direction = String.Empty;

            string description = result.Description;

            if (description == null)
            {
                return direction;
            }

            string[] descriptions = description.Split(';');
            if (descriptions.Length > 1)
            {
                direction = descriptions[1];
            }

            return direction;
        }

        /// <summary>
        /// True only when the text before the first ';' is exactly "SystemPerformanceOperation"; a
        /// null description gives false.
        /// </summary>
        private bool IsSysPerformanceResult(Result result)
        {
            string description = result.Description;

            if (description == null)
            {
                return false;
            }

            string[] descriptions = description.Split(';');
            return descriptions.Length != 0 && descriptions[0].Equals("SystemPerformanceOperation");
        }

        /// <summary>
        /// Rebuilds every node row from NodeResults. Results without data, without a named item, or
        /// whose equipment type differs from the selected filter are skipped. A null filter type
        /// keeps all results. After the loop the Branch column is shown when downhole equipment or
        /// active advanced wells are present.
        /// </summary>
        protected virtual void PopulateNodeResults()
        {
            if (DataSource == null)
            {
                return;
            }

            NodeResultsGrid.Clear();

            bool hasDownholeEquipment = false;

            if (CurrentDispatcher != null && !CurrentDispatcher.CheckAccess())
            {
                CurrentDispatcher.BeginInvoke(new Action(PopulateNodeResults));
                return;
            }

            foreach (Result nodeResult in NodeResults)
            {
                if (!nodeResult.HasData())
                {
                    continue;
                }

                // SelectedFilter is read per result; when GetDataType returns null no type
                // filtering is applied.
                Type type = SelectedFilter.GetDataType();

                NamedItem namedItem = nodeResult.GetNamedItemFromResult();
                if (namedItem == null)
                {
                    continue;
                }

                //Check for node result detail of type (This should help us when doing Pipe Sensitivity, choose Tubing filter, we only show Tubing from Pipe)
                if (type != null && namedItem.EffectiveEquipmentType != type)
                {
                    continue;
                }

                // We are generating a unique row for each result, and each result must be unique regardless of the case
                // this way we are able to differentiate the result for case 1, case 7, case NPV and State
                // we will call it Unique UID. It can be Guid or an unique string per case, let's call it UID to be simplified.
                string uid = string.Empty;

                // Using base interface Equipment so we can reference DownholeEquipments and SurfaceEquipments
                if (namedItem is Equipment equipment && equipment.WellString != null)
                {
                    // Any one equipment on a well string is enough to show the Branch column after
                    // the loop.
                    hasDownholeEquipment = true;
                    uid = equipment.WellString.Borehole.WellHead.Name;
                }
                else if (IsSysPerformanceResult(nodeResult))
                {
                    if (namedItem is Source || namedItem is Sink)
                    {
                        uid = nodeResult.Name;
                    }
                }

                string equipmentName = namedItem.Name;

                if (IsSysPerformanceResult(nodeResult))
                {
                    // Distributed-completion perforations in system performance results are named
                    // by the result name, so several results for one perforation get distinct row
                    // names.
                    if (namedItem is Perforation p && p.IsDistributedCompletion())
                    {
                        equipmentName = nodeResult.Name;
                    }
                }

                bool newRow;
                var resultSet = PopulateNodeTableRow(nodeResult, equipmentName, namedItem.GetEquipmentDataTypeDisplayValue(), uid, SystemPerformanceCase.Empty);

                //BUG 68765 Avoids run time crash null is not valid for required
                var newRow2 = resultSet.Item1;
                if (newRow2 != null)
                {
                    // PopulateNodeTableRow always returns true as the second value, so the detail
                    // is always added on this path.
                    newRow = resultSet.Item2;
                    if (IsSysPerformanceResult(nodeResult))
                    {
                        GenerateNodeDetailForAdvancedBranch(namedItem, newRow2, nodeResult, newRow);
                    }
                    else
                    {
                        nodeResult.GenerateEquipmentData(newRow2, nodeResult.Comments, namedItem);
                    }

                    NodeResultsGrid.Rows.Add(newRow2);
                }
            }

            SetBranchColumnVisibility(hasDownholeEquipment);

            OnPropertyChanged(nameof(NodeData));
        }

        /// <summary>
        /// Replaces the Type cell with the display text of the item's equipment data type, except
        /// for TubingSection items and when that text is empty. With addDetail true, equipment
        /// detail is then added to the row under the result's name.
        /// </summary>
        protected static void GenerateNodeDetailForAdvancedBranch(NamedItem namedItem, GridDataRow newRow, Result nodeResult, bool addDetail = true)
        {
            EquipmentDataType equipmentDataType = namedItem.GetEquipmentDataType();

            if (namedItem.GetType() != typeof(TubingSection))
            {
                if (newRow.Table.Columns.Contains(CoreStrings.Type))
                {
                    string type = new EnumResource(equipmentDataType, false).DisplayValue;
                    if (!string.IsNullOrEmpty(type))
                    {
                        newRow["Type"] = type;
                    }
                }
            }

            if (addDetail)
            {
                nodeResult.AddEquipmentDetail(newRow, nodeResult.Name, namedItem);
            }
        }

        /// <summary>
        /// Set Branch column to visible if downhole equipments are involved or wells are advanced wells
        /// </summary>
        /// <param name="hasDownholeEquipment">If result has downhole equipment</param>
        private void SetBranchColumnVisibility(bool hasDownholeEquipment)
        {
            // Downhole equipment shows the column at once; otherwise it is shown only when a
            // current model exists and its default network has active advanced wells.
            if (hasDownholeEquipment)
            {
                SetBranchColumnToVisible();

                return;
            }

            Model.StandardDomain.Model model = Model.StandardDomain.Model.GetCurrentModel();
            if (model != null && model.DefaultNetwork.HasActiveAdvancedWells)
            {
                SetBranchColumnToVisible();
            }
        }

        /// <summary>
        /// Index 2 is the Branch column placed by AddFixedColumns, so this depends on that column
        /// order; the frozen count grows to keep Branch pinned with Name and Type.
        /// </summary>
        private void SetBranchColumnToVisible()
        {
            NodeColumns[2].Visibility = Visibility.Visible;
            FrozenNodeColumnCount = 3;
        }

        /// <summary>
        /// Detaches every handler recorded in the branch cache and empties it, so later Add calls
        /// for the same columns do not throw.
        /// </summary>
        protected void ClearBranchColumnVisibilityChangedCache()
        {
            foreach (var dataGridColumn in visibilityChangedBranchColumnCache.Keys)
            {
                visibilityChangedBranchColumnCache[dataGridColumn].RemoveValueChanged(dataGridColumn, OnBranchColumnVisibilityChanged);
            }

            visibilityChangedBranchColumnCache.Clear();
        }

        /// <summary>
        /// Handles a branch column being shown or hidden. Showing a column beyond
        /// MaxVisibleColumnsForBranch sets it back to Hidden, which runs this handler again on the
        /// hidden path. Showing a column fills its values into the existing rows; hiding it removes
        /// its name from branchVariableNames and its header from branchVisibleVariables.
        /// </summary>
        private void OnBranchColumnVisibilityChanged(object sender, EventArgs args)
        {
            DataGridColumn dataGridColumn = (DataGridColumn)sender;
            if (dataGridColumn is null)
            {
                return;
            }

            if (dataGridColumn.Visibility == Visibility.Visible)
            {
                if (BranchColumns.Count(c => c.Visibility == Visibility.Visible) > MaxVisibleColumnsForBranch)
                {
                    dataGridColumn.Visibility = Visibility.Hidden;
                    return;
                }
            }

            // The data column is found by the view column's index, which relies on BranchColumns
            // and BranchResultsGrid.Columns being in the same order.
            string displayColumnName = BranchResultsGrid.Columns[BranchColumns.IndexOf(dataGridColumn)].ColumnName;

            string sender2 = dataGridColumn.Header.ToString();

            ResultVariableInfo variableInfo = GetBranchResultVariableInfo(sender2);
            if (variableInfo != null)
            {
                displayColumnName = !string.IsNullOrWhiteSpace(variableInfo.VariableResourceKey) ? variableInfo.Name : variableInfo.VariableResourceKey;
            }

            if (displayColumnName == null)
            {
                return;
            }

            if (dataGridColumn.Visibility == Visibility.Visible)
            {
                PopulateBranchDataTableColumn(BranchResultsGrid, displayColumnName, GetSelectedBranchResults());
                OnPropertyChanged(nameof(BranchResultsGrid));
            }
            else
            {
                if (variableInfo != null)
                {
                    branchVariableNames.Remove(variableInfo.Name);
                }
                branchVisibleVariables.Remove(sender2);
            }
        }

        /// <summary>
        /// Upper limit on simultaneously visible branch columns; a subclass can override it.
        /// </summary>
        protected virtual int MaxVisibleColumnsForBranch => 2000;

        /// <summary>
        /// Returns the cached field directly, not the BranchResults property, so it can be null or
        /// empty when no query has run yet.
        /// </summary>
        protected virtual IEnumerable<Result> GetSelectedBranchResults()
        {
            return branchResults;
        }

        /// <summary>
        /// Fills one column of every existing node row. Each row's Name/Type/Branch key is matched
        /// against GetResultsMap, and rows with no matching result are left unchanged. Fixed
        /// columns take their value from the key parts or the result description. Other columns
        /// take the numeric value of the variable whose resource key equals selectedVariable.
        /// </summary>
        protected virtual void PopulateNodeDataTableColumn(GridDataTable dataTable, ICollection<Result> results, string selectedVariable, ICollection<ResultVariableInfo> variableInfoCollection)
        {
            var resultsMap = GetResultsMap(results);
            // Select().ToArray() takes a snapshot of the rows before any cell is written.
            foreach (var br in dataTable.Select().ToArray())
            {
                var key = GetNodeColumnKey(br);
                if (!resultsMap.TryGetValue(key, out var nodeResult))
                {
                    continue;
                }

                // Set static column equipment's name's and type's values

                if (selectedVariable == CoreStrings.Name)
                {
                    // With key "P1", "Pipe", "" joined by the separator, split index 0 gives "P1",
                    // index 1 "Pipe" and index 2 the empty Branch value.
                    br["Name"] = key.Split(ResultsMapSeparatorChar[0])[0];
                }
                else if (selectedVariable == CoreStrings.Type)
                {
                    br["Type"] = key.Split(ResultsMapSeparatorChar[0])[1];
                }
                else if (selectedVariable == CoreStrings.Branch)
                {
                    br["Branch"] = key.Split(ResultsMapSeparatorChar[0])[2];
                }
                else if (selectedVariable == CoreStrings.FlowDirection)
                {
                    br[CoreStrings.FlowDirection] = GetDirectionFromResult(nodeResult);
                }
                else
                {
                    // Get values for dynamic compound columns
                    bool mightNeedToCheckName = NeedsToCheckNameMapping(nodeResult);

                    // Get the value for the desired column

                    var variableInfo = variableInfoCollection.FirstOrDefault(x => x.VariableResourceKey == selectedVariable);
                    if (variableInfo != null)
                    {
                        string variableName = variableInfo.Name;

                        if (mightNeedToCheckName &&
                            Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SysPerformanceDistributedOutputVariableMapper.HasEquivalentNodeVariable(variableName, out var equivalentVariableName))
                        {
                            variableName = equivalentVariableName;
                        }

                        // The value is read under the engine variable name, or the equivalent node
                        // variable name for distributed perforations.
                        double value = GetResultItemValue(nodeResult, variableName);

                        // Values below -7777.77 are stored as NaN; for example -9999 becomes NaN
                        // while -10 is kept.
                        br.SetValue(selectedVariable, value < -7777.77 ? double.NaN : value); // This is already a Result Line meaning that is a number
                    }
                }
            }
        }


        /// <summary>
        /// Joins the Name, Type and Branch cells with the separator; the parts must match those
        /// built by GetResultsMap for a row to find its result.
        /// </summary>
        protected virtual string GetNodeColumnKey(DataRow row)
        {
            return String.Join(ResultsMapSeparatorChar,
                row["Name"] as string,
                row["Type"] as string,
                row["Branch"] as string);
        }

        /// <summary>
        /// Builds a key-to-result map in the same Name/Type/uid format as GetNodeColumnKey. Null
        /// results and results without items are skipped, as are results whose single involved
        /// entity is missing or not Equipment. When two results produce the same key, the later one
        /// replaces the earlier.
        /// </summary>
        protected virtual Dictionary<string, Result> GetResultsMap(ICollection<Result> results)
        {
            Dictionary<string, Result> resultMap = new Dictionary<string, Result>();
            foreach (var r in results)
            {
                if (r != null && r.ResultItems.Count != 0)
                {
                    var name = r.Name;
                    var type = string.Empty;
                    string uid = string.Empty;

                    // SingleOrDefault returns null for no entity and throws when there is more
                    // than one.
                    InvolvedEntity entity = r.InvolvedEntities.SingleOrDefault();
                    if (entity == null)
                    {
                        continue;
                    }

                    // Using base interface Equipment so we can reference DownholeEquipments and SurfaceEquipments
                    if (!(entity.GetModelItem() is Equipment equipment))
                    {
                        continue;
                    }

                    name = equipment.Name;

                    type = equipment.GetEquipmentDataTypeDisplayValue();
                    // Same uid rules as PopulateNodeResults, so map keys line up with the Branch
                    // cells written there.
                    if (equipment.WellString != null)
                    {
                        uid = equipment.WellString.Borehole.WellHead.Name;
                    }
                    else if (IsSysPerformanceResult(r))
                    {
                        if (equipment is Source || equipment is Sink)
                        {
                            uid = r.Name;
                        }
                    }

                    string key = String.Join(ResultsMapSeparatorChar, name, type, uid);
                    resultMap[key] = r;
                }
            }
            return resultMap;
        }

        /// <summary>
        /// Gets the value of the column for this row.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="itemName">Name of the item.</param>
        /// <returns></returns>
        private static double GetResultItemValue(Result result, string itemName)
        {
            var value = Double.NaN;
            //Just Iterate over the Result items
            value = result.ResultItems.FindValue(itemName);

            return value;
        }

        #endregion Branch

        /// <summary>
        /// Clears the node column visibility changed cache.
        /// </summary>
        protected void ClearNodeColumnVisibilityChangedCache()
        {
            foreach (var dataGridColumn in visibilityChangedNodeColumnCache.Keys)
            {
                visibilityChangedNodeColumnCache[dataGridColumn].RemoveValueChanged(dataGridColumn, OnNodeColumnVisibilityChanged);
            }

            visibilityChangedNodeColumnCache.Clear();
        }

        /// <summary>
        /// Acts only on columns whose header matches a node variable's DisplayName. Showing one
        /// adds the header to nodeVisibleVariables at most once and fills that column in all rows;
        /// hiding removes it, so rows built later leave that cell empty.
        /// </summary>
        protected void OnNodeColumnVisibilityChanged(object sender, EventArgs args)
        {
            DataGridColumn dataGridColumn = (DataGridColumn)sender;
            if (dataGridColumn != null)
            {
                var key = dataGridColumn.Header.ToString();
                ResultVariableInfo info = GetNodeResultVariableInfo(key);
                if (info == null)
                {
                    return;
                }
                if (dataGridColumn.Visibility == Visibility.Visible)
                {
                    if (!nodeVisibleVariables.Contains(key))
                    {
                        nodeVisibleVariables.Add(key);
                    }
                    if (!HasSensitivityResult)
                    {
                        // Without sensitivity results the cached node results are cleared; reading
                        // NodeResults on the next line finds the collection empty and queries the
                        // service again.
                        NodeResults?.Clear();
                    }

                    PopulateNodeDataTableColumn(NodeResultsGrid, NodeResults, info.VariableResourceKey,
                        DefaultNodeResultVariablesInfo.Values);
                    OnPropertyChanged(nameof(NodeResultsGrid));
                }
                else
                {
                    nodeVisibleVariables.Remove(key);
                }
            }
        }

        /// <summary>
        /// Some items in System Performance have a different way to name results to assure uniqueness for outer and inner distributed perforation
        /// this way let's look for a check in the name first, and find the more appropriate match in map reference
        /// </summary>
        /// <param name="nodeResult">The node result to verify if need to check name</param>
        /// <returns>True if name should be cheked</returns>
        protected bool NeedsToCheckNameMapping(Result nodeResult)
        {
            if (!IsSysPerformanceResult(nodeResult))
            {
                return false;
            }

            NamedItem namedItem = nodeResult.GetNamedItemFromResult();
            return namedItem is Perforation perforation && perforation.IsDistributedCompletion();
        }


        /// <summary>
        /// Creates one node row without adding it to the table. Each visible variable is read from
        /// the result by engine name (mapped for distributed perforations) and stored under its
        /// resource key. Name and Type are always set; Branch and Case only if those columns exist.
        /// A visible name with no map entry throws.
        /// </summary>
        protected (GridDataRow, bool) PopulateNodeTableRow(Result nodeResult, string equipmentName, string equipmentType,
            string branchName, SystemPerformanceCase @case)
        {
            GridDataRow newRow = NodeResultsGrid.NewRow() as GridDataRow;

            if (newRow == null)
            {
                throw new ArgumentNullException(nameof(newRow));
            }

            bool mightNeedToCheckName = NeedsToCheckNameMapping(nodeResult);

            foreach (var variableName in nodeVisibleVariables)
            {
                if (String.IsNullOrWhiteSpace(variableName))
                {
                    continue;
                }

                var info = DefaultNodeResultVariablesInfo.Values.FirstOrDefault(x => x.DisplayName == variableName);
                if (info == null)
                {
                    throw new ArgumentNullException(nameof(info));
                }

                var colName = info.Name;

                if (mightNeedToCheckName && Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SysPerformanceDistributedOutputVariableMapper.HasEquivalentNodeVariable(colName, out var newName))
                {
                    colName = newName;
                }

                // The cell is addressed by resource key while the value is looked up by engine
                // name, so the two names differ for the same variable.
                newRow[info.VariableResourceKey] = nodeResult.FindValue(colName);
            }

            newRow["Name"]= equipmentName;
            newRow["Type"]= equipmentType;


            if (newRow.Table.Columns.Contains("Branch"))
            {
                newRow["Branch"] = branchName;
            }

            //We need to add case upfront, is important
            if (newRow.Table.Columns.Contains("Case"))
            {
                newRow["Case"] = @case;
            }

            // OV_Pressure_Out takes the WellStreamOutletPressure item and falls back to the
            // Pressure item when that item gives NaN.
            if (newRow.Table.Columns.Contains("OV_Pressure_Out"))
            {
                var outletPressure = nodeResult.FindValueByDictKey("WellStreamOutletPressure");
                if (double.IsNaN(outletPressure))
                {
                    newRow["OV_Pressure_Out"] = nodeResult.FindValue("Pressure");
                }
                else
                {
                    newRow["OV_Pressure_Out"] = outletPressure;
                }

            }
            return (newRow, true);
        }

        /// <summary>
        /// Without sensitivity results the system analysis map is used; otherwise the map that
        /// includes sensitivity variables.
        /// </summary>
        protected virtual Dictionary<string, ResultVariableInfo> DefaultBranchResultVariablesInfo => HasSensitivityResult == false ? ResultMapping.SystemAnalysisSystemVarMap : ResultMapping.SystemPerformanceWithSensitivityVarMap;

        protected virtual Dictionary<string, ResultVariableInfo> DefaultNodeResultVariablesInfo => ResultMapping.NodeResultVarMap;

        /// <summary>
        /// Creates one branch row without adding it. Only map variables that have a column in the
        /// table are filled, each by FindValue on the variable's Name; Name is always set,
        /// FlowDirection and Case only when their columns exist.
        /// </summary>
        protected GridDataRow PopulateBranchTableRow(Result branchResult, SystemPerformanceCase @case)
        {
            GridDataRow newRow = BranchResultsGrid.NewRow() as GridDataRow;
            if (newRow == null)
            {
                throw new ArgumentNullException(nameof(newRow));
            }
            foreach (var info in DefaultBranchResultVariablesInfo.Values)
            {
                if (newRow.Table.Columns.Contains(info.VariableResourceKey))
                {
                    newRow[info.VariableResourceKey] = branchResult.FindValue(info.Name);
                }
            }


            newRow[CoreStrings.Name] = branchResult.Name;

            if (newRow.Table.Columns.Contains(CoreStrings.FlowDirection))
            {
                newRow[CoreStrings.FlowDirection] = GetDirectionFromResult(branchResult);
            }

            if (newRow.Table.Columns.Contains("Case"))
            {
                newRow["Case"] = @case;
            }
            return newRow;
        }

        /// <summary>
        /// For each row, gathers the items of all results with the row's name and writes the first
        /// scalar whose DictionaryKey equals selectedVariable. Rows with no such item keep their
        /// current value. Any exception ends the loop, is written to the console and swallowed, so
        /// rows handled before it keep their new values.
        /// </summary>
        protected virtual void PopulateBranchDataTableColumn(GridDataTable dataTable, string selectedVariable, IEnumerable<Result> results)
        {
            try
            {
                foreach (DataRow br in dataTable.Rows)
                {
                    var name = br[CoreStrings.Name].ToString();
                    var nodeResults = results.Where(x => x.Name == name);

                    var resultItems = nodeResults.SelectMany(x => x.ResultItems);

                    var resultData = resultItems.OfType<ScalarDataItem>().FirstOrDefault(x => x.DictionaryKey == selectedVariable);

                    if (resultData != null)
                    {
                        br.SetValue(selectedVariable, resultData.DoubleValue);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        #region Public properties

        /// <summary>
        /// Computed once from NodeResults on first read and cached; later filter or result changes
        /// do not update it.
        /// </summary>
        public List<EquipmentDataType> EquipmentFilters => _equipmentFilters ?? (_equipmentFilters = TaskExecutionHelper.GetInvolvedEquipmentDataTypes(NodeResults, false));

        public static System.Collections.ObjectModel.ObservableCollection<EquipmentDataType> BranchesFilter { get; private set; }

        public override string Title => CoreStrings.Header_TaskNodeBranchResults;

        /// <summary>
        /// Queries the service when the cache is null or empty, constraining item names to
        /// branchVariableNames only when that list is non-empty; otherwise the cached collection is
        /// returned unchanged.
        /// </summary>
        public virtual ICollection<Result> BranchResults
        {
            get
            {
                if (branchResults == null || branchResults.Count == 0)
                {
                    var resultService = ServiceDirectory.GetService<IResultService>();

                    var itemCriteria = new Model.StandardDomain.UnstructureDataItemAccessor.QueryCriteria();
                    if (branchVariableNames.Count > 0)
                    {
                        itemCriteria.Name = new Model.Infrastructure.Toolkit.Common.QueryConstraint<string>(branchVariableNames);
                    }

                    branchResults = resultService.Query(DataSource, BranchResultCriteria, itemCriteria, null, null);
                }

                return branchResults;
            }
        }

        /// <summary>
        /// Queries all node results for the task whenever the cache is null or empty, so clearing
        /// the collection forces a fresh query on the next read.
        /// </summary>
        public virtual ICollection<Result> NodeResults
        {
            get
            {
                if (nodeResults == null || nodeResults.Count == 0)
                {
                    var resultService = ServiceDirectory.GetService<IResultService>();

                    var itemCriteria = new Model.StandardDomain.UnstructureDataItemAccessor.QueryCriteria();

                    nodeResults = resultService.Query(DataSource, NodeResultCriteria, itemCriteria, null, null);
                }
                return nodeResults;
            }
        }

        /// <summary>
        /// This determines whether we should show the node or the branch results
        /// </summary>
        public bool IsNodeMode
        {
            get => isNodeMode;
            // Raises notifications for both IsNodeMode and IsBranchMode, since IsBranchMode is
            // derived from it; setting the same value raises nothing.
            set
            {
                if (isNodeMode == value)
                {
                    return;
                }
                isNodeMode = value;
                OnPropertyChanged(nameof(IsNodeMode));
                OnPropertyChanged(nameof(IsBranchMode));
            }
        }

        /// <summary>
        /// Vertical maps to node mode and Horizontal to branch mode; the setter raises its own
        /// notification even when the mode is unchanged.
        /// </summary>
        public DisplayMode SelectedDisplayMode
        {
            get => IsNodeMode ? DisplayMode.Vertical : DisplayMode.Horizontal;
            set
            {
                IsNodeMode = value == DisplayMode.Vertical;
                OnPropertyChanged(nameof(SelectedDisplayMode));
            }
        }

        public bool IsBranchMode
        {
            get => IsNodeMode == false;
            set
            {
                if (IsBranchMode != value)
                {
                    IsNodeMode = value == false;
                }
            }
        }

        public EquipmentDataType SelectedFilter
        {
            get => selectedFilter;
            // Every assignment, including the same value, rebuilds all node rows through
            // PopulateNodeResults.
            set
            {
                selectedFilter = value;
                OnPropertyChanged(nameof(SelectedFilter));
                PopulateNodeResults();
            }
        }

        public bool HasSensitivityResult { get; protected set; } = false;

        public bool IsInitializingResults
        {
            get => _isInitializingResults;
            set
            {
                _isInitializingResults = value;
                OnPropertyChanged(nameof(IsInitializingResults));
            }
        }

        /// <summary>
        /// Every assignment rebuilds the branch rows; the value itself is not used by
        /// PopulateBranchResults.
        /// </summary>
        public EquipmentDataType SelectedBranchesFilter
        {
            get => selectedBranchesFilter;
            set
            {
                selectedBranchesFilter = value;
                OnPropertyChanged(nameof(SelectedBranchesFilter));
                PopulateBranchResults();
            }
        }

        public DataView NodeData => NodeResultsGrid?.DefaultView;
        public DataView BranchData => BranchResultsGrid?.DefaultView;
        public ThreadSafeCollection<DataGridColumn> NodeColumns { get; protected set; }
        public ThreadSafeCollection<DataGridColumn> BranchColumns { get; protected set; }

        public GridDataTable NodeResultsGrid { get; protected set; }

        public GridDataTable BranchResultsGrid { get; protected set; }

        public int FrozenNodeColumnCount { get; protected set; }

        /// <summary>
        /// Concatenates the data source's Type and TaskName with no separator.
        /// </summary>
        public override string Id => DataSource.Type + DataSource.TaskName;

        #endregion Public properties

        /// <summary>
        /// Detaches both sets of visibility handlers and empties the cached results; any error is
        /// logged rather than thrown, and base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    ClearNodeColumnVisibilityChangedCache();
                    ClearBranchColumnVisibilityChangedCache();

                    ClearResults();
                }
            }
            catch (Exception e)
            {
                NuLogger.Error("Failed to dispose", e);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Empties the cached collections rather than replacing them, so the next read of
        /// NodeResults or BranchResults queries the service again.
        /// </summary>
        protected virtual void ClearResults()
        {
            if (nodeResults != null)
            {
                nodeResults.Clear();
            }

            if (branchResults != null)
            {
                branchResults.Clear();
            }
        }
    }
}
