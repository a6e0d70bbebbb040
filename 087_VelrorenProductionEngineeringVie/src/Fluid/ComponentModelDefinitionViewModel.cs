/*
 * Presents a fluid model's component and correlation settings for editing. Each setter writes the
 * chosen value back into the model inside a transaction, and a domain-object-changed handler turns
 * model changes into property-change notifications and rebuilds dependent data. The constructor
 * first remaps deprecated equation-of-state values, then fills the component grid, starts loading
 * the binary interaction coefficient grid and begins listening to the model. Subscriptions to the
 * model's component library, to the component collection and to each component wrapper are torn
 * down and rebuilt together whenever the grid is repopulated. Some setters run their transaction
 * on a background task or a deferred dispatcher call and hold busy flags until that work finishes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// Every bound property reads through to Model rather than caching a value, so the view always
    /// reflects the model's current state after a transaction commits.
    /// </summary>
    public class ComponentModelDefinitionViewModel : BusyViewModel
    {
        /// <summary>
        /// Length of the ", " separator that CanSwitchToGERG appends after each quoted name; the
        /// trailing one is cut with this count, so "'A', 'B', " becomes "'A', 'B'".
        /// </summary>
        private const int COMMA_SPACE_LENGTH = 2;

        /// <summary>
        /// Used by CanSwitchToGERG to ask the user to confirm a package change that would drop
        /// components.
        /// </summary>
        private readonly IViewService _viewService;

        /// <summary>
        /// Host to where domain objects reside
        /// </summary>
        private readonly IDomainObjectHost _domainObjectHost;

        /// <summary>
        /// Collection view used when filtering components for grid view
        /// </summary>
        private System.ComponentModel.ICollectionView _filteredView;

        /// <summary>
        /// Components subscription
        /// </summary>
        private ISubscription _componentsSubscription;

        /// <summary>
        /// Subscription on the model's FluidComponentLibrary; it is suspended while
        /// Components_CollectionChanged deletes components, so those library removals are not
        /// mirrored back into the grid.
        /// </summary>
        private ISubscription _fluidComponentLibrarySubscription;
        /// <summary>
        /// One property-changed subscription per component wrapper, rebuilt in
        /// RegisterFluidComponentSubscriptions and extended when a component is added to the
        /// library.
        /// </summary>
        private ICollection<ISubscription> _componentsChangeSubscription;

        /// <summary>
        /// Full list from the package data; the public BICsCorrelationList getter exposes it minus
        /// three correlations.
        /// </summary>
        private List<BICsCorrelationType> _bicsCorrelationList;
        private List<VolShiftPropMethod> _volShiftCorrelationList;
        private List<CritPropMethod> _critPropCorrelationList;
        private List<ThermalCoefficientsMethod> _thermalCoefficientCorrelationList;
        private List<AcentricPropMethod> _acfCorrelationList;
        private List<EoS> _eosList;
        private List<ViscosityMethod> _viscosityModelList;
        /// <summary>
        /// Rows of the coefficient grid, one per active component; null when the grid has been
        /// cleared or no component is active.
        /// </summary>
        private IEnumerable<DynamicDictionary> _bicCollection;
        /// <summary>
        /// Column definitions paired with _bicCollection; the two are always assigned and cleared
        /// together.
        /// </summary>
        private IEnumerable<DynamicColumnDefiniton> _columnDefinitions;
        private ObservableCollection<ComponentDataViewModel> _components;
        /// <summary>
        /// Optional callback run after validation completes, marshalled onto the UI dispatcher
        /// thread.
        /// </summary>
        public TriggerValidationDelegate TriggerValidation;
        private Task _viscosityTask;

        /// <summary>
        /// Resolves the view, validation and domain-object-host services from ServiceDirectory and
        /// forwards to the main constructor.
        /// </summary>
        public ComponentModelDefinitionViewModel(Velroren.Production.Engineering.Model.StandardDomain.Model model)
            : this(model, ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IValidationService>(), ServiceDirectory.GetService<IDomainObjectHost>())
        {
        }

        public ComponentModelDefinitionViewModel(Velroren.Production.Engineering.Model.StandardDomain.Model model, IViewService viewService, IValidationService validationService, IDomainObjectHost domainObjectHost)
        {
            Model = model ?? throw new ArgumentNullException(nameof(model));
            // Done first, so the getters and lists built below already see the replacement EoS.
            FixDeprecatedEOSinExistingModels();
            _viewService = viewService ?? throw new ArgumentNullException(nameof(viewService));
            // Kept in a local because it is needed only to register the validation subscription
            // and queue the model below.
            var validationService1 = validationService ?? throw new ArgumentNullException(nameof(validationService));
            _domainObjectHost = domainObjectHost ?? throw new ArgumentNullException(nameof(domainObjectHost));

            // The packages offered in the selector; MixOfComponentLibrarys, which LoadBICsSetTask
            // handles, is not among them.
            PVTPackageList = new List<FluidPackageType>() { FluidPackageType.Compositional, FluidPackageType.E300, FluidPackageType.GERG, FluidPackageType.MULTIFLASH };
            SelectedComponents = new ObservableCollection<ComponentDataViewModel>();
            // CanUserDelete depends on every selected item, so any change to the selection
            // re-raises it.
            RegisterSubscription(new CollectionChangedSubscription(SelectedComponents, delegate
            {
                OnPropertyChanged(nameof(CanUserDelete));
            }, false));
            RegisterSubscription(new ValidationCompletedSubscription(validationService1, ValidationService_ValidationCompleted, false));
            // Builds the component wrappers and their subscriptions, then starts the background
            // load of the coefficient grid.
            PopulateComponents();
            LoadBICsSet();

            // Registered after the EoS remap and the initial population, so Model_Changed handles
            // the edits that follow.
            RegisterSubscription(new DomainObjectChangedSubscription(Model, Model_Changed, false));
            // Queues the model with the validation service and registers the returned object as
            // content of this view model.
            RegisterContent(validationService1.QueueInActiveRootItemList(Model));

            CustomFilter = Filter;
        }

        /// <summary>
        /// Replaces deprecated equation-of-state values and logs one info message naming the old
        /// and new EoS. For example, an E300 model on PengRobinson2Parameter moves to
        /// PengRobinson3ParameterCorrected, while the same EoS on MULTIFLASH becomes
        /// PengRobinson3Parameter. SoaveRedlichKwong_Original is replaced whatever the package. The
        /// transaction is committed even when no branch matched.
        /// </summary>
        private void FixDeprecatedEOSinExistingModels()
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // The model is locked before any check, so the transaction holds the lock whether
                // or not an EoS is replaced.
                transaction.Lock(Model);
                if (Model.EoS == EoS.PengRobinson2Parameter && Model.FluidPackage == FluidPackageType.E300)
                {
                    Model.EoS = EoS.PengRobinson3ParameterCorrected;
                    ContextCoreLogger.Info(string.Format(CoreStrings.Deprecated_EOS, CoreStrings.EoS_PengRobinson2Parameter, CoreStrings.EoS_PengRobinson3ParameterCorrected), Title);
                }
                else if (Model.EoS == EoS.PengRobinson2ParameterCorrected && Model.FluidPackage == FluidPackageType.E300)
                {
                    Model.EoS = EoS.PengRobinson3ParameterCorrected;
                    ContextCoreLogger.Info(string.Format(CoreStrings.Deprecated_EOS, CoreStrings.EoS_PengRobinson2ParameterCorrected, CoreStrings.EoS_PengRobinson3ParameterCorrected), Title);
                }
                else if (Model.EoS == EoS.PengRobinson2Parameter && Model.FluidPackage == FluidPackageType.MULTIFLASH)
                {
                    Model.EoS = EoS.PengRobinson3Parameter;
                    ContextCoreLogger.Info(string.Format(CoreStrings.Deprecated_EOS, CoreStrings.EoS_PengRobinson2Parameter, CoreStrings.EoS_PengRobinson3Parameter), Title);
                }
                else if (Model.EoS == EoS.PengRobinson2ParameterCorrected && Model.FluidPackage == FluidPackageType.MULTIFLASH)
                {
                    Model.EoS = EoS.PengRobinson3Parameter;
                    ContextCoreLogger.Info(string.Format(CoreStrings.Deprecated_EOS, CoreStrings.EoS_PengRobinson2ParameterCorrected, CoreStrings.EoS_PengRobinson3Parameter), Title);
                }
                else if (Model.EoS == EoS.SoaveRedlichKwong_Original)
                {
                    Model.EoS = EoS.SoaveRedlichKwong;
                    ContextCoreLogger.Info(string.Format(CoreStrings.Deprecated_EOS, CoreStrings.EoS_SoaveRedlichKwong2Parameter, CoreStrings.EoS_SoaveRedlichKwong3Parameter), Title);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Row predicate bound by the view; ApplyFilter reassigns it and raises a change so the
        /// grid evaluates its rows again.
        /// </summary>
        public Func<object, bool> CustomFilter { get; set; }

        #region properties

        /// <summary>
        /// True when the package is not GERG and user BICs are on; re-raised after a package change
        /// and after a user-BIC change.
        /// </summary>
        public bool IsBinaryVisible
        {
            get
            {
                return this.SelectedPVTPackage != FluidPackageType.GERG && (this.UseUserBICs);
            }
        }

        public Velroren.Production.Engineering.Model.StandardDomain.Model Model { get; }

        /// <summary>
        /// Uses the model's durable id when the model is in a good state; otherwise it falls back
        /// to the base id.
        /// </summary>
        public override string Id
        {
            get
            {
                if (this.Model != null && ((DomainObjectBase)this.Model).IsGood)
                    return ((OdtDomainObjectBase)this.Model).DurableId.ToString();
                return base.Id;
            }
        }

        /// <summary>
        /// Same value as SelectedPVTPackage, but raised separately from Model_Changed when the
        /// model's package changes.
        /// </summary>
        public FluidPackageType SelectedComponentLibrary
        {
            get { return this.Model.FluidPackage; }
        }

        public bool ShowAllComponents
        {
            get
            {
                return this.Model.ShowAllComponents;
            }
            set
            {
                // Writes through a transaction, then reapplies the filter because Filter reads
                // this flag for every row.
                if (this.Model.ShowAllComponents != value)
                {
                    TransactionHelper.InsideTransaction(Model, (tn) =>
                    {
                        Model.ShowAllComponents = value;
                    });
                    OnPropertyChanged(nameof(ShowAllComponents));
                    ApplyFilter();
                }
            }
        }

        public override string Title => CoreStrings.ComponentModelSettings;

        /// <summary>
        /// Replaced as a whole by PopulateComponents; the setter raises a change so bindings move
        /// to the new collection.
        /// </summary>
        public ObservableCollection<ComponentDataViewModel> Components
        {
            get { return _components; }
            private set
            {
                _components = value;
                OnPropertyChanged(nameof(Components));
            }
        }

        public ObservableCollection<ComponentDataViewModel> SelectedComponents { get; }

        /// <summary>
        /// Also true for an empty selection, because All over no items returns true; otherwise
        /// every selected wrapper must hold user-defined data.
        /// </summary>
        public bool CanUserDelete => SelectedComponents != null && SelectedComponents.All(x => x.ComponentData != null && x.ComponentData.IsUserDefined);

        /// <summary>
        /// Counts active components, or returns 0 before Components has been built.
        /// </summary>
        public int Count => Components?.Count(x => x.ComponentData.IsActive) ?? 0;

        public List<FluidPackageType> PVTPackageList { get; }

        public List<EoS> EoSList
        {
            get { return _eosList; }
            set
            {
                _eosList = value;
                OnPropertyChanged(nameof(EoSList));
            }
        }

        public List<ViscosityMethod> ViscosityModelList
        {
            get { return _viscosityModelList; }
            set
            {
                _viscosityModelList = value;
                OnPropertyChanged(nameof(ViscosityModelList));
            }
        }

        public List<BICsCorrelationType> BICsCorrelationList
        {
            get
            {
                // Returns null while the list is unset; otherwise it returns the filtered copy
                // from BICsCorrelationListUI, so the selector never shows the three excluded
                // correlations.
                if (_bicsCorrelationList == null)
                    return _bicsCorrelationList;

                return BICsCorrelationListUI;
            }
            set
            {
                _bicsCorrelationList = value;
                OnPropertyChanged(() => BICsCorrelationList);
            }
        }

        private List<BICsCorrelationType> BICsCorrelationListUI
        {
            get
            {
                // Builds a new list on each read, dropping RedlichKwongVoljak, RedlichKwong and
                // CoatsSmithBozzano.
                return _bicsCorrelationList.Where(biCsCorrelationType => biCsCorrelationType != BICsCorrelationType.RedlichKwongVoljak && biCsCorrelationType != BICsCorrelationType.RedlichKwong && biCsCorrelationType != BICsCorrelationType.CoatsSmithBozzano).ToList();
            }
        }

        public List<VolShiftPropMethod> VolumeShiftCorrelationList
        {
            get { return _volShiftCorrelationList; }
            set
            {
                _volShiftCorrelationList = value;
                OnPropertyChanged(nameof(VolumeShiftCorrelationList));
            }
        }

        public List<CritPropMethod> CriticalPropCorrelationList
        {
            get { return _critPropCorrelationList; }
            set
            {
                _critPropCorrelationList = value;
                OnPropertyChanged(nameof(CriticalPropCorrelationList));
            }
        }

        public List<ThermalCoefficientsMethod> ThermalCoefficientsCorrelationList
        {
            get { return _thermalCoefficientCorrelationList; }
            set
            {
                _thermalCoefficientCorrelationList = value;
                OnPropertyChanged(nameof(ThermalCoefficientsCorrelationList));
            }
        }

        public List<AcentricPropMethod> AcfCorrelationList
        {
            get { return _acfCorrelationList; }
            set
            {
                _acfCorrelationList = value;
                OnPropertyChanged(nameof(AcfCorrelationList));
            }
        }

        /// <summary>
        /// True while a deferred package change is pending; it is cleared together with IsBusy.
        /// </summary>
        public bool SettingSelectedPVTPackage { get; private set; }

        public FluidPackageType SelectedPVTPackage
        {
            get { return this.Model.FluidPackage; }
            set
            {
                if (this.Model.FluidPackage != value)
                {
                    IsBusy = true;
                    SettingSelectedPVTPackage = true;

                    //move property changed store out of this function without background dispatcher
                    BeginInvoke(() =>
                    {
                        // Deferred to application-idle priority, so the setter returns at once and
                        // the busy state can show first. The finally clears both flags even if the
                        // conversion throws.
                        try
                        {
                            ChangePVTPackage(value);
                            // Raised after the conversion because the getter reads
                            // Model.FluidPackage. If the user declines the warning, the package is
                            // left unchanged, and this notification puts the selector back to the
                            // old value.
                            OnPropertyChanged(nameof(SelectedPVTPackage));
                            OnPropertyChanged(nameof(IsBinaryVisible));
                        }
                        finally
                        {
                            IsBusy = false;
                            SettingSelectedPVTPackage = false;
                        }
                    }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                }
            }
        }

        /// <summary>
        /// Converts the master component list to the new package. CanSwitchToGERG is passed to
        /// confirm components that will be dropped, and GenerateUniqueName is passed for renaming.
        /// The package is set only when the conversion reports success. On a move from
        /// Compositional to MULTIFLASH with an active "Salt Component" row, salinity becomes
        /// FixedSalinity.
        /// </summary>
        private void ChangePVTPackage(FluidPackageType value)
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // A false result, for example when the user declines the warning, leaves the
                // package as it was; the transaction is still committed.
                bool filter = this.Model.ConvertMasterComponentList(value, CanSwitchToGERG, GenerateUniqueName);
                if (filter)
                {
                    transaction.Lock(this.Model);
                    // Captured before SetFluidPackage so the Compositional-to-MULTIFLASH
                    // transition can be detected afterwards.
                    FluidPackageType oldModelFluidPackage = this.Model.FluidPackage;
                    this.Model.SetFluidPackage(value);
                    if (oldModelFluidPackage == FluidPackageType.Compositional && this.Model.FluidPackage == FluidPackageType.MULTIFLASH)
                    {
                        // SingleOrDefault throws if more than one row carries this name.
                        var saltComponent = Components.SingleOrDefault(x => x.Name == "Salt Component");

                        if (saltComponent != null && saltComponent.IsActive)
                        {
                            // Goes through the SalinityModelType setter, which opens its own
                            // TransactionHelper transaction inside this one.
                            this.SalinityModelType = SalinityModelType.FixedSalinity;
                        }
                    }
                }

                transaction.Commit();
            }
        }

        public bool SettingEoS { get; private set; }

        public EoS EoS
        {
            get { return this.Model.EoS; }
            set
            {
                // Writes the EoS on a background task. The continuation runs whether the task
                // succeeds or fails, and it clears the busy flags back on the dispatcher. The
                // resulting model change reaches Model_Changed, which may then pick a default
                // viscosity.
                if (this.Model.EoS != value)
                {
                    IsBusy = true;
                    SettingEoS = true;
                    RegisterTask(Task.Factory.StartNew(() =>
                    {
                        TransactionHelper.InsideTransaction(Model, (tn) =>
                        {
                            Model.EoS = value;
                        });
                    }).ContinueWith(task =>
                    {
                        BeginInvoke(() =>
                        {
                            IsBusy = false;
                            SettingEoS = false;
                        }, System.Windows.Threading.DispatcherPriority.Normal);
                    }));
                }
            }
        }

        public bool SettingViscosityCorrelation { get; private set; }

        public ViscosityMethod ViscosityCorrelation
        {
            get { return this.Model.ViscosityCorrelation; }
            set
            {
                // Same pattern as the EoS setter. UpdateDefaultViscosityMethod also assigns
                // through here, so each default it picks starts another background task.
                if (this.Model.ViscosityCorrelation != value)
                {
                    IsBusy = true;
                    SettingViscosityCorrelation = true;
                    _viscosityTask = RegisterTask(Task.Factory.StartNew(() =>
                    {
                        IsBusy = true;
                        TransactionHelper.InsideTransaction(Model, (tn) =>
                        {
                            Model.ViscosityCorrelation = value;
                        });
                    }).ContinueWith(task =>
                    {
                        BeginInvoke(() =>
                        {
                            IsBusy = false;
                            SettingViscosityCorrelation = false;
                        }, System.Windows.Threading.DispatcherPriority.Normal);
                    }));
                }
            }
        }

        /// <summary>
        /// Each correlation setter below writes only when the value differs, using a
        /// TransactionHelper transaction on the calling thread; the view learns of the change
        /// through Model_Changed.
        /// </summary>
        public BICsCorrelationType BICsCorrelation
        {
            get { return this.Model.BICsCorrelation; }
            set
            {
                if (this.Model.BICsCorrelation != value)
                {
                    TransactionHelper.InsideTransaction(Model, (tn) =>
                    {
                        Model.BICsCorrelation = value;
                    });
                }
            }
        }

        public VolShiftPropMethod VolumeShiftCorrelation
        {
            get { return this.Model.VolumeShiftCorrelation; }
            set
            {
                if (this.Model.VolumeShiftCorrelation != value)
                {
                    TransactionHelper.InsideTransaction(Model, (tn) =>
                    {
                        Model.VolumeShiftCorrelation = value;
                    });
                }
            }
        }

        public CritPropMethod CriticalPropCorrelation
        {
            get { return this.Model.CriticalPropCorrelation; }
            set
            {
                if (this.Model.CriticalPropCorrelation != value)
                {
                    TransactionHelper.InsideTransaction(Model, (tn) =>
                    {
                        Model.CriticalPropCorrelation = value;
                    });
                }
            }
        }

        public ThermalCoefficientsMethod ThermalCoefficientsCorrelation
        {
            get { return this.Model.ThermalCoefficientsCorrelation; }
            set
            {
                if (this.Model.ThermalCoefficientsCorrelation != value)
                {
                    TransactionHelper.InsideTransaction(Model, (tn) =>
                    {
                        Model.ThermalCoefficientsCorrelation = value;
                    });
                }
            }
        }

        public AcentricPropMethod AcfCorrelation
        {
            get { return this.Model.AcfCorrelation; }
            set
            {
                if (this.Model.AcfCorrelation != value)
                {
                    TransactionHelper.InsideTransaction(Model, (tn) =>
                    {
                        Model.AcfCorrelation = value;
                    });
                }
            }
        }

        public IEnumerable<DynamicDictionary> BICCollection
        {
            get { return _bicCollection; }
            private set
            {
                _bicCollection = value;
                OnPropertyChanged(nameof(BICCollection));
            }
        }

        /// <summary>
        /// Each column binds to the row dictionary by indexer path "[name]", so column names must
        /// match the keys the rows answer to.
        /// </summary>
        public IEnumerable<DynamicColumnDefiniton> ColumnDefinitions
        {
            get { return _columnDefinitions; }
            private set
            {
                _columnDefinitions = value;
                OnPropertyChanged(nameof(ColumnDefinitions));
            }
        }

        public bool SettingUseUserBICs { get; private set; }

        /// <summary>
        /// Writes the flag and reloads the grid on the same background task, so the grid is rebuilt
        /// only after the flag has changed. The finally posts the UseUserBICs and IsBinaryVisible
        /// notifications at idle priority and clears busy even if the load throws.
        /// </summary>
        public bool UseUserBICs
        {
            get { return this.Model.UserDefinedBICs; }
            set
            {
                if (Model.UserDefinedBICs != value)
                {
                    SettingUseUserBICs = true;
                    IsBusy = true;
                    RegisterTask(Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            TransactionHelper.InsideTransaction(Model, (tn) =>
                            {
                                Model.UserDefinedBICs = value;
                            });
                            LoadBICsSetTask();
                        }
                        finally
                        {
                            BeginInvoke(() =>
                            {
                                OnPropertyChanged(nameof(UseUserBICs));
                                OnPropertyChanged(nameof(IsBinaryVisible));
                                IsBusy = false;
                                SettingUseUserBICs = false;
                            }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                        }
                    }));
                }
            }
        }

        public SalinityModelType SalinityModelType
        {
            get { return this.Model.SalinityModelType; }
            set
            {
                // Called directly and also from ChangePVTPackage; Model_Changed reacts to the
                // result by refiltering and reloading coefficients.
                if (this.Model.SalinityModelType != value)
                {
                    TransactionHelper.InsideTransaction(Model, (tn) =>
                    {
                        Model.SalinityModelType = value;
                    });
                }
            }
        }

        #endregion properties

        #region Inherited Methods

        /// <summary>
        /// Rebuilds the grid from the model's master components. It first drops the old
        /// subscriptions and disposes the old wrappers, then refreshes the option lists for the
        /// current package and wraps each master component. Finally it points the filter at the new
        /// collection's default view, publishes the collection as Components and subscribes again.
        /// </summary>
        private void PopulateComponents()
        {
            // Unregistered first, so clearing the old collection no longer reaches the collection
            // handlers.
            UnRegisterFluidComponentSubscriptions();

            if (Components != null && Components.Any())
            {
                foreach (var item in Components)
                {
                    item.Dispose();
                }

                Components.Clear();
            }

            RefreshPropertyLists();

            List<ComponentDataViewModel> listComponents = new List<ComponentDataViewModel>();

            this.Model.GetMasterComponents().ToList().ForEach(x =>
            {
                listComponents.Add(new ComponentDataViewModel(x));
            });

            var components = new ObservableCollection<ComponentDataViewModel>(listComponents);

            // Filter checks _filteredView for a pending edit, so the field is switched to the new
            // collection before the filter is reapplied.
            _filteredView = System.Windows.Data.CollectionViewSource.GetDefaultView(components);
            ApplyFilter();

            Components = components;

            // Must follow the Components assignment, since it subscribes to the current collection
            // and its items.
            RegisterFluidComponentSubscriptions();
        }

        /// <summary>
        /// Picks a viscosity method matched to the EoS, for Compositional models only; any other
        /// EoS leaves the current viscosity as it is. Example: EoS PRSVGC selects PedersenLGC1977,
        /// and either Pedersen-corrected Peng-Robinson EoS selects FrictionTheory.
        /// </summary>
        private void UpdateDefaultViscosityMethod()
        {
            if (SelectedPVTPackage != FluidPackageType.Compositional)
            {
                return;
            }
            
            switch (EoS)
            {
                case EoS.PRSVAlan:
                    ViscosityCorrelation = ViscosityMethod.PedersenOIL1772;
                    break;

                case EoS.PRSVGC:
                    ViscosityCorrelation = ViscosityMethod.PedersenLGC1977;
                    break;

                case EoS.PengRobinSon1976PedersenCorrected:
                case EoS.PengRobinSon1978PedersenCorrected:
                    ViscosityCorrelation = ViscosityMethod.FrictionTheory;
                    break;
            }
        }

        /// <summary>
        /// A row shows when ShowAllComponents is on or its data is active; when the model reports
        /// no salt component available, salt rows are hidden as well. Example: an inactive salt row
        /// with ShowAllComponents on is shown only if IsSaltComponentAvailable is true.
        /// </summary>
        private bool Filter(object item)
        {
            // A pending row edit is committed first, because a WPF collection view refuses to
            // refresh while an item is being edited.
            if (_filteredView is IEditableCollectionView editableCollectionView && editableCollectionView.IsEditingItem)
            {
                editableCollectionView.CommitEdit();
            }

            // With ShowAllComponents on, any item passes this test; items that are not wrappers
            // still fail notSaltComponent below.
            var show = ShowAllComponents || item is ComponentDataViewModel itemVM && itemVM.ComponentData.IsActive;
            var notSaltComponent = item is ComponentDataViewModel itemVM2 && !itemVM2.ComponentData.IsSaltComponent;

            if (!this.Model.IsSaltComponentAvailable)
            {
                return show && notSaltComponent;
            }
            else
            {
                return show;
            }
        }

        /// <summary>
        /// Reassigns the same predicate and raises a change so the bound view applies it again.
        /// </summary>
        private void ApplyFilter()
        {
            CustomFilter = Filter;
            OnPropertyChanged(nameof(CustomFilter));
        }

        #endregion Inherited Methods

        #region BICs

        private void UnRegisterFluidComponentSubscriptions()
        {
            // Each field is checked for null because nothing has been registered yet on the first
            // population.
            if (_fluidComponentLibrarySubscription != null)
            {
                this.UnregisterSubscription(_fluidComponentLibrarySubscription);
            }

            if (_componentsSubscription != null)
            {
                this.UnregisterSubscription(_componentsSubscription);
            }

            if (_componentsChangeSubscription != null)
            {
                foreach (ISubscription subscription in _componentsChangeSubscription)
                {
                    this.UnregisterSubscription(subscription);
                }
            }
        }

        //Fluid subscription registration
        private void RegisterFluidComponentSubscriptions()
        {
            // The subscriptions are kept in fields so they can be suspended during edits and
            // unregistered on the next repopulation.
            _fluidComponentLibrarySubscription = RegisterSubscription(new CollectionChangedSubscription(this.Model.FluidComponentLibrary, FluidComponentLibrary_CollectionChanged, false));
            _componentsSubscription = RegisterSubscription(new CollectionChangedSubscription(Components, Components_CollectionChanged, false));
            _componentsChangeSubscription = new System.Collections.ObjectModel.Collection<ISubscription>();
            foreach (var componentDataViewModel in Components)
            {
                _componentsChangeSubscription.Add(RegisterSubscription(new NotifyPropertyChangedSubscription(componentDataViewModel, ComponentData_Changed, false)));
            }
        }

        private void ComponentData_Changed(object sender, PropertyChangedEventArgs e)
        {
            // Only IsActive matters, because the coefficient grid has one row and one column per
            // active component.
            if (nameof(ComponentData.IsActive).Equals(e.PropertyName))
            {
                LoadBICsSet();
            }
        }

        #region Correlation list

        /// <summary>
        /// Reloads all seven option lists from the data for the model's current package; if the
        /// package has no data, the previous lists stay.
        /// </summary>
        private void RefreshPropertyLists()
        {
            CompositionalFluidDescription compositional = new CompositionalFluidDescription(this.Model);
            var pvtPackageData = compositional.GetPVTPackageData(this.Model.FluidPackage);
            if (pvtPackageData != null)
            {
                BICsCorrelationList = pvtPackageData.AvailableBICsCorrelations;
                VolumeShiftCorrelationList = pvtPackageData.AvailableVolumeShiftCorrelations;
                CriticalPropCorrelationList = pvtPackageData.AvailableCriticalPropertyCorrelations;
                ThermalCoefficientsCorrelationList = pvtPackageData.AvailableThermalCoefficientCorrelations;
                AcfCorrelationList = pvtPackageData.AvailableAcfCorrelations;
                EoSList = pvtPackageData.AvailableEoS;
                ViscosityModelList = pvtPackageData.AvailableViscosityMethods;
            }
        }

        /// <summary>
        /// Looks up a library component by its name with commas removed, the form used as grid
        /// keys. Example: "C1,C2" matches the key "C1C2". Returns null when nothing matches; Single
        /// throws if two names differ only by commas.
        /// </summary>
        private FluidComponent GetComponent(string name)
        {
            if (!this.Model.FluidComponentLibrary.Any(x => x.Name.Replace(",", string.Empty) == name))
            {
                return null;
            }

            return (from o in this.Model.FluidComponentLibrary
                    where o.Name.Replace(",", string.Empty) == name
                    select o).Single();
        }

        private void LoadBICsSet()
        {
            // Shows busy only when user BICs are on, then runs LoadBICsSetTask on a background
            // task registered with the view model.
            IsBusy = UseUserBICs;
            RegisterTask(Task.Factory.StartNew(LoadBICsSetTask));
        }

        /// <summary>
        /// Disposes the rows of any existing grid and clears it, then rebuilds it when user BICs
        /// are on. GERG and MixOfComponentLibrarys models return before touching the grid. The
        /// finally clears busy even on that early return.
        /// </summary>
        private void LoadBICsSetTask()
        {
            try
            {
                if (this.Model.FluidPackage == FluidPackageType.GERG || this.Model.FluidPackage == FluidPackageType.MixOfComponentLibrarys)
                    return;

                if (BICCollection != null && BICCollection.Any())
                {
                    foreach (var item in BICCollection)
                    {
                        item.Dispose();
                    }

                    BICCollection = null;
                    ColumnDefinitions = null;
                }

                if (UseUserBICs)
                {
                    LoadUserBICs();
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Clears the grid when no component is active and builds it otherwise;
        /// ConstructBICsDataGrid queries the active names again.
        /// </summary>
        private void LoadUserBICs()
        {
            List<string> activeComponentsList = new List<string>((from o in this.Model.FluidComponentLibrary
                                                                   where o.IsActive
                                                                   select o.Name));
            if (activeComponentsList.Count <= 0)
            {
                BICCollection = null;
                ColumnDefinitions = null;
                return;
            }
            ConstructBICsDataGrid();
        }

        /// <summary>
        /// Builds a square grid. For active components A and B, it makes two columns headed A and
        /// B, bound to "[A]" and "[B]" with enabled paths "IsEnabled[A]" and "IsEnabled[B]", and
        /// two rows, each a DynamicDictionary tied to its component. Cells read and write through
        /// GetBICValue and SetBICValue. Commas are stripped in binding paths because a comma
        /// separates indexer arguments in a WPF path; headers keep the full name.
        /// </summary>
        private void ConstructBICsDataGrid()
        {
            List<DynamicColumnDefiniton> colDefinitions = new List<DynamicColumnDefiniton>();

            List<string> components = new List<string>((from o in this.Model.FluidComponentLibrary where o.IsActive select o.Name));

            foreach (string row in components)
            {
                var dynamicColDef = new DynamicColumnDefiniton()
                {
                    Header = row,
                    PropertyPath = "[" + row.Replace(",", String.Empty) + "]",
                    IsCellEnabledPropertyPath = "IsEnabled[" + row.Replace(",", String.Empty) + "]"
                };
                colDefinitions.Add(dynamicColDef);
            }
            this.ColumnDefinitions = colDefinitions;

            List<DynamicDictionary> rowList = new List<DynamicDictionary>();
            foreach (string row in components)
            {
                // If the stripped name matches nothing, the row gets a null component and a null
                // name.
                FluidComponent component = GetComponent(row.Replace(",", String.Empty));
                string name = component?.Name.Replace(",", String.Empty);

                var dynamicRow = RegisterContent(new DynamicDictionary(component, new DynamicDictionary.GetBICValueDelegate(GetBICValue), new DynamicDictionary.SetBICValueDelegate(SetBICValue), name));
                rowList.Add(dynamicRow);
            }
            this.BICCollection = rowList;
        }

        /// <summary>
        /// Cell read: finds the coefficient record for the row component and the column component
        /// in the model's compositional BIPs and returns its coefficient, or 0.0 when there is
        /// none.
        /// </summary>
        private double GetBICValue(FluidComponent fluidComponent, string compName)
        {
            FluidComponent component = GetComponent(compName);
            var matchingBIP = DataHelper.GetBIPs(this.Model.CompositionalBIPs, fluidComponent, component).FirstOrDefault();
            if (matchingBIP != null)
                return matchingBIP.Coefficient;
            return 0.0;
        }

        /// <summary>
        /// Cell write: updates the first matching record inside a transaction that locks both the
        /// model and the record. When no record matches, the value is dropped and no record is
        /// created.
        /// </summary>
        private void SetBICValue(FluidComponent fluidComponent, string compName, double value)
        {
            FluidComponent component = GetComponent(compName);
            var matchingBIP = DataHelper.GetBIPs(this.Model.CompositionalBIPs, fluidComponent, component).FirstOrDefault();
            if (matchingBIP != null)
            {
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(this.Model);
                    transaction.Lock(matchingBIP);

                    matchingBIP.Coefficient = value;
                    transaction.Commit();
                }
            }
        }

        #endregion Correlation list

        #endregion BICs

        #region Packages

        /// <summary>
        /// Confirmation callback for the package conversion. It builds a quoted, comma-separated
        /// list of components that will not convert, plus user-defined ones when the target is
        /// GERG, and asks through a package-specific warning. It returns true without asking when
        /// the list is empty or the target is not MULTIFLASH, E300 or GERG. Example: MULTIFLASH
        /// with unconverted A and B shows "'A', 'B'".
        /// </summary>
        private bool CanSwitchToGERG(List<Velroren.Production.PVTToolboxWrapper.FluidComponent> notConvertedComponents, List<FluidComponent> userDefinedComponents, FluidPackageType newPackageValue)
        {
            if (notConvertedComponents.Any() || userDefinedComponents.Any())
            {
                StringBuilder componentList = new StringBuilder();
                notConvertedComponents.ForEach(x => componentList.Append("'" + x.Name + "', "));
                // Also remove the user defined if any for GERG.
                if (newPackageValue == FluidPackageType.GERG)
                {
                    userDefinedComponents.ForEach(x => componentList.Append("'" + x.Name + "', "));
                }

                // The list is empty when only user-defined components exist and the target is not
                // GERG; the method then returns true without a warning.
                if (componentList.Length > 0)
                {
                    componentList = componentList.Remove(componentList.Length - COMMA_SPACE_LENGTH, COMMA_SPACE_LENGTH);
                    bool doSwitch = true;
                    if (newPackageValue == FluidPackageType.MULTIFLASH)
                    {
                        doSwitch = _viewService.Warn(CoreStrings.PVTPackage, string.Format(CoreStrings.PVTPackageToMultiflash_WarningMessage, componentList));
                    }
                    else if (newPackageValue == FluidPackageType.E300)
                    {
                        doSwitch = _viewService.Warn(CoreStrings.PVTPackage, string.Format(CoreStrings.PVTPackageToE300_WarningMessage, componentList));
                    }
                    else if (newPackageValue == FluidPackageType.GERG)
                    {
                        doSwitch = _viewService.Warn(CoreStrings.PVTPackage, string.Format(CoreStrings.PVTPackageToGERG_WarningMessage, newPackageValue, componentList));
                    }

                    return doSwitch;
                }
            }

            return true;
        }

        // Passed as delegate to the component list conversion.
        private string GenerateUniqueName(string rootName, IEnumerable<string> listComponents)
        {
            return DataHelper.GetUniqueName(rootName, listComponents, true);
        }

        #endregion Packages

        /// <summary>
        /// Disposes each wrapper and clears the collection before dropping the subscriptions, then
        /// lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.Components != null)
                {
                    foreach (var item in Components)
                    {
                        item.Dispose();
                    }
                    this.Components.Clear();
                    Components = null;
                }

                UnRegisterFluidComponentSubscriptions();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps changed model properties to view notifications. An EoS change picks a default
        /// viscosity, unless the same change also set ViscosityCorrelation, so an explicit
        /// viscosity is not overwritten. A package change rebuilds the components and coefficients.
        /// A salinity change reapplies the filter at idle priority and reloads the coefficients.
        /// </summary>
        void Model_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            foreach (var propName in e.PropertyNames)
            {
                switch (propName)
                {
                    case nameof(Model.EoS):
                        OnPropertyChanged(propName);
                        if (!e.PropertyNames.Contains(nameof(ViscosityCorrelation)))
                        {
                            UpdateDefaultViscosityMethod();
                        }
                        break;
                    case nameof(ViscosityCorrelation):
                    case nameof(BICsCorrelation):
                    case nameof(VolumeShiftCorrelation):
                    case nameof(CriticalPropCorrelation):
                    case nameof(ThermalCoefficientsCorrelation):
                        OnPropertyChanged(propName);
                        break;

                    case nameof(Model.FluidPackage):
                        OnPropertyChanged(nameof(SelectedComponentLibrary));
                        OnPropertyChanged("CanUserAdd");
                        PopulateComponents();
                        LoadBICsSet();
                        break;
                    case nameof(Model.SalinityModelType):
                        OnPropertyChanged(propName);

                        BeginInvoke(ApplyFilter, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                        LoadBICsSet();

                        break;
                }
            }
        }

        /// <summary>
        /// Mirrors library changes into Components. On Add, only the first new item is considered,
        /// and only if no wrapper already has its name. On Remove, the wrapper of each user-defined
        /// removed component is disposed and taken out, and the selection moves to the last row if
        /// any rows remain.
        /// </summary>
        void FluidComponentLibrary_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                var fluidComponent = e.NewItems[0] as FluidComponent;

                if (fluidComponent != null && Components != null && Components.All(x => x.ComponentData.Name != fluidComponent.Name))
                {
                    // Suspended so adding the wrapper does not run Components_CollectionChanged.
                    using (_componentsSubscription.Suspend())
                    {
                        var vm = new ComponentDataViewModel(new ComponentData(fluidComponent));
                        this.Components.Add(vm);
                        _componentsChangeSubscription.Add(RegisterSubscription(new NotifyPropertyChangedSubscription(vm, ComponentData_Changed, false)));
                        LoadBICsSet();
                        // Components holds at least the new wrapper here, which meets
                        // ResetSelectedComponents' requirement.
                        ResetSelectedComponents();
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                int delCnt = 0;
                foreach (var item in e.OldItems.OfType<FluidComponent>().Where(x => x.IsUserDefined))
                {
                    // Suspended because otherwise removing the row would make
                    // Components_CollectionChanged delete the component from the model a second
                    // time.
                    using (_componentsSubscription.Suspend())
                    {
                        var vm = Components.SingleOrDefault(x => x.Name == item.Name);

                        if (vm != null)
                        {
                            vm.Dispose();
                            this.Components.Remove(vm);
                            LoadBICsSet();
                        }
                    }

                    delCnt++;
                }

                // delCnt counts user-defined removed items even when no wrapper matched, and the
                // Any check keeps ResetSelectedComponents from running on an empty grid.
                if (delCnt > 0 && Components.Any())
                {
                    ResetSelectedComponents();
                }
            }
        }

        /// <summary>
        /// Disposes selected view models that are no longer in Components, then selects the last row.
        /// Components must not be empty when this is called.
        /// </summary>
        private void ResetSelectedComponents()
        {
            // Where is evaluated lazily over SelectedComponents, which stays unchanged until the
            // loop ends.
            foreach (var oldItem in SelectedComponents.Where(x => !Components.Contains(x)))
            {
                oldItem.Dispose();
            }
            SelectedComponents.Clear();
            // Reset selection as last one
            SelectedComponents.Add(Components.Last());
        }

        /// <summary>
        /// Turns rows removed from the grid into model deletions. Both subscriptions are suspended
        /// so the library removals do not return through FluidComponentLibrary_CollectionChanged,
        /// and all deletions share one transaction committed at the end. Each component is locked,
        /// unsubscribed if user-defined, marked inactive and deleted through the facade accessor.
        /// Wrappers without a component are skipped.
        /// </summary>
        void Components_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                using (_fluidComponentLibrarySubscription.Suspend())
                using (_componentsSubscription.Suspend())
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    foreach (ComponentDataViewModel item in e.OldItems)
                    {
                        var component = item.ComponentData.FluidComponent;

                        if (component != null)
                        {
                            transaction.Lock(component);
                            if (component.IsUserDefined)
                            {
                                this.UnregisterSubscriptions(component);
                            }

                            component.IsActive = false;
                            FluidComponentAccessor.GetFacadeAccessor(_domainObjectHost).Delete(component);
                        }
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Rebuilds Errors from scratch on every validation. Issues whose property contains
        /// "FluidComponentLibrary-" add the conversion-failure message, and those containing
        /// "FluidComponentCount-" add the Validation_MCL message; each message is added at most
        /// once however many issues match. TriggerValidation then runs on the dispatcher thread,
        /// directly when already on it.
        /// </summary>
        void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            Errors.Clear();

            if (e.Issues == null)
                return;

            // Refresh errors
            if (e.Issues.Any(x => x.Property.Contains("FluidComponentLibrary-")))
            {
                Errors.Add(CoreStrings.GenericComponentConversionFailure);
            }

            if (e.Issues.Any(x => x.Property.Contains("FluidComponentCount-")))
            {
                Errors.Add(string.Format(CoreStrings.Validation_MCL, 50));
            }

            if (TriggerValidation != null)
            {
                if (ViewModel.CurrentDispatcher.CheckAccess())
                    TriggerValidation();
                else
                    ViewModel.CurrentDispatcher.BeginInvoke(TriggerValidation);
            }
        }

        /// <summary>
        /// Signature for TriggerValidation: it takes no arguments and returns nothing.
        /// </summary>
        public delegate void TriggerValidationDelegate();
    }
}
