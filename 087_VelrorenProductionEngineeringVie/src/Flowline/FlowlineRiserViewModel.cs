/*
 * Backs an editing view for a single flowline or riser domain object. It exposes pipe geometry
 * through a nested PipeViewModel, and it exposes design mode, environment settings, a deviation
 * survey grid and a coatings grid. The constructor resolves services, builds commands and calls
 * InitializeCommonData, which subscribes to changes on the flowline, its pipe section and the
 * section's heat transfer, then fills both tables. Change handlers turn model edits into property
 * notifications and recompute the distance column of the deviation surveys. While the view model
 * is writing, it guards against re-entry by freezing the data source and suspending subscriptions.
 * GetPropertyError adds cross-field geometry checks on top of the base validation.
 */
namespace Velroren.Production.Engineering.Views.Flowline
{
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Events;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Common.Subscription;
    using Velroren.Production.Engineering.CommonInterfaces.Enums;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Chart;
    using Velroren.Production.Engineering.Views.Catalog;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Input;
    using System.Windows.Media;
    using InputMethod = Velroren.Production.Engineering.Common.Primitives.InputMethod;

    /// <summary>
    /// Derived classes must supply UpdateChart and Model_Changed. Both can run during construction:
    /// InitializeCommonData calls InitializeSurveys, which calls UpdateChart before the derived
    /// constructor body has executed.
    /// </summary>
    public abstract class FlowlineRiserViewModel : DomainObjectPropertyBagViewModel<Flowline>
    {
        /// <summary>
        /// These names are handed to AddDoubleProperties when a data source exists.
        /// OverallOutsideDiameter is computed here, while Roughness and WallThickness forward to
        /// PipeViewModel.
        /// </summary>
        private static readonly HashSet<string> AddedPropertiesList = new HashSet<string>
        {
            "OverallOutsideDiameter",
            "Roughness",
            "WallThickness"
        };

        #region Private Data
        /// <summary>
        /// Filled once in the static constructor, keyed by property name. TriggerValidationErrors
        /// only reads the keys, so the PropertyInfo values themselves do not matter there.
        /// </summary>
        private static readonly Dictionary<string, PropertyInfo> _riserProperties = new Dictionary<string, PropertyInfo>();
        /// <summary>
        /// Holds the names of the public properties visible on this abstract type, collected once
        /// by reflection in the static constructor. Properties declared only on derived classes are
        /// not included.
        /// </summary>
        protected static HashSet<string> _viewModelProperties;
        /// <summary>
        /// This map is static, but each constructor replaces it, so every instance shares whichever
        /// copy was built last. Its contents are the same each time.
        /// </summary>
        private static Dictionary<object, string> _propNamesMapCollection;
        private readonly IViewService _viewService;
        private readonly IPresentationEventService _presentationEventService;
        private readonly Model _model;
        /// <summary>
        /// Suspended around the view model's own writes to the flowline, so that DataSource_Changed
        /// does not react to changes this class makes itself.
        /// </summary>
        private ISubscription _dataSourceSubscription;
        /// <summary>
        /// Created on the first InitializeDeviationTable call and reused afterwards. It routes
        /// deviation grid collection changes to DeviationTable_CollectionChanged.
        /// </summary>
        private ISubscription _deviationTableSubscription;
        /// <summary>
        /// Live only while the flowline uses global settings. It is started and stopped by
        /// StartListeningToEnvironmentChanges and StopListeningToEnvironmentChanges.
        /// </summary>
        private ISubscription _modelSubscription;
        private ISubscription _coatingCollectionSubscription;
        /// <summary>
        /// Collects change events from each coating row's domain object. ClearCoatingsTable sets it
        /// to null.
        /// </summary>
        private AggregateSubscription _coatingTableEntryAggregateSubscription;
        /// <summary>
        /// Read through the DeviationTableEntryAggregateSubscription property, which recreates it
        /// after ClearDeviationTable has set it to null.
        /// </summary>
        private AggregateSubscription _deviationTableEntryAggregateSubscription;
        /// <summary>
        /// The next three fields are created lazily by DeviationTable, PipeViewModel and
        /// ChartViewModel respectively.
        /// </summary>
        private GridItemCollection<ViewModelGridItem<BasicDeviationSurvey>> deviationTable;
        private PipeViewModel pipeViewModel;
        private ChartAreaDefinition chartViewModel;
        /// <summary>
        /// Notification name raised after every change that can move the overall outside diameter
        /// or the burial depth.
        /// </summary>
        private const string pipeBurialState = "PipeBurialState";
        private static readonly IOceanUnitsConverterServiceFactory _converterFactory;
        /// <summary>
        /// Set to true while SuspendCalculation's token is alive. DeviationTableEntry_Changed
        /// returns at once while the flag is set, so its own survey writes do not start it again.
        /// </summary>
        private bool deviationCalculating;

        /// <summary>
        /// Updates the chart.
        /// </summary>
        protected abstract void UpdateChart();

        /// <summary>
        /// Called by _modelSubscription for changes on the parent model. It is only wired while
        /// UseGlobalSettings is on.
        /// </summary>
        protected abstract void Model_Changed(object sender, DomainObjectChangeEventArgs e);

