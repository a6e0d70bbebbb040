/*
 * Presents one downhole equipment item or nodal measurement point of a well as an editable row:
 * its depths, its type, its child view model and, in two-tubing wells, the tubing it sits on. The
 * constructor wires a plugin service, an optional state service, domain-change subscriptions on
 * the item, its location and, in two-tubing configurations, each tubing section, plus a validation
 * subscription. Picking another entry in EquipmentFactory queues SwitchEquipmentType on the
 * dispatcher, which deletes the current equipment and hands its old well string and top depth to
 * downholeChangedActions. Location and section changes run HandleEquipmentString, which may move
 * the equipment to another well string and then rebuilds the tubular name choices. Validation
 * results are cached per property name and returned through GetPropertyError.
 */
namespace Velroren.Production.Engineering.Views.Well
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.Specialized;
    using System.Windows.Threading;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Views.Well.Tubulars;

    using Canvas = System.Windows.Controls.Canvas;
    using CoreStrings = Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings;


    /// <summary>
    /// View model representation of the downhole equipment <see cref="Equipment"/>
    /// </summary>
    public class DownholeEquipmentViewModel : DomainObjectPropertyBagViewModel<NamedItem>
    {
        #region Private members

        /// <summary>
        /// The <see cref="NodalMeasurementPoint"/>
        /// </summary>
        private readonly NodalMeasurementPoint _nodalMeasurementPoint;

        /// <summary>
        /// Defines the plugin service
        /// </summary>
        private readonly IPluginService _pluginService;

        // The wellstring item factory for the equipment
        private WellStringItemFactory _itemFactory;

        // The internal IM view model that contains the equipment name and measured depth
        private ViewModel _actualViewModel;

        // The bottom measured depth of the equipment
        private double _bottomMeasuredDepth;

        // The measured depth of the equipment
        private double _topMeasuredDepth;

        /// <summary>
        /// May be null. Every use goes through a null-conditional call or through
        /// SuspendDownholeCollectionChanged, which falls back to a no-op token.
        /// </summary>
        private readonly IDownholeItemChanged downholeChangedActions;

        /// <summary>
        /// Holds NaN except while SwitchEquipmentType runs. During that window TopMeasuredDepth
        /// returns this value, so the view keeps showing the old depth while the equipment is
        /// deleted. After the switch it is reset to NaN, so a later read of a missing or
        /// no-longer-good item yields NaN.
        /// </summary>
        private double _previousTopMeasuredDepth = double.NaN;

        // Error messges for each property
        private readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();

        // List of properties available in this composite view model
        private readonly List<string> _displayedProperties = new List<string>
        {
            Expressions.GetPropertyName<NamedItem, string>(item => item.Name),
            Expressions.GetPropertyName<DownholeLocation, double>(item => item.TopMeasuredDepth),
            Expressions.GetPropertyName<DownholeLocation, double>(item => item.BottomMeasuredDepth)
        };

        /// <summary>
        /// Subscriptions on individual tubing sections, kept so that a section removed from its
        /// collection can have the subscriptions whose Publisher is that section unregistered.
        /// </summary>
        private readonly Collection<ISubscription> _sectionSubscriptions = new Collection<ISubscription>();

        /// <summary>
        /// Backing field. InitializeTubularName writes it directly so that refreshing the displayed
        /// value does not go through the setter, which would move the equipment.
        /// </summary>
        private EquipmentString _selectedTubularName;

        /// <summary>
        /// Gets or sets a value indicating whether the updating of the equipment factories list is in progress.
        /// </summary>
        private bool IsRefreshingTheEquipmentFactories { get; set; } = false;
        #endregion

        #region Constructors 

        /// <summary>
        /// Initializes a new instance of the <see cref="DownholeEquipmentViewModel" /> class.
        /// </summary>
        /// <param name="equipment">Sets the <see cref="Equipment"/> property</param>
        /// <param name="borehole">The well's borehole</param>
        /// <param name="downholeChangedActions">notify downhole configuration changed</param>
        public DownholeEquipmentViewModel(NamedItem equipment, Borehole borehole, IDownholeItemChanged downholeChangedActions) :
            this(equipment, borehole, ServiceDirectory.GetService<IPluginService>(), downholeChangedActions)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DownholeEquipmentViewModel"/> class.
        /// Core constructor for the DownholeEquipmentViewModel
        /// </summary>
        /// <param name="equipment">The equipment being distibuted to the correct <see cref="WellStringItemFactory"/></param>
        /// <param name="borehole">The borehole object to check the workflow type</param>
        /// <param name="pluginService">The plugin Service object to query plugins from</param>
        /// <param name="downholeChangedActions">notify downhole configuration changed</param>
        public DownholeEquipmentViewModel(NamedItem equipment, Borehole borehole, IPluginService pluginService, IDownholeItemChanged downholeChangedActions)
            : base(equipment)
        {
            // Stored first so that the later steps of the constructor that may move the equipment
            // can already suspend downhole collection notifications.
            this.downholeChangedActions = downholeChangedActions;
            // Equipment is null when the item is not an Equipment. A nodal measurement point is
            // then kept in its own field. An item of neither kind leaves both null.
            this.Equipment = equipment as Equipment;
            if (this.Equipment == null)
            {
                _nodalMeasurementPoint = equipment as NodalMeasurementPoint;
            }

            // Checked after the item cast but before any use of the borehole. Borehole is used by
            // HandleEquipmentString at the end of the constructor.
            if (borehole == null)
            {
                throw new System.ArgumentNullException(nameof(borehole));
            }

            // The plugin event is hooked directly, not through RegisterSubscription, so plugins
            // added or removed later update EquipmentFactories.
            _pluginService = pluginService ?? throw new System.ArgumentNullException(nameof(pluginService));
            _pluginService.PluginsCollectionChanged += this.PluginService_PluginsCollectionChanged;

            // Must exist before PopulateEquipmentFactories adds to it.
            EquipmentFactories = new ObservableCollection<WellStringItemFactory>();

            // The state service is optional. Without it, well status changes never rebuild the
            // factory list.
            var stateService = ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
            {
                RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, OnWellStatusChanged));

            }

            // Fills the factory list and preselects the factory matching the item's type. It
            // writes the _itemFactory field directly, so construction does not schedule a type
            // switch.
            this.PopulateEquipmentFactories(equipment, pluginService);

            // Assigned only after the factories are populated, since AddDownHoleItemFactory
            // reaches the borehole through the equipment's own well string.
            Borehole = borehole;

            _topMeasuredDepth = 0;
            _bottomMeasuredDepth = 0;

            // Creates the type-specific child view model that edits the equipment's own
            // properties.
            SetActualViewModel();

            // Register subscription only if the model is available
            if (this.Equipment != null)
            {
                // Location changes can move the equipment between well strings. Equipment changes
                // refresh the displayed name and depth.
                RegisterSubscription(new DomainObjectChangedSubscription(this.Equipment.Location, this.Location_Changed));
                RegisterSubscription(new DomainObjectChangedSubscription(this.Equipment, this.Equipment_Changed));
            }

            if (_nodalMeasurementPoint != null)
            {
                RegisterSubscription(new DomainObjectChangedSubscription(_nodalMeasurementPoint.Location, this.Location_Changed));
            }

            // Every changed property name reported by the data source is re-raised to the view,
            // together with IsActiveUI.
            RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSource_Changed));

            var validationService = ServiceDirectory.GetService<IValidationService>();
            // Each completed validation run refreshes the per-property error messages.
            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted, false));

            // Only two-tubing configurations watch the tubing sections, because a change in
            // section length can leave the equipment below the end of its current tubing.
            if (borehole.WellHead.IsTwoTubingConfiguration())
            {
                foreach (var wellString in borehole.TubingWellStringsForCurrentConfiguration)
                {
                    foreach (var section in wellString.GetSections())
                    {
                        _sectionSubscriptions.Add(RegisterSubscription(new DomainObjectChangedSubscription(section, WellString_Section_Changed)));
                    }

                    // Sections added later get their own subscription in
                    // WellStringTubingSectionCollection_ModelCollectionChanged.
                    RegisterSubscription(new CollectionChangedSubscription(wellString.Sections, WellStringTubingSectionCollection_ModelCollectionChanged));
                }
            }

            // Runs the string reassignment and tubular name setup once, so the initial state
            // matches the current tubing lengths.
            HandleEquipmentString();
        }

        /// <summary>
        /// Keeps section subscriptions in step with the section collections. Only Add and Remove
        /// actions are handled; Replace, Move and Reset are ignored.
        /// </summary>
        private void WellStringTubingSectionCollection_ModelCollectionChanged(object obj, NotifyCollectionChangedEventArgs e)
        {
            // An Add that carries no TubingSection items is ignored entirely, with no
            // re-evaluation.
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null && e.NewItems.OfType<TubingSection>().Any())
            {
                foreach (TubingSection item in e.NewItems.OfType<TubingSection>())
                {
                    // New sections are subscribed so that later length edits also re-run
                    // HandleEquipmentString.
                    _sectionSubscriptions.Add(RegisterSubscription(new DomainObjectChangedSubscription(item, WellString_Section_Changed)));
                }

                HandleEquipmentString();
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Each subscription whose publisher is the removed section is unregistered. The
                // equipment string is re-evaluated after all removed sections are handled.
                foreach (var section in e.OldItems.OfType<TubingSection>())
                {
                    var subscriptions = _sectionSubscriptions.Where(x => x.Publisher == section).ToList();
                    foreach (var item in subscriptions)
                    {
                        UnregisterSubscription(item);
                    }
                }

                HandleEquipmentString();
            }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Gets or sets the base borehole, used to determine the tubing when dual
        /// </summary>
        public Borehole Borehole { get; set; }

        /// <summary>
        /// Gets the possible tubular names.
        /// </summary>
        public IEnumerable<EquipmentString> PossibleTubularNames { get; private set; } = Enumerable.Empty<EquipmentString>();

        /// <summary>
        /// Get or set the current tubing type
        /// </summary>
        public EquipmentString SelectedTubularName 
        {
            // The field keeps the new value even when no matching well string is found below.
            get => _selectedTubularName;
            set
            {
                // Reassigning the current value does nothing, so the equipment is not moved again.
                if (_selectedTubularName == value) return;
                _selectedTubularName = value;
                // The enum value is turned into a tubular header name by TubularName, then matched
                // against each well string's TubularHeaderDisplayName.
                var wellString = Borehole.WellStrings.FirstOrDefault(w => w.TubularHeaderDisplayName.Equals(TubularName(_selectedTubularName)));

                // Without a matching well string, the selection changes but the equipment stays
                // where it is.
                if (wellString == null) return;
                SetEquipmentNewWellString(wellString);
            }
        }

        /// <summary>
        /// Moves the equipment to the given well string inside a transaction. The downhole
        /// collection notifications are suspended until the transaction helper returns.
        /// </summary>
        internal void SetEquipmentNewWellString(WellString wellString)
        {
            using (SuspendDownholeCollectionChanged())
            {
                TransactionHelper.InsideTransaction(Equipment, transaction => Equipment.WellString = wellString);
            }
        }

        /// <summary>
        /// Always returns something disposable, so callers can use a using block whether or not a
        /// callback object was supplied.
        /// </summary>
        private IDisposable SuspendDownholeCollectionChanged()
        {
            if (downholeChangedActions == null)
                return new DisposableToken(() => { });

            return downholeChangedActions.SuspendDownholeCollectionChanged();
        }

        /// <summary>
        /// Main and MainPlusTailPipe map to the main tubular header. Inner and
        /// Inner_Tubing_Plus_TailPipe map to the secondary header. Any other value yields an empty
        /// name.
        /// </summary>
        private string TubularName(EquipmentString equipmentString)
        {
            switch (equipmentString)
            {
                case EquipmentString.Main:
                case EquipmentString.MainPlusTailPipe:
                    return Borehole.MainTubularHeaderName;
                case EquipmentString.Inner:
                case EquipmentString.Inner_Tubing_Plus_TailPipe:
                    return Borehole.SecondaryTubularHeaderName;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the actual equipment view model of the same equipment subscruption
        /// </summary>
        public ViewModel ActualViewModel
        {
            get
            {
                return this._actualViewModel;
            }
            set
            {
                // The current child view model is disposed before the comparison, even when the
                // same instance is assigned again.
                if (this._actualViewModel != null)
                {
                    this._actualViewModel.Dispose();
                }

                // A change is reported only when the reference actually differs.
                if (this._actualViewModel != value)
                {
                    this._actualViewModel = value;
                    OnPropertyChanged(nameof(ActualViewModel));
                }
            }
        }

        /// <summary>
        /// Gets whether the view model is in the process of switching its equipment type.
        /// </summary>
        public bool IsSwitchingEquipmentType { get; private set; } = false;

        /// <summary>
        /// Gets the equipment details from the data store
        /// </summary>
        public Equipment Equipment { get; set; }

        /// <summary>
        /// Gets the equipment model from the data store
        /// </summary>
        public NamedItem NamedItem
        {
            get
            {
                // Prefers the equipment. Falls back to the nodal measurement point, and is null
                // when the item is neither.
                if (Equipment != null) return Equipment;
                return _nodalMeasurementPoint;
            }
        }

        /// <summary>
        /// Gets or sets the active/open status of the equipment
        /// </summary>
        public bool IsActiveUI
        {
            get
            {
                // Sliding sleeves report their open state through their own view model. Every
                // other item reports the data source's IsActive flag.
                if (ActualViewModel is SlidingSleeveViewModel slidingSleeveViewModel) return slidingSleeveViewModel.IsActiveUI;
                return DataSource.IsActive; 
            }

            set
            {
                // The same checkbox writes IsOpen for a sliding sleeve and IsActive for anything
                // else. The property names are passed to SetValue as strings.
                if (ActualViewModel is SlidingSleeveViewModel)
                {
                    SetValue("IsOpen", value);
                }
                else
                {
                    SetValue("IsActive", value);
                }

                OnPropertyChanged(nameof(IsActiveUI));
            }
        }

        /// <summary>
        /// Gets a null string. title will be defined in the sub view models.
        /// </summary>
        public override string Title
        {
            get
            {
                // The child view models supply their own titles.
                return String.Empty;
            }
        }


        /// <summary>
        /// Gets a boolean value, whether the factory can be changed in view models
        /// </summary>
        public bool CanChangeEquipmentFactory
        {
            get
            {
                // A nodal measurement point cannot be switched to another equipment type.
                if (DataSource is NodalMeasurementPoint)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Gets whether the tubular name option is read only
        /// </summary>
        public bool IsTubularNameReadOnly => !(PossibleTubularNames.Count() >= 2);

        /// <summary>
        /// Gets or sets the item factory to the well string
        /// </summary>
        public WellStringItemFactory EquipmentFactory
        {
            get
            {
                return this._itemFactory;
            }

            set
            {
                // The same factory instance is ignored, so no switch is scheduled.
                if (this._itemFactory != value)
                {
                    this._itemFactory = value;
                    // While OnWellStatusChanged rebuilds the list, reselecting a factory must not
                    // delete the equipment. The flag suppresses the switch.
                    if (!IsRefreshingTheEquipmentFactories)
                    {
                        // The switch is queued at ApplicationIdle, so it runs after the current
                        // binding updates and UI work have finished.
                        this.BeginInvoke(this.SwitchEquipmentType, DispatcherPriority.ApplicationIdle);
                    }

                    OnPropertyChanged(nameof(EquipmentFactory));
                }
            }
        }

        /// <summary>
        /// Replaces the equipment with one of the selected type by deleting it and asking the
        /// downhole callback to create a new item. The new type is read from EquipmentFactory on
        /// the view model passed to the callback.
        /// </summary>
        private void SwitchEquipmentType()
        {
            // Nothing happens for nodal points, for equipment already deleted or no longer good,
            // or when no factory is selected.
            if (_itemFactory != null && Equipment != null && Equipment.IsGood)
            {
                // The token's action clears the switching flag and resets the cached depth to NaN
                // when the block exits, including on an exception.
                using (new DisposableToken(() =>
                {
                    this.IsSwitchingEquipmentType = false;

                    _previousTopMeasuredDepth = double.NaN;
                }))
                {
                    // While this flag is set, TopMeasuredDepth returns the captured depth instead
                    // of reading the deleted equipment's location.
                    this.IsSwitchingEquipmentType = true;

                    // Captured before the delete, since the location is no longer readable
                    // afterwards. For example, equipment at 1500 m keeps showing 1500 m and is
                    // recreated at 1500 m.
                    _previousTopMeasuredDepth = ((DownholeLocation)Equipment.Location).TopMeasuredDepth;
                    // Kept so the replacement item can be created on the same well string.
                    var oldWellString = Equipment.WellString;
                    var casing = Borehole.GetInnerMostCasing();
                    var host = ServiceDirectory.GetService<IDomainObjectHost>();
                    using (var tran = NuDataManager.NewTransaction())
                    {
                        // The innermost casing is locked together with the equipment for the
                        // duration of the delete.
                        tran.Lock(casing, Equipment);
                        EquipmentAccessor.GetFacadeAccessor(host).Delete(Equipment);
                        tran.Commit();
                    }

                    // The callback receives this view model, the old well string and the captured
                    // top depth. It runs before the token resets those values.
                    this.downholeChangedActions?.NewItemAction?.Invoke(this, oldWellString, _previousTopMeasuredDepth);
                }
            }
        }

        /// <summary>
        /// Gets the list of plugin names for each user equipment in the source.
        /// Going to be used for recalling the plugin, wellstring item.
        /// </summary>
        public ObservableCollection<WellStringItemFactory> EquipmentFactories { get; private set; }

        /// <summary>
        /// Gets or sets the top measured depth of the equipment
        /// </summary>
        public double TopMeasuredDepth
        {
            get
            {
                // During a type switch the equipment is being deleted, so the depth captured at
                // the start of the switch is shown.
                if (IsSwitchingEquipmentType) return _previousTopMeasuredDepth;

                // Also falls back to the cached previous depth when the item is missing or no
                // longer good. Outside a switch that value is NaN.
                if ((Equipment == null && NamedItem == null) || (Equipment != null && !Equipment.IsGood))
                    return _previousTopMeasuredDepth;
                // The location is cast straight to DownholeLocation for both kinds of item. The
                // result also refreshes the _topMeasuredDepth cache.
                _topMeasuredDepth = Equipment != null ? ((DownholeLocation)Equipment.Location).TopMeasuredDepth : ((DownholeLocation)_nodalMeasurementPoint.Location).TopMeasuredDepth;
                return _topMeasuredDepth;
            }

            set
            {
                // The cache is updated even when no location is found or no write happens below.
                _topMeasuredDepth = value;
                DownholeLocation loc = null;
                if (!DataHelper.IsNullObject(Equipment))
                {
                    loc = Equipment.Location as DownholeLocation;
                }
                else if (!DataHelper.IsNullObject(_nodalMeasurementPoint))
                {
                    loc = _nodalMeasurementPoint.Location as DownholeLocation;
                }
                // Skips the write when the new value is within DataHelper.AlmostEqual of the
                // stored depth. This keeps rounding noise from the editor from creating a model
                // change.
                if (loc != null && !DataHelper.AlmostEqual(loc.TopMeasuredDepth, value))
                {
                    // The depth is written through SetChildValue while downhole collection
                    // notifications are suspended. Only then is a property change raised for
                    // TopMeasuredDepth.
                    using (SuspendDownholeCollectionChanged())
                    {
                        SetChildValue(loc,
                            nameof(DownholeLocation.TopMeasuredDepth),
                            () =>
                            {
                                loc.TopMeasuredDepth = value;
                            });
                    }
                    OnPropertyChanged(nameof(TopMeasuredDepth));
                }
            }
        }

        /// <summary>
        /// Gets or sets the bottom measured depth of the equipment
        /// </summary>
        public double BottomMeasuredDepth
        {
            get
            {
                // Reads the top depth of the equipment's or nodal measurement point's location; the
                // cached value is returned when neither is there. The setter value is overwritten
                // on the next read.
                var loc = (Equipment != null ? Equipment.Location : _nodalMeasurementPoint?.Location) as DownholeLocation;
                if (loc != null) _bottomMeasuredDepth = loc.TopMeasuredDepth;
                return _bottomMeasuredDepth;
            }

            set
            {
                // Only the cache is written. The getter replaces it with the location's top depth
                // whenever a location exists.
                _bottomMeasuredDepth = value;
            }
        }

        /// <summary>
        /// Gets or sets the equipment label along with measured depths
        /// </summary>
        public string EquipmentLabel { get; set; }

        /// <summary>
        /// Re-raises TopMeasuredDepth so the binding queries its value and validation error again.
        /// </summary>
        public void RefreshUIValidation()
        {
            OnPropertyChanged(nameof(TopMeasuredDepth));
        }

        #endregion

        /// <summary>
        /// Fills the list of equipment factories, including those of the user equipment plugins.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        /// <param name="pluginService">The plugin service.</param>
        private void PopulateEquipmentFactories(NamedItem equipment, IPluginService pluginService)
        {
            // Built-in factories are added in a fixed order. Each one creates its item on the well
            // string it is given, at the given top depth. A factory whose exact type matches the
            // item becomes the preselected one.
            AddDownHoleItemFactory(equipment, typeof(Choke), new WellStringItemFactory(CoreStrings.Choke, (wellString, topDepth) => wellString.CreateChoke(topDepth)));
            AddDownHoleItemFactory(equipment, typeof(Packer), new WellStringItemFactory(CoreStrings.Packer, (wellString, topDepth) => wellString.CreatePacker(topDepth)));
            AddDownHoleItemFactory(equipment, typeof(SinglephaseSeparator), new WellStringItemFactory(CoreStrings.Separator, (wellString, topDepth) => wellString.CreateSinglephaseSeparator(topDepth)));
            AddDownHoleItemFactory(equipment, typeof(SlidingSleeve), new WellStringItemFactory(CoreStrings.SlidingSleeve, (wellString, topDepth) => wellString.CreateSlidingSleeve(topDepth)));
            AddDownHoleItemFactory(equipment, typeof(FlowControlValve), new WellStringItemFactory(CoreStrings.FlowControlValve, (wellString, topDepth) => wellString.CreateFlowControlValve(topDepth)));
            AddDownHoleItemFactory(equipment, typeof(SSSV), new WellStringItemFactory(CoreStrings.SSSV, (wellString, topDepth) => wellString.CreateSSSV(topDepth)));
            AddDownHoleItemFactory(equipment, typeof(TubingPlug), new WellStringItemFactory(CoreStrings.TubingPlug, (wellString, topDepth) => wellString.CreateTubingPlug(topDepth)));
            AddDownHoleItemFactory(equipment, typeof(Injector), new WellStringItemFactory(CoreStrings.InjectionPoint, (wellString, topDepth) => wellString.CreateInjector(topDepth)));
            AddDownHoleItemFactory(equipment, typeof(SpotReport), new WellStringItemFactory(CoreStrings.EquipmentDataType_SpotReport, (wellString, topDepth) => wellString.CreateSpotReport(topDepth)));
            AddDownHoleItemFactory(equipment, typeof(EngineKeywords), new WellStringItemFactory(CoreStrings.EngineKeywords, (wellString, topDepth) => wellString.CreateEngineKeywords(topDepth)));

            // Null unless the item is user equipment. It is used below to preselect the matching
            // plugin entry point.
            var userEquipment = equipment as UserEquipment;
            foreach (var plugin in pluginService.GetPlugins(PluginType.UserEquipment))
            {
                foreach (var entryPoint in plugin.EntryPoints)
                {
                    // The entry point is cast directly, so an entry point of any other type in a
                    // UserEquipment plugin throws InvalidCastException.
                    var userEquipmentEntryPoint = (UserEquipmentEntryPoint)entryPoint;
                    // Only entry points of type Equipment become factories.
                    if (userEquipmentEntryPoint.EntryPointType != UserEquipmentEntryPointType.Equipment) continue;

                    // The lambda captures the foreach variable. In C# each iteration has its own
                    // variable, so every factory creates its own entry point's equipment.
                    var factory = new WellStringItemFactory(userEquipmentEntryPoint.DisplayName, (wellString, topDepth) =>
                        wellString.CreateUserEquipment(userEquipmentEntryPoint, UserEquipmentType.UserEquipment, topDepth));

                    // Preselection requires both the plugin source name and the entry point name
                    // stored on the user equipment to match.
                    if (userEquipment != null && userEquipment.UserEquipmentSource == plugin.DisplayName && userEquipment.UserEquipmentEntryPoint == userEquipmentEntryPoint.DisplayName)
                    {
                        this._itemFactory = factory;
                    }

                    EquipmentFactories.Add(factory);
                }
            }
        }

        /// <summary>
        /// Adds the downhole item factory.
        /// </summary>
        /// <param name="namedItem">The named item.</param>
        /// <param name="equipmentType">Type of the equipment.</param>
        /// <param name="factory">The factory.</param>
        private void AddDownHoleItemFactory(NamedItem namedItem, Type equipmentType, WellStringItemFactory factory)
        {
            // Null when the item is a nodal measurement point. In that case the flow control valve
            // factory is always shown.
            var eq = namedItem as Equipment;
            var showFactory = true;

            // Flow control valves are offered only for subsea wells. This check reaches the well
            // type through the equipment's own well string and borehole.
            if (eq != null && eq.WellString.Borehole.WellHead.WellType != WellType.SubSea && equipmentType == typeof(FlowControlValve))
            {
                showFactory = false;
            }

            // An exact type match is required, so a subclass of an equipment type does not
            // preselect that factory. Preselection happens even when the factory is hidden from
            // the list.
            if (namedItem.GetType() == equipmentType)
            {
                this._itemFactory = factory;
            }

            if (showFactory)
                EquipmentFactories.Add(factory);
        }

        /// <summary>
        /// Keeps EquipmentFactories in step with UserEquipment plugins loaded or unloaded at run
        /// time. Other plugin types and other collection actions are ignored.
        /// </summary>
        private void PluginService_PluginsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
            {
                var plugins = e.NewItems.Cast<object>().Where(item => item is Plugin).Cast<Plugin>().Where(item => item.PluginType == PluginType.UserEquipment);

                foreach (var plugin in plugins)
                {
                    foreach (var entryPoint in plugin.EntryPoints.Cast<UserEquipmentEntryPoint>().Where(ep => ep.EntryPointType == UserEquipmentEntryPointType.Equipment))
                    {
                        // Copied into a local so that each lambda captures its own entry point.
                        var localEntryPoint = entryPoint;

                        EquipmentFactories.Add(new WellStringItemFactory(localEntryPoint.DisplayName, (wellString, topDepth) =>
                            wellString.CreateUserEquipment(localEntryPoint, UserEquipmentType.UserEquipment, topDepth)));
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                var plugins = e.OldItems.Cast<object>().Where(item => item is Plugin).Cast<Plugin>().Where(item => item.PluginType == PluginType.UserEquipment);

                foreach (var plugin in plugins)
                {
                    foreach (var entryPoint in plugin.EntryPoints.Cast<UserEquipmentEntryPoint>().Where(ep => ep.EntryPointType == UserEquipmentEntryPointType.Equipment))
                    {
                        var userEquipmentEntryPoint = entryPoint;

                        // Factories are matched by their ToString text against the entry point's
                        // display name. Only the first match is removed, and a missing match makes
                        // Remove a no-op.
                        var wellStringItemFactory =
                            this.EquipmentFactories.FirstOrDefault(wellStringItemFactory1 => wellStringItemFactory1.ToString() == userEquipmentEntryPoint.DisplayName);

                        this.EquipmentFactories.Remove(wellStringItemFactory);
                    }
                }
            }
        }

        /// <summary>
        /// Only two-tubing configurations have a choice of tubular. Otherwise the possible names
        /// stay as they are.
        /// </summary>
        private void InitializeTubularName()
        {
            if (!Borehole.WellHead.IsTwoTubingConfiguration())  return;
            // The provider returns the current tubular name and whether it may be changed.
            var provider = EquipmentTubularNameProvider.Provider(Borehole, Equipment);
            var result = provider.GetTubularNameFromEquipment();
            // When the name cannot be changed, only the current name is offered.
            // IsTubularNameReadOnly is then true, since fewer than two options exist.
            if (!result.Item2)
            {
                PossibleTubularNames = new[] { result.Item1 };
            }
            else
            {
                // it's allowed to change Tubular Name only when two strings
                PossibleTubularNames = provider.AvailableTubularNameValues();
            }
            
            // Set through the field to avoid the setter, which would move the equipment to the
            // matching well string.
            _selectedTubularName = result.Item1;
            OnPropertyChanged(nameof(SelectedTubularName));
            OnPropertyChanged(nameof(PossibleTubularNames));
            OnPropertyChanged(nameof(IsTubularNameReadOnly));
        }


        /// <summary>
        /// Only the property names the model reports are re-raised. IsActiveUI is raised with each
        /// one because it derives from IsActive or IsOpen.
        /// </summary>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Raise property changed only for the properties which have been changed in the model
            foreach (string propertyName in e.PropertyNames)
            {
                OnPropertyChanged(propertyName);
                OnPropertyChanged(nameof(IsActiveUI));
            }
        }

        /// <summary>
        /// A well status change can change which factories apply, such as the subsea-only flow
        /// control valve, so the factory list is rebuilt.
        /// </summary>
        private void OnWellStatusChanged(ActionEventArgs<string, object, object> obj)
        {
            // Nodal measurement points have no factory list to refresh.
            if (Equipment == null) return;

            // Every other state topic is ignored.
            if (obj.Key != "topic://WellStatusChanged") return;

            // The refreshing flag is true while the list is rebuilt, so reselecting the factory
            // does not schedule a type switch.
            using (new DisposableToken(() => IsRefreshingTheEquipmentFactories = true, () => IsRefreshingTheEquipmentFactories = false, true))
            {
                // The selection is remembered by display name, because the rebuilt list holds new
                // factory instances.
                var currentFactoryName = EquipmentFactory?.ToString();
                // A new collection replaces the old one, so the change is announced through a
                // property change rather than collection events.
                EquipmentFactories = new ObservableCollection<WellStringItemFactory>();

                PopulateEquipmentFactories(Equipment, _pluginService);

                OnPropertyChanged(nameof(EquipmentFactories));
                // Reselects the factory with the same name. If none remains, EquipmentFactory
                // becomes null. If PopulateEquipmentFactories already preselected that same
                // instance, the setter sees no change.
                EquipmentFactory = EquipmentFactories.FirstOrDefault(f => f.ToString().Equals(currentFactoryName));
            }
        }

        #region Property Changed Call-backs

        private void Equipment_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Changes from deleted or otherwise no-longer-good equipment are ignored.
            if (sender is Equipment dno && dno.IsGood)
            {
                NotifyPropertyChanges();
            }
        }

        private void Location_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // The downhole callback is told first. The view is then refreshed, and the well string
            // is re-evaluated for the new depth.
            downholeChangedActions?.LocationChangedAction?.Invoke();
            // The location of the equipment is changed. So notify the changes to views
            NotifyPropertyChanges();

            HandleEquipmentString();
        }

        /// <summary>
        /// The reassignment runs first, so the tubular name is computed from the well string the
        /// equipment ends up on.
        /// </summary>
        private void HandleEquipmentString()
        {
            AssignToCorrespondingWellStringIfNecessary();
            InitializeTubularName();
        }

        private void WellString_Section_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            HandleEquipmentString();
        }

        /// <summary>
        /// Notify all the changes to the views which this view model handles
        /// </summary>
        private void NotifyPropertyChanges()
        {
            // Name and Location are passed as plain strings, matching property names of the data
            // source.
            OnPropertyChanged(nameof(TopMeasuredDepth));
            OnPropertyChanged(nameof(ActualViewModel));
            OnPropertyChanged("Name");
            OnPropertyChanged("Location");
        }

        /// <summary>
        /// Helper method which examines whether the downhole equipment is a foot of the wellbore
        /// When dual strings are present and the total length of the tubing is modified,
        /// there may be a corresponding change required to the wellstring of the equipment
        /// this method attempts to detect such changes and resolve the wellstring issues
        /// NOTE:: this method must be called after modification of the tubing lengths (array increases must be added,
        ///      if not the wellstring may result in null)
        /// </summary>
        private void AssignToCorrespondingWellStringIfNecessary()
        {
            // The two checks are independent. A well head can trigger either reassignment, both or
            // neither.
            if (Borehole.WellHead.IsDualString())
            {
                AssignToCorrespondingWellStringIfNecessaryForDualString();
            }

            if (Borehole.WellHead.IsConcentricTubing())
            {
                AssignToCorrespondingWellStringIfNecessaryWhenMDChangedForConcentric();
            }
        }

        private void AssignToCorrespondingWellStringIfNecessaryForDualString()
        {
            // Only equipment on the short string of a dual-tubing borehole is considered.
            if (!Borehole.HasDualTubings || Equipment == null || Equipment.WellString != Borehole.ShortWellString) return;
            var helper = new WellStringLengthHelper(Borehole);
            var mdEquipment = Equipment.Location.Depth;
            // Equipment still within the short tubing stays.
            if (helper.IsDepthWithinShortTubing(mdEquipment)) return;

            // Equipment beyond the short tubing but within the long tubing or its tail pipe moves
            // to the long string. Equipment at 2100 m, after the short tubing is cut to end at
            // 2000 m while the long tubing reaches 2500 m, moves to the long string. At any other
            // depth it is left alone.
            if (helper.IsDepthWithinLongTubing(mdEquipment) || helper.IsDepthWithinTailPipe(Equipment.Location.Depth))
            {
                SetEquipmentNewWellString(Borehole.LongWellString);
            }
        }

        private void AssignToCorrespondingWellStringIfNecessaryWhenMDChangedForConcentric()
        {

            if (!Borehole.WellHead.IsConcentricTubing() || Equipment == null) return;
            // Packers are never moved between concentric tubings here.
            if (Equipment is Packer) return;

            var helper = new WellStringLengthHelper(Borehole);

            var mdEquipment = Equipment.Location.Depth;
            // Where both tubings overlap, equipment supported at any tubing depth keeps its
            // current string.
            if (helper.IsDepthWithinBothTubing(mdEquipment) && EquipmentTubularNameProviderForConcentric.IsEquipmentSupportedAtAnyTubingDepth(Equipment))
                return;

            // NOTE:: when in between inner and outer, lets not change the tubings
            if (helper.IsDepthWithinInnerTubing(mdEquipment) || helper.IsDepthWithinTailPipe(mdEquipment))
            {
                // Within the inner tubing or its tail pipe, the equipment moves to the inner
                // string. It is only written when it is not already there, which avoids a needless
                // transaction.
                if (Equipment.WellString != Borehole.InnerWellString)
                    SetEquipmentNewWellString(Borehole.InnerWellString);
            }
            else if (helper.IsDepthWithinOuterTubing(mdEquipment) && Equipment.WellString != Borehole.OuterWellString)
            {
                // Only within the outer tubing does the equipment move to the outer string.
                // Between the two tubings nothing changes.
                SetEquipmentNewWellString(Borehole.OuterWellString);
            }
        }



        #endregion

        #region Equipment Actual View Models

        /// <summary>
        /// Sets the actual view model of the equipment 
        /// </summary>
        private void SetActualViewModel()
        {
            // The checks run in a fixed order and the first match wins. Most are tested on
            // Equipment; user equipment and nodal points are tested on DataSource. When nothing
            // matches, ActualViewModel is left as it was.
            var choke = Equipment as Choke;
            if (choke != null)
            {
                ActualViewModel = RegisterContent(new ChokeViewModel(choke));
            }
            else
            {
                var injector = Equipment as Injector;
                if (injector != null)
                {
                    ActualViewModel = RegisterContent(new InjectionPointViewModel(injector));
                }
                else
                {
                    var packer = Equipment as Packer;
                    if (packer != null)
                    {
                        ActualViewModel = RegisterContent(new PackerViewModel(packer));
                    }
                    else
                    {
                        var separator = Equipment as SinglephaseSeparator;
                        if (separator != null)
                        {
                            ActualViewModel = RegisterContent(new SinglephaseSeparatorViewModel(separator));
                        }
                        else
                        {
                            var slidingSleeve = Equipment as SlidingSleeve;
                            if (slidingSleeve != null)
                            {
                                ActualViewModel = RegisterContent(new SlidingSleeveViewModel(slidingSleeve));
                            }
                            else
                            {
                                var subSurfaceSafetyValve = Equipment as SSSV;
                                if (subSurfaceSafetyValve != null)
                                {
                                    ActualViewModel = RegisterContent(new SSSVViewModel(subSurfaceSafetyValve));
                                }
                                else
                                {
                                    var flowControlValve = Equipment as FlowControlValve;
                                    if (flowControlValve != null)
                                    {
                                        ActualViewModel = RegisterContent(new FlowControlValveViewModel(flowControlValve));
                                    }
                                    else
                                    {
                                        var plug = Equipment as TubingPlug;
                                        if (plug != null)
                                        {
                                            ActualViewModel = RegisterContent(new TubingPlugViewModel(plug));
                                        }
                                        else
                                        {
                                            var e = DataSource as UserEquipment;
                                            if (e != null)
                                            {
                                                ActualViewModel = RegisterContent(new UserEquipmentViewModel(e));
                                            }
                                            else
                                            {
                                                var nodalPointMeasurement = DataSource as NodalMeasurementPoint;
                                                if (nodalPointMeasurement != null)
                                                {
                                                    ActualViewModel = RegisterContent(new NodalPointViewModel(nodalPointMeasurement));
                                                }
                                                else
                                                {
                                                    var engineKeywords = Equipment as EngineKeywords;
                                                    if (engineKeywords != null)
                                                    {
                                                        ActualViewModel = RegisterContent(new EngineKeywordsViewModel(engineKeywords));
                                                    }
                                                    else
                                                    {
                                                        var spotreport = Equipment as SpotReport;
                                                        if (spotreport != null)
                                                        {
                                                            ActualViewModel = RegisterContent(new SpotReportViewModel(spotreport));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs whether or not a child view model was created, so the view reads the depth and
            // name again.
            NotifyPropertyChanges();
        }
        #endregion

        #region Validation

        /// <summary>
        /// Returs the validation message property, used only for UI
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>Validation message</returns>
        public string ValidationPropertyError(string propertyName)
        {
            // A property without a recorded issue has no message.
            if (!_propertyErrors.ContainsKey(propertyName)) return string.Empty;
            return _propertyErrors[propertyName];
        }

        /// <summary>
        /// Handles the ValidationCompleted event of the validationService control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ValidateArgs"/> instance containing the event data.</param>
        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            var validationIssues = e.Issues;
            // Both error stores are cleared on every completed run, so issues fixed since the last
            // run disappear.
            _propertyErrors.Clear();
            Errors.Clear();

            // With no issue list, the errors stay cleared and no refresh is queued.
            if (validationIssues == null) return;

            var deviceIssues = validationIssues.Where(x => x.PropertyOwner == DataSource);

            // Issues on the location come first, then issues on the data source. A later issue for
            // the same property name overwrites an earlier one. If both report TopMeasuredDepth,
            // the data source's message is kept.
            deviceIssues = Equipment != null ?
                validationIssues.Where(x => x.PropertyOwner == Equipment.Location).Concat(deviceIssues) :
                validationIssues.Where(x => x.PropertyOwner == _nodalMeasurementPoint.Location).Concat(deviceIssues);
            foreach (var issue in deviceIssues)
            {
                var propertyName = issue.Property;
                _propertyErrors[propertyName] = issue.Message;
            }

            // The change notifications are queued at Background priority, so bindings re-query the
            // errors after the current work finishes.
            BeginInvoke(TriggerValidationErrors, DispatcherPriority.Background);
        }

        /// <summary>
        /// Raises a change for Name, TopMeasuredDepth and BottomMeasuredDepth, so each binding asks
        /// GetPropertyError for its new message.
        /// </summary>
        protected void TriggerValidationErrors()
        {
            foreach (var prop in _displayedProperties)
            {
                OnPropertyChanged(prop);
            }
        }

        /// <summary>
        /// Gives the base class's error lookup the messages cached from the latest validation run.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            return ValidationPropertyError(propertyName);
        }

        #endregion
    }
}
