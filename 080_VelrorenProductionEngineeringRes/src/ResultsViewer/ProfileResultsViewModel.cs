/*
 * Keeps a per-task view of profile results in step with a streaming result source. Incoming
 * profiles are filtered and merged by name into profileMap and profileCollection. Selected
 * profiles that have reached loadedProfileMap are expanded into one detail row per index and into
 * chart series. Selection changes go through SelectedProfileCollection_Changed, which updates the
 * shared name sets and then either queues names not requested before into a 100 ms buffered
 * request stream or schedules a detail update. Detail updates and chart refreshes are each
 * coalesced by an Interlocked counter and run on the dispatcher at background priority, and each
 * runs once more if new requests arrived while it was running.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Windows.Data;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Results.ResultsViewer
{
    /// <summary>
    /// This class handles common functionality for multi branch result (detail) views and multi profile (summary) views.
    /// </summary>
    public class ProfileResultsViewModel : DomainObjectViewModel<TaskExecution>
    {
        #region Member Variables

        /// <summary>
        /// Profile names map to their nodes, keyed by node key. Entries are created by name in
        /// OnProfilesAdded and OnProfilesUpdated, and by node.ProfileKey in UpdateNodes.
        /// GetNodeResult reads them by profile.Name.
        /// </summary>
        protected readonly ConcurrentDictionary<string, ConcurrentDictionary<string, ResultNode>> nodeMap = new ConcurrentDictionary<string, ConcurrentDictionary<string, ResultNode>>();

        /// <summary>
        /// The Profiles being displayed in this view. Populated only on the View's thread.
        /// </summary>
        protected readonly ObservableCollection<ResultProfile> profileCollection = new ThreadSafeCollection<ResultProfile>(ViewModel.CurrentDispatcher);
        /// <summary>
        /// The Spotreport Profiles being displayed in this view. Populated only on the View's thread.
        /// </summary>
        protected readonly ObservableCollection<ResultProfile> spotReportProfileCollection = new ThreadSafeCollection<ResultProfile>(ViewModel.CurrentDispatcher);
        /// <summary>
        /// Holds the first ResultProfile instance seen for each name. Later arrivals for that name
        /// are merged into it by OnProfileUpdated, so the instance in profileCollection stays the
        /// one that is updated.
        /// </summary>
        private readonly ConcurrentDictionary<string, ResultProfile> profileMap = new ConcurrentDictionary<string, ResultProfile>();
        /// <summary>
        /// Changes to this collection reach SelectedProfileCollection_Changed through the
        /// subscription made in the constructor, which copies them into selectedProfileHash.
        /// </summary>
        private readonly ObservableCollection<ResultProfile> selectedProfileCollection = new ThreadSafeCollection<ResultProfile>(ViewModel.CurrentDispatcher);
        /// <summary>
        /// Names already handed out for requesting or auto-selection. HashSet.Add returning false
        /// is the "seen before" test, and no code here removes names, so each name is requested at
        /// most once per view model.
        /// </summary>
        private readonly HashSet<string> requestedProfileHash = new HashSet<string>();
        /// <summary>
        /// Names of the selected profiles. Every access locks on the set itself, and readers copy
        /// it with ToList under the lock before iterating.
        /// </summary>
        protected readonly HashSet<string> selectedProfileHash = new HashSet<string>();
        /// <summary>
        /// Selected profiles whose rows are already in profileDetailCollection. A name is added
        /// when its rows are created and removed when it is deselected or the selection is reset.
        /// </summary>
        private readonly ConcurrentDictionary<string, ResultProfile> activeProfileDetailMap = new ConcurrentDictionary<string, ResultProfile>();
        /// <summary>
        /// Starts with None so the "no filter" choice exists before any equipment types are known.
        /// UpdateProfileDetailFilter never removes None, because its set of distinct types always
        /// contains it.
        /// </summary>
        private readonly ObservableCollection<EquipmentDataType> equipmentFilterCollection = new ObservableCollection<EquipmentDataType>() { EquipmentDataType.None };
        /// <summary>
        /// One ProfileRowViewModel per index of each active profile. Access from several threads is
        /// guarded by locking on the collection itself.
        /// </summary>
        private readonly ObservableCollection<ProfileRowViewModel> profileDetailCollection = new ObservableCollection<ProfileRowViewModel>();

        private readonly IProfileResultSource resultSource;
        /// <summary>
        /// Profiles delivered through OnProfilesUpdated. TryAdd keeps the first instance per name.
        /// Detail rows and chart series are built only from profiles found here, so a selected
        /// profile shows nothing until it arrives.
        /// </summary>
        private readonly ConcurrentDictionary<string, ResultProfile> loadedProfileMap = new ConcurrentDictionary<string, ResultProfile>();
        /// <summary>
        /// Selected profiles that still need data are pushed here. The constructor buffers them and
        /// passes each batch to OnProfilesRequested.
        /// </summary>
        private readonly Subject<ResultProfile> profileRequestSubject = new Subject<ResultProfile>();

        /// <summary>
        /// Known variables by key. A successful TryAdd marks the first sighting of a key, so each
        /// grid column is created only once.
        /// </summary>
        protected readonly ConcurrentDictionary<string, ResultVariableInfo> ProfileVariableMap = new ConcurrentDictionary<string, ResultVariableInfo>();
        /// <summary>
        /// Selected, loaded profiles that currently have series in the chart. RefreshChart keeps it
        /// in step with selectedProfileHash.
        /// </summary>
        protected readonly ConcurrentDictionary<string, ResultProfile> ActiveProfileChartMap = new ConcurrentDictionary<string, ResultProfile>();

        /// <summary>
        /// These keys, together with "OV_Total_Distance" and "OV_Measured_Depth", pick the axis
        /// parameters in RefreshChart.
        /// </summary>
        protected const string PressureVariableKey = "OV_Pressure";
        protected const string TemperatureVariableKey = "OV_Temperature";
        protected const string ElevationVariableKey = "OV_Elevation";

        private readonly ISettingsService settingsService;
        private readonly string title;
        private readonly string taskName;
        private readonly ProfileTypes profileType;
        private readonly ISubscription _selectedProfilesChangedSubscription;
        /// <summary>
        /// Null until the first UpdateProfileDetailOffsets run, which replaces it with a fresh
        /// instance on every run.
        /// </summary>
        private ProfileConcatenation profileConcatenation;
        #endregion

        /// <summary>
        /// When a derived class returns false, ResultStream_NodesUpdated ignores every node event.
        /// </summary>
        protected virtual bool CanLoadNodeResults => true;

        public ProfileResultsViewModel(TaskExecution task, IProfileResultSource resultSource, string taskName, string title, ProfileTypes profileType, bool selectAllProfiles = false)
            : this(task, resultSource, taskName, title, profileType, ServiceDirectory.GetService<ISettingsService>(), selectAllProfiles)
        {
        }

        /// <summary>
        /// settingsService must not be null, or ArgumentNullException is thrown. resultSource may
        /// be null, in which case no stream handlers are attached.
        /// </summary>
        private ProfileResultsViewModel(TaskExecution task, IProfileResultSource resultSource, string taskName, string title, ProfileTypes profileType, ISettingsService settingsService, bool selectAllProfiles = false)
            : base(task)
        {
            // With this true, OnProfilesUpdated selects the profiles it has just marked as
            // requested.
            SelectProfilesAutomatically = true;
            SelectAllProfilesByDefault = selectAllProfiles;
            this.settingsService = settingsService ?? throw new ArgumentNullException("settingsService");
            this.resultSource = resultSource;
            this.taskName = taskName;
            this.title = title;
            this.profileType = profileType;

            if (resultSource != null)
            {
                // The handlers are attached inside the using block, before the token returned by
                // GetStream is disposed. The stream itself is registered as content of this view
                // model.
                using (resultSource.GetStream(out var resultStream))
                {
                    RegisterContent(resultStream);
                    resultStream.ProfilesAdded += ResultStream_ProfilesAdded;
                    resultStream.ProfilesUpdated += ResultStream_ProfilesUpdated;
                    resultStream.ProfileVariablesAdded += ResultStream_ProfileVariablesAdded;
                    resultStream.NodesUpdated += ResultStream_NodesUpdated;
                }
            }

            // Buffer emits a list every 100 ms, including empty lists, which OnProfilesRequested
            // discards. Profiles selected within one window are therefore requested together.
            RegisterContent(profileRequestSubject.Buffer(TimeSpan.FromMilliseconds(100)).Subscribe(OnProfilesRequested));

            // The handle is kept so that SuspendProfileSelectionChanged can pause this
            // subscription.
            _selectedProfilesChangedSubscription = RegisterSubscription(new CollectionChangedSubscription(
              selectedProfileCollection,
              SelectedProfileCollection_Changed,
              false));
        }

        /// <summary>
        /// Concatenates the three values as strings. For example, taskName "T1",
        /// ProfileTypes.Branch and a data source task "Run" give "T1BranchRun".
        /// </summary>
        public override string Id => string.Concat(taskName, profileType, DataSource.TaskName);

        /// <summary>
        /// The summary column and the Name column capture this text when they are built.
        /// </summary>
        public virtual string ProfileHeaderDisplayName => profileType == ProfileTypes.Case ? CoreStrings.Case : CoreStrings.Branch;

        public ChartAreaDefinition ChartDefinition { get; private set; }

        /// <summary>
        /// Becomes false only when the source has finished loading, no detail update or chart
        /// refresh is pending, and both active maps hold exactly the selected names. For example,
        /// with two names selected and only one of them in activeProfileDetailMap, it stays true.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                // The lock keeps selectedProfileHash from changing between the count checks and
                // the SetEquals checks.
                lock (selectedProfileHash)
                {
                    return !(!resultSource.IsLoading
                        && updateProfileDetailCount <= 0
                        && !ChartIsInitialized
                        && ActiveProfileChartMap.Count == selectedProfileHash.Count
                        && activeProfileDetailMap.Count == selectedProfileHash.Count
                        && selectedProfileHash.SetEquals(ActiveProfileChartMap.Values.Select(x => x.Name))
                        && selectedProfileHash.SetEquals(activeProfileDetailMap.Values.Select(x => x.Name)));
                }
            }
        }

        private int suspendUpdateProfileDetailCount;
        private int updateProfileDetailCount;
        private int chartRefreshCount;
        /// <summary>
        /// True whenever chartRefreshCount is above zero, which lasts from the increment in
        /// BeginRefreshChart until RefreshChart sets the counter back to zero.
        /// </summary>
        public bool ChartIsInitialized => chartRefreshCount > 0;

        private bool _isChartBusy;
        public bool IsChartBusy
        {
            get { return _isChartBusy; }
            // Also raises IsLoadingProfileResults, because the base version of that property is
            // derived from this one.
            set
            {
                _isChartBusy = value;
                OnPropertyChanged("IsChartBusy");

                OnPropertyChanged("IsLoadingProfileResults");
            }
        }

        public virtual bool IsLoadingProfileResults => IsChartBusy;

        public bool ShowPlotBar { get; set; }
        public bool ChartLegendHasCheckBoxes { get; set; }
        #region Profile

        private ListCollectionView profileCollectionView;
        /// <summary>
        /// The view is created on first read, and ResultProfileComparer sorts the view only;
        /// profileCollection keeps its insertion order.
        /// </summary>
        public ListCollectionView Profiles
        {
            get
            {
                if (profileCollectionView == null)
                {
                    profileCollectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(profileCollection);
                    profileCollectionView.CustomSort = new ResultProfileComparer();
                }

                return profileCollectionView;
            }
        }

        public ObservableCollection<EquipmentDataType> EquipmentFilters => equipmentFilterCollection;

        private IEnumerable<GridColumnViewModel> _profileDetailColumns;
        public IEnumerable<GridColumnViewModel> ProfileDetailColumns
        {
            get { return _profileDetailColumns; }
            set { _profileDetailColumns = value; OnPropertyChanged("ProfileDetailColumns"); }
        }

        private GridColumnViewModel[] profileSummaryColumnCollection;
        /// <summary>
        /// Built on first read. The header is taken from ProfileHeaderDisplayName at that moment
        /// and is not refreshed afterwards.
        /// </summary>
        public IEnumerable<GridColumnViewModel> ProfileSummaryColumns => profileSummaryColumnCollection ?? (profileSummaryColumnCollection = new[]
        {
            new GridColumnViewModel(new ResultVariableInfo("DisplayName", string.Empty, ProfileHeaderDisplayName, string.Empty, string.Empty, false), true)
        });

        private ListCollectionView profileDetailCollectionView;
        /// <summary>
        /// The default view is obtained under the same lock that guards the collection's changes,
        /// and the equipment filter is attached once.
        /// </summary>
        public ListCollectionView ProfileDetailData
        {
            get
            {
                if (profileDetailCollectionView == null)
                {
                    lock (profileDetailCollection)
                    {
                        profileDetailCollectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(profileDetailCollection);
                    }

                    profileDetailCollectionView.Filter = ProfileDetailFilter;
                }

                return profileDetailCollectionView;
            }
        }

        /// <summary>
        /// None lets every row through. Otherwise the row's "BranchEquipmentTypes" value at its
        /// index is compared with the enum's integer value; for example, a filter whose value is 3
        /// keeps rows holding 3.0.
        /// </summary>
        private bool ProfileDetailFilter(object obj)
        {
            if (selectedEquipmentFilter == EquipmentDataType.None)
            {
                return true;
            }

            var profileDetail = (ProfileRowViewModel)obj;
            var branchEquipmentTypes = (double)profileDetail.Profile["BranchEquipmentTypes"].GetValue(profileDetail.Index);
            return DataHelper.AlmostEqual(branchEquipmentTypes, (int)selectedEquipmentFilter);
        }

        private EquipmentDataType selectedEquipmentFilter;
        public EquipmentDataType SelectedEquipmentFilter
        {
            get { return selectedEquipmentFilter; }
            // Refreshes the view so that ProfileDetailFilter is run again. The view may not exist
            // yet, hence the null check.
            set
            {
                selectedEquipmentFilter = value;
                OnPropertyChanged("SelectedEquipmentFilter");
                profileDetailCollectionView?.Refresh();
            }
        }

        public bool SelectProfilesAutomatically { get; set; }

        public bool SelectAllProfilesByDefault { get; set; }

        public ObservableCollection<ResultProfile> SelectedProfiles => selectedProfileCollection;

        public override string Title => title;
        public ProfileTypes ProfileType => profileType;

        #endregion Profile

        #region Profile Detail

        internal ConcurrentDictionary<string, ConcurrentDictionary<string, ResultNode>> NodeMap => nodeMap;

        protected virtual void AddSpecialSeries()
        {
        }

        /// <summary>
        /// Lets derived classes change SelectedProfiles while the subscription that drives
        /// SelectedProfileCollection_Changed is suspended, until the returned token is disposed.
        /// </summary>
        protected IDisposable SuspendProfileSelectionChanged()
        {
            return _selectedProfilesChangedSubscription.Suspend();
        }

        /// <summary>
        /// Default profile variables are added first with true, then new event variables with
        /// false. "BranchEquipmentDroids" is recorded in ProfileVariableMap but gets no column.
        /// Keys already known add nothing.
        /// </summary>
        protected virtual void LoadProfileVariables(List<GridColumnViewModel> columnsToShow, VariablesAddedEventArgs e)
        {
            foreach (var defaultVariable in ResultMapping.DefaultProfileVarMap.Values)
            {
                if (ProfileVariableMap.TryAdd(defaultVariable.VariableResourceKey, defaultVariable))
                {
                    columnsToShow.Add(new GridColumnViewModel(defaultVariable, true));
                }
            }

            foreach (var variable in e.Variables)
            {
                if (ProfileVariableMap.TryAdd(variable.Key, variable.Value) && variable.Value.VariableResourceKey != "BranchEquipmentDroids")
                {
                    columnsToShow.Add(new GridColumnViewModel(variable.Value, false));
                }
            }
        }

        protected virtual void InitializeChart()
        {
        }

        /// <summary>
        /// Spot-report profiles are always rejected. As a side effect, each one is added once,
        /// matched by Key, to spotReportProfileCollection.
        /// </summary>
        protected virtual bool IsProfileValid(ResultProfile profile)
        {
            if (!profile.IsSpotReportProfile)
            {
                return true;
            }

            if (spotReportProfileCollection.All(p => p.Key != profile.Key))
            {
                spotReportProfileCollection.Add(profile);
            }

            return false;
        }
        #endregion Profile Detail

        #region Event Handlers
        private void ResultStream_ProfilesAdded(object sender, ProfilesAddedEventArgs e)
        {
            var profiles = e.Profiles.Select(kvp => kvp.Value).ToList();
            OnProfilesAdded(profiles);
        }

        /// <summary>
        /// Valid profiles go into profileMap and get a node dictionary but are not put into
        /// loadedProfileMap here, so they get no detail rows or series until an update delivers
        /// them.
        /// </summary>
        protected void OnProfilesAdded(List<ResultProfile> profiles)
        {
            var addedProfiles = new List<ResultProfile>();

            foreach (var addedProfile in profiles)
            {
                var addedProfileCapture = addedProfile;
                if (IsProfileValid(addedProfileCapture))
                {
                    addedProfiles.Add(addedProfileCapture);

                    // Keyed by Name, as in OnProfilesUpdated, so both paths find the same entry.
                    profileMap.AddOrUpdate(addedProfileCapture.Name,
                        x => OnProfileAdded(addedProfileCapture),
                        (x, y) => OnProfileUpdated(y, addedProfileCapture));

                    nodeMap.GetOrAdd(
                      addedProfileCapture.Name,
                      x => new ConcurrentDictionary<string, ResultNode>());

                    // Adding to SelectedProfiles raises the selection handler, which records the
                    // name and requests the profile's data.
                    if (SelectAllProfilesByDefault)
                    {
                        if (!SelectedProfiles.Contains(addedProfileCapture))
                        {
                            SelectedProfiles.Add(addedProfileCapture);
                        }
                    }
                }
            }

            // The hook receives only the profiles that passed IsProfileValid, in arrival order.
            ProfileResultsAddedAction(addedProfiles);
        }

        protected virtual void ProfileResultsAddedAction(System.Collections.Generic.IEnumerable<ResultProfile> resultProfiles)
        {
        }

        private void ResultStream_ProfilesUpdated(object sender, ProfilesAddedEventArgs e)
        {
            IEnumerable<ResultProfile> profiles = e.Profiles.Select(kvp => kvp.Value);
            OnProfilesUpdated(profiles, () => { });
        }

        /// <summary>
        /// finishedAction is called once the update that is started or joined here completes. It is
        /// called at once if the call is absorbed by suspension or coalescing.
        /// </summary>
        protected void OnProfilesUpdated(IEnumerable<ResultProfile> profiles, Action finishedAction)
        {
            foreach (var updatedProfile in profiles)
            {
                var updatedProfileCapture = updatedProfile;
                if (IsProfileValid(updatedProfileCapture))
                {
                    profileMap.AddOrUpdate(updatedProfileCapture.Name,
                        x => OnProfileAdded(updatedProfileCapture),
                        (x, y) => OnProfileUpdated(y, updatedProfileCapture));

                    nodeMap.GetOrAdd(
                        updatedProfileCapture.Name,
                        x => new ConcurrentDictionary<string, ResultNode>());

                    // Keeps the first instance per name. Later data for that name reaches the
                    // stored instance through the merge in profileMap.
                    loadedProfileMap.TryAdd(updatedProfileCapture.Name, updatedProfileCapture);
                }
            }

            List<ResultProfile> requestedprofiles = null;
            int maxAutoSelectProfilesCount;
            // Uses the "MaxAutoSelectedProfileResults" setting, or 20 when the setting is absent.
            maxAutoSelectProfilesCount = settingsService.GetValueOrDefault<int>("MaxAutoSelectedProfileResults", 20);
            // With the default of 20 and 20 profiles already selected, nothing is requested or
            // auto-selected, and requestedprofiles stays null.
            if (selectedProfileCollection.Count < maxAutoSelectProfilesCount) //no need to request data more than the MaxAutoSelectedProfileResults because not auto selecting all
            {
                lock (requestedProfileHash)
                {
                    // Add also marks each name as requested, even when SelectProfilesAutomatically
                    // is false and the profile is never selected.
                    requestedprofiles = (from profile in profiles
                                         where !profile.IsSpotReportProfile
                                         where requestedProfileHash.Add(profile.Name)
                                         select profile).ToList();
                }
            }

            // Each SelectedProfiles.Add raises the selection handler. Those names are already in
            // requestedProfileHash, so the handler sends no request and calls
            // BeginUpdateProfileDetail, which returns early while suspended. Disposing the token
            // then starts one update.
            using (SuspendUpdateProfileDetail(finishedAction))
            {
                if (requestedprofiles != null && SelectProfilesAutomatically)
                {
                    requestedprofiles.ForEach(x => SelectedProfiles.Add(x));
                }
            }
        }

        /// <summary>
        /// Called only for names not yet in profileMap, so each name is added to profileCollection
        /// once.
        /// </summary>
        protected virtual ResultProfile OnProfileAdded(ResultProfile profile)
        {
            profileCollection.Add(profile);
            return profile;
        }

        /// <summary>
        /// The stored instance is returned so that it stays in profileMap. Merging is skipped when
        /// the same instance is delivered again.
        /// </summary>
        private ResultProfile OnProfileUpdated(ResultProfile originalProfile, ResultProfile updatedProfile)
        {
            if (!ReferenceEquals(originalProfile, updatedProfile))
            {
                originalProfile.MergeWith(updatedProfile);
            }

            return originalProfile;
        }

        /// <summary>
        /// The Name column is added only on the first call. ProfileDetailColumns is then set to the
        /// columns whose keys first appeared in this call.
        /// </summary>
        protected void ResultStream_ProfileVariablesAdded(object sender, VariablesAddedEventArgs e)
        {
            var nameVariableInfo = new ResultVariableInfo("Name", "Name", ProfileHeaderDisplayName, ProfileHeaderDisplayName, string.Empty, true, "BranchOrCaseNames");

            var columnsToShow = new List<GridColumnViewModel>();
            if (ProfileVariableMap.TryAdd(nameVariableInfo.VariableResourceKey, nameVariableInfo))
            {
                columnsToShow.Add(new GridColumnViewModel(nameVariableInfo, true));
            }

            LoadProfileVariables(columnsToShow, e);
            ProfileDetailColumns = columnsToShow;
        }

        private void ResultStream_NodesUpdated(object sender, NodesAddedEventArgs e)
        {
            if (!CanLoadNodeResults)
            {
                return;
            }

            var nodes = e.Nodes;
            UpdateNodes(nodes);
        }

        /// <summary>
        /// For each node key the first node received is kept. Every existing row then looks up its
        /// node again, so rows built before their nodes arrived are filled in.
        /// </summary>
        protected void UpdateNodes(IEnumerable<ResultNode> nodes)
        {
            foreach (var node in nodes)
            {
                var nodes2 = nodeMap.GetOrAdd(
                  node.ProfileKey,
                  x => new ConcurrentDictionary<string, ResultNode>());

                nodes2.TryAdd(
                  node.NodeKey,
                  node);
            }

            lock (profileDetailCollection)
            {
                foreach (var profileDetail in profileDetailCollection)
                {
                    profileDetail.UpdateResultNode(GetNodeResult(profileDetail.Profile, profileDetail.Index));
                }
            }

            OnNodesUpdated(nodes);
        }

        /// <summary>
        /// The view refresh is queued at background priority instead of running on the caller's
        /// thread.
        /// </summary>
        protected virtual void OnNodesUpdated(IEnumerable<ResultNode> nodes)
        {
            BeginInvoke(() =>
            {
                profileDetailCollectionView?.Refresh();
            }, System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// Coalesces requests: only the call that raises chartRefreshCount from 0 to 1 schedules
        /// RefreshChart. Later calls only increment the counter, which makes the running refresh
        /// repeat once. Their finishedAction is not called.
        /// </summary>
        protected virtual void BeginRefreshChart(Action finishedAction)
        {
            if (IsDisposed)
            {
                return;
            }

            if (Interlocked.Increment(ref chartRefreshCount) == 1)
            {
                IsChartBusy = true;
                if (IsDisposed)
                {
                    return;
                }

                BeginInvoke(() => RefreshChart(finishedAction), System.Windows.Threading.DispatcherPriority.Background);
            }
        }
        protected virtual bool IsYAxisInverted => resultSource.IsYAxisInverted;
        protected virtual DefaultProfilePlot PlotType => resultSource.PlotType;

        /// <summary>
        /// Builds the chart on the first run that finds ProfileDetailColumns set, then syncs
        /// ActiveProfileChartMap with the selected names and repaints only when that map changed.
        /// </summary>
        private void RefreshChart(Action finishedAction)
        {
            if (ChartDefinition == null)
            {
                // For example, taskName "T1" and data source task "Run" give the title "T1 : Run".
                var chartTitle = DataSource == null ? taskName : string.Join(" : ", taskName, DataSource.TaskName);
                if (ProfileDetailColumns != null)
                {
                    // Each detail column becomes a chart parameter keyed by its variable resource
                    // key.
                    var profileDetailParameters = ProfileDetailColumns.Select(x => new Parameter(x.VariableInfo.VariableResourceKey, x.VariableInfo.UnitMeasurement, x.VariableInfo.VariableResourceKey, false));
                    // OnParameterAdded is passed as the callback that adds one series per active
                    // profile for a parameter.
                    ChartDefinition = RegisterContent(new ChartAreaDefinition(chartTitle, profileDetailParameters, OnParameterAdded, true) { CanShowPlotBar = ShowPlotBar, LegendHasCheckBoxes = ChartLegendHasCheckBoxes });

                    InitializeChart();

                    if (IsYAxisInverted)
                    {
                        ChartDefinition.SecondaryAxis.IsInverted = true;
                    }

                    // Plot types not listed here leave both axes as ChartAreaDefinition set them.
                    switch (PlotType)
                    {
                        case DefaultProfilePlot.Front:
                        case DefaultProfilePlot.Back:
                            ChartDefinition.PrimaryAxis.PrimaryParameter = ChartDefinition.FindParameter("OV_Total_Distance");
                            ChartDefinition.SecondaryAxis.PrimaryParameter = ChartDefinition.FindParameter(PressureVariableKey);
                            break;
                        case DefaultProfilePlot.FrontPressure:
                            ChartDefinition.PrimaryAxis.PrimaryParameter = ChartDefinition.FindParameter(PressureVariableKey);
                            ChartDefinition.SecondaryAxis.PrimaryParameter = ChartDefinition.FindParameter(ElevationVariableKey);
                            break;
                        case DefaultProfilePlot.FrontTemperature:
                            ChartDefinition.PrimaryAxis.PrimaryParameter = ChartDefinition.FindParameter(TemperatureVariableKey);
                            ChartDefinition.SecondaryAxis.PrimaryParameter = ChartDefinition.FindParameter(ElevationVariableKey);
                            break;
                        case DefaultProfilePlot.FrontTemperatureMeasuredDepth:
                            ChartDefinition.PrimaryAxis.PrimaryParameter = ChartDefinition.FindParameter("OV_Total_Distance");
                            ChartDefinition.SecondaryAxis.PrimaryParameter = ChartDefinition.FindParameter(TemperatureVariableKey);
                            break;
                        case DefaultProfilePlot.MeasuredDepthPressure:
                            ChartDefinition.PrimaryAxis.PrimaryParameter = ChartDefinition.FindParameter(PressureVariableKey);
                            ChartDefinition.SecondaryAxis.PrimaryParameter = ChartDefinition.FindParameter("OV_Measured_Depth");
                            break;
                    }
                }

                // Raised even when no chart could be built yet, and a later run tries again
                // because ChartDefinition is still null.
                OnPropertyChanged("ChartDefinition");  // Allows the view to be aware of the new ChartDefinition
            }

            // Resets the counter to 1, so any BeginRefreshChart call during this run pushes it
            // above 1 and is noticed at the end.
            Interlocked.Exchange(ref chartRefreshCount, 1);
            var refreshRequired = false;
            List<string> profileHash;
            lock (selectedProfileHash)
            {
                profileHash = selectedProfileHash.ToList();
            }

            // Adds selected profiles that have loaded but are not charted yet. Selected names not
            // yet in loadedProfileMap are skipped until a later run.
            foreach (var profileOid in profileHash.Where(x => !ActiveProfileChartMap.ContainsKey(x)))
            {
                if (loadedProfileMap.TryGetValue(profileOid, out var profile))
                {
                    if (ActiveProfileChartMap.TryAdd(profileOid, profile))
                    {
                        refreshRequired = true;
                    }
                }
            }

            // Removes profiles that are no longer selected. After a selection reset this empties
            // the map.
            foreach (var profileOid in ActiveProfileChartMap.Keys.Except(profileHash))
            {
                if (ActiveProfileChartMap.TryRemove(profileOid, out _))
                {
                    refreshRequired = true;
                }
            }

            if (refreshRequired)
            {
                // Without a chart the run ends without calling AddSpecialSeries or
                // OnChartRefreshed, but the counter still goes through the same rerun check.
                if (ChartDefinition == null)
                {
                    IsChartBusy = false;
                    finishedAction?.Invoke();
                    // If the counter is still 1, it becomes 0 and the run ends. If, say, two
                    // requests arrived meanwhile and it is 3, the exchange fails and another run
                    // is queued, which resets it to 1.
                    if (Interlocked.CompareExchange(ref chartRefreshCount, 0, 1) != 1)
                    {
                        BeginInvoke(() => RefreshChart(finishedAction), System.Windows.Threading.DispatcherPriority.Background);
                    }

                    return;
                }

                ChartDefinition.Refresh(false);
            }

            IsChartBusy = false;
            finishedAction?.Invoke();

            AddSpecialSeries();
            OnChartRefreshed();

            if (Interlocked.CompareExchange(ref chartRefreshCount, 0, 1) != 1)
            {
                BeginInvoke(() => RefreshChart(finishedAction), System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        protected virtual void OnChartRefreshed()
        {
        }

        protected virtual void OnParameterAdded(ChartAreaDefinition chart, Parameter parameter)
        {
            if (!IsParameterAllowed(parameter))
            {
                return;
            }

            // Series are added in ResultProfileComparer order, the same order used to sort the
            // Profiles view.
            foreach (var resultProfile in ActiveProfileChartMap.Values.OrderBy(profile => profile, new ResultProfileComparer()))
            {
                AddCurveSeries(chart, parameter, resultProfile);
            }
        }

        protected virtual bool IsParameterAllowed(Parameter parameter)
        {
            return true;
        }

        /// <summary>
        /// Total distance gets the branch offset added when concatenation is set up. For example,
        /// an offset of 1200 turns distances 0 and 50 into 1200 and 1250, while a NaN offset leaves
        /// the values unchanged.
        /// </summary>
        private void AddCurveSeries(ChartAreaDefinition area, Parameter parameter, ResultProfile profile)
        {
            var variableValues = new NumericParameterData(parameter);
            if (isProfileConcatenationInitialized(profile) && parameter.EngineKey == "OV_Total_Distance")
            {
                var totalDistanceOffset = GetOffset(profile);
                if (!double.IsNaN(totalDistanceOffset))
                {
                    // OfType<double> keeps only double entries, so values of other types are left
                    // out of the series.
                    variableValues.AddRange(((IEnumerable)profile[parameter.EngineKey]).OfType<double>().Select(x => x + totalDistanceOffset));
                }
                else
                {
                    variableValues.AddRange(((IEnumerable)profile[parameter.EngineKey]).OfType<double>());
                }
            }
            else
            {
                variableValues.AddRange(((IEnumerable)profile[parameter.EngineKey]).OfType<double>());
            }

            // Series are named by profile name, one per profile per parameter.
            area.AddSeries(profile.Name, variableValues, IsPointVisible(profile), SpecifySeriesStyleType(profile), SeriesSortOrder.None);
        }

        protected virtual bool IsPointVisible(ResultProfile profile)
        {
            return true;
        }

        protected virtual SeriesStyleType SpecifySeriesStyleType(ResultProfile profile)
        {
            return SeriesStyleType.Default;
        }

        /// <summary>
        /// Suspensions nest through a counter, and only the disposal that brings it back to zero
        /// starts a detail update with this finishedAction.
        /// </summary>
        private IDisposable SuspendUpdateProfileDetail(Action finishedAction)
        {
            Action disposingAction = () =>
            {
                if (Interlocked.Decrement(ref suspendUpdateProfileDetailCount) == 0)
                {
                    BeginUpdateProfileDetail(finishedAction);
                }
            };

            Interlocked.Increment(ref suspendUpdateProfileDetailCount);
            return new DisposableToken(disposingAction);
        }

        /// <summary>
        /// Every path that does not schedule UpdateProfileDetail calls finishedAction at once, so
        /// callers are never left waiting on a coalesced or suspended request.
        /// </summary>
        protected void BeginUpdateProfileDetail(Action finishedAction)
        {
            if (suspendUpdateProfileDetailCount > 0)
            {
                finishedAction?.Invoke();
                return;
            }

            // Uses the same coalescing as BeginRefreshChart: only the move from 0 to 1 queues the
            // work, and later increments make the running update repeat once.
            if (Interlocked.Increment(ref updateProfileDetailCount) == 1)
            {
                BeginInvoke(() => UpdateProfileDetail(finishedAction), System.Windows.Threading.DispatcherPriority.Background);
            }
            else
            {
                finishedAction?.Invoke();
            }
        }

        /// <summary>
        /// Returns null when the row has no node key, when the name has no node dictionary, or when
        /// that node has not arrived yet.
        /// </summary>
        protected ResultNode GetNodeResult(ResultProfile profile, int index)
        {
            string nodeOid = GetNodeKeyFromResultProfile(profile, index);
            if (nodeOid == null)
            {
                return null;
            }

            if (nodeMap.TryGetValue(profile.Name, out var nodeDictionary))
            {
                if (nodeDictionary.TryGetValue(nodeOid, out var node))
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads the string in "BranchEquipmentDroids" at the given index, and returns null when it
        /// is missing or null.
        /// </summary>
        protected virtual string GetNodeKeyFromResultProfile(ResultProfile profile, int index)
        {
            if (profile.TryGetValueAt("BranchEquipmentDroids", index, out string nodeOid))
            {
                if (nodeOid != null)
                {
                    return nodeOid;
                }
            }

            return null;
        }

        /// <summary>
        /// Distance offsets are computed only for branch profiles, unless a derived class overrides
        /// this.
        /// </summary>
        protected virtual bool CanUpdateProfileDetailOffsets => profileType == ProfileTypes.Branch;

        /// <summary>
        /// The order matters: rows are created first, so offsets and equipment filters see the new
        /// rows, and the chart refresh comes last.
        /// </summary>
        private void UpdateProfileDetail(Action finishedAction)
        {
            Interlocked.Exchange(ref updateProfileDetailCount, 1);
            UpdateProfileDetailCollection();

            if (CanUpdateProfileDetailOffsets)
            {
                UpdateProfileDetailOffsets();
            }

            UpdateProfileDetailFilter();

            BeginRefreshChart(finishedAction);

            // Same rerun check as in RefreshChart: requests made during this run queue exactly one
            // more run.
            if (Interlocked.CompareExchange(ref updateProfileDetailCount, 0, 1) != 1)
            {
                BeginInvoke(() => UpdateProfileDetail(finishedAction), System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Creates rows for selected, loaded profiles that do not have them yet. Spot-report
        /// profiles are skipped without being marked active.
        /// </summary>
        private void UpdateProfileDetailCollection()
        {
            var profileDetailChanged = false;
            List<string> profileHash;
            lock (selectedProfileHash)
            {
                profileHash = selectedProfileHash.ToList();
            }

            foreach (var profileOid in profileHash.Where(x => !activeProfileDetailMap.ContainsKey(x)))
            {
                if (loadedProfileMap.TryGetValue(profileOid, out var profile))
                {
                    if (profile.IsSpotReportProfile)
                    {
                        continue;
                    }

                    if (activeProfileDetailMap.TryAdd(profileOid, profile))
                    {
                        lock (profileDetailCollection)
                        {
                            // The code below adds one profile
                            foreach (
                              var profileDetail in Enumerable.Range(0, profile.Length).Select(
                                y => RegisterContent(
                                  new ProfileRowViewModel(
                                    profile,
                                    y,
                                    GetNodeResult(profile, y),
                                    ((DomainObjectBase)DataSource).DataSource))))
                            {
                                profileDetailChanged = true;
                                profileDetailCollection.Add(profileDetail);
                            }
                        }
                    }
                }
            }

            // Alternating-row marking is applied once after all additions instead of once per row.
            if (profileDetailChanged)
            {
                lock (profileDetailCollection)
                {
                    profileDetailCollection.SetInterlacedRow();
                }
            }
        }

        /// <summary>
        /// The concatenation is rebuilt from scratch on each run. Only active profiles with a
        /// Topology are added, but every row is assigned the offset GetOffset returns for its
        /// profile.
        /// </summary>
        private void UpdateProfileDetailOffsets()
        {
            InitializeProfileConcatenation();
            foreach (var profileDetail in activeProfileDetailMap)
            {
                if (profileDetail.Value.Topology != null)
                    AddBranch(profileDetail);
            }

            CalculateOffsets();

            foreach (var profileDetail in profileDetailCollection)
            {
                profileDetail.TotalDistanceOffset = GetOffset(profileDetail.Profile);
            }

            profileDetailCollectionView?.Refresh();
        }
        /// <summary>
        /// Replaced on each offset update, so offsets from earlier selections do not carry over.
        /// </summary>
        protected virtual void InitializeProfileConcatenation()
        {
            profileConcatenation = new ProfileConcatenation();
        }

        /// <summary>
        /// The base version ignores the profile and only checks that a concatenation exists.
        /// </summary>
        protected virtual bool isProfileConcatenationInitialized(ResultProfile resultProfile)
        {
            return profileConcatenation != null;
        }

        protected virtual void AddBranch(KeyValuePair<string, ResultProfile> kvp)
        {
            profileConcatenation.AddBranch(kvp);
        }

        protected virtual void CalculateOffsets()
        {
            profileConcatenation.CalculateOffsets();
        }
        /// <summary>
        /// Looks up the offset by profile name. AddCurveSeries treats a NaN result as "no offset".
        /// </summary>
        protected virtual double GetOffset(ResultProfile resultProfile)
        {
            return profileConcatenation.GetOffset(resultProfile.Name);
        }

        /// <summary>
        /// Rebuilds the equipment filter list from the active profiles. For example, values 2.0,
        /// 2.0, -1.0 and 5.0 give None plus the types for 2 and 5.
        /// </summary>
        private void UpdateProfileDetailFilter()
        {
            var resetSelectedEquipmentFilter = false;
            if (ProfileVariableMap.ContainsKey("BranchEquipmentTypes"))
            {
                var distinctEquipmentTypes = new HashSet<EquipmentDataType>() { EquipmentDataType.None };
                foreach (var activeProfile in activeProfileDetailMap.Values)
                {
                    // Negative values are skipped, so they never become filter entries.
                    foreach (var equipmentType in ((IEnumerable)activeProfile["BranchEquipmentTypes"]).OfType<double>().Where(x => x >= 0))
                    {
                        // Convert.ToInt32 rounds to the nearest integer, so 2.0 becomes 2.
                        distinctEquipmentTypes.Add((EquipmentDataType)Convert.ToInt32(equipmentType));
                    }
                }

                // A snapshot of the current filters, so the collection can be changed while
                // comparing against it.
                var unusedFilters = new HashSet<EquipmentDataType>(equipmentFilterCollection);
                foreach (var itemToRemove in unusedFilters.Except(distinctEquipmentTypes).ToList())
                {
                    // Notes whether the selected filter was among those removed.
                    if (!resetSelectedEquipmentFilter && itemToRemove == selectedEquipmentFilter)
                    {
                        resetSelectedEquipmentFilter = true;
                    }

                    equipmentFilterCollection.Remove(itemToRemove);
                }

                foreach (var itemToAdd in distinctEquipmentTypes.Except(unusedFilters))
                {
                    equipmentFilterCollection.Add(itemToAdd);
                }
            }

            // The reset is made after the list is updated, so the setter refreshes the view only
            // once.
            if (resetSelectedEquipmentFilter)
            {
                SelectedEquipmentFilter = EquipmentDataType.None;
            }
        }
        #endregion Event Handlers

        /// <summary>
        /// Copies selection changes into the name sets and rows, then either requests data or
        /// schedules a detail update. Derived classes are notified last.
        /// </summary>
        private void SelectedProfileCollection_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                var profilesRemoved = new HashSet<string>(e.OldItems.OfType<ResultProfile>().Select(x => x.Name));

                // Removed rows are unregistered so they do not stay registered as content after
                // leaving the grid.
                lock (profileDetailCollection)
                {
                    foreach (var row in profileDetailCollection.Where(x => profilesRemoved.Contains(x.Profile.Name)).ToList())
                    {
                        profileDetailCollection.Remove(row);
                        UnregisterContent(row);
                    }

                    // Alternating-row marking is applied again because removing rows shifts the
                    // ones that remain.
                    profileDetailCollection.SetInterlacedRow();
                }

                lock (selectedProfileHash)
                {
                    selectedProfileHash.ExceptWith(profilesRemoved);
                }

                foreach (var profileRemoved in profilesRemoved)
                {
                    activeProfileDetailMap.TryRemove(profileRemoved, out _);
                }
            }

            List<ResultProfile> requestedProfileList = null;
            if (e.NewItems != null)
            {
                lock (selectedProfileHash)
                {
                    foreach (ResultProfile profile in e.NewItems.OfType<ResultProfile>())
                    {
                        selectedProfileHash.Add(profile.Name);
                    }
                }

                lock (requestedProfileHash)
                {
                    // Names requested before are filtered out, so reselecting a profile does not
                    // ask the source again.
                    requestedProfileList = (from profile in e.NewItems.OfType<ResultProfile>()
                                            where requestedProfileHash.Add(profile.Name)
                                            select profile).ToList();
                }
            }

            // Clears rows, selected names and the detail map. ActiveProfileChartMap is emptied on
            // the next chart refresh, because the selected names are then empty.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                lock (profileDetailCollection)
                {
                    UnregisterContentCollection(profileDetailCollection);
                    profileDetailCollection.Clear();
                }

                lock (selectedProfileHash)
                {
                    selectedProfileHash.Clear();
                }

                activeProfileDetailMap.Clear();
            }

            // When requests are sent, no detail update is started here. Otherwise a detail update
            // is scheduled with an empty completion action.
            if (requestedProfileList != null && requestedProfileList.Count > 0)
            {
                foreach (var requestedProfile in requestedProfileList)
                {
                    profileRequestSubject.OnNext(requestedProfile);
                }
            }
            else
            {
                BeginUpdateProfileDetail(() => { });
            }

            // Derived-class handling is queued at ApplicationIdle, after any background-priority
            // updates already queued.
            BeginInvoke(() => OnSelectedProfilesChanged(e), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        protected virtual void OnSelectedProfilesChanged(NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Ignores empty buffer windows. Each batch from Split(100) goes to the source with the
        /// same flag, which is true when any listed profile has a related case.
        /// </summary>
        private void OnProfilesRequested(IList<ResultProfile> requestedProfileList)
        {
            if (resultSource == null || requestedProfileList.Count == 0)
            {
                return;
            }

            var results = profileCollection.Any(r => r.HasRelatedCase);

            foreach (var batch in requestedProfileList.Split(100))
            {
                resultSource.BeginUpdateProfiles(batch, results);
            }
        }
    }
}