        /// <summary>
        /// Runs once per type, before the first instance is created. It builds the shared option
        /// lists, the property name map and the units converter factory.
        /// </summary>
        static FlowlineRiserViewModel()
        {
            FlowTypes = new ObservableCollection<FlowType> { FlowType.Pipe, FlowType.Annulus };
            DesignModes = new ObservableCollection<DesignMode> { DesignMode.Simple, DesignMode.Detailed };
            GlobalDataUsages = new ObservableCollection<GlobalDataUsage> { GlobalDataUsage.Override, GlobalDataUsage.UseGlobal };
            DistanceVsLength = new ObservableCollection<DistanceType> { DistanceType.horizontalDistance, DistanceType.measuredDistance };
            HorizontalOrMeasuredDistanceTypes = new ObservableCollection<HorizontalOrMeasuredDistanceType>() { HorizontalOrMeasuredDistanceType.Horizontal, HorizontalOrMeasuredDistanceType.Measured };
            InputMethods = new ObservableCollection<InputMethod>() { InputMethod.Undefined, InputMethod.Calculated };
            // Because the sequences are concatenated in this order and the loop assigns by
            // indexer, a name that appears on more than one type keeps the PropertyInfo from the
            // later type rather than throwing.
            var properties = typeof(Flowline).GetProperties().Concat(typeof(Pipe).GetProperties()).Concat(typeof(NamedItem).GetProperties());
            foreach (var item in properties)
            {
                _riserProperties[item.Name] = item;
            }
            // GetProperties on the abstract type returns its public properties, including
            // inherited ones, but none added by subclasses.
            _viewModelProperties = new HashSet<string>(typeof(FlowlineRiserViewModel).GetProperties().Select(p => p.Name));
            // Resolved a single time for all instances. GetPropertyError uses it to format limit
            // values in messages.
            _converterFactory = ServiceDirectory.GetService<IOceanUnitsConverterServiceFactory>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowlineRiserViewModel" /> class.
        /// </summary>
        /// <param name="flowline">The flowline.</param>
        protected FlowlineRiserViewModel(Flowline flowline)
            : this(flowline, ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IStateService>(), ServiceDirectory.GetService<IDomainObjectHost>(), ServiceDirectory.GetService<IPresentationEventService>())
        { }

        /// <summary>
        /// Holds external Property error messages
        /// </summary>
        protected readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowlineRiserViewModel" /> class.
        /// </summary>
        /// <param name="flowline">The flowline.</param>
        /// <param name="viewService">The view service.</param>
        /// <param name="stateService">The state service.</param>
        /// <param name="domainObjectHost">The domain object host.</param>
        /// <param name="presentationEventService">The presentation event service</param>
        /// <exception cref="System.ArgumentNullException">viewService or stateService or domainObjectHost</exception>
        protected FlowlineRiserViewModel(Flowline flowline, IViewService viewService, IStateService stateService, IDomainObjectHost domainObjectHost, IPresentationEventService presentationEventService)
            : base(flowline)
        {
            // The presentation event service is stored without a null check, unlike the three
            // services tested here.
            if (viewService == null)
            {
                throw new ArgumentNullException("viewService");
            }
            if (stateService == null)
            {
                throw new ArgumentNullException("stateService");
            }
            if (domainObjectHost == null)
            {
                throw new ArgumentNullException("domainObjectHost");
            }
            // The parent model is required because _model is the object that
            // StartListeningToEnvironmentChanges subscribes to.
            if (flowline.ParentModel == null)
            {
                throw new ApplicationException("flowline.ParentModel cannot be null");
            }          

            _viewService = viewService;
            _presentationEventService = presentationEventService;
            _model = flowline.ParentModel;

            // Maps each DistanceType value to the property name it stands for.
            // PropNamesMapCollection returns this map.
            _propNamesMapCollection = new Dictionary<object, string>()
            {
                { DistanceType.horizontalDistance, "HorizontalDistance" },
                { DistanceType.measuredDistance, "MeasuredDistance" },
            };
            // The command is enabled only when the flowline reports that it can flip.
            // RunFlipGeometryOperation checks again before flipping.
            FlipGeometry = new RelayCommand(param => RunFlipGeometryOperation(), param => CanRun());
            // The accessor creates and deletes the BasicDeviationSurvey objects behind deviation
            // grid rows.
            DeviationSurveyAccessor = BasicDeviationSurveyAccessor.GetFacadeAccessor(domainObjectHost);
            // Must run after _viewService, _presentationEventService and _model are assigned,
            // because the subscriptions and survey setup inside it use those fields.
            InitializeCommonData();
            // When a validation service is present, the flowline is queued with it. The returned
            // object goes through RegisterContent so that its lifetime is tied to this view model.
            if (validationService != null)
            {
                RegisterContent(validationService.QueueInActiveRootItemList(DataSource));
            }

            FlowlineRiserCatalogCommand = new RelayCommand(LaunchFlowlineRiserCatalog);
            FlowlineRiserAnnulusCatalogCommand = new RelayCommand(LaunchFlowlineRiserCatalogForAnnulus);
            // The two delete commands are enabled only when the selection passed in contains grid
            // items of the matching row type.
            DeleteSelectedItemsBasicDeviationSurveyCommand = new RelayCommand(DeleteSelectedItemsBasicDeviationSurvey, CanDeleteSelectedItemsBasicDeviationSurvey);
            DeleteSelectedItemsCoatingTableCommand = new RelayCommand(DeleteSelectedItemsCoatingTable, CanDeleteSelectedItemsCoatingTable);
        }

        /// <summary>
        /// Does nothing when DataSource is null, which leaves every subscription field null. The
        /// flowline subscription is registered first because survey setup suspends it. Reading
        /// CoatingsTable inside InitializeCoatingsTable is what first creates the PipeViewModel.
        /// </summary>
        private void InitializeCommonData()
        {
            if (DataSource != null)
            {
                AddDoubleProperties(AddedPropertiesList);
                _dataSourceSubscription = RegisterSubscription(
                    new DomainObjectChangedSubscription(DataSource, DataSource_Changed)
                    );
                RegisterSubscription(
                    new PresentationEventSubscription(_presentationEventService, OnFlowlinePresentationChanged, ModelItemType.Flowline)
                    );
                // Subscribing to Section and Section.HeatTransfer here requires both to be
                // non-null whenever a data source exists.
                RegisterSubscription(
                    new DomainObjectChangedSubscription(DataSource.Section, PipeSectionData_Changed)
                );
                RegisterSubscription(
                    new DomainObjectChangedSubscription(DataSource.Section.HeatTransfer, PipeSectionHeatTransferData_Changed)
                );
                InitializeSurveys();
                InitializeCoatingsTable();
                // When global settings are in use, the parent model is watched from the start.
                // After that, DataSource_Changed switches the watch on or off as UseGlobalSettings
                // changes.
                if (DataSource.UseGlobalSettings)
                {
                    StartListeningToEnvironmentChanges();
                }
            }
        }

        #endregion

        #region properties
        /// <summary>
        /// The six static option lists below are built once in the static constructor and shared by
        /// all instances as binding sources for choice controls.
        /// </summary>
        public static ObservableCollection<FlowType> FlowTypes { get; private set; }

        public static ObservableCollection<DesignMode> DesignModes { get; private set; }

        public static ObservableCollection<GlobalDataUsage> GlobalDataUsages { get; private set; }

        public static ObservableCollection<DistanceType> DistanceVsLength { get; private set; }

        public static ObservableCollection<HorizontalOrMeasuredDistanceType> HorizontalOrMeasuredDistanceTypes { get; set; }

        public static ObservableCollection<InputMethod> InputMethods { get; set; }

        /// <summary>
        /// Gets the Distance Property Collection
        /// </summary>
        public override Dictionary<object, string> PropNamesMapCollection
        {
            // Returns the shared map, for example DistanceType.measuredDistance gives
            // "MeasuredDistance".
            get { return _propNamesMapCollection; }
        }

        /// <summary>
        /// Pipe versus annulus is not stored here: the getter derives it from
        /// PipeViewModel.AnnulusFlow.
        /// </summary>
        public FlowType FlowType
        {
            get { return AnnulusFlow ? FlowType.Annulus : FlowType.Pipe; }
            set
            {
                // The setter writes through the pipeViewModel field, which InitializeCommonData
                // has already created whenever DataSource is non-null. OverallOutsideDiameter is
                // raised because annulus flow switches its base diameter from OuterDiameter to
                // OuterPipeOutsideDiameter.
                if (DataSource != null && value != FlowType)
                {
                    pipeViewModel.AnnulusFlow = (value == FlowType.Annulus);
                    OnPropertyChanged("FlowType");
                    OnPropertyChanged("OverallOutsideDiameter");
                    OnPropertyChanged(pipeBurialState);
                }
            }
        }

        /// <summary>
        /// Reads the field directly, so it relies on the PipeViewModel having been created during
        /// InitializeCommonData.
        /// </summary>
        public bool AnnulusFlow
        {
            get
            {
                return pipeViewModel.AnnulusFlow;
            }
        }

        public DesignMode DesignMode
        {
            get { return DataSource != null && DataSource.DetailedModel ? DesignMode.Detailed : DesignMode.Simple; }
            set
            {
                // Going from Detailed to Simple first asks the user through Warn. A declined
                // warning returns with nothing changed. Going from Simple to Detailed writes
                // DetailedModel without any prompt.
                if (DataSource != null && value != DesignMode)
                {
                    if (value == DesignMode.Simple)
                    {
                        if (!_viewService.Warn(CoreStrings.DesignModeDetailedToSimpleWarningCaption, CoreStrings.FlowlineDetailedToSimpleWarning))
                        {
                            return;
                        }
                        // GIS data is switched off before DetailedModel is cleared, so both writes
                        // reach the flowline in that order.
                        SetValue("UseGISData", false);
                    }
                    // The write reaches DataSource_Changed as "DetailedModel", which rebuilds the
                    // surveys.
                    SetValue("DetailedModel", value == DesignMode.Detailed);
                    OnPropertyChanged("DesignMode");
                }
            }
        }

        /// <summary>
        /// This is the inverse of UseGlobalSettings, and a missing data source reads as true.
        /// Setting it to true writes UseGlobalSettings as false, and DataSource_Changed then stops
        /// listening to the model.
        /// </summary>
        public bool OverrideEnvironmentalData
        {
            get { return DataSource == null || !DataSource.UseGlobalSettings; }
            set
            {
                if (DataSource != null && OverrideEnvironmentalData != value)
                {
                    SetValue("UseGlobalSettings", !value);
                    OnPropertyChanged("OverrideEnvironmentalData");
                }
            }
        }

        public HorizontalOrMeasuredDistanceType HorizontalOrMeasuredDistanceType
        {
            get
            {
                // Any calculation mode other than measuredDistance reads as Horizontal.
                return DataSource != null && DataSource.DeviationSurveyCalc == DistanceType.measuredDistance
                           ? HorizontalOrMeasuredDistanceType.Measured
                           : HorizontalOrMeasuredDistanceType.Horizontal;
            }
            set
            {
                if (DataSource != null && value != HorizontalOrMeasuredDistanceType)
                {
                    // The "DeviationSurveyCalc" change is handled in DataSource_Changed by
                    // rebuilding the deviation grid.
                    SetValue("DeviationSurveyCalc", value == HorizontalOrMeasuredDistanceType.Horizontal ? DistanceType.horizontalDistance : DistanceType.measuredDistance);
                    OnPropertyChanged("HorizontalOrMeasuredDistanceType");
                }
            }
        }

        /// <summary>
        /// Gets the flip geometry.
        /// </summary>
        /// <value>
        /// The flip geometry.
        /// </value>
        public RelayCommand FlipGeometry { get; }

        private BasicDeviationSurveyAccessor DeviationSurveyAccessor { get; }

        /// <summary>
        /// Created on first read and registered as content. ResetChart disposes it and clears the
        /// field, so the next read builds and registers a fresh chart definition.
        /// </summary>
        public ChartAreaDefinition ChartViewModel
        {
            get { return chartViewModel ?? (chartViewModel = RegisterContent(new ChartAreaDefinition())); }
        }

        /// <summary>
        /// Gets the pipe ViewModel.
        /// </summary>
        /// <value>
        /// The pipe ViewModel.
        /// </value>
        public PipeViewModel PipeViewModel => pipeViewModel ?? (pipeViewModel = RegisterContent(new PipeViewModel(DataSource.Section)));

        /// <summary>
        /// Gets the Pipe Heat Transfer ViewModel.
        /// </summary>
        /// <value>
        /// The Pipe Heat Transfer ViewModel.
        /// </value>
        public PipeHeatTransferViewModel PipeHeatTransferViewModel => PipeViewModel?.PipeHeatTransferViewModel;

        [UnitMeasurement("Outside_Diameter")]
        public double OverallOutsideDiameter
        {
            get
            {
                // Annulus flow uses the outer pipe's outside diameter, and plain pipe flow uses
                // OuterDiameter. The coating thickness is added on both sides. For example, an
                // OuterDiameter of 0.2 with a total coating thickness of 0.01 gives 0.2 + 2 × 0.01
                // = 0.22.
                double outerYPipeOutsideDiameter = this.AnnulusFlow ? this.OuterPipeOutsideDiameter : this.OuterDiameter;
                // This value has no setter and no backing field, so the many explicit
                // OnPropertyChanged("OverallOutsideDiameter") calls are the only way bindings
                // learn that it has changed.
                double overallOutsideDiameter = outerYPipeOutsideDiameter + (2 * this.PipeHeatTransferViewModel.GetTotalThickness());
                return overallOutsideDiameter;
            }
        }

        public DistanceType SelectedSimpleDescriptionDistanceType
        {
            // "measuredDistance" means the survey length is entered directly (EnterSurveyLength
            // true), and "horizontalDistance" means it is not. A missing data source reads as
            // horizontal.
            get { return DataSource == null || !DataSource.EnterSurveyLength ? DistanceType.horizontalDistance : DistanceType.measuredDistance; }
            set
            {
                if (DataSource != null)
                {
                    // Unlike the other setters, this one neither checks whether the value changed
                    // nor skips the write. DataSource_Changed handles the resulting
                    // "EnterSurveyLength" change.
                    SetValue("EnterSurveyLength", value == DistanceType.measuredDistance);
                    OnPropertyChanged("SelectedSimpleDescriptionDistanceType");
                }
            }
        }

        public OuterDiameterOptions EnterOuterDiameter
        {
            get { return this.PipeViewModel.EnterOuterDiameter; }
            set
            {
                // Passed straight through to PipeViewModel with no equality check, so every
                // assignment raises a notification.
                this.PipeViewModel.EnterOuterDiameter = value;
                this.OnPropertyChanged("EnterOuterDiameter");
            }
        }

        [UnitMeasurement("Inside_Diameter")]
        public double OuterDiameter
        {
            get { return this.PipeViewModel.OuterDiameter; }
            set
            {
                // The AlmostEqual guard drops assignments within the helper's tolerance of the
                // current value, so near-identical edits cause no write and no notifications.
                if (!value.AlmostEqual(this.OuterDiameter))
                {
                    this.PipeViewModel.OuterDiameter = value;
                    this.OnPropertyChanged("OuterDiameter");
                    this.OnPropertyChanged("OverallOutsideDiameter");
                    this.OnPropertyChanged(pipeBurialState);
                }
            }
        }

        public double InnerDiameter
        {
            get { return this.PipeViewModel.InnerDiameter; }
            set
            {
                if (!value.AlmostEqual(this.InnerDiameter))
                {
                    // InnerDiameter takes part in the OuterDiameter validation, and it feeds
                    // OverallOutsideDiameter through PipeViewModel, so both dependents are raised
                    // along with it.
                    this.PipeViewModel.InnerDiameter = value;
                    this.OnPropertyChanged("InnerDiameter");
                    this.OnPropertyChanged("OverallOutsideDiameter");
                    this.OnPropertyChanged(pipeBurialState);
                }
            }
        }

        [UnitMeasurement("Tube_Wall_Thickness")]
        [Validator(GreaterThanOrEqualTo = 0)]
        [DefaultValue(0.0127)]
        public double WallThickness
        {
            get { return this.PipeViewModel.WallThickness; }
            set
            {
                if (!value.AlmostEqual(this.WallThickness))
                {
                    // After the wall thickness is pushed to PipeViewModel, OuterDiameter is raised
                    // as well so that bound fields read it again from there. GetPropertyError
                    // checks OuterDiameter against the section's maximum outside diameter whenever
                    // WallThickness is validated.
                    this.PipeViewModel.WallThickness = value;
                    this.OnPropertyChanged("WallThickness");
                    this.OnPropertyChanged("OuterDiameter");
                    this.OnPropertyChanged("OverallOutsideDiameter");
                    this.OnPropertyChanged(pipeBurialState);
                }
            }
        }

        public OuterPipeOutsideDiameterOptions EnterOuterPipeOutsideDiameter
        {
            get { return this.PipeViewModel.EnterOuterPipeOutsideDiameter; }
            set
            {
                this.PipeViewModel.EnterOuterPipeOutsideDiameter = value;
                this.OnPropertyChanged("EnterOuterPipeOutsideDiameter");
            }
        }

        public double InnerPipeOutsideDiameter
        {
            get { return this.PipeViewModel.InnerPipeOutsideDiameter; }
            set
            {
                if (!value.AlmostEqual(this.InnerPipeOutsideDiameter))
                {
                    // OuterPipeInsideDiameter is raised as well because its validation compares it
                    // with this value.
                    this.PipeViewModel.InnerPipeOutsideDiameter = value;
                    this.OnPropertyChanged("InnerPipeOutsideDiameter");
                    this.OnPropertyChanged("OuterPipeInsideDiameter");
                }
            }
        }

        public double OuterPipeInsideDiameter
        {
            get { return this.PipeViewModel.OuterPipeInsideDiameter; }
            set
            {
                if (!value.AlmostEqual(this.OuterPipeInsideDiameter))
                {
                    this.PipeViewModel.OuterPipeInsideDiameter = value;
                    this.OnPropertyChanged("OuterPipeInsideDiameter");
                    this.OnPropertyChanged("OverallOutsideDiameter");
                    this.OnPropertyChanged(pipeBurialState);
                }
            }
        }

        [UnitMeasurement("Inside_Diameter")]
        public double OuterPipeOutsideDiameter
        {
            get { return this.PipeViewModel.OuterPipeOutsideDiameter; }
            set
            {
                if (!value.AlmostEqual(this.OuterPipeOutsideDiameter))
                {
                    // OuterPipeWallThickness is raised as well, since its validation checks
                    // OuterPipeOutsideDiameter against the allowed maximum.
                    this.PipeViewModel.OuterPipeOutsideDiameter = value;
                    this.OnPropertyChanged("OuterPipeOutsideDiameter");
                    this.OnPropertyChanged("OuterPipeWallThickness");
                    this.OnPropertyChanged("OverallOutsideDiameter");
                    this.OnPropertyChanged(pipeBurialState);
                }
            }
        }

        [UnitMeasurement("Tube_Wall_Thickness")]
        [Validator(GreaterThanOrEqualTo = 0)]
        [DefaultValue(0.0127)]
        public double OuterPipeWallThickness
        {
            get { return this.PipeViewModel.OuterPipeWallThickness; }
            set
            {
                if (!value.AlmostEqual(this.OuterPipeWallThickness))
                {
                    // This mirrors the WallThickness setter for the outer pipe of an annulus.
                    this.PipeViewModel.OuterPipeWallThickness = value;
                    this.OnPropertyChanged("OuterPipeWallThickness");
                    this.OnPropertyChanged("OuterPipeOutsideDiameter");
                    this.OnPropertyChanged("OverallOutsideDiameter");
                    this.OnPropertyChanged(pipeBurialState);
                }
            }
        }

        [UnitMeasurement("Absolute_Roughness")]
        [Validator(GreaterThanOrEqualTo = 0)]
        [DefaultValue(2.54e-05)]
        public double Roughness
        {
            get { return this.PipeViewModel.Roughness; }
            set
            {
                if (!value.AlmostEqual(this.Roughness))
                {
                    // Roughness only changes its own value, so no dependent notifications are
                    // raised.
                    this.PipeViewModel.Roughness = value;
                    this.OnPropertyChanged("Roughness");
                }
            }
        }

        public InputMethod SelectedUType
        {
            get
            {
                // Reads as Calculated only when the section and its heat transfer exist, the U
                // value is marked calculated and the flowline is in the detailed model. Every
                // other case reads as Undefined.
                return DataSource.Section != null && DataSource.Section.HeatTransfer != null && DataSource.Section.HeatTransfer.IsUCalculated && DataSource.DetailedModel
                           ? InputMethod.Calculated
                           : InputMethod.Undefined;
            }
            set
            {
                // The two flags are always written as a pair with opposite values, each pair
                // inside its own locked and committed transaction. Any value other than Calculated
                // turns the calculation off and the thermal survey on.
                if (InputMethod.Calculated == value)
                {
                    using (var tn = NuDataManager.NewTransaction())
                    {
                        tn.Lock(PipeHeatTransferViewModel.DataSource);
                        PipeHeatTransferViewModel.DataSource.IsUCalculated = true;
                        PipeHeatTransferViewModel.DataSource.UseThermalSurvey = false;
                        tn.Commit();
                    }
                }
                else
                {
                    using (var tn = NuDataManager.NewTransaction())
                    {
                        tn.Lock(DataSource, PipeHeatTransferViewModel.DataSource);
                        PipeHeatTransferViewModel.DataSource.IsUCalculated = false;
                        PipeHeatTransferViewModel.DataSource.UseThermalSurvey = true;
                        tn.Commit();
                    }
                }
                // There is no equality guard, so every assignment rewrites the flags, raises all
                // three names and redraws the chart.
                OnPropertyChanged("SelectedUType");
                OnPropertyChanged("IsUCalculated");
                OnPropertyChanged("UseThermalSurvey");
                UpdateChart();
            }
        }

        /// <summary>
        /// InitializeDeviationTableEntry is handed to the collection. It builds the survey object
        /// and view model behind a row.
        /// </summary>
        public GridItemCollection<ViewModelGridItem<BasicDeviationSurvey>> DeviationTable => deviationTable ?? (deviationTable = new GridItemCollection<ViewModelGridItem<BasicDeviationSurvey>>(CurrentDispatcher, InitializeDeviationTableEntry));

        public GridItemCollection<DomainObjectGridItem<CoatingHeatTransfer>> CoatingsTable
        {
            get
            {
                // Returns null when there is no heat transfer view model, so the methods that use
                // this table check for null first.
                PipeHeatTransferViewModel pipeHeatTransferViewModel = PipeViewModel?.PipeHeatTransferViewModel;

                return pipeHeatTransferViewModel?.CoatingProperties;
            }
        }

        public override ImageSource Image
        {
            get
            {
                // The riser image is chosen only when the flowline is shown as a riser. A missing
                // data source gets the flowline image.
                ImageKey imageKey = DataSource != null && DataSource.ShowAsRiser ? ImageKey.Riser : ImageKey.Flowline;
                return imageKey.ToImageSource(ImageSizes.Size16);
            }
        }

        #endregion

        #region Commands

        public ICommand FlowlineRiserCatalogCommand
        {
            get;
            private set;
        }

        public ICommand FlowlineRiserAnnulusCatalogCommand
        {
            get;
            private set;
        }

        public ICommand DeleteSelectedItemsBasicDeviationSurveyCommand
        {
            get;
            private set;
        }

        public ICommand DeleteSelectedItemsCoatingTableCommand
        {
            get;
            private set;
        }
        #endregion

        #region private methods
        /// <summary>
        /// After ClearDeviationTable sets the field to null, the next read creates and registers a
        /// fresh aggregate subscription. Code that uses the field directly therefore sees null
        /// until this property has been read.
        /// </summary>
        private AggregateSubscription DeviationTableEntryAggregateSubscription
        {
            get
            {
                if (_deviationTableEntryAggregateSubscription == null)
                {
                    RegisterSubscription(
                        _deviationTableEntryAggregateSubscription = new AggregateSubscription(DeviationTableEntry_Changed)
                    );
                }
                return _deviationTableEntryAggregateSubscription;
            }
        }

        /// <summary>
        /// With GIS data in use, the grid is left exactly as it is.
        /// </summary>
        private void InitializeDeviationTable()
        {
            if (DataSource.UseGISData)
            {
                return;
            }

            if (_deviationTableSubscription == null)
            {
                RegisterSubscription(_deviationTableSubscription = new CollectionChangedSubscription(DeviationTable, DeviationTable_CollectionChanged));
            }

            // The collection subscription is suspended during the rebuild, so clearing and
            // re-adding rows never reaches DeviationTable_CollectionChanged, which would delete
            // surveys from the model.
            using (_deviationTableSubscription.Suspend())
            {
                ClearDeviationTable();
                // The surveys are copied into a list first. The foreach with an explicit
                // BasicDeviationSurvey type casts each element, and an element of another type
                // would throw InvalidCastException.
                List<DeviationSurvey> flowLogicalNodes = new List<DeviationSurvey>(DataSource.GetDeviationSurvey(false, false));
                foreach (BasicDeviationSurvey deviationSurvey in flowLogicalNodes)
                {
                    DeviationSurveyViewModel deviationSurveyViewModel = new DeviationSurveyViewModel(deviationSurvey);
                    var deviationGridItem = new ViewModelGridItem<BasicDeviationSurvey>(deviationSurveyViewModel);

                    DeviationTable.Add(deviationGridItem);
                    // Each row's survey is added to the aggregate subscription, which routes its
                    // later edits to DeviationTableEntry_Changed.
                    DeviationTableEntryAggregateSubscription.AddDomainObjectChanged(deviationSurvey);
                    // Passing a null first survey makes the calculation start from the first
                    // sorted node and walk to the end. This runs again after each row is added.
                    CalculateDeviationTableValues(null, DataSource.GetSortedDeviationSurvey(false));
                }
            }
        }

        /// <summary>
        /// Without a heat transfer view model there is no table, and no coating subscriptions are
        /// made.
        /// </summary>
        private void InitializeCoatingsTable()
        {
            if (CoatingsTable != null)
            {
                RegisterSubscription(_coatingCollectionSubscription = new CollectionChangedSubscription(CoatingsTable, CoatingsTable_CollectionChanged));

                RegisterSubscription(_coatingTableEntryAggregateSubscription = new AggregateSubscription(CoatingsTableEntry_Changed));

                // Rows that already exist are subscribed here. Rows added later are subscribed in
                // CoatingsTable_CollectionChanged.
                foreach (DomainObjectGridItem<CoatingHeatTransfer> item in CoatingsTable)
                {
                    _coatingTableEntryAggregateSubscription.AddDomainObjectChanged(item.Data);
                }
            }
        }

        private void InitializeDeviationTableEntry(ViewModelGridItem<BasicDeviationSurvey> item)
        {
            // The flowline subscription is suspended so that attaching the new survey to the
            // flowline does not trigger DataSource_Changed and rebuild the grid in the middle of
            // an edit.
            using (_dataSourceSubscription.Suspend())
            {
                using (INuTransaction tn = NuDataManager.NewTransaction())
                {
                    // The survey is created from the underlying data object of the flowline. Its
                    // Flowline link is then set inside the transaction, after the flowline's
                    // survey collection has been locked.
                    BasicDeviationSurvey deviationSurvey = DeviationSurveyAccessor.Create(((DomainObjectBase)this.DataSource).DataSource);
                    tn.Lock(this.DataSource.DeviationSurveys);
                    deviationSurvey.Flowline = this.DataSource;
                    // The row's view model is registered as content, so its disposal follows this
                    // view model's disposal.
                    item.ViewModel = RegisterContent(new DeviationSurveyViewModel(deviationSurvey));

                    DeviationTableEntryAggregateSubscription.AddDomainObjectChanged(deviationSurvey);
                    tn.Commit();
                }
            }
        }

        /// <summary>
        /// Per-row subscriptions are removed before the aggregate itself is unregistered and its
        /// field set to null. The DeviationTableEntryAggregateSubscription property recreates it on
        /// the next use.
        /// </summary>
        private void ClearDeviationTable(bool isDisposing = false)
        {
            foreach (ViewModelGridItem<BasicDeviationSurvey> item in DeviationTable)
            {
                if (item != null && item.ViewModel is DeviationSurveyViewModel && _deviationTableEntryAggregateSubscription != null)
                {
                    _deviationTableEntryAggregateSubscription.RemoveDomainObjectChanged(item.Data);
                }
            }
            if (_deviationTableEntryAggregateSubscription != null)
            {
                UnregisterSubscription(_deviationTableEntryAggregateSubscription);
                _deviationTableEntryAggregateSubscription = null;
            }

            // Disposing is for teardown only. A normal rebuild clears the rows so that the same
            // collection can be filled again.
            if (isDisposing)
            {
                DeviationTable.Dispose();
            }
            else
            {
                DeviationTable.Clear();
            }
        }

        private void ClearCoatingsTable(bool isDisposing = false)
        {
            if (CoatingsTable != null)
            {
                // The collection subscription is unregistered before the table is cleared or
                // disposed, so that CoatingsTable_CollectionChanged does not run for that final
                // change.
                UnregisterSubscription(_coatingCollectionSubscription);
                foreach (DomainObjectGridItem<CoatingHeatTransfer> item in CoatingsTable)
                {
                    if (_coatingTableEntryAggregateSubscription != null)
                    {
                        _coatingTableEntryAggregateSubscription.RemoveDomainObjectChanged(item.Data);
                    }
                }
                if (_coatingTableEntryAggregateSubscription != null)
                {
                    UnregisterSubscription(_coatingTableEntryAggregateSubscription);
                    _coatingTableEntryAggregateSubscription = null;
                }

                if (isDisposing)
                {
                    CoatingsTable.Dispose();
                }
                else
                {
                    CoatingsTable.Clear();
                }
            }
        }

        /// <summary>
        /// The rows needed are those that hold the inputs for the column being computed. In
        /// measured mode, the measured distance is derived from horizontal distance and elevation,
        /// so both of those must be set. In horizontal mode the inputs are elevation and measured
        /// distance. The grid's order is kept, and with GIS data in use the list is empty.
        /// </summary>
        private List<DeviationSurvey> GetDeviationTableValidNodes()
        {
            var validNodes = new List<DeviationSurvey>();
            if (!DataSource.UseGISData)
            {
                if (DataSource.DeviationSurveyCalc == DistanceType.measuredDistance)
                {
                    validNodes.AddRange(DeviationTable.Where(x => !double.IsNaN(x.Data.Elevation) && !double.IsNaN(x.Data.HorizontalDistance)).Select(x => x.Data));
                }
                else if (DataSource.DeviationSurveyCalc == DistanceType.horizontalDistance)
                {
                    validNodes.AddRange(DeviationTable.Where(x => !double.IsNaN(x.Data.Elevation) && !double.IsNaN(x.Data.MeasuredDistance)).Select(x => x.Data));
                }
            }
            return validNodes;
        }

        /// <summary>
        /// Unlike GetDeviationTableValidNodes, this list comes from the flowline's sorted surveys
        /// rather than grid order, and it ignores the GIS setting.
        /// </summary>
        private List<DeviationSurvey> GetNodesWithValidElevationsAndMeasuredDistances()
        {
            var validNodes = new List<DeviationSurvey>();
            validNodes.AddRange(DataSource.GetSortedDeviationSurvey(false).Where(x => !double.IsNaN(x.Elevation) && !double.IsNaN(x.MeasuredDistance)));

            return validNodes;
        }

        /// <summary>
        /// In Horizontal mode each node's horizontal distance is the previous node's plus the
        /// horizontal step between the two nodes' measured distance and elevation. With no previous
        /// node the value is zero, which matches TryFixFirstNode.
        /// </summary>
        private void TryUpdateHorizontalDistance(DeviationSurvey currentSurvey, DeviationSurvey prevSurvey)
        {
            // The write is skipped when the value is within the helper's tolerance. This keeps
            // unchanged rows from producing change events.
            if (currentSurvey != null)
            {
                double newValue = prevSurvey == null
                                      ? 0
                                      : prevSurvey.HorizontalDistance +
                                        Flowline.CalculateHorizontalDistance(currentSurvey.MeasuredDistance,
                                                                             currentSurvey.Elevation,
                                                                             prevSurvey.MeasuredDistance,
                                                                             prevSurvey.Elevation);

                if (!DataHelper.AlmostEqual(currentSurvey.HorizontalDistance, newValue))
                {
                    TransactionHelper.InsideTransaction(currentSurvey, tn => currentSurvey.HorizontalDistance = newValue);
                }
            }
        }

        /// <summary>
        /// Mirrors TryUpdateHorizontalDistance for measured mode. For example, a previous measured
        /// distance of 100, with the flowline helper returning 5 for the step between the two
        /// nodes, gives 105. A first node with no previous node gets 0.
        /// </summary>
        private void TryUpdateMeasuredDistance(DeviationSurvey currentSurvey, DeviationSurvey previousSurvey)
        {
            if (currentSurvey != null)
            {
                var computedMeasuredDistance = previousSurvey == null
                    ? 0
                    : previousSurvey.MeasuredDistance +
                        Flowline.CalculateMeasuredDistance(currentSurvey.HorizontalDistance,
                                                           currentSurvey.Elevation,
                                                           previousSurvey.HorizontalDistance,
                                                           previousSurvey.Elevation);

                if (!DataHelper.AlmostEqual(currentSurvey.MeasuredDistance, computedMeasuredDistance))
                {
                    // Written in an explicit transaction with a lock on the survey, followed by a
                    // commit.
                    using (INuTransaction tn = NuDataManager.NewTransaction())
                    {
                        tn.Lock(currentSurvey);
                        currentSurvey.MeasuredDistance = computedMeasuredDistance;
                        tn.Commit();
                    }
                }
            }
        }

        private void StartListeningToEnvironmentChanges()
        {
            // The registered subscription is kept in _modelSubscription so that
            // StopListeningToEnvironmentChanges can unregister this same instance.
            RegisterSubscription(_modelSubscription = new DomainObjectChangedSubscription(_model, Model_Changed));
        }

        protected void RefreshGlobalData()
        {
            // Copies global environment values into the flowline inside a transaction.
            TransactionHelper.InsideTransaction(DataSource, tn => DataSource.UpdateFromGlobalData());
        }

        private void StopListeningToEnvironmentChanges()
        {
            UnregisterSubscription(_modelSubscription);
        }

        /// <summary>
        /// While the flowline is frozen, DataSource_Changed returns at once. Freeze and UnFreeze
        /// bracket this class's own bulk updates.
        /// </summary>
        protected void Freeze()
        {
            DataSource.Freeze();
        }

        protected void UnFreeze()
        {
            DataSource.UnFreeze();
        }

        protected bool IsFrozen()
        {
            return DataSource.IsFrozen();
        }

        protected void ResetChart()
        {
            // The definition is disposed and the field cleared, so the next ChartViewModel read
            // builds a new one.
            if (chartViewModel != null)
            {
                chartViewModel.Dispose();
                chartViewModel = null;
            }
        }

        protected void PrepareGeothermalSurveyForSimpleModel()
        {
            // The transaction is opened first and the flowline subscription suspended inside it.
            // The flowline's own changes therefore commit without reaching DataSource_Changed.
            using (var tn = NuDataManager.NewTransaction())
            {
                using (_dataSourceSubscription.Suspend())
                {
                    tn.Lock(DataSource);
                    // With global settings in use, the survey comes from global data. When the
                    // settings are overridden, a simple-model survey is generated instead.
                    if (!OverrideEnvironmentalData)
                    {
                        DataSource.UpdateFromGlobalData();
                    }
                    else
                    {
                        DataSource.GenerateGeothermalSurveyForSimpleModel();
                    }
                    tn.Commit();
                }
            }
        }

        /// <summary>
        /// The deviation grid is only built in the detailed model, but the chart is redrawn in
        /// either mode. Derived classes may override this method, and it is also called from
        /// DataSource_Changed.
        /// </summary>
        protected virtual void InitializeSurveys()
        {
            if (DataSource.DetailedModel)
            {
                InitializeDeviationTable();
            }
            UpdateChart();
        }

        private void RefreshDistanceRelationValidation()
        {
            // Only risers react to this. The names raised are the fields whose validation depends
            // on whether the survey length is entered directly.
            if (!DataSource.ShowAsRiser)
            {
                return;
            }
            OnPropertyChanged("EnterSurveyLength");
            if (DataSource.EnterSurveyLength)
            {
                OnPropertyChanged("MeasuredDist");
                OnPropertyChanged("DepthOfSeabed");
                OnPropertyChanged("HeightOfPlatform");
            }
            else
            {
                OnPropertyChanged("HorizontalDist");
                OnPropertyChanged("DepthOfSeabed");
                OnPropertyChanged("HeightOfPlatform");
            }
        }

        private void LaunchFlowlineRiserCatalog(object parameter)
        {
            // The wait cursor stays up until the dialog closes. The selector view model is
            // registered as content, and the dialog result is not examined here.
            using (Utilities.NewWaitCursorScope())
            {
                var catalogModelView = RegisterContent(new FlowlineRiserCatalogSelectorViewModel(DataSource.Section));
                _viewService.ShowDialog<FlowlineRiserCatalogSelectorView>(catalogModelView, DialogMode.OkCancel);
            }
        }

        /// <summary>
        /// Launches the Flowline Riser Catalog for Annulus when the related menu item is clicked.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void LaunchFlowlineRiserCatalogForAnnulus(object parameter)
        {
            using (Utilities.NewWaitCursorScope())
            {
                // Same as LaunchFlowlineRiserCatalog, but the selector is built for the annulus,
                // and it uses the same dialog view.
                var catalogModelView = RegisterContent(new FlowlineRiserAnnulusCatalogSelectorViewModel(DataSource.Section));
                _viewService.ShowDialog<FlowlineRiserCatalogSelectorView>(catalogModelView, DialogMode.OkCancel);
            }
        }

        private bool CanDeleteSelectedItemsBasicDeviationSurvey(object parameter)
        {
            var collection = parameter as IList;
            // Returns false for a null parameter, a non-list parameter or a selection with no
            // deviation rows.
            return (collection != null && collection.OfType<ViewModelGridItem<BasicDeviationSurvey>>().Any());
        }

        private void DeleteSelectedItemsBasicDeviationSurvey(object parameter)
        {
            // The rows are copied into a list first, so the loop is unaffected if the passed
            // selection changes as rows leave the table. Each removal reaches
            // DeviationTable_CollectionChanged, which deletes the survey from the model.
            var collection = ((IList)parameter).OfType<ViewModelGridItem<BasicDeviationSurvey>>().ToList();
            foreach (var item in collection)
            {
                DeviationTable.Remove(item);
            }
        }

        private bool CanDeleteSelectedItemsCoatingTable(object parameter)
        {
            var collection = parameter as IList;
            return (collection != null && collection.OfType<DomainObjectGridItem<CoatingHeatTransfer>>().Any());
        }

        private void DeleteSelectedItemsCoatingTable(object parameter)
        {
            // Each coating is unsubscribed before its row is removed. The removal then reaches
            // CoatingsTable_CollectionChanged, which raises the diameter notifications.
            var collection = ((IList)parameter).OfType<DomainObjectGridItem<CoatingHeatTransfer>>().ToList();
            foreach (var item in collection)
            {
                _coatingTableEntryAggregateSubscription.RemoveDomainObjectChanged(item.Data);
                CoatingsTable.Remove(item);
            }
            OnPropertyChanged(pipeBurialState);
        }

        private bool CanRun()
        {
            // Also serves as the CanExecute predicate of the FlipGeometry command.
            return DataSource.CanFlipGeometry();
        }

        /// <summary>
        /// Runs the flip geometry operation.
        /// </summary>
        protected virtual void RunFlipGeometryOperation()
        {
            if (this.CanRun())
            {
                this.DataSource.FlipGeometry();
            }
        }

        /// <summary>
        /// Lets derived classes make their own flowline writes without triggering
        /// DataSource_Changed. Disposing the returned token resumes the subscription.
        /// </summary>
        protected IDisposable SuspendDataSourceSubscription()
        {
            return _dataSourceSubscription.Suspend();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Both tables are disposed rather than cleared. The model subscription is stopped
                // only if it is still running, which means global settings are still in use.
                ClearDeviationTable(true);
                ClearCoatingsTable(true);
                if (DataSource.UseGlobalSettings)
                {
                    StopListeningToEnvironmentChanges();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// An empty string means no error. With no flowline or no section, nothing is reported for
        /// any property.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            Pipe section;
            if (DataSource == null || (section = DataSource.Section) == null)
            {
                return string.Empty;
            }

            switch (propertyName)
            {
                // Roughness is reported as missing only when it is NaN. Otherwise the base
                // validation decides.
                case "Roughness":
                    if (double.IsNaN(section.Roughness))
                    {
                        return CoreStrings.MustBeSpecified;
                    }
                    return base.GetPropertyError(propertyName);
                case "OuterDiameter":
                    {
                        // The outside diameter must first pass the flowline's own rule. It must
                        // then exceed the inside diameter by at least twice the minimum wall
                        // thickness. For example, an inside diameter of 0.1 with a minimum wall of
                        // 0.005 requires at least 0.11, so 0.108 fails and the message shows the
                        // converted minimum wall thickness.
                        ValidationRule rule = DataSource.GetOutsideDiameterValidationRule();
                        ValidationIssue issue = DataSource.ValidatePropertyWithRule("OuterDiameter", rule, null, null, true, OuterDiameter, false);
                        if (issue != null)
                        {
                            ValidationIssueMessageHelper.FormatValidationMessage(issue);
                            return issue.Message;
                        }
                        if (OuterDiameter <= InnerDiameter)
                        {
                            return CoreResourceStrings.Validation_Flowline_OuterDiameter;
                        }
                        double minWallThickness = DataSource.GetWallThicknessValidationRule().GreaterThanOrEqualTo;
                        if (OuterDiameter < InnerDiameter + 2 * minWallThickness)
                        {
                            IOceanUnitsConverterService converter = _converterFactory.GetOceanUnitsConverter("Tube_Wall_Thickness");
                            string formattedValue = converter.ConvertAndFormat(minWallThickness);
                            return string.Format(CoreResourceStrings.Validation_Flowline_CalculatedWallThickness, formattedValue, converter.DisplaySymbol);
                        }
                        return string.Empty;
                    }
                case "WallThickness":
                    {
                        // Base errors for the wall thickness come first. After that, the derived
                        // OuterDiameter is checked against the rule's maximum. For example, with a
                        // maximum of 0.5, an outer diameter of 0.52 reports the converted maximum
                        // in "Inside_Diameter" units.
                        string error = base.GetPropertyError(propertyName);
                        if (!string.IsNullOrEmpty(error))
                        {
                            return error;
                        }
                        double maxOutsideDiameter = DataSource.GetOutsideDiameterValidationRule().LessThanOrEqualTo;
                        if (OuterDiameter > maxOutsideDiameter)
                        {
                            IOceanUnitsConverterService converter = _converterFactory.GetOceanUnitsConverter("Inside_Diameter");
                            string formattedValue = converter.ConvertAndFormat(maxOutsideDiameter);
                            return string.Format(CoreResourceStrings.Validation_Flowline_CalculatedOutsideDiameter, formattedValue, converter.DisplaySymbol);
                        }
                        return string.Empty;
                    }
                case "OuterPipeOutsideDiameter":
                    {
                        // Same three-step check as OuterDiameter, applied to the outer pipe of an
                        // annulus: the rule, then outside diameter greater than inside, then
                        // outside diameter at least the inside diameter plus twice the minimum
                        // outer pipe wall thickness.
                        ValidationRule rule = DataSource.GetOuterPipeOutsideDiameterValidationRule();
                        ValidationIssue issue = DataSource.ValidatePropertyWithRule("OuterPipeOutsideDiameter", rule, null, null, true, OuterPipeOutsideDiameter, false);
                        if (issue != null)
                        {
                            ValidationIssueMessageHelper.FormatValidationMessage(issue);
                            return issue.Message;
                        }
                        if (OuterPipeOutsideDiameter <= OuterPipeInsideDiameter)
                        {
                            return CoreResourceStrings.Validation_Flowline_OuterPipeOutsideDiameter;
                        }
                        double minWallThickness = DataSource.GetOuterPipeWallThicknessValidationRule().GreaterThanOrEqualTo;
                        if (OuterPipeOutsideDiameter < OuterPipeInsideDiameter + 2 * minWallThickness)
                        {
                            IOceanUnitsConverterService converter = _converterFactory.GetOceanUnitsConverter("Tube_Wall_Thickness");
                            string formattedValue = converter.ConvertAndFormat(minWallThickness);
                            return string.Format(CoreResourceStrings.Validation_Flowline_CalculatedOuterPipeWallThickness, formattedValue, converter.DisplaySymbol);
                        }
                        return string.Empty;
                    }
                case "OuterPipeWallThickness":
                    {
                        // Outer pipe counterpart of the WallThickness case. The computed outside
                        // diameter must not exceed the outer pipe rule's maximum.
                        string error = base.GetPropertyError(propertyName);
                        if (!string.IsNullOrEmpty(error))
                        {
                            return error;
                        }
                        double maxOutsideDiameter = DataSource.GetOuterPipeOutsideDiameterValidationRule().LessThanOrEqualTo;
                        if (OuterPipeOutsideDiameter > maxOutsideDiameter)
                        {
                            IOceanUnitsConverterService converter = _converterFactory.GetOceanUnitsConverter("Inside_Diameter");
                            string formattedValue = converter.ConvertAndFormat(maxOutsideDiameter);
                            return string.Format(CoreResourceStrings.Validation_Flowline_CalculatedOuterPipeOutsideDiameter, formattedValue, converter.DisplaySymbol);
                        }
                        return string.Empty;
                    }
                case "OuterPipeInsideDiameter":
                    // The outer pipe must be wider inside than the inner pipe is outside, and this
                    // is only checked when both values are known. For example, 0.15 inside against
                    // 0.15 outside fails, while a NaN on either side skips the check.
                    if (!DataHelper.IsNaN(OuterPipeInsideDiameter) && !DataHelper.IsNaN(InnerPipeOutsideDiameter) && OuterPipeInsideDiameter <= InnerPipeOutsideDiameter)
                    {
                        return CoreResourceStrings.Validation_Flowline_OuterPipeInsideDiameter;
                    }
                    return base.GetPropertyError(propertyName);
                case "HorizontalDistance":
                    // Horizontal distance is only validated in the simple model when the survey
                    // length is not entered directly.
                    if (DataSource.DetailedModel)
                    {
                        return string.Empty;
                    }
                    if (!DataSource.EnterSurveyLength)
                    {
                        return base.GetPropertyError("HorizontalDistance");
                    }
                    return string.Empty;
                case "AmbientAirTemperature":
                    // Only checked in the simple model with overridden environment data. Flowlines
                    // and risers with a positive platform height use the base rule. Other risers
                    // use the fixed rule from GetAmbientAirTemperatureIssue.
                    if (!DataSource.UseGlobalSettings && !DataSource.DetailedModel)
                    {
                        if (!DataSource.ShowAsRiser)
                        {
                            return base.GetPropertyError("AmbientAirTemperature");
                        }
                        if (DataSource.PlatformHeight > 0)
                        {
                            return base.GetPropertyError("AmbientAirTemperature");
                        }
                        ValidationIssue issue = GetAmbientAirTemperatureIssue();
                        if (issue != null)
                        {
                            ValidationIssueMessageHelper.FormatValidationMessage(issue);
                            return issue.Message;
                        }
                    }
                    return string.Empty;
                case "AmbientWaterTemperature":
                    // Water temperature follows the same pattern, with seabed depth in place of
                    // platform height.
                    if (!DataSource.UseGlobalSettings && !DataSource.DetailedModel)
                    {
                        if (!DataSource.ShowAsRiser)
                        {
                            return base.GetPropertyError("AmbientWaterTemperature");
                        }
                        if (DataSource.SeabedDepth > 0)
                        {
                            return base.GetPropertyError("AmbientWaterTemperature");
                        }
                        ValidationIssue issue = GetAmbientWaterTemperatureIssue();
                        if (issue != null)
                        {
                            ValidationIssueMessageHelper.FormatValidationMessage(issue);
                            return issue.Message;
                        }
                    }
                    return string.Empty;
                case "ElevationDifference":
                    {
                        // In the simple model, the base error comes first. With the survey length
                        // entered directly, the length must not be shorter than the absolute
                        // elevation difference. For example, a length of 90 with a difference of
                        // −100 compares 90 to 100, which gives the triangle error.
                        if (DataSource.DetailedModel)
                        {
                            return string.Empty;
                        }
                        string error = base.GetPropertyError(propertyName);
                        if (!error.Equals(string.Empty))
                        {
                            return error;
                        }
                        error = base.GetPropertyError("MeasuredDistance");
                        if (DataSource.EnterSurveyLength && error != null && error.Equals(string.Empty) &&
                            DataHelper.AlmostLessThan(DataSource.MeasuredDistance, Math.Abs(DataSource.ElevationDifference), 5))
                        {
                            return CoreResourceStrings.Validation_Flowline_Triangle;
                        }
                        return string.Empty;
                    }
                case "MeasuredDistance":
                    {
                        // Only checked when the length is entered in the simple model. For a
                        // riser, the length must be at least the seabed depth plus the platform
                        // height. For example, 80 + 30 = 110, so a length of 100 gives the riser
                        // triangle error. This check runs only when neither of those two fields
                        // has its own error.
                        if (DataSource.DetailedModel || !DataSource.EnterSurveyLength)
                        {
                            return string.Empty;
                        }
                        if (DataSource.ShowAsRiser)
                        {
                            string measuredDistanceError = base.GetPropertyError("MeasuredDistance");
                            if (measuredDistanceError != null && !measuredDistanceError.Equals(string.Empty))
                            {
                                return measuredDistanceError;
                            }
                            string seabedDepthError = base.GetPropertyError("SeabedDepth");
                            string platformHeightError = base.GetPropertyError("PlatformHeight");
                            if (seabedDepthError != null && seabedDepthError.Equals(string.Empty) &&
                                platformHeightError != null && platformHeightError.Equals(string.Empty) &&
                                DataHelper.AlmostLessThan(DataSource.MeasuredDistance, DataSource.SeabedDepth + DataSource.PlatformHeight, 5))
                            {
                                return CoreResourceStrings.Validation_Riser_Triangle;
                            }
                            return string.Empty;
                        }
                        // For a flowline, this is the same length against elevation check as the
                        // ElevationDifference case, so both fields show the same triangle error.
                        string error = base.GetPropertyError("MeasuredDistance");
                        if (!error.Equals(string.Empty))
                        {
                            return error;
                        }
                        error = base.GetPropertyError("ElevationDifference");
                        if (error != null && error.Equals(string.Empty) &&
                            DataHelper.AlmostLessThan(DataSource.MeasuredDistance, Math.Abs(DataSource.ElevationDifference), 5))
                        {
                            return CoreResourceStrings.Validation_Flowline_Triangle;
                        }
                        return string.Empty;
                    }
                case "SeabedDepth":
                    {
                        if (DataSource.DetailedModel)
                        {
                            return string.Empty;
                        }
                        // Beyond the riser triangle check, seabed depth and platform height
                        // together must be positive. For example, a seabed depth of −10 with a
                        // platform height of 5 sums to −5, which gives the PlatformAndSeabed
                        // error.
                        string seabedDepthError = base.GetPropertyError("SeabedDepth");
                        if (seabedDepthError != null && !seabedDepthError.Equals(string.Empty))
                        {
                            return seabedDepthError;
                        }
                        string measuredDistanceError = base.GetPropertyError("MeasuredDistance");
                        string platformHeightError = base.GetPropertyError("PlatformHeight");
                        if (DataSource.EnterSurveyLength && measuredDistanceError != null && measuredDistanceError.Equals(string.Empty) &&
                            platformHeightError != null && platformHeightError.Equals(string.Empty) &&
                            DataHelper.AlmostLessThan(DataSource.MeasuredDistance, DataSource.SeabedDepth + DataSource.PlatformHeight, 5))
                        {
                            return CoreResourceStrings.Validation_Riser_Triangle;
                        }
                        if (platformHeightError != null && platformHeightError.Equals(string.Empty) &&
                            DataHelper.AlmostLessThanOrEqualTo(DataSource.SeabedDepth + DataSource.PlatformHeight, 0, 5))
                        {
                            return CoreResourceStrings.Validation_Riser_PlatformAndSeabed;
                        }
                        return string.Empty;
                    }
                case "PlatformHeight":
                    {
                        // Unlike the SeabedDepth case, the base error is returned even in the
                        // detailed model, before the detailed-model exit.
                        string platformHeightError = base.GetPropertyError("PlatformHeight");
                        if (platformHeightError != null && !platformHeightError.Equals(string.Empty))
                        {
                            return platformHeightError;
                        }
                        if (DataSource.DetailedModel)
                        {
                            return string.Empty;
                        }
                        string measuredDistanceError = base.GetPropertyError("MeasuredDistance");
                        string seabedDepthError = base.GetPropertyError("SeabedDepth");
                        if (DataSource.EnterSurveyLength && measuredDistanceError != null && measuredDistanceError.Equals(string.Empty) &&
                            seabedDepthError != null && seabedDepthError.Equals(string.Empty) &&
                            DataHelper.AlmostLessThan(DataSource.MeasuredDistance, DataSource.SeabedDepth + DataSource.PlatformHeight, 5))
                        {
                            return CoreResourceStrings.Validation_Riser_Triangle;
                        }
                        if (seabedDepthError != null && seabedDepthError.Equals(string.Empty) &&
                            DataHelper.AlmostLessThanOrEqualTo(DataSource.SeabedDepth + DataSource.PlatformHeight, 0, 5))
                        {
                            return CoreResourceStrings.Validation_Riser_PlatformAndSeabed;
                        }
                        return string.Empty;
                    }
                default:
                    return base.GetPropertyError(propertyName);
            }
        }

        private ValidationIssue GetAmbientWaterTemperatureIssue()
        {
            // Fixed limits for the simple-model riser case. They are not required and are given in
            // the "Temperature" unit measurement, and the flowline validates against them.
            var rule = new ValidationRule
            {
                GreaterThanOrEqualTo = 270.928,
                LessThanOrEqualTo = 373.17,
                Required = false,
                UnitMeasurement = "Temperature"
            };
            return DataSource.ValidatePropertyWithRule("AmbientWaterTemperature", rule, null, null, true, DataSource.AmbientWaterTemperature, false);
        }

        private ValidationIssue GetAmbientAirTemperatureIssue()
        {
            // Air temperature counterpart of GetAmbientWaterTemperatureIssue, with its own fixed
            // limits.
            var rule = new ValidationRule
            {
                GreaterThanOrEqualTo = 184,
                LessThanOrEqualTo = 331.15,
                Required = false,
                UnitMeasurement = "Temperature"
            };
            return DataSource.ValidatePropertyWithRule("AmbientAirTemperature", rule, null, null, true, DataSource.AmbientAirTemperature, false);
        }

        protected override string GetValidationPropertyNameFromViewModelPropertyName(string viewModelPropertyName, out ModelItem propertyOwner)
        {
            // Pipe geometry names are validated on the flowline's section. All other names have no
            // separate owner. In both cases the name passes through unchanged.
            switch (viewModelPropertyName)
            {
                case "InnerDiameter":
                case "OuterDiameter":
                case "Roughness":
                case "WallThickness":
                case "InnerPipeOutsideDiameter":
                case "OuterPipeInsideDiameter":
                case "OuterPipeOutsideDiameter":
                case "OuterPipeWallThickness":
                    propertyOwner = DataSource.Section;
                    break;
                default:
                    propertyOwner = null;
                    break;
            }
            return viewModelPropertyName;
        }

        protected virtual void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Changes on a flowline that is not good, or one frozen by this class's own updates,
            // are ignored.
            if (!DataSource.IsGood || IsFrozen())
            {
                return;
            }

            // The subscription is suspended and the flowline frozen, so that notifications and
            // survey rebuilds made here do not call this handler again.
            using (_dataSourceSubscription.Suspend())
            {
                Freeze();
                // A single event can name several properties. The flag makes sure the surveys are
                // rebuilt once at the end, not once per name. For example, SeabedDepth and
                // PlatformHeight arriving together cause one InitializeSurveys call.
                bool reinitializeSurveys = false;
                foreach (string propertyName in e.PropertyNames)
                {
                    switch (propertyName)
                    {
                        case "UseGlobalSettings":
                            reinitializeSurveys = true;
                            // The model subscription follows the new value, so Model_Changed only
                            // runs while global settings are in use.
                            if (DataSource.UseGlobalSettings)
                            {
                                StartListeningToEnvironmentChanges();
                            }
                            else
                            {
                                StopListeningToEnvironmentChanges();
                            }
                            OnPropertyChanged("UseGlobalSettings");
                            OnPropertyChanged("OverrideEnvironmentalData");
                            break;
                        case "AmbientFluidType":
                            OnPropertyChanged("AmbientTemperature");
                            OnPropertyChanged("AmbientAirTemperature");
                            OnPropertyChanged("AmbientWaterTemperature");
                            OnPropertyChanged("Section");
                            OnPropertyChanged("PipeViewModel");
                            OnPropertyChanged("AmbientFluidType");
                            break;
                        case "MeasuredDistance":
                        case "HorizontalDistance":
                            reinitializeSurveys = true;
                            OnPropertyChanged("HorizontalDistance");
                            OnPropertyChanged("MeasuredDistance");
                            OnPropertyChanged("SeabedDepth");
                            OnPropertyChanged("PlatformHeight");
                            OnPropertyChanged("ElevationDifference");
                            break;
                        case "IsFlipped":
                            OnPropertyChanged("IsFlipped");
                            OnPropertyChanged("StartItemName");
                            break;
                        case "SeabedDepth":
                        case "PlatformHeight":
                        case "AmbientTemperature":
                        case "AmbientAirTemperature":
                        case "AmbientWaterTemperature":
                        case "UndulationRate":
                        case "ElevationDifference":
                        case "DetailedModel":
                            reinitializeSurveys = true;
                            OnPropertyChanged(propertyName);
                            OnPropertyChanged("DesignMode");
                            OnPropertyChanged("MeasuredDistance");
                            OnPropertyChanged("HorizontalDistance");
                            // Risers show these extra fields, and their validation depends on the
                            // changed value, so they are raised again.
                            if (DataSource.ShowAsRiser)
                            {
                                OnPropertyChanged("SeabedDepth");
                                OnPropertyChanged("PlatformHeight");
                                OnPropertyChanged("AmbientAirTemperature");
                                OnPropertyChanged("AmbientWaterTemperature");
                            }
                            break;
                        case "EnterSurveyLength":
                            // Refreshes the riser fields first, then raises the length field that
                            // is now active.
                            RefreshDistanceRelationValidation();
                            if (DataSource.EnterSurveyLength)
                            {
                                OnPropertyChanged("MeasuredDistance");
                                OnPropertyChanged("ElevationDifference");
                            }
                            else
                            {
                                OnPropertyChanged("HorizontalDistance");
                                OnPropertyChanged("ElevationDifference");
                            }
                            OnPropertyChanged("SelectedSimpleDescriptionDistanceType");
                            break;
                        case "DeviationSurveyCalc":
                            // Rebuilds the grid directly instead of setting the flag, because the
                            // computed column changes for every row.
                            InitializeDeviationTable();
                            break;
                        case "SimpleGeographicSurveys":
                            reinitializeSurveys = true;
                            break;
                        default:
                            // Any other name is forwarded as-is, so bindings to flowline-named
                            // properties refresh.
                            OnPropertyChanged(propertyName);
                            break;
                    }
                }
                if (reinitializeSurveys)
                {
                    InitializeSurveys();
                }
                UnFreeze();
            }
        }

        private void OnFlowlinePresentationChanged(object sender, PresentationEventArgs e)
        {
            // Any presentation change on a flowline raises StartItemName. The name is taken from
            // an expression, so it follows renames of that property.
            if (e.ChangedItems.Any())
            {
                OnPropertyChanged(Expressions.GetPropertyName<Flowline, string>(f => f.StartItemName));
            }
        }

        private IDisposable SuspendCalculation()
        {
            // The returned token clears the flag when disposed. It is used with using, so the flag
            // is cleared when the block exits.
            deviationCalculating = true;
            return new DisposableToken(() => deviationCalculating = false);
        }

        private void DeviationTableEntry_Changed(object sender, AggregateEventArgs e)
        {
            // Writes made during a recalculation fire this handler again. The flag makes those
            // nested calls return immediately.
            if (deviationCalculating)
            {
                return;
            }

            using (SuspendCalculation())
            {
                // Only acts in the detailed model, and only when at least one changed object is a
                // deviation survey.
                if (DataSource.DetailedModel && e.EventArgs.OfType<DomainObjectChangeEventArgs>().Any(x => x.AffectedObject is BasicDeviationSurvey))
                {
                    List<DomainObjectChangeEventArgs> changes = e.EventArgs.OfType<DomainObjectChangeEventArgs>().Where(x => x.AffectedObject is BasicDeviationSurvey).ToList();
                    List<DeviationSurvey> validSurveys = new List<DeviationSurvey>();
                    // Measured mode takes its rows from grid order, and horizontal mode takes them
                    // from the flowline's sorted surveys. Any other mode leaves the list empty, so
                    // nothing is recomputed.
                    if (DataSource.DeviationSurveyCalc == DistanceType.measuredDistance)
                    {
                        validSurveys = GetDeviationTableValidNodes();
                    }
                    else if (DataSource.DeviationSurveyCalc == DistanceType.horizontalDistance)
                    {
                        validSurveys = GetNodesWithValidElevationsAndMeasuredDistances();
                    }

                    if (validSurveys.Any())
                    {
                        // Each changed survey is briefly unsubscribed while its values are
                        // written, then subscribed again through the property. The calculation
                        // starts at that survey and runs to the end of the list.
                        using (_deviationTableEntryAggregateSubscription.Suspend())
                        {
                            foreach (DomainObjectChangeEventArgs change in changes)
                            {
                                BasicDeviationSurvey survey = change.AffectedObject as BasicDeviationSurvey;
                                _deviationTableEntryAggregateSubscription.RemoveDomainObjectChanged(survey);
                                CalculateDeviationTableValues(survey, validSurveys);
                                DeviationTableEntryAggregateSubscription.AddDomainObjectChanged(survey);
                            }
                        }
                        OnPropertyChanged("OverallOutsideDiameter");
                        OnPropertyChanged(pipeBurialState);
                    }

                    // With global settings in use, the flowline is refreshed from global data
                    // under a freeze, so DataSource_Changed ignores the result.
                    if (!OverrideEnvironmentalData)
                    {
                        using (INuTransaction tn = NuDataManager.NewTransaction())
                        {
                            Freeze();
                            tn.Lock(DataSource);
                            DataSource.UpdateFromGlobalData();
                            tn.Commit();
                            UnFreeze();
                        }
                    }
                    UpdateChart();
                }
            }
        }

        private void CalculateDeviationTableValues(BasicDeviationSurvey firstSurvey, List<DeviationSurvey> validSurveys)
        {
            // Nothing is calculated when the list is empty or when TryFixFirstNode rejects the
            // first node.
            if (validSurveys.Count == 0 || !TryFixFirstNode(validSurveys))
            {
                return;
            }

            DeviationSurvey previousSurvey = null;
            // A null start survey begins at the first valid node. A start survey that is not in
            // the list gives index −1, and only the first-node fix is applied.
            DeviationSurvey currentSurvey = DataHelper.IsNullObject(firstSurvey) ? validSurveys[0] : firstSurvey;
            int index = validSurveys.IndexOf(currentSurvey);
            if (index > -1)
            {
                while (index < validSurveys.Count)
                {
                    currentSurvey = validSurveys[index];
                    // Starting at index 0 leaves the previous survey null, so the first node
                    // computes to 0.
                    if (index > 0)
                    {
                        previousSurvey = validSurveys[index - 1];
                    }
                    index++;

                    // In horizontal mode, a measured distance that does not increase clears the
                    // horizontal distance to NaN. For example, measured distances 0, 50, 40 leave
                    // the third row NaN. The next row then computes from a NaN previous value, so
                    // it is NaN as well.
                    if (previousSurvey != null && DataSource.DeviationSurveyCalc == DistanceType.horizontalDistance &&
                        DataHelper.AlmostLessThanOrEqualTo(currentSurvey.MeasuredDistance, previousSurvey.MeasuredDistance, 5))
                    {
                        using (INuTransaction tn = NuDataManager.NewTransaction())
                        {
                            tn.Lock(currentSurvey);
                            currentSurvey.HorizontalDistance = double.NaN;
                            tn.Commit();
                        }
                    }
                    else
                    {
                        SetCalculatedValues(currentSurvey, previousSurvey);
                    }
                }
            }
        }

        private void SetCalculatedValues(DeviationSurvey currentSurvey, DeviationSurvey previousSurvey)
        {
            if (currentSurvey != null)
            {
                // Only the calculated column is written. Other calculation modes leave the survey
                // as it was.
                switch (DataSource.DeviationSurveyCalc)
                {
                    case DistanceType.measuredDistance:
                        TryUpdateMeasuredDistance(currentSurvey, previousSurvey);
                        break;
                    case DistanceType.horizontalDistance:
                        TryUpdateHorizontalDistance(currentSurvey, previousSurvey);
                        break;
                }
            }
        }

        private bool TryFixFirstNode(List<DeviationSurvey> validSurveys)
        {
            // The calculated column of the first node is forced to 0 within a locked transaction.
            // The result depends only on the entered column: a NaN there returns false and stops
            // the calculation.
            if (validSurveys.Count > 0)
            {
                DeviationSurvey firstSurvey = validSurveys[0];
                using (INuTransaction tn = NuDataManager.NewTransaction())
                {
                    tn.Lock(firstSurvey);
                    switch (DataSource.DeviationSurveyCalc)
                    {
                        case DistanceType.measuredDistance:
                            if (!DataHelper.AlmostEqual(firstSurvey.MeasuredDistance, 0))
                            {
                                firstSurvey.MeasuredDistance = 0;
                            }
                            break;
                        case DistanceType.horizontalDistance:
                            if (!DataHelper.AlmostEqual(firstSurvey.HorizontalDistance, 0))
                            {
                                firstSurvey.HorizontalDistance = 0;
                            }
                            break;
                    }
                    tn.Commit();
                }
                return !double.IsNaN(firstSurvey.MeasuredDistance) && !double.IsNaN(firstSurvey.HorizontalDistance);
            }
            return false;
        }

        private void CoatingsTableEntry_Changed(object sender, AggregateEventArgs e)
        {
            // Any edit on any coating row can change the total coating thickness, so both derived
            // values are raised.
            OnPropertyChanged("OverallOutsideDiameter");
            OnPropertyChanged(pipeBurialState);
        }

        private void PipeSectionHeatTransferData_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Only burial depth changes on the heat transfer are forwarded from this source.
            if (e.PropertyNames.Contains("PipeBurialDepth"))
            {
                OnPropertyChanged("PipeBurialDepth");
                OnPropertyChanged(pipeBurialState);
            }
        }

