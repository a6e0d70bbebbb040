/*
 * Loads sensitivity profile results for one task execution and lets the user pick which cases and
 * branches to chart. It subscribes to the result service's loaded events and keeps only profile
 * results for this task. The first loaded case pulls in profiles and profile variables; later
 * cases only add the case and acknowledge it. Selection changes multiply the branch count by the
 * case count, ask the user to confirm or reject oversized selections, and restore the last
 * accepted selection when rejected. Profiles are then fetched, filtered by branch, charted with
 * per-case concatenation offsets, and finally decorated with node results at idle priority.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results.SystemPerformance.SensitivitiesTab
{
    /// <summary>
    /// Is responsible for loading the profile results
    /// </summary>
    public class SystemPerformanceSensitivityProfileResultsViewModel : SystemPerformanceProfileResultsViewModel,
        ISystemPerformanceResultInteraction
    {
        #region Fields and Properties
        /// <summary>
        /// Created in SubscribeAndLoadResults and released in Dispose. It stays null when the
        /// result service could not be resolved.
        /// </summary>
        private ISubscription _loadResultsSubscription;
        /// <summary>
        /// Resolved once at construction. It can be null, which SubscribeAndLoadResults and Dispose
        /// both allow for.
        /// </summary>
        private readonly ISystemPerformanceResultService _systemPerformanceResultService
            = ServiceDirectory.GetService<ISystemPerformanceResultService>();
        /// <summary>
        /// Guards writes to BranchNames and to the SelectedBranchNames reference, which change both
        /// from the dispatcher callback and from selection handling.
        /// </summary>
        private readonly object _lockBranchName = new();
        /// <summary>
        /// Serializes UpdateResultProfileSelection so that the limit checks, dialogs and selection
        /// snapshots of one change are not interleaved with another.
        /// </summary>
        private readonly object _lockSelectProfile = new();

        /// <summary>
        /// Set when a selection update starts. It is cleared by the completion callbacks in
        /// UpdateResultProfileSelectionInternal and feeds IsLoadingProfileResults.
        /// </summary>
        private bool _isLoadingProfileResults = false;
        /// <summary>
        /// Compared with branch count times case count; for example 15 branches × 20 cases = 300,
        /// which is above 200, so the user is asked to confirm.
        /// </summary>
        private const int CombinedResultsThreshold = 200;
        /// <summary>
        /// Hard cap on the same product; for example 40 branches × 30 cases = 1200, which is above
        /// 1000, so an error is shown and the selection is reverted without asking.
        /// </summary>
        private const int MaxProfileSelectionLimit = 1000;
        /// <summary>
        /// True while a warning or error dialog is open. C# locks are reentrant on the same thread,
        /// so a selection event raised while the dialog pumps messages passes the lock and is
        /// dropped by this flag instead.
        /// </summary>
        private bool _isShowingDialog = false;

        public OrderedObservableCollection<string> BranchNames { get; set; } = [];
        /// <summary>
        /// Empty until the first branch selection arrives. While it stays empty,
        /// ProfileResultsAddedAction keeps asking the view to refresh branches.
        /// </summary>
        private HashSet<string> SelectedBranchNames { get; set; } = [];

        /// <summary>
        /// Mapping of SystemPerformanceCase + Key to ResultProfile for fast lookup. Concurrent since the ResultProfile are populated in parallel.
        /// </summary>
        private readonly ConcurrentDictionary<(SystemPerformanceCase systemPerformanceCase, string branchName), ResultProfile> _resultProfilesMapping = new();
        /// <summary>
        /// Null until InitializeProfileConcatenation runs. The lookup methods below dereference it
        /// directly, so that call must come first.
        /// </summary>
        private Dictionary<SystemPerformanceCase, ProfileConcatenation> _profileConcatenationMap = null;
        /// <summary>
        /// Receives the view's selected-items list; it is created in the constructor and can always
        /// execute.
        /// </summary>
        public ICommand BranchSelectionChangedCommand { get; private set; }
        #endregion

        #region Properties
        /// <summary>
        /// Indicates if the profile results are being loaded or not
        /// </summary>
        public override bool IsLoadingProfileResults => _isLoadingProfileResults || IsChartBusy;

        /// <summary>
        /// Created lazily by CreateCasesViewModelIfNeeded when the first case with a non-null
        /// SystemPerformanceCase is loaded. Until then, branch selection changes are ignored.
        /// </summary>
        public SystemPerformanceSensitivityResultsViewModel CasesViewModel { get; private set; }

        /// <summary>
        /// Flag indicating the branch names need to be refreshed
        /// </summary>
        public bool NeedRefreshBranches { get; set; } = false;

        /// <summary>
        /// Need to revert the branch selection because the selection became too large
        /// after dialog reply is no
        /// </summary>
        public bool NeedRevertBranchSelection { get; set; } = false;

        /// <summary>
        /// Gets the previously selected branch names for validation purposes.
        /// Used to restore selection when user declines max limit dialog.
        /// </summary>
        public HashSet<string> PreviousSelectedBranchNames => _previousSelectedBranchNames;
        /// <summary>
        /// Snapshot of the last branch selection whose case product stayed within
        /// CombinedResultsThreshold. Confirmed larger selections do not replace it.
        /// </summary>
        private HashSet<string> _previousSelectedBranchNames = [];

        /// <summary>
        /// Gets the previously selected cases for validation purposes.
        /// Used to restore selection when user declines max limit dialog.
        /// </summary>
        public IEnumerable<SystemPerformanceCase> PreviousSelectedCases => _previousSelectedCases;
        /// <summary>
        /// Case counterpart of the branch snapshot, updated under the same condition; starts empty,
        /// which disables the case revert.
        /// </summary>
        private IEnumerable<SystemPerformanceCase> _previousSelectedCases = [];

        /// <summary>
        /// Need to check the select all branches
        /// </summary>
        public bool IsAllSelection { get; set; } = false;

        /// <summary>
        /// Node results here are attached by AddNodeResultsToProfile after a selection is charted,
        /// not by the base class loader.
        /// </summary>
        protected override bool CanLoadNodeResults => false;
        #endregion

        #region Constructors
        /// <summary>
        /// Subscribing at the end of construction means loaded events can start arriving as soon as
        /// the object exists.
        /// </summary>
        public SystemPerformanceSensitivityProfileResultsViewModel(TaskExecution task, IProfileResultSource resultSource)
            : base(task, resultSource)
        {
            this.BranchSelectionChangedCommand = new RelayCommand(OnBranchSelectionChanged, o => true);

            SubscribeAndLoadResults();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs on the dispatcher at Send priority. It adds unseen branch keys, records each
        /// profile under its (case, key) pair, and signals NeedRefreshBranches only while no branch
        /// has been selected yet.
        /// </summary>
        protected override void ProfileResultsAddedAction(IEnumerable<ResultProfile> resultProfiles)
        {
            BeginInvoke(() =>
            {
                lock (this._lockBranchName)
                {
                    // Distinct keys from this batch are checked against BranchNames, so each name
                    // appears in the list once however many cases carry it.
                    foreach (var branchName in resultProfiles.Select(x => x.Key).ToHashSet())
                    {
                        if (BranchNames.FirstOrDefault(p => p.Equals(branchName)) == null)
                        {
                            BranchNames.Add(branchName);
                        }
                    }

                    foreach (var resultProfile in resultProfiles)
                    {
                        // TryAdd keeps the first profile for a (case, key) pair; a later profile
                        // with the same pair is ignored.
                        _resultProfilesMapping.TryAdd((resultProfile.SystemPerformanceCase, resultProfile.Key), resultProfile);
                    }

                    // Once the user has a branch selection, new branches are listed but do not
                    // trigger a selection refresh.
                    if (SelectedBranchNames.Any())
                    {
                        return;
                    }
                    NeedRefreshBranches = true;
                    OnPropertyChanged("NeedRefreshBranches");
                }

            }, DispatcherPriority.Send);
        }

        /// <summary>
        /// Drops the loaded-event subscription and the service's result manager for this data
        /// source before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _loadResultsSubscription?.Dispose();
            _loadResultsSubscription = null;

            _systemPerformanceResultService?.RemoveResultManager(DataSource.DurableId);

            base.Dispose(disposing);
        }

        protected override void InitializeProfileConcatenation()
        {
            // Each call starts a fresh map, so concatenations from a previous chart build are
            // discarded.
            _profileConcatenationMap = new Dictionary<SystemPerformanceCase, ProfileConcatenation>();
        }

        protected override bool isProfileConcatenationInitialized(ResultProfile resultProfile)
        {
            return _profileConcatenationMap.TryGetValue(resultProfile.SystemPerformanceCase, out _);
        }

        /// <summary>
        /// Groups branches by case: the first branch of a case creates that case's
        /// ProfileConcatenation, and later branches of the same case are appended to it.
        /// </summary>
        protected override void AddBranch(KeyValuePair<string, ResultProfile> kvp)
        {
            var systemPerformanceCase = kvp.Value.SystemPerformanceCase;

            if (!_profileConcatenationMap.TryGetValue(systemPerformanceCase, out var profileConcatenation))
            {
                profileConcatenation = new ProfileConcatenation();
                _profileConcatenationMap.Add(systemPerformanceCase, profileConcatenation);
            }
            profileConcatenation.AddBranch(kvp);
        }

        /// <summary>
        /// Offsets are computed separately for each case, so branches of one case are laid out
        /// independently of other cases.
        /// </summary>
        protected override void CalculateOffsets()
        {
            foreach (var profileConcatenation in _profileConcatenationMap.Values)
            {
                profileConcatenation.CalculateOffsets();
            }
        }

        protected override bool IsYAxisInverted => true;
        protected override DefaultProfilePlot PlotType => DefaultProfilePlot.Sensitivity;

        /// <summary>
        /// Returns null when the base yields no entity id; otherwise it builds the key with
        /// CreateNodeKey, the same form AddNodeResultsToProfile uses, so node details and profile
        /// points match.
        /// </summary>
        protected override string GetNodeKeyFromResultProfile(ResultProfile profile, int index)
        {
            var entityId = base.GetNodeKeyFromResultProfile(profile, index);
            if (entityId == null)
            {
                return null;
            }
            // Combine profile.Name with the entity id so branches with identical names
            // keep their nodes distinct.
            return CreateNodeKey(profile, entityId);
        }

        /// <summary>
        /// Plain concatenation with no separator; for example, name "B1" and entity id "42" give
        /// "B142".
        /// </summary>
        private static string CreateNodeKey(ResultProfile profile, string entityId) => profile.Name + entityId;

        
        /// <summary>
        /// Looks up the offset by profile name within the profile's case; a case with no
        /// concatenation yields 0.0.
        /// </summary>
        protected override double GetOffset(ResultProfile resultProfile)
        {
            if (_profileConcatenationMap.TryGetValue(resultProfile.SystemPerformanceCase, out var profileConcatenation))
            {
                return profileConcatenation.GetOffset(resultProfile.Name);
            }
            return 0.0;
        }

        protected override void InitializeChart()
        {
            // Without a chart definition, the base initialization and the series-order setting are
            // both skipped.
            if (ChartDefinition == null) return;

            base.InitializeChart();
            ChartDefinition.OrderSeriesByStyle = false;
        }

        protected override void BeginRefreshChart(Action finishedAction)
        {
            // The busy flag is raised before the disposal check, so a call on a disposed instance
            // returns with IsChartBusy still set.
            IsChartBusy = true;

            if (IsDisposed)
            {
                return;
            }

            // The base refresh runs on a registered background task, and disposal is checked again
            // inside because it can happen before the task starts.
            RegisterTask(System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                if (IsDisposed)
                    return;

                base.BeginRefreshChart(finishedAction);

            }));
        }

        public void SetPopulatingResultBusy()
        {
        }

        /// <summary>
        /// A case change reuses the current branch set and marks Cases as the source, so a rejected
        /// change reverts the case selection.
        /// </summary>
        public void OnSelectedCasesChanged(SystemPerformanceCase[] selectedCases)
        {
            UpdateResultProfileSelection(selectedCases, SelectedBranchNames, SelectionSource.Cases);
        }

        private void OnBranchSelectionChanged(object obj)
        {
            // The view passes its selected-items list; any other argument is ignored.
            if (obj is not System.Collections.IList selectedItems)
                return;

            // Ignored when nothing is selected, when no case view model exists yet, or when
            // IsAllSelection is false.
            if (selectedItems.Count == 0 || CasesViewModel == null || !IsAllSelection) 
                return;

            var selectedBranchNames = selectedItems.OfType<string>().ToList();

            lock (_lockBranchName)
            {
                // A new set replaces the old one under the branch lock instead of the old one
                // being mutated, so existing references keep the earlier contents.
                this.SelectedBranchNames = new HashSet<string>(selectedBranchNames);
            }

            UpdateResultProfileSelection(CasesViewModel.SelectedCases, SelectedBranchNames, SelectionSource.Branches);
        }
        #endregion

        #region Event Handlers and Methods
        private void SubscribeAndLoadResults()
        {
            // Without the service there is no subscription, and no results will ever load into
            // this view model.
            if (_systemPerformanceResultService == null) return;

            _loadResultsSubscription = RegisterSubscription(new SystemPerformanceResultsLoadedSubscription(
                _systemPerformanceResultService, OnResultsLoaded));
        }

        /// <summary>
        /// Filters loaded events: ignored after disposal, for other task executions, and for result
        /// types other than profile results.
        /// </summary>
        private void OnResultsLoaded(object sender, SystemPerformanceResultsLoadedEvent e)
        {
            if (IsDisposed)
                return;

            if (e.ResultsManager.TaskExecution != this.DataSource)
                return;

            if (e.ResultType != SystemPerformanceResultTypes.ProfileResults)
                return;

            OnProfileResultsLoaded(e);
        }

        private void OnProfileResultsLoaded(SystemPerformanceResultsLoadedEvent e)
        {
            // Events without a case carry nothing to add and are not acknowledged.
            if (e.SystemPerformanceCase == null)
            {
                return;
            }

            CreateCasesViewModelIfNeeded();

            // The background task only posts back to the dispatcher, and disposal is rechecked
            // after each hop because it can happen in between.
            RegisterTask(System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                if (IsDisposed)
                {
                    return;
                }
                BeginInvoke(() =>
                {
                    if (IsDisposed)
                    {
                        return;
                    }
                    CasesViewModel.AddCaseAndSelectIfApplicable(e);

                    // A non-empty variable map means an earlier case already loaded profiles and
                    // variables, so this case is only added and acknowledged.
                    if (ProfileVariableMap.Any())
                    {
                        // result has been loaded
                        SensitivityResultHandledForRowBased(e);
                        return;
                    }

                    // retrieve profiles of the loaded case
                    var profiles = _systemPerformanceResultService.GetProfileResults(this.DataSource, [e.SystemPerformanceCase]).ToList();

                    // No completion work is needed for this first load.
                    OnProfilesUpdated(profiles, () => { });
                    OnProfilesAdded(profiles);           

                    // retrieve the profile variables
                    var variableMap = _systemPerformanceResultService.GetProfileVariables(this.DataSource);
                    ResultStream_ProfileVariablesAdded(
                        this, new VariablesAddedEventArgs(variableMap));

                    SensitivityResultHandledForRowBased(e);

                }, DispatcherPriority.Send);
            }));
        }
        

        /// <summary>
        /// Sends the acknowledgement only when permuted cases are not in use; otherwise this method
        /// does nothing.
        /// </summary>
        private void SensitivityResultHandledForRowBased(SystemPerformanceResultsLoadedEvent e)
        {
            if (!SystemPerformanceOperation.UsePermutedCases(this.DataSource))
            {
                // The acknowledgement should be done in all cases to ensure that system perfomance simulation result is not block waiting for the acknowledgement.  
                _systemPerformanceResultService.ResultHandled(SystemPerformanceProgressResultTypes.Unknown, e);
            }
        }

        /// <summary>
        /// Idempotent: the cases view model is created and registered once, and the property change
        /// tells the view it now exists.
        /// </summary>
        private void CreateCasesViewModelIfNeeded()
        {
            if (CasesViewModel != null)
            {
                return;
            }

            CasesViewModel = RegisterContent(new SystemPerformanceSensitivityResultsViewModel(this));
            OnPropertyChanged("CasesViewModel");
        }

        /// <summary>
        /// Selection flow: the product of branch and case counts decides whether to error out (over
        /// 1000), warn (over 200), or accept silently. Rejection restores the selector that caused
        /// the change. Accepted selections clear the current profiles and load the new ones at idle
        /// priority.
        /// </summary>
        private void UpdateResultProfileSelection(
            IEnumerable<SystemPerformanceCase> selectedCases,
            IEnumerable<string> selectedBranchNames,
            SelectionSource selectionSource)
        {
            lock (_lockSelectProfile)
            {
                if (_isShowingDialog)
                    return;

                var selectedCasesArray = selectedCases.ToArray();
                var selectedBranchNamesArray = selectedBranchNames.ToArray();
                // If either list is empty the product is 0, so the selection is accepted and the
                // chart is cleared.
                var combinedResults = selectedBranchNamesArray.Length * selectedCasesArray.Length;

                if (combinedResults > MaxProfileSelectionLimit)
                {
                    _isShowingDialog = true;

                    try
                    {
                        var ds = ServiceDirectory.GetService<IViewService>();
                        ds.Error(
                            CoreStrings.WarningCaption_ForLargeProfile_Selection,
                            CoreStrings.ErrorMsg_ForMaxProfile_Selection);
                    }
                    finally
                    {
                        _isShowingDialog = false;
                    }

                    // Revert UI based on which selector triggered the change
                    if (selectionSource == SelectionSource.Branches)
                    {
                        lock (_lockBranchName)
                        {
                            // Restores a copy of the snapshot and raises NeedRevertBranchSelection
                            // so the view can restore its own list.
                            this.SelectedBranchNames = new HashSet<string>(_previousSelectedBranchNames);
                        }
                        NeedRevertBranchSelection = true;
                        OnPropertyChanged("NeedRevertBranchSelection");
                    }
                    else
                    {
                        // A case revert happens only when there is a non-empty snapshot; otherwise
                        // the oversized case selection stays in the view.
                        if (CasesViewModel != null && _previousSelectedCases.Any())
                        {
                            CasesViewModel.PreviousCasesForRevert = _previousSelectedCases;
                            CasesViewModel.TriggerCaseSelectionRevert();
                        }
                    }
                    return;
                }

                // Between 201 and 1000 the user decides. A yes proceeds without updating the
                // snapshots, so a later revert returns to the last selection of at most 200.
                if (combinedResults > CombinedResultsThreshold)
                {
                    _isShowingDialog = true;
                    bool yes = false;
                    try
                    {
                        var ds = ServiceDirectory.GetService<IViewService>();
                        yes = ds.Warn(
                            CoreStrings.WarningCaption_ForLargeProfile_Selection,
                            CoreStrings.WarningMsg_ForLargeProfile_Selection);
                    }
                    finally
                    {
                        _isShowingDialog = false;
                    }

                    if (!yes)
                    {
                        // Revert UI based on which selector triggered the change
                        if (selectionSource == SelectionSource.Branches)
                        {
                            lock (_lockBranchName)
                            {
                                this.SelectedBranchNames = new HashSet<string>(_previousSelectedBranchNames);
                            }

                            NeedRevertBranchSelection = true;
                            OnPropertyChanged("NeedRevertBranchSelection");
                        }
                        else
                        {
                            if (CasesViewModel != null && _previousSelectedCases.Any())
                            {
                                CasesViewModel.PreviousCasesForRevert = _previousSelectedCases;
                                CasesViewModel.TriggerCaseSelectionRevert();
                            }
                        }
                        return;
                    }
                }
                else
                {
                    // Only selections within the threshold become the revert target.
                    this._previousSelectedBranchNames = selectedBranchNamesArray.ToHashSet();
                    this._previousSelectedCases = selectedCasesArray;
                }

                // Cleared here, before the idle-priority load, so the old profiles disappear while
                // the busy indicator shows.
                SelectedProfiles.Clear();
                _isLoadingProfileResults = true;
                OnPropertyChanged("IsLoadingProfileResults");

                // Begin firing up the results and get the busy indicator showing first.
                BeginInvoke(() =>
                {
                    UpdateResultProfileSelectionInternal(selectedCasesArray, selectedBranchNamesArray);
                }, DispatcherPriority.ApplicationIdle);
            }
        }

        /// <summary>
        /// Fetches the profiles for the chosen cases, keeps those whose key is one of the chosen
        /// branches, charts them, and marks them selected. Node results are added once the profile
        /// details are built.
        /// </summary>
        private void UpdateResultProfileSelectionInternal(
            IEnumerable<SystemPerformanceCase> selectedCases,
            IEnumerable<string> selectedBranchNames)
        {
            var profiles = _systemPerformanceResultService.GetProfileResults(
                this.DataSource,
                selectedCases).ToList();

            // Profiles without a key are dropped, as are keys the user did not select.
            var validProfiles = profiles
                .Where(p => p.Key != null && selectedBranchNames.Contains(p.Key))
                .ToList();

            // Both this callback and the one passed to BeginUpdateProfileDetail clear the loading
            // flag; whichever runs second raises a change with an unchanged value.
            OnProfilesUpdated(validProfiles, () =>
            {
                _isLoadingProfileResults = false;
                OnPropertyChanged("IsLoadingProfileResults");
            });

            // Selection-change notifications are suspended while profiles are added one by one,
            // and the hash is locked because it is shared with the base class.
            using (SuspendProfileSelectionChanged())
            {
                lock (selectedProfileHash)
                {
                    foreach (var profile in validProfiles)
                    {
                        SelectedProfiles.Add(profile);
                        selectedProfileHash.Add(profile.Name);
                    }

                    BeginUpdateProfileDetail(() =>
                    {
                        _isLoadingProfileResults = false;
                        OnPropertyChanged("IsLoadingProfileResults");
                        // After decoration building done, run another round to add calculated branch  in the background so that we can keep the responsiveness 
                        BeginInvoke(() =>
                        {
                            AddNodeResultsToProfile(validProfiles);
                        }, DispatcherPriority.ApplicationIdle);
                    });
                }
            }
        }

        /// <summary>
        /// Sensitivity NODE results carry one InvolvedEntity per case.
        /// This method pairs each <see cref="ResultProfile"/> with the
        /// <see cref="Result"/> whose name matches its branch key,
        /// so every case lands in the chart under its own branch.
        /// </summary>
        private void AddNodeResultsToProfile(List<ResultProfile> validProfiles)
        {
            // Results are fetched per profile for that profile's case. A result is used only when
            // it has exactly one involved entity, non-null Comments, a name equal to the profile
            // key, and an entity that is not a TubingSection.
            var nodes = new List<ResultNode>();
            foreach (var profile in validProfiles)
            {
                var results = _systemPerformanceResultService.GetNodeResults(
                    this.DataSource,
                    new List<SystemPerformanceCase> { profile.SystemPerformanceCase });

                foreach (var result in results)
                {
                    if (result.InvolvedEntities.Count != 1)
                        continue;
                    if (result.Comments == null)
                        continue;
                    if (!result.Name.Equals(profile.Key))
                        continue;

                    var scalarItems = result.ResultItems.OfType<ScalarDataItem>();
                    // Single cannot fail here because the count was checked to be exactly one
                    // above.
                    var involvedEntity = result.InvolvedEntities.Single();
                    if (involvedEntity.EntityType == typeof(TubingSection).FullName)
                    {
                        continue;
                    }
                    // The node key is built the same way as in GetNodeKeyFromResultProfile, so the
                    // node lines up with the matching profile points.
                    var detail = new ResultNode(profile.Name, CreateNodeKey(profile, involvedEntity.EntityId), involvedEntity.EntityId);
                    foreach (var scalarDataItem in scalarItems)
                    {
                        var key = ProcessNodeVariable(scalarDataItem);
                        // Items whose variable cannot be resolved are left out of the node.
                        if (!string.IsNullOrEmpty(key))
                        {
                            detail.AddValue(key, scalarDataItem);
                        }
                    }

                    nodes.Add(detail);
                }
            }
            // Only one UpdateNodes call is made, with the nodes from every selected profile.
            UpdateNodes(nodes);
        }

        /// <summary>
        /// Rebuilds the merged variable map on every call and returns the resource key for the
        /// item, or an empty string when the item matches no variable. Profile variables are added
        /// first and TryAdd keeps existing keys, so they win over node variables with the same key.
        /// </summary>
        private string ProcessNodeVariable(ScalarDataItem scalarDataItem)
        {
            var profileVariableMap = _systemPerformanceResultService.GetProfileVariables(DataSource);
            var nodeVariableMap= _systemPerformanceResultService.GetNodeVariables(DataSource);
            var allVariableMap = new Dictionary<string, ResultVariableInfo>();
            AddResultVariableInfo(allVariableMap, profileVariableMap);
            AddResultVariableInfo(allVariableMap, nodeVariableMap);
            if (!allVariableMap.TryGetValue(ComputeVariableKey(scalarDataItem), out var resultVariableInfo))
            {
                return string.Empty;
            }
            return resultVariableInfo.VariableResourceKey;

            static void AddResultVariableInfo(Dictionary<string, ResultVariableInfo> allVariableMap, IReadOnlyDictionary<string, ResultVariableInfo> variableMap)
            {
                foreach (var pair in variableMap)
                {
                    allVariableMap.TryAdd(pair.Key, pair.Value);
                }

            }

            static string ComputeVariableKey(ScalarDataItem scalarDataItem)
            {
                // DictionaryKey is preferred because it is the key to load profile result at profile level
                if (!string.IsNullOrWhiteSpace(scalarDataItem.DictionaryKey))
                {
                    return scalarDataItem.DictionaryKey;
                }
                // fallback to Name
                return scalarDataItem.Name;
            }
        }
        #endregion

    }

    /// <summary>
    /// Read-only holder for a Y-axis variable: its name, item type and unique name, together with
    /// the named item and node result it came from, all set once in the constructor.
    /// </summary>
    public class YVariableData
    {
        public YVariableData(string name, string itemType, string uniqueName, NamedItem namedItem, Result nodeResult)
        {
            Name = name;
            ItemType = itemType;
            UniqueName = uniqueName;
            NodeResult = nodeResult;
            NamedItem = namedItem;
        }

        public string Name { get; }

        public string ItemType { get; }

        public string UniqueName { get; }

        public Result NodeResult { get; }

        public NamedItem NamedItem { get; }
    }
}
