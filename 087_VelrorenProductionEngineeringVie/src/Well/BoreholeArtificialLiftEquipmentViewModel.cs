/*
 * View model for one artificial lift item in a borehole's well string. The constructor builds the
 * list of pump factories: the built-in ESP, PCP and rod pump types plus every nodal analysis entry
 * point of the equipment extension plugins. It preselects the factory that matches the equipment,
 * creates a type-specific child view model, and subscribes to the equipment, its location, the
 * wellhead and the tubing sections. Picking another factory deletes the equipment in its own
 * transaction, then passes the old well string and saved top depth to the owner's NewItemAction
 * callback. In dual or concentric tubing, location, section and wellhead changes move the
 * equipment to the well string that covers its depth and refresh the tubular name choices.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.Views.Well.Tubulars;
using Velroren.Production.Simulation.Components;

namespace Velroren.Production.Engineering.Views.Well
{
    public partial class BoreholeArtificialLiftEquipmentViewModel : DomainObjectPropertyBagViewModel<Equipment>
    {
        #region Data Member

        /// <summary>
        /// Must be non-null; the constructor throws otherwise. Its collection-changed handler is
        /// removed again in Dispose.
        /// </summary>
        private readonly IPluginService _pluginService;
        private readonly IStateService _stateService;
        /// <summary>
        /// The selected factory. It stays null when no factory matches the equipment's exact type
        /// or plugin entry point.
        /// </summary>
        private WellStringItemFactory _itemFactory;

        private ViewModel _actualViewModel;

        private string _displayName;

        /// <summary>
        /// Caches the last depth read from or written to the location, so a value set before a data
        /// source exists is still returned.
        /// </summary>
        private double _topMeasuredDepth;
        /// <summary>
        /// Holds the replaced equipment's depth while a factory switch runs and is set to NaN when
        /// the switch ends.
        /// </summary>
        private double _previousTopMeasuredDepth;
        private readonly IPelriTecNavigationService _pelriTecNavigationService;
        /// <summary>
        /// Kept so that the subscriptions of a removed tubing section can be found by publisher and
        /// unregistered.
        /// </summary>
        private readonly Collection<ISubscription> _sectionSubscriptions = new Collection<ISubscription>();
        /// <summary>
        /// Owner callbacks. This may be null, and every use is null-conditional or guarded.
        /// </summary>
        private readonly IArtificialLiftItemChanged _artificialLiftItemChangedActions;

        #endregion

        #region Constructors

        /// <summary>
        /// Resolves the plugin and state services from ServiceDirectory and delegates to the full
        /// constructor.
        /// </summary>
        public BoreholeArtificialLiftEquipmentViewModel(Equipment equipment,
            IArtificialLiftItemChanged artificialLiftItemChangedActions,
            IPelriTecNavigationService pelriTecNavigationService)
            : this(equipment,
                ServiceDirectory.GetService<IPluginService>(),
                ServiceDirectory.GetService<IStateService>(),
                artificialLiftItemChangedActions,
                pelriTecNavigationService)
        {
        }

        /// <summary>
        /// The pump types offered are ESP, PCP, rod pump and the nodal analysis entry points of the
        /// equipment extension plugins; the one matching the equipment is preselected.
        /// </summary>
        public BoreholeArtificialLiftEquipmentViewModel(Equipment equipment,
            IPluginService pluginService,
            IStateService stateService,
            IArtificialLiftItemChanged artificialLiftItemChangedActions,
            IPelriTecNavigationService pelriTecNavigationService)
            : base(equipment)
        {
            // Only the plugin service is null-checked; the state service, callbacks and navigation
            // service may be null.
            _pluginService = pluginService ?? throw new ArgumentNullException(nameof(pluginService));
            _stateService = stateService;
            _artificialLiftItemChangedActions = artificialLiftItemChangedActions;
            _pelriTecNavigationService = pelriTecNavigationService;
            _displayName = equipment.Name;
            // The borehole is fixed at construction; all wellhead and well string subscriptions
            // below target it.
            Borehole = equipment.WellString.Borehole;

            EquipmentFactories = new ObservableCollection<WellStringItemFactory>();
            // AddDownHoleItemFactory preselects by exact runtime type, so the equality check does
            // not match a subtype of ESP, PCP or RodPump.
            AddDownHoleItemFactory(equipment, typeof(ESP), new WellStringItemFactory(CoreStrings.ESP, (wellString, topDepth) => wellString.CreateESP(topDepth)));
            AddDownHoleItemFactory(equipment, typeof(PCP), new WellStringItemFactory(CoreStrings.PCP, (wellString, topDepth) => wellString.CreatePCP(topDepth)));
            AddDownHoleItemFactory(equipment, typeof(RodPump), new WellStringItemFactory(CoreStrings.RodPump, (wellString, topDepth) => wellString.CreateRodPump(topDepth)));
            // Null for built-in pumps, so no plugin factory is preselected for them.
            var userEquipment = equipment as UserEquipment;
            foreach (var plugin in _pluginService.GetPlugins(PluginType.EquipmentExtension))
            {
                // Entry points of equipment extension plugins must be UserEquipmentEntryPoint;
                // Cast throws InvalidCastException otherwise.
                foreach (var entryPoint in plugin.EntryPoints.Cast<UserEquipmentEntryPoint>().Where(ep => ep.EntryPointType == UserEquipmentEntryPointType.NodalAnalysis))
                {
                    // Each iteration captures its own entryPoint, so every factory creates user
                    // equipment for its own entry point.
                    var factory = new WellStringItemFactory(entryPoint.DisplayName, (wellString, topDepth) => wellString.CreateUserEquipment(entryPoint, UserEquipmentType.HydraulicPump, topDepth));
                    // A user equipment item selects the factory of its own plugin and entry point.
                    if (userEquipment != null && userEquipment.UserEquipmentSource == plugin.DisplayName && userEquipment.UserEquipmentEntryPoint == entryPoint.DisplayName)
                        _itemFactory = factory;
                    EquipmentFactories.Add(factory);
                }
            }

            // Keeps the list current when plugins are added or removed after construction.
            _pluginService.PluginsCollectionChanged += PluginService_PluginsCollectionChanged;

            // Throws NotSupportedException for equipment that is not ESP, PCP, RodPump or
            // UserEquipment, so construction fails for other types.
            SetActualViewModel();

            RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed));
            RegisterSubscription(new DomainObjectChangedSubscription(DataSource.Location, Location_Changed));
            RegisterSubscription(new DomainObjectChangedSubscription(Borehole.WellHead, OnWellHeadDataSourceChanged));
            foreach (var wellString in Borehole.WellStrings)
            {
                // Every well string of the borehole is watched, not just the equipment's own. A
                // section change in either string can call for moving the equipment.
                RegisterSubscription(new CollectionChangedSubscription(wellString.Sections, WellStringTubingSectionCollection_ModelCollectionChanged));
                foreach (var section in wellString.GetSections().OfType<TubingSection>())
                {
                    _sectionSubscriptions.Add(RegisterSubscription(new DomainObjectChangedSubscription(section, WellString_Section_Changed, false)));
                }
            }

            // Runs last, once Borehole is set. It fills the tubular name choices only in a
            // two-tubing configuration.
            InitializeTubularName();
        }

        /// <summary>The equipment's location, or null while the equipment is being replaced.</summary>
        public EquipmentLocation Location => DataSource?.Location;

        /// <summary>
        /// Only a TubingConfig change matters here, because that decides whether the two-tubing
        /// reassignment logic applies at all.
        /// </summary>
        private void OnWellHeadDataSourceChanged(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("TubingConfig"))
                HandleEquipmentStringInTwoTubingConfiguration();
        }

        /// <summary>
        /// Added tubing sections get their own change subscriptions; removed ones lose theirs. Both
        /// cases then recheck which string should hold the equipment.
        /// </summary>
        private void WellStringTubingSectionCollection_ModelCollectionChanged(object obj, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null && e.NewItems.OfType<TubingSection>().Any())
            {
                
                // Subscribing each new section means that later edits to it also trigger
                // reassignment.
                foreach (var section in e.NewItems.OfType<TubingSection>())
                {
                    var sectionSubscription = new DomainObjectChangedSubscription(section, WellString_Section_Changed, false);
                    _sectionSubscriptions.Add(RegisterSubscription(sectionSubscription));
                }

                HandleEquipmentStringInTwoTubingConfiguration();
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var section in e.OldItems.OfType<TubingSection>())
                {
                    // Matches by publisher, so every subscription registered for that section is
                    // unregistered.
                    var subscriptionToRemove = _sectionSubscriptions.Where(x => x.Publisher == section).ToList();
                    foreach (var item in subscriptionToRemove)
                    {
                        UnregisterSubscription(item);
                    }
                }
                HandleEquipmentStringInTwoTubingConfiguration();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The provider returns a name and a flag. When the flag is true, all available names are
        /// offered. Otherwise only the current name is offered, and IsTubularNameReadOnly becomes
        /// true because the count is below two. The backing field is set directly so that the
        /// SelectedTubularName setter does not move the equipment.
        /// </summary>
        private void InitializeTubularName()
        {
            if (!Borehole.WellHead.IsTwoTubingConfiguration())
                return;
            var eqTubularName = EquipmentTubularNameProvider.Provider(Borehole, DataSource);
            var t = eqTubularName.GetTubularNameFromEquipment();
            PossibleTubularNames = (t.Item2)
                ? eqTubularName.AvailableTubularNameValues()
                : new[] { t.Item1 };
            _selectedTubularName = t.Item1;
            OnPropertyChanged(nameof(SelectedTubularName));
            OnPropertyChanged(nameof(PossibleTubularNames));
            OnPropertyChanged(nameof(IsTubularNameReadOnly));
        }

        /// <summary>
        /// The replaced child view model is unregistered before the new one is stored; callers
        /// register the new one through RegisterContent.
        /// </summary>
        public ViewModel ActualViewModel
        {
            get { return _actualViewModel; }
            private set
            {
                if (_actualViewModel != value)
                {
                    if (_actualViewModel != null)
                        UnregisterContent(_actualViewModel);

                    _actualViewModel = value;
                    OnPropertyChanged(nameof(ActualViewModel));
                }
            }
        }

        /// <summary>
        /// A non-null factory replaces the equipment at once; null only clears the selection.
        /// </summary>
        public WellStringItemFactory EquipmentFactory
        {
            get { return _itemFactory; }
            set 
            {
                _itemFactory = value;
                if (_itemFactory != null)
                    SwitchEquipmentFactory();
            }
        }

        public ObservableCollection<WellStringItemFactory> EquipmentFactories { get; private set; }

        /// <summary>
        /// During a switch the equipment is being deleted, so the getter returns the saved depth
        /// instead of reading DataSource. Otherwise it reads the live DownholeLocation, for example
        /// 1250.0, and caches it.
        /// </summary>
        public double TopMeasuredDepth
        {
            get
            {
                if (IsSwitchingEquipmentFactory)
                    return _previousTopMeasuredDepth;

                if (DataSource != null)
                    _topMeasuredDepth = ((DownholeLocation)DataSource.Location).TopMeasuredDepth;
                return _topMeasuredDepth;
            }
            // The value is cached even with no data source. The model write is skipped when the
            // location is not downhole or the depth is almost equal within double.Epsilon.
            set
            {
                _topMeasuredDepth = value;

                if (DataHelper.IsNullObject(DataSource))
                    return;

                var loc = DataSource.Location as DownholeLocation;

                if (loc == null || DataHelper.AlmostEqual(loc.TopMeasuredDepth, value, double.Epsilon))
                    return;

                SetChildValue(loc, nameof(TopMeasuredDepth), () => { loc.TopMeasuredDepth = value; });

                OnPropertyChanged(nameof(TopMeasuredDepth));
            }
        }

        /// <summary>
        /// Names already used by other downhole equipment are rejected. Raising PropertyChanged
        /// makes the binding reread the unchanged _displayName. Accepted names go to the model's
        /// Name through SetValue.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                var displayNameValue = value;

                if (DataSource.DownholeEquipmentNameAlreadyExists(displayNameValue))
                {
                    OnPropertyChanged(nameof(DisplayName));
                    return;
                }

                if (_displayName != value)
                {
                    _displayName = value;
                    SetValue("Name", value);
                }
            }
        }

        /// <summary>
        /// True only inside SwitchEquipmentFactory's using block, including while the NewItemAction
        /// callback runs.
        /// </summary>
        public bool IsSwitchingEquipmentFactory { get; private set; }

        #endregion

        #region Implementation

        /// <summary>
        /// Adds the factory and preselects it when the equipment's runtime type equals the given
        /// type exactly.
        /// </summary>
        private void AddDownHoleItemFactory(Equipment equipment, Type equipmentType, WellStringItemFactory factory)
        {
            if (equipment.GetType() == equipmentType)
                _itemFactory = factory;
            EquipmentFactories.Add(factory);
        }

        /// <summary>
        /// Handles only Add and Remove; other actions are ignored. Factories added here are never
        /// preselected.
        /// </summary>
        private void PluginService_PluginsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
            {
                var pluginItems = e.NewItems.Cast<object>().Where(item => item is Plugin).Cast<Plugin>();

                foreach (var pluginItem in pluginItems.Where(item => item.PluginType == PluginType.EquipmentExtension))
                {
                    foreach (var userEquipmentEntryPoint in pluginItem.EntryPoints.Cast<UserEquipmentEntryPoint>().Where(ep => ep.EntryPointType == UserEquipmentEntryPointType.NodalAnalysis))
                    {
                        var localUserEquipmentEntryPoint = userEquipmentEntryPoint;
                        EquipmentFactories.Add(new WellStringItemFactory(localUserEquipmentEntryPoint.DisplayName, (wellString, topDepth) => wellString.CreateUserEquipment(localUserEquipmentEntryPoint, UserEquipmentType.HydraulicPump, topDepth)));
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                var pluginItems = e.OldItems.Cast<object>().Where(item => item is Plugin).Cast<Plugin>();

                foreach (var pluginItem in pluginItems.Where(item => item.PluginType == PluginType.EquipmentExtension))
                {
                    foreach (var userEquipmentEntryPoint in pluginItem.EntryPoints.Cast<UserEquipmentEntryPoint>().Where(ep => ep.EntryPointType == UserEquipmentEntryPointType.NodalAnalysis))
                    {
                        // Matches a factory by its ToString text against the entry point's display
                        // name and removes the first match. With no match, Remove(null) leaves the
                        // list unchanged.
                        var factoryToRemove = EquipmentFactories.FirstOrDefault(wellStringItemFactory => wellStringItemFactory.ToString() == userEquipmentEntryPoint.DisplayName);
                        EquipmentFactories.Remove(factoryToRemove);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the child view model by data source type in the order ESP, PCP, RodPump,
        /// UserEquipment, then refreshes depth, child and location bindings.
        /// </summary>
        private void SetActualViewModel()
        {
            var esp = DataSource as ESP;
            if (esp != null)
            {
                ActualViewModel = RegisterContent(new ESPViewModel(esp, _pelriTecNavigationService));
                NotifyPropertyChanges();
                return;
            }

            var pcp = DataSource as PCP;
            if (pcp != null)
            {
                ActualViewModel = RegisterContent(new PCPViewModel(pcp, _pelriTecNavigationService));
                NotifyPropertyChanges();
                return;
            }

            var rodPump = DataSource as RodPump;
            if (rodPump != null)
            {
                ActualViewModel = RegisterContent(new RodPumpViewModel(rodPump, _pelriTecNavigationService));
                NotifyPropertyChanges();
                return;
            }

            var userEquipment = DataSource as UserEquipment;
            if (userEquipment != null)
            {
                ActualViewModel = RegisterContent(new UserEquipmentViewModel(userEquipment));
                NotifyPropertyChanges();
                return;
            }

            throw new NotSupportedException($"Unsupported Equipment: {DataSource}");
        }

        /// <summary>
        /// The depth and well string are read before the delete, because DataSource must not be
        /// used afterwards. The DisposableToken clears the switching flag and the saved depth even
        /// if the delete or callback throws.
        /// </summary>
        private void SwitchEquipmentFactory()
        {

            if (DataSource == null) return;

            using (new DisposableToken(() =>
            {
                IsSwitchingEquipmentFactory = false;
                _previousTopMeasuredDepth = double.NaN;
            }))
            {
                IsSwitchingEquipmentFactory = true;
                _previousTopMeasuredDepth = ((DownholeLocation)DataSource.Location).TopMeasuredDepth;

                var wellString = DataSource.WellString;

                // For the switching descendent creation in Nodal analysis, we should call the transaction, instead of argument transaction instance.
                // Since the container of the property editor sharing the same transaction with the page container.
                // The transaction of item creation should be a child transaction, and it should be a nature transaction rather than overlay transaction here, 
                // to make the switching operations atomic, and be reversed by calling aborted in opposite transaction
                var host = ServiceDirectory.GetService<IDomainObjectHost>();
                using (var tranSwitchingEquipment = NuDataManager.NewTransaction())
                {
                    // The equipment is locked in the new transaction, deleted through the facade
                    // accessor, and committed before the owner is notified.
                    tranSwitchingEquipment.Lock(DataSource);
                    EquipmentAccessor.GetFacadeAccessor(host).Delete(DataSource);
                    tranSwitchingEquipment.Commit();
                }

                // The callback receives this view model, the old well string and the saved top
                // depth, and TopMeasuredDepth still returns that depth during the call.
                _artificialLiftItemChangedActions?.NewItemAction?.Invoke(this, wellString, _previousTopMeasuredDepth);
            }
        }

        /// <summary>
        /// Each changed model property is raised under the same name. A Name change also refreshes
        /// the cached display name.
        /// </summary>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            foreach (var item in e.PropertyNames)
            {
                OnPropertyChanged(item);
                if (item == "Name")
                {
                    _displayName = DataSource.Name;
                    OnPropertyChanged(nameof(DisplayName));
                }
            }
        }

        /// <summary>
        /// The owner is notified first, then depth-bound properties refresh, then the equipment may
        /// move to another string.
        /// </summary>
        private void Location_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            _artificialLiftItemChangedActions?.LocationChangedAction?.Invoke();
            NotifyPropertyChanges();
            HandleEquipmentStringInTwoTubingConfiguration();
        }
        #endregion

        #region Equipment String in Two Tubing (Dual / Concentric) Configuration

        private Borehole Borehole { get; set; }

        /// <summary>
        /// Read-only when fewer than two tubular names can be chosen.
        /// </summary>
        public bool IsTubularNameReadOnly => PossibleTubularNames.Count() < 2;

        public IEnumerable<EquipmentString> PossibleTubularNames { get; private set; }

        private EquipmentString _selectedTubularName;
        /// <summary>
        /// The selection maps to a tubular header name and looks up the well string whose header
        /// display name equals it. If none matches, the new selection is kept but the equipment
        /// stays where it is.
        /// </summary>
        public EquipmentString SelectedTubularName
        {
            get
            {
                return _selectedTubularName;
            }
            set
            {
                if (_selectedTubularName == value) return;
                _selectedTubularName = value;
                var ws = Borehole.WellStrings.FirstOrDefault(w => w.TubularHeaderDisplayName.Equals(TubularName(_selectedTubularName)));
                if (ws == null) return;

                SetEquipmentNewWellString(ws);
            }
        }

        /// <summary>
        /// The well string is reassigned inside a transaction while the owner's downhole collection
        /// change handling is suspended.
        /// </summary>
        private void SetEquipmentNewWellString(WellString wellString)
        {
            using (SuspendDownholeCollectionChanged())
                TransactionHelper.InsideTransaction(DataSource, (INuTransaction transaction) =>
                {
                    DataSource.WellString = wellString;
                });
        }

        private IDisposable SuspendDownholeCollectionChanged()
        {
            // With no owner callbacks there is nothing to suspend, so a no-op token is returned.
            if (_artificialLiftItemChangedActions == null) return new DisposableToken(() => { });
            return _artificialLiftItemChangedActions.SuspendDownholeCollectionChanged();
        }

        /// <summary>
        /// Primary maps to the main tubular header and Std to the secondary one.
        /// </summary>
        private string TubularName(EquipmentString equipmentString)
        {
            switch (equipmentString)
            {
                case EquipmentString.Primary:
                    return Borehole.MainTubularHeaderName;
                case EquipmentString.Std:
                    return Borehole.SecondaryTubularHeaderName;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Reassignment runs first so that the recomputed tubular names reflect the string the
        /// equipment ends up on.
        /// </summary>
        private void HandleEquipmentStringInTwoTubingConfiguration()
        {
            AssignToCorrespondingWellStringIfNecessary();
            InitializeTubularName();
        }

        private void WellString_Section_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            HandleEquipmentStringInTwoTubingConfiguration();
        }

        private void NotifyPropertyChanges()
        {
            OnPropertyChanged(nameof(TopMeasuredDepth));
            OnPropertyChanged(nameof(ActualViewModel));
            OnPropertyChanged(nameof(Location));
        }

        private void AssignToCorrespondingWellStringIfNecessary()
        {
            if (!Borehole.WellHead.IsTwoTubingConfiguration())
                return;

            // The dual and concentric checks are independent ifs, so each one runs whenever its
            // wellhead test is true.
            if (Borehole.WellHead.IsDualString())
                AssignToCorrespondingWellStringIfNecessaryWhenMDChangedDualString();

            if (Borehole.WellHead.IsConcentricTubing())
                AssignToCorrespondingWellStringIfNecessaryWhenMDChangedForConcentric();
        }

        /// <summary>
        /// Only moves equipment off the short string. For example, if the short tubing ends above a
        /// depth of 1800 that lies in the long tubing or tail pipe, the equipment moves to the long
        /// string. A depth inside the short tubing, or outside all three ranges, leaves it
        /// unchanged.
        /// </summary>
        private void AssignToCorrespondingWellStringIfNecessaryWhenMDChangedDualString()
        {
            if (!Borehole.HasDualTubings || DataSource.WellString != Borehole.ShortWellString)
                return;

            var depthHelper = new WellStringLengthHelper(Borehole);
            var depth = DataSource.Location.Depth;
            if (depthHelper.IsDepthWithinShortTubing(depth))
                return;

            if (depthHelper.IsDepthWithinLongTubing(DataSource.Location.Depth) || depthHelper.IsDepthWithinTailPipe(DataSource.Location.Depth))
                SetEquipmentNewWellString(Borehole.LongWellString);
        }

        private void AssignToCorrespondingWellStringIfNecessaryWhenMDChangedForConcentric()
        {
            // Packers are never moved between concentric strings.
            if (DataSource is Packer)
                return;

            var depthHelper = new WellStringLengthHelper(Borehole);
            var depth = DataSource.Location.Depth;
            // A depth covered by both tubings keeps the equipment in place only if it is supported
            // at any tubing depth. Otherwise the inner string is tried first, so the inner string
            // wins for such depths.
            if (depthHelper.IsDepthWithinBothTubing(depth) && EquipmentTubularNameProviderForConcentric.IsEquipmentSupportedAtAnyTubingDepth(DataSource))
                return;

            if (depthHelper.IsDepthWithinInnerTubing(depth) || depthHelper.IsDepthWithinTailPipe(depth))
            {
                if (!DataSource.WellString.IsInnerString)
                    SetEquipmentNewWellString(Borehole.InnerWellString);
            }
            else if (depthHelper.IsDepthWithinOuterTubing(depth))
            {
                if (!DataSource.WellString.IsOuterString)
                    SetEquipmentNewWellString(Borehole.OuterWellString);
            }
        }

        #endregion

        #region IDataWidget Members

        /// <summary>
        /// Holds the first validation message found for the model's Name property, or an empty
        /// string.
        /// </summary>
        string NameIssue { get; set; }

        /// <summary>
        /// The name issue is cleared on each run. When issues exist, the first Name issue for this
        /// equipment is kept, and DisplayName is re-raised at ApplicationIdle priority so the
        /// binding requeries its error. When Issues is null, it returns before that notification.
        /// </summary>
        protected override void OnValidationCompleted(object sender, ValidateArgs e)
        {
            NameIssue = String.Empty;
            if (e.Issues == null)
                return;
            var allNameIssues = e.Issues.Where(x => x.PropertyOwner == DataSource && x.Property == "Name").ToList();
            if (allNameIssues.Any())
                NameIssue = allNameIssues.First().Message;
            this.BeginInvoke(() => OnPropertyChanged(nameof(DisplayName)), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// TopMeasuredDepth is validated directly, and only for active equipment; inactive
        /// equipment reports no depth error. The message is formatted before it is returned.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName.Equals("TopMeasuredDepth"))
            {
                if (DataSource.IsActive)
                {
                    var issue = DownholeEquipmentValidator.ValidateDownholeLocationMD(DataSource, true);
                    if (issue != null)
                    { 
                        ValidationIssueMessageHelper.FormatValidationMessage(issue);
                        return issue.Message;
                    }
                }
                return null;
            }

            if (propertyName.Equals(nameof(DisplayName)))
                return NameIssue;

            return base.GetPropertyError(propertyName);
        }


        /// <summary>
        /// DisplayName maps to the model's Name property. Other names go to the base class, and
        /// without a data source the owner and name are both null.
        /// </summary>
        protected override string GetValidationPropertyNameFromViewModelPropertyName(String propertyName, out ModelItem propertyOwner)
        {
            if (DataSource == null)
            {
                propertyOwner = null;
                return null;
            }
            propertyOwner = DataSource;

            if (propertyName.Equals(nameof(DisplayName)))
                return "Name";
            return base.GetValidationPropertyNameFromViewModelPropertyName(propertyName, out propertyOwner);
        }

        /// <summary>
        /// Raising TopMeasuredDepth makes the binding requery its value and validation error.
        /// </summary>
        public void RefreshUIValidation()
        {
            OnPropertyChanged(nameof(TopMeasuredDepth));
        }

        /// <summary>
        /// Detaches from the plugin service, which would otherwise keep this view model reachable
        /// through its event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _pluginService.PluginsCollectionChanged -= PluginService_PluginsCollectionChanged;
        }

        #endregion
    }
}