        private void PipeSectionData_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // PipeViewModel is raised for every section change. The switch then raises the linked
            // geometry fields, and any other name is forwarded as-is.
            OnPropertyChanged("PipeViewModel");
            foreach (string propertyName in e.PropertyNames)
            {
                switch (propertyName)
                {
                    case "InnerDiameter":
                        OnPropertyChanged("InnerDiameter");
                        OnPropertyChanged("OuterDiameter");
                        OnPropertyChanged("OverallOutsideDiameter");
                        OnPropertyChanged(pipeBurialState);
                        break;
                    case "WallThickness":
                    case "OuterDiameter":
                        OnPropertyChanged("OuterDiameter");
                        OnPropertyChanged("WallThickness");
                        OnPropertyChanged("OverallOutsideDiameter");
                        OnPropertyChanged(pipeBurialState);
                        break;
                    case "OuterPipeInsideDiameter":
                        OnPropertyChanged("OuterPipeInsideDiameter");
                        OnPropertyChanged("OuterPipeOutsideDiameter");
                        break;
                    case "OuterPipeWallThickness":
                    case "OuterPipeOutsideDiameter":
                        OnPropertyChanged("OuterPipeOutsideDiameter");
                        OnPropertyChanged("OuterPipeWallThickness");
                        OnPropertyChanged("OverallOutsideDiameter");
                        OnPropertyChanged(pipeBurialState);
                        break;
                    default:
                        OnPropertyChanged(propertyName);
                        break;
                }
            }
        }

