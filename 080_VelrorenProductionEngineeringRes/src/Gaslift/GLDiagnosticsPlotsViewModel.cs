/*
 * Shows gas-lift diagnostics results for a task. It turns profiles, variables and node results
 * raised by a result stream into a sorted profile list, detail rows, valve parameter tables and
 * chart data. Stream handlers merge incoming profiles into name-keyed maps and create one view
 * model per new profile name. Selecting a profile asks the source to load it if it was never
 * requested. A detail pass then runs on the dispatcher at background priority: it builds the valve
 * rows once per profile, recomputes branch distance offsets and equipment filters, and refreshes
 * the chart. The pass is coalesced through two interlocked counters and needs the profile to have
 * arrived through ProfilesUpdated first.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Data;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.Extensions;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.UI.Chart;
using DurableId = Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    /// <summary>
    /// Feeds the base plot through its overrides: per-parameter numeric data, and five valve
    /// enumerators read from the selected profile's valve list.
    /// </summary>
    public class GLDiagnosticsPlotsViewModel : GasliftPlotViewModel
    {
        /// <summary>
        /// These four parameters are looked up in the diagnostics system results by the selected
        /// profile's Id on every detail pass, not taken from the profile arrays.
        /// </summary>
        private readonly Parameter totalInjectionGasRateParameter = new Parameter("OV_Total_Injection_Gas", "Gas_Flowrate", "OV_Total_Injection_Gas", false);
        private readonly Parameter simulationOptionParameter = new Parameter("OV_DIAGNOSTICS_SIMULATION_OPTION", "Dimensionless", "OV_DIAGNOSTICS_SIMULATION_OPTION", false);
        private readonly Parameter liquidFlowRateAtOutletParameter = new Parameter("OV_Stock_tank_Liquid_Flowrate_at_Outlet", "Liquid_Flowrate", "OV_Stock_tank_Liquid_Flowrate_at_Outlet", false);
        private readonly Parameter casingHeadPressureParameter = new Parameter("OV_Casing_Head_Pressure", "Pressure", "OV_Casing_Head_Pressure", false);
        /// <summary>
        /// Maps a profile name, or the ProfileKey of a node event, to node results keyed by node
        /// key. GetNodeResult and the tuning-factor lookup both read it by name.
        /// </summary>
        private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, ResultNode>> nodeMap = new ConcurrentDictionary<string, ConcurrentDictionary<string, ResultNode>>();
        /// <summary>
        /// Holds one view model per distinct profile name, created by OnProfileAdded and bound to
        /// the current dispatcher.
        /// </summary>
        private readonly global::System.Collections.ObjectModel.ObservableCollection<ResultProfileViewModel> profileCollection = new ThreadSafeCollection<ResultProfileViewModel>(ViewModel.CurrentDispatcher);
        /// <summary>
        /// Gets an entry only when at least one valve row was built for that profile view model.
        /// </summary>
        private readonly Dictionary<ResultProfileViewModel, ObservableCollection<ValveParametersViewModel>> allValveParams = new Dictionary<ResultProfileViewModel, global::System.Collections.ObjectModel.ObservableCollection<ValveParametersViewModel>>();
        /// <summary>
        /// TryAdd on this map ensures each variable key produces a grid column at most once over
        /// the life of the view model.
        /// </summary>
        protected readonly ConcurrentDictionary<string, ResultVariableInfo> ProfileVariableMap = new ConcurrentDictionary<string, ResultVariableInfo>();
        private readonly ConcurrentDictionary<string, ResultProfile> profileMap = new ConcurrentDictionary<string, ResultProfile>();
        /// <summary>
        /// Names already sent to the result source or already delivered by ProfilesUpdated, so each
        /// profile is requested at most once.
        /// </summary>
        private readonly HashSet<string> requestedProfileHash = new HashSet<string>();
        /// <summary>
        /// Names of every profile ever selected. Nothing here removes them, and IsLoading compares
        /// this set with both active maps.
        /// </summary>
        private readonly HashSet<string> selectedProfileHash = new HashSet<string>();
        /// <summary>
        /// Compared by count and by names against selectedProfileHash in IsLoading.
        /// </summary>
        protected readonly ConcurrentDictionary<string, ResultProfile> ActiveProfileChartMap = new ConcurrentDictionary<string, Engineering.Model.StandardDomain.Simulation.Results.ResultProfile>();
        /// <summary>
        /// Profiles whose detail has been built. Its TryAdd makes the valve build run once per
        /// profile name.
        /// </summary>
        private readonly ConcurrentDictionary<string, ResultProfile> activeProfileDetailMap = new ConcurrentDictionary<string, Engineering.Model.StandardDomain.Simulation.Results.ResultProfile>();
        /// <summary>
        /// NotSet is seeded here and always kept, because UpdateProfileDetailFilter always adds it
        /// to the set of types it keeps.
        /// </summary>
        private readonly ObservableCollection<EquipmentDataType> equipmentFilterCollection = new ObservableCollection<EquipmentDataType>() { EquipmentDataType.NotSet };
        private readonly global::System.Collections.ObjectModel.ObservableCollection<ProfileRowViewModel> profileDetailCollection = new ObservableCollection<ProfileRowViewModel>();
        /// <summary>
        /// Profiles delivered by ProfilesUpdated. TryAdd keeps the first instance per name; detail
        /// is not built for a profile until it appears here.
        /// </summary>
        private readonly ConcurrentDictionary<string, ResultProfile> loadedProfileMap = new ConcurrentDictionary<string, ResultProfile>();
        /// <summary>
        /// Caches the sorted view per profile view model, so the custom sort is attached only once.
        /// </summary>
        private readonly Dictionary<ResultProfileViewModel, ListCollectionView> valveParamsCollectionViews = new Dictionary<ResultProfileViewModel, global::System.Windows.Data.ListCollectionView>();
        private ResultProfileViewModel _selectedProfile;
        private readonly GLDiagnosticsSystemResultsProvider diagnosticsSystemResultsProvider;
        private bool _showTVD;
        private readonly IProfileResultSource resultSource;
        private readonly string title;
        private EquipmentDataType selectedEquipmentFilter;
        /// <summary>
        /// Above zero while a SuspendUpdateProfileDetail token is live; BeginUpdateProfileDetail
        /// does nothing during that time.
        /// </summary>
        private int suspendUpdateProfileDetailCount;
        /// <summary>
        /// Zero when idle. One means a detail pass is queued or running, and more than one means
        /// another pass was requested during it.
        /// </summary>
        private int updateProfileDetailCount;
        private ListCollectionView profileCollectionView;
        private ListCollectionView profileDetailCollectionView;
        /// <summary>
        /// Rebuilt by UpdateProfileDetailOffsets; GetDataForSelectedParameter uses it to shift
        /// total distance.
        /// </summary>
        private ProfileConcatenation profileConcatenation;
        private IEnumerable<GridColumnViewModel> _profileDetailColumns;

        /// <summary>
        /// Reports loading unless the source is idle, no detail pass or chart refresh is pending,
        /// and both active maps hold exactly the selected names. For example, with {A, B} selected
        /// and the detail map holding only A, the counts differ and this returns true.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                lock (selectedProfileHash)
                {
                    return !(
                        !resultSource.IsLoading &&
                        (updateProfileDetailCount <= 0) &&
                        (chartRefreshCount <= 0) &&
                        (ActiveProfileChartMap.Count == selectedProfileHash.Count) &&
                        (activeProfileDetailMap.Count == selectedProfileHash.Count) &&
                        selectedProfileHash.SetEquals(ActiveProfileChartMap.Values.Select(x => x.Name)) &&
                        selectedProfileHash.SetEquals(activeProfileDetailMap.Values.Select(x => x.Name)));
                }
            }
        }

        /// <summary>
        /// Returns null with no selection or no valve list. Otherwise it takes the default view of
        /// that profile's valve collection, attaches the valve comparer the first time, and caches
        /// the view.
        /// </summary>
        public ListCollectionView ValveParameters
        {
            get
            {
                if (SelectedProfile == null) return null;
                if (!allValveParams.ContainsKey(SelectedProfile)) return null;
                ListCollectionView result;
                if (valveParamsCollectionViews.TryGetValue(SelectedProfile, out result))
                {
                    return result;
                }

                var collection = allValveParams[SelectedProfile];
                result = (ListCollectionView)CollectionViewSource.GetDefaultView(collection);
                result.CustomSort = new ValveParametersViewModel.ValveParameterComparer();
                valveParamsCollectionViews[SelectedProfile] = result;
                return result;
            }
        }

        /// <summary>
        /// Created lazily on first access, with the profile comparer as custom sort, so the UI sees
        /// sorted order while profileCollection keeps insertion order.
        /// </summary>
        public ListCollectionView Profiles
        {
            get
            {
                if (ReferenceEquals(profileCollectionView, null))
                {
                    profileCollectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(profileCollection);
                    profileCollectionView.CustomSort = new ResultProfileViewModel.ResultProfileViewModelComparer();
                }
                return profileCollectionView;
            }
        }

        public ObservableCollection<EquipmentDataType> EquipmentFilters =>
            equipmentFilterCollection;

        public IEnumerable<GridColumnViewModel> ProfileDetailColumns
        {
            get => _profileDetailColumns;
            set
            {
                _profileDetailColumns = value;
                OnPropertyChanged("ProfileDetailColumns");
            }
        }

        public ListCollectionView ProfileDetailData
        {
            get
            {
                // The filter is attached once, when the view is first created, so later changes to
                // the equipment filter only need a Refresh.
                if (ReferenceEquals(profileDetailCollectionView, null))
                {
                    profileDetailCollectionView =
                        (ListCollectionView)CollectionViewSource.GetDefaultView(profileDetailCollection);
                    profileDetailCollectionView.Filter = ProfileDetailFilter;
                }
                return profileDetailCollectionView;
            }
        }

        /// <summary>
        /// NotSet passes every row. Otherwise the filter reads the row's BranchEquipmentTypes entry
        /// at its index as a double and compares it loosely with the enum's integer value; for
        /// example, 3.0 passes a filter whose value is 3.
        /// </summary>
        private bool ProfileDetailFilter(object obj)
        {
            if (selectedEquipmentFilter == EquipmentDataType.NotSet) return true;
            var vm = (ProfileRowViewModel) obj;
            var value = (double)vm.Profile["BranchEquipmentTypes"].GetValue(vm.Index);
            return DataHelper.AlmostEqual(value, (int) selectedEquipmentFilter);
        }

        public EquipmentDataType SelectedEquipmentFilter
        {
            get => selectedEquipmentFilter;
            set
            {
                selectedEquipmentFilter = value;
                OnPropertyChanged("SelectedEquipmentFilter");
                // Refresh re-runs ProfileDetailFilter on all rows. It is null-conditional because
                // the view exists only once ProfileDetailData has been read.
                profileDetailCollectionView?.Refresh();
            }
        }

        public ResultProfileViewModel SelectedProfile
        {
            get => _selectedProfile;
            set
            {
                // Earlier selections keep SelectedForPublish set here, because this setter sets
                // the flag but never clears it.
                _selectedProfile = value;
                if (CanShowTuningFactor) value.SelectedForPublish = true;
                OnPropertyChanged("SelectedProfile");
                // Runs after the SelectedProfile notification; it may request the profile or queue
                // a detail pass, which later fills ValveParameters.
                OnSelectedProfileChanged();
                OnPropertyChanged("ValveParameters");
                OnPropertyChanged("TuningFactor");
            }
        }

        public override string Title => title;

        /// <summary>
        /// Built by concatenating the task name, the profile type name and the data source's task
        /// name.
        /// </summary>
        public override string Id => taskName + profileType.ToString() + DataSource.TaskName;

        internal ConcurrentDictionary<string, ConcurrentDictionary<string, ResultNode>> NodeMap => nodeMap;

        public bool ShowTVD
        {
            get => _showTVD;
            set
            {
                _showTVD = value;
                OnPropertyChanged("ShowTVD");
            }
        }

        /// <summary>
        /// Searches in insertion order, not sorted order, and returns the first profile flagged for
        /// publish, or NaN when none is flagged.
        /// </summary>
        public double GetTuningFactor()
        {
            var profile = profileCollection.FirstOrDefault(v => v.SelectedForPublish);
            return profile != null ? profile.TuningFactor : double.NaN;
        }

        private bool IsVpc { get; set; }

        /// <summary>
        /// Scans the data source's results and takes IsVpc from the first "ValveSystemName" scalar
        /// item found. If the service, the data source or the item is missing, IsVpc keeps its
        /// previous value.
        /// </summary>
        private void GetVpcFlag()
        {
            var resultService = ServiceDirectory.GetService<IResultService>();
            if (resultService == null || DataSource == null) return;
            ICollection<Result> results = resultService.GetResults(DataSource);
            foreach (Result resultEntity in results)
            {
                var scalarDataItem =
                    resultEntity.ResultItems
                        .OfType<ScalarDataItem>()
                        .FirstOrDefault(r => r.Name == "ValveSystemName");
                if (scalarDataItem != null)
                {
                    IsVpc = scalarDataItem.BooleanValue;
                    return;
                }
            }
        }

        public GLDiagnosticsPlotsViewModel(
            TaskExecution task,
            IProfileResultSource resultSource,
            string taskName,
            string title,
            ProfileTypes profileType)
            : base(task, taskName, profileType)
        {
            this.resultSource = resultSource;
            this.title = title;
            // Runs before the valve rows are ever built; UpdateProfileDetailCollection calls it
            // again so each build uses the current flag.
            GetVpcFlag();
            diagnosticsSystemResultsProvider = RegisterContent(
                new GLDiagnosticsSystemResultsProvider(resultSource as SystemAnalysisResult));
            ShowTuningFactor = true;
            CanShowStatusColumn = true;
            NeedTopAxis = true;
            _showTVD = true;
            if (resultSource != null)
            {
                // The stream is registered as owned content, and its four events drive everything
                // else in this class.
                using (resultSource.GetStream(out var stream))
                {
                    RegisterContent(stream);
                    stream.ProfilesAdded += ResultStream_ProfilesAdded;
                    stream.ProfilesUpdated += ResultStream_ProfilesUpdated;
                    stream.ProfileVariablesAdded += ResultStream_ProfileVariablesAdded;
                    stream.NodesUpdated += ResultStream_NodesUpdated;
                }
            }
        }

        /// <summary>
        /// Columns from the default map come first and are marked true; variables from the event
        /// are marked false. BranchEquipmentDroids is still recorded in the map, because
        /// GetNodeResult reads it, but it gets no column. Keys already in the map add nothing.
        /// </summary>
        protected virtual void LoadProfileVariables(List<GridColumnViewModel> columnsToShow, VariablesAddedEventArgs e)
        {
            foreach (var mapVar in ResultMapping.DefaultProfileVarMap.Values)
            {
                if (ProfileVariableMap.TryAdd(mapVar.VariableResourceKey, mapVar))
                {
                    columnsToShow.Add(new GridColumnViewModel(mapVar, true));
                }
            }
            foreach (var pair in e.Variables)
            {
                if (ProfileVariableMap.TryAdd(pair.Key, pair.Value) &&
                    pair.Value.VariableResourceKey != "BranchEquipmentDroids")
                {
                    columnsToShow.Add(new GridColumnViewModel(pair.Value, false));
                }
            }
        }

        /// <summary>
        /// Spot-report profiles are skipped. A new name goes through OnProfileAdded, which creates
        /// a view model; a known name is merged into the stored profile. The last accepted profile
        /// becomes the selection, but only when nothing is selected yet, and it is matched by Name,
        /// Id and Key.
        /// </summary>
        private void ResultStream_ProfilesAdded(object sender, ProfilesAddedEventArgs e)
        {
            ResultProfile profileToSelect = null;
            foreach (KeyValuePair<string, ResultProfile> pair in e.Profiles)
            {
                var addedProfileCapture = pair.Value;
                if (addedProfileCapture.IsSpotReportProfile)
                    continue;
                profileToSelect = addedProfileCapture;
                profileMap.AddOrUpdate(
                    addedProfileCapture.Name,
                    x => OnProfileAdded(addedProfileCapture),
                    (x, y) => OnProfileUpdated(y, addedProfileCapture));
                // Creates the node bucket up front, so node events and tuning-factor lookups for
                // this name find a map.
                nodeMap.GetOrAdd(addedProfileCapture.Name, x => new ConcurrentDictionary<string, ResultNode>());
            }
            var viewModelToSelect = SelectedProfile != null || profileToSelect == null
                ? null
                : profileCollection.FirstOrDefault(
                    v =>
                        (v.Profile.Name == profileToSelect.Name) && 
                        (v.Profile.Id == profileToSelect.Id) &&
                        (v.Profile.Key == profileToSelect.Key));
            if (viewModelToSelect != null)
                SelectedProfile = viewModelToSelect;
        }

        /// <summary>
        /// Merges profiles the same way ProfilesAdded does and records them as loaded. Every
        /// delivered name, spot-report ones included, is then marked as requested.
        /// </summary>
        private void ResultStream_ProfilesUpdated(object sender, ProfilesAddedEventArgs e)
        {
            foreach (var pair in e.Profiles)
            {
                var updatedProfileCapture = pair.Value;
                if (updatedProfileCapture.IsSpotReportProfile) continue;
                profileMap.AddOrUpdate(
                    updatedProfileCapture.Name,
                    x => OnProfileAdded(updatedProfileCapture),
                    (x, y) => OnProfileUpdated(y, updatedProfileCapture));
                nodeMap.GetOrAdd(updatedProfileCapture.Name, x => new ConcurrentDictionary<string, ResultNode>());
                loadedProfileMap.TryAdd(updatedProfileCapture.Name, updatedProfileCapture);
            }
            List<ResultProfile> profilesToRequest = null;
            // Add inside Where both filters and records, so only names never requested before
            // reach profilesToRequest.
            lock (requestedProfileHash)
                profilesToRequest =
                    e.Profiles
                        .Select(x => x.Value)
                        .Where(x => requestedProfileHash.Add(x.Name))
                        .ToList();
            // While suspended, the selection below only raises the pending count. Disposing the
            // token when its count returns to zero starts the detail pass, and it does so even
            // when no selection was made.
            using (SuspendUpdateProfileDetail())
            {
                if (SelectedProfile == null)
                {
                    var profileToAdd = profilesToRequest.FirstOrDefault();
                    var viewModelToSelect = profileToAdd == null
                        ? null
                        : profileCollection.FirstOrDefault(
                            v => 
                                (v.Profile.Name == profileToAdd.Name) &&
                                (v.Profile.Id == profileToAdd.Id) &&
                                (v.Profile.Key == profileToAdd.Key));
                    if (viewModelToSelect != null)
                        SelectedProfile = viewModelToSelect;
                }
            }
            OnPropertyChanged("Profiles");
            OnPropertyChanged("SelectedProfile");
        }

        private ResultProfile OnProfileAdded(ResultProfile profile)
        {
            double tuningFactor = GetTuningFactorFromProfileResult(profile);
            profileCollection.Add(RegisterContent(new ResultProfileViewModel(profile, tuningFactor)));
            return profile;
        }

        /// <summary>
        /// Keeps the instance already stored in profileMap and merges new data into it, unless the
        /// same object was delivered again.
        /// </summary>
        private ResultProfile OnProfileUpdated(ResultProfile originalProfile, ResultProfile updatedProfile)
        {
            if (!ReferenceEquals(originalProfile, updatedProfile))
                originalProfile.MergeWith(updatedProfile);
            return originalProfile;
        }

        private void ResultStream_ProfileVariablesAdded(object sender, VariablesAddedEventArgs e)
        {
            // The Name column header follows the profile type: Branch for branch profiles,
            // otherwise Case.
            string keyToUse = profileType == ProfileTypes.BranchProfile ? CoreStrings.Branch : CoreStrings.Case;
            ResultVariableInfo nameInfo =
                new ResultVariableInfo("Name", "Name", keyToUse, keyToUse, string.Empty, true);
            List<GridColumnViewModel> columnsToShow = new List<GridColumnViewModel>();
            if (ProfileVariableMap.TryAdd(nameInfo.VariableResourceKey, nameInfo))
            {
                columnsToShow.Add(new GridColumnViewModel(nameInfo, true));
            }
            LoadProfileVariables(columnsToShow, e);
            // The assigned list holds only the columns that are new in this call.
            ProfileDetailColumns = columnsToShow;
        }

        /// <summary>
        /// TryAdd keeps the first node received for each key, and later nodes with the same key are
        /// ignored. Every existing detail row then re-resolves its node under the collection lock.
        /// </summary>
        private void ResultStream_NodesUpdated(object sender, NodesAddedEventArgs e)
        {
            foreach (var nodeResult in e.Nodes)
            {
                var profileNodeMap = nodeMap.GetOrAdd(nodeResult.ProfileKey, x => new ConcurrentDictionary<string, ResultNode>());
                profileNodeMap.TryAdd(nodeResult.NodeKey, nodeResult);
            }
            lock (profileDetailCollection)
            {
                foreach (var profileDetail in profileDetailCollection)
                {
                    profileDetail.UpdateResultNode(GetNodeResult(profileDetail.Profile, profileDetail.Index));
                }
            }
        }

        protected override NumericParameterData GetDataForSelectedParameter(
            ChartAreaDefinition area,
            Parameter parameter,
            ResultProfile profile)
        {
            // Returns no data while the chart is initializing.
            if (chartInitializing) return null;
            NumericParameterData data = new NumericParameterData(parameter);
            // Distance is shifted only when an offset exists for the profile. For example, an
            // offset of 1200 turns distances 0 and 50 into 1200 and 1250; a NaN offset falls
            // through to the raw values.
            if (profileConcatenation != null && parameter.EngineKey == "OV_Total_Distance")
            {
                var totalDistanceOffset = profileConcatenation.GetOffset(profile.Name);
                if (!double.IsNaN(totalDistanceOffset))
                {
                    data.AddRange(((IEnumerable)profile[parameter.EngineKey])
                        .OfType<double>()
                        .Select(x => x + totalDistanceOffset));
                    return data;
                }
            }
            // OfType drops any element that is not a double.
            data.AddRange(((IEnumerable)profile[parameter.EngineKey]).OfType<double>());
            return data;
        }

        protected override ResultProfile CurrentProfile =>
            !(IsCurrentProfileValid) ? null : SelectedProfile.Profile;

        protected virtual bool IsPointVisible(ResultProfile profile) => true;

        protected virtual SeriesStyleType SpecifySeriesStyleType(ResultProfile profile) => SeriesStyleType.LineGraph;

        /// <summary>
        /// Nested tokens add up, and only the dispose that brings the count back to zero starts a
        /// detail pass. The increment runs after the token is built but before it is returned.
        /// </summary>
        private IDisposable SuspendUpdateProfileDetail()
        {
            var disposable = new DisposableToken(
                () =>
                {
                    if (Interlocked.Decrement(ref suspendUpdateProfileDetailCount) == 0)
                        BeginUpdateProfileDetail();
                });
            Interlocked.Increment(ref suspendUpdateProfileDetailCount);
            return disposable;
        }

        /// <summary>
        /// Only the call that moves the count from 0 to 1 queues a pass; later calls just raise the
        /// count so the running pass repeats.
        /// </summary>
        private void BeginUpdateProfileDetail()
        {
            if (suspendUpdateProfileDetailCount > 0) return;
            if (Interlocked.Increment(ref updateProfileDetailCount) == 1)
                BeginInvoke(new Action(UpdateProfileDetail), DispatcherPriority.Background);
        }

        /// <summary>
        /// Reads the node key from the profile's BranchEquipmentDroids column at the index and
        /// finds it under the profile's name in nodeMap. It returns null at any missing step.
        /// </summary>
        private ResultNode GetNodeResult(ResultProfile profile, int index)
        {
            if (!profile.TryGetValueAt("BranchEquipmentDroids", index, out string str)) return null;
            if (str == null) return null;
            if (nodeMap.TryGetValue(profile.Name, out ConcurrentDictionary<string, ResultNode> profileNodeMap))
            {
                if (profileNodeMap.TryGetValue(str, out ResultNode nodeResult))
                {
                    return nodeResult;
                }
            }
            return null;
        }

        private void UpdateProfileDetail()
        {
            // Resetting the count to 1 absorbs every request made before this pass started.
            Interlocked.Exchange(ref updateProfileDetailCount, 1);
            if (UpdateProfileDetailCollection() && profileType == ProfileTypes.BranchProfile)
            {
                UpdateProfileDetailOffsets();
            }
            UpdateProfileDetailFilter();
            BeginRefreshChart();
            // If a request arrived during the pass, the count is above 1, the exchange fails and
            // one more pass is queued. For example, 1 becomes 2 during the work, so the swap to 0
            // fails and the pass runs again.
            if (Interlocked.CompareExchange(ref updateProfileDetailCount, 0, 1) != 1)
                BeginInvoke(new Action(UpdateProfileDetail), DispatcherPriority.Background);
        }

        /// <summary>
        /// Refreshes the scalar summary values every time, then builds valve rows once per profile,
        /// only after it is loaded. It returns true only when rows were added, which is the only
        /// case where branch offsets are recomputed.
        /// </summary>
        private bool UpdateProfileDetailCollection()
        {
            var addedValveParams = false;
            var viewModel = SelectedProfile;
            if (viewModel == null) return false;
            double num = diagnosticsSystemResultsProvider.GetValue(simulationOptionParameter, viewModel.Profile.Id);
            if (DataHelper.IsNotNaN(num))
            {
                var glDiagnosticType = (GLDiagnosticType)(int)num;
                // Nothing here sets CanShowTuningFactor back to false, so once an operating-point
                // profile is seen it stays enabled.
                if (glDiagnosticType == GLDiagnosticType.OperatingPointCalculation)
                {
                    CanShowTuningFactor = true;
                }
            }
            TotalGasInjection = diagnosticsSystemResultsProvider.GetValue(totalInjectionGasRateParameter, viewModel.Profile.Id);
            LiquidFlowRateOutlet = diagnosticsSystemResultsProvider.GetValue(liquidFlowRateAtOutletParameter, viewModel.Profile.Id);
            CasingHeadPressure = diagnosticsSystemResultsProvider.GetValue(casingHeadPressureParameter, viewModel.Profile.Id);
            TuningFactor = GetTuningFactorFromProfileResult(viewModel.Profile);
            // Waits until ProfilesUpdated has delivered a profile with the same Key and Id; the
            // next pass retries it.
            if (!loadedProfileMap.Values.Any(resultProfile => resultProfile.Key == viewModel.Profile.Key && resultProfile.Id == viewModel.Profile.Id))
                return false;
            // A name already present means its detail was built before. A profile that yields no
            // valves stays marked as built.
            if (!activeProfileDetailMap.TryAdd(viewModel.Name, viewModel.Profile))
                return false;
            var valveParams = new ObservableCollection<ValveParametersViewModel>();
            GetVpcFlag();
            lock (profileDetailCollection)
            {
                foreach (int index in Enumerable.Range(0, viewModel.Profile.Length))
                {
                    var nodeResult = GetNodeResult(viewModel.Profile, index);
                    if (nodeResult == null) continue;
                    // Rows count only for equipment that resolves to a GasLiftInjection, has an
                    // InjectorResult as its generated data and sits at a DownholeLocation; any
                    // other index is skipped.
                    var nodeo =
                        FacadeAccessor.Resolve<Equipment>(new DurableId(DataSource.DataSource.Id, nodeResult.EntityId)) as
                            GasLiftInjection;
                    if (nodeo == null) continue;
                    // Uses the part of the profile Key before the first semicolon.
                    var profileKey = viewModel.Profile.Key.Split(new[] {';'})[0];
                    nodeResult.DataItems.GenerateEquipmentData(
                        profileKey,
                        nodeo,
                        out object nodeData,
                        out string _);
                    if (!(nodeData is InjectorResult injectorResult)) continue;
                    var downholeLocation = nodeo.Location as DownholeLocation;
                    if (downholeLocation == null) continue;
                    var valveParametersViewModel = RegisterContent(new ValveParametersViewModel(injectorResult, nodeo, downholeLocation.TopMeasuredDepth, nodeo.Name, IsVpc));
                    valveParams.Add(valveParametersViewModel);
                    addedValveParams = true;
                }
            }
            // Nothing is stored when no valve qualified, and ValveParameters then keeps returning
            // null for this profile.
            if (addedValveParams)
            {
                allValveParams[viewModel] = valveParams;
                OnPropertyChanged("ValveParameters");
            }
            return addedValveParams;
        }

        /// <summary>
        /// Chains every active profile that has a topology, from its flow start to its flow end by
        /// its total distance, swapping the nodes when the topology is not forward. It then stores
        /// each detail row's offset.
        /// </summary>
        private void UpdateProfileDetailOffsets()
        {
            profileConcatenation = new ProfileConcatenation();
            foreach (var pair in activeProfileDetailMap)
            {
                var resultProfileTopology = pair.Value.Topology;
                if (resultProfileTopology == null) continue;
                profileConcatenation.AddBranch(
                    pair.Key,
                    resultProfileTopology.IsForward ? resultProfileTopology.StartNodeName : resultProfileTopology.EndNodeName,
                    resultProfileTopology.IsForward ? resultProfileTopology.EndNodeName : resultProfileTopology.StartNodeName,
                    pair.Value.TotalDistance);
            }
            profileConcatenation.CalculateOffsets();
            foreach (var item in profileDetailCollection)
            {
                item.TotalDistanceOffset = profileConcatenation.GetOffset(item.Profile.Name);
            }
        }

        /// <summary>
        /// Rebuilds the filter list from the non-negative BranchEquipmentTypes values of all active
        /// detail profiles. Types no longer present are removed and new ones added, and NotSet is
        /// always kept.
        /// </summary>
        private void UpdateProfileDetailFilter()
        {
            var selectedFilterRemoved = false;
            if (ProfileVariableMap.ContainsKey("BranchEquipmentTypes"))
            {
                var profileEquips = new HashSet<EquipmentDataType>() {EquipmentDataType.NotSet};
                foreach (var branchProfile in activeProfileDetailMap.Values)
                {
                    foreach ( var equipType in ((IEnumerable)branchProfile["BranchEquipmentTypes"]).OfType<double>().Where(x => x >= 0))
                    {
                        profileEquips.Add((EquipmentDataType)Convert.ToInt32(equipType));
                    }
                }
                var allFilters = new HashSet<EquipmentDataType>(equipmentFilterCollection);
                foreach (var item in allFilters.Except(profileEquips).ToList())
                {
                    if (!selectedFilterRemoved && item == selectedEquipmentFilter) selectedFilterRemoved = true;
                    equipmentFilterCollection.Remove(item);
                }
                foreach (var newItem in profileEquips.Except(allFilters))
                {
                    equipmentFilterCollection.Add(newItem);
                }
            }
            // The selection is reset after the loop, so a removed filter raises one notification
            // and one refresh.
            if (selectedFilterRemoved)
                SelectedEquipmentFilter = EquipmentDataType.NotSet;
        }

        public bool AnyTuningFactorSelected => profileCollection.Any(p => p.SelectedForPublish);

        public bool CanShowTuningFactor
        {
            get => canShowTuningFactor;
            set
            {
                canShowTuningFactor = value;
                OnPropertyChanged("CanShowTuningFactor");
            }
        }

        /// <summary>
        /// Drops the branch part after the last semicolon, so "Case1;BranchA" looks up "Case1". A
        /// key with no semicolon, or one only at position 0, is used whole.
        /// </summary>
        private double GetTuningFactorFromProfileResult(Engineering.Model.StandardDomain.Simulation.Results.ResultProfile selectedProfile)
        {
            var caseName = selectedProfile.Key;
            var indexRawEndBranchName =
                selectedProfile.Key.LastIndexOf(";", StringComparison.InvariantCultureIgnoreCase);
            if (indexRawEndBranchName > 0)
            {
                caseName = caseName.Substring(0, indexRawEndBranchName);
            }          
            var factor = GetValveParameterValue(caseName, "TuningFactor");
            return factor;
        }

        /// <summary>
        /// Strips both prefixes, so "Operating Point: Case1" becomes "Case1".
        /// </summary>
        private static string NormalizeCaseName(string rawName)
        {
            string caseName = rawName.Replace("Operating Point: ", string.Empty);
            caseName = caseName.Replace("Operating Points: ", string.Empty);
            return caseName;
        }

        /// <summary>
        /// Needs an exact name match in nodeMap and returns the first node value it finds for the
        /// item, cast to double. It returns NaN if the bucket or every item is missing.
        /// </summary>
        private double GetValveParameterValue(string profileKey, string parameterResultName)
        {
            var caseName = NormalizeCaseName(profileKey);
            var resultNodes = NodeMap.Where(kvp => kvp.Key == caseName).Select(k => k.Value).FirstOrDefault();
            if (resultNodes == null) return double.NaN;
            foreach (var resultNode in resultNodes.Values)
            {
                var result = resultNode[parameterResultName];
                if (result != null)
                {
                    return (double)result;
                }
            }
            return double.NaN;
        }

        /// <summary>
        /// The first selection of a name asks the source to load it and returns. The detail pass
        /// then starts when ProfilesUpdated disposes its suspension token. A name already requested
        /// queues the pass directly.
        /// </summary>
        private void OnSelectedProfileChanged()
        {
            var profilesToRequest = new List<ResultProfile>();
            lock (selectedProfileHash)
            {
                selectedProfileHash.Add(SelectedProfile.Name);
            }
            lock (requestedProfileHash)
            {
                if (requestedProfileHash.Add(SelectedProfile.Name))
                    profilesToRequest.Add(SelectedProfile.Profile);
            }
            if (profilesToRequest.Count > 0)
            {
                resultSource.BeginUpdateProfiles(profilesToRequest, false);
                return;
            }
            BeginUpdateProfileDetail();
        }

        public override double[] GetValues(Parameter p, ResultProfile profile)
        {
            // Returns null when the stored column is not a double array.
            return profile[p.EngineKey] as double[];
        }

        /// <summary>
        /// Each valve enumerator walks the same stored list in the same order, so the i-th values
        /// from all five belong to the same valve. The lock is held until enumeration finishes or
        /// the enumerator is disposed.
        /// </summary>
        public override IEnumerable<double> GetValveOpeningPressures()
        {
            if (!allValveParams.ContainsKey(SelectedProfile))
            {
                yield break;
            }
            var paramcoll = allValveParams[SelectedProfile];
            lock (paramcoll)
            {
                foreach (var item in paramcoll)
                {
                    yield return item.ValveOpeningPressure;
                }
            }
        }

        /// <summary>
        /// Same walk as GetValveOpeningPressures, yielding each valve's type.
        /// </summary>
        public override IEnumerable<string> GetValveTypes()
        {
            if (!allValveParams.ContainsKey(SelectedProfile))
            {
                yield break;
            }
            var paramcoll = allValveParams[SelectedProfile];
            lock (paramcoll)
            {
                foreach (var item in paramcoll)
                {
                    yield return item.ValveType;
                }
            }
        }

        /// <summary>
        /// Same walk, yielding each valve's closing pressure.
        /// </summary>
        public override IEnumerable<double> GetValveClosingPressures()
        {
            if (!allValveParams.ContainsKey(SelectedProfile))
            {
                yield break;
            }
            var paramcoll = allValveParams[SelectedProfile];
            lock (paramcoll)
            {
                foreach (var item in paramcoll)
                {
                    yield return item.ValveClosingPressure;
                }
            }
        }

        /// <summary>
        /// Reports each valve's TVD, not its measured top depth.
        /// </summary>
        public override IEnumerable<double> GetValveDepths()
        {
            if (!allValveParams.ContainsKey(SelectedProfile))
            {
                yield break;
            }
            var paramcoll = allValveParams[SelectedProfile];
            lock (paramcoll)
            {
                foreach (var item in paramcoll)
                {
                    yield return item.ValveTVD;
                }
            }
        }

        /// <summary>
        /// Same walk, yielding each valve's open or close status.
        /// </summary>
        public override IEnumerable<string> GetValveOpenCloseStatus()
        {
            if (!allValveParams.ContainsKey(SelectedProfile))
            {
                yield break;
            }
            var paramcoll = allValveParams[SelectedProfile];
            lock (paramcoll)
            {
                foreach (var item in paramcoll)
                {
                    yield return item.ValveOpenCloseStatus;
                }
            }
        }


        protected override bool IsCurrentProfileValid => SelectedProfile != null;

        /// <summary>
        /// The chart cannot refresh until the first ProfileVariablesAdded event has set the
        /// columns.
        /// </summary>
        protected override bool CanRefreshChart => ProfileDetailColumns != null;

        /// <summary>
        /// Builds one parameter per current column from its resource key and unit, so the chart's
        /// parameters follow the grid columns.
        /// </summary>
        protected override IEnumerable<Parameter> BaseParameters => ProfileDetailColumns
            .Select(x => new Parameter(x.VariableInfo.VariableResourceKey, x.VariableInfo.UnitMeasurement, x.VariableInfo.VariableResourceKey, false))
            .ToList();
    }
}