        private void DeviationTable_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only removals are handled. New rows get their surveys through
            // InitializeDeviationTableEntry.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                using (_dataSourceSubscription.Suspend())
                {
                    Freeze();
                    using (INuTransaction tn = NuDataManager.NewTransaction())
                    {
                        foreach (ViewModelGridItem<BasicDeviationSurvey> item in e.OldItems)
                        {
                            // Only rows backed by a DeviationSurveyViewModel are torn down. Each
                            // is unsubscribed, its view model disposed, and its survey deleted
                            // from the model. The distances are then recomputed from the first
                            // sorted node in the same transaction.
                            if (item.ViewModel is DeviationSurveyViewModel)
                            {
                                _deviationTableEntryAggregateSubscription.RemoveDomainObjectChanged(item.Data);
                                item.ViewModel.Dispose();
                                tn.Lock(DataSource, item.Data);
                                DeviationSurveyAccessor.Delete(item.Data);
                            }
                        }
                        CalculateDeviationTableValues(null, DataSource.GetSortedDeviationSurvey(false));
                        tn.Commit();
                    }
                    using (INuTransaction tn = NuDataManager.NewTransaction())
                    {
                        // Global data is refreshed in a separate transaction, which commits only
                        // when global settings are in use.
                        if (!OverrideEnvironmentalData)
                        {
                            tn.Lock(DataSource);
                            DataSource.UpdateFromGlobalData();
                            tn.Commit();
                        }
                    }
                    UpdateChart();
                    UnFreeze();
                }
            }
        }

        private void CoatingsTable_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // New rows are subscribed so their edits reach CoatingsTable_CollectionChanged's
            // sibling handler. Every change action, including removals, raises the diameter and
            // burial notifications.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    var coatingItem = newItem as DomainObjectGridItem<CoatingHeatTransfer>;
                    if (coatingItem != null)
                    {
                        _coatingTableEntryAggregateSubscription.AddDomainObjectChanged(coatingItem.Data);
                    }
                }
            }
            OnPropertyChanged("OverallOutsideDiameter");
            OnPropertyChanged(pipeBurialState);
        }

        protected void TriggerValidationErrors()
        {
            // Raises every property name found on Flowline, Pipe and NamedItem, so that bindings
            // request their errors again.
            foreach (string propertyName in _riserProperties.Keys)
            {
                OnPropertyChanged(propertyName);
            }
        }

        #endregion
    }
}
