/*
 * Coordinates the fluid manager, source mapping and component definition child view models, and
 * keeps parsed flash results for each fluid keyed by its durable id. The constructor picks the
 * starting tab, reads the standard pressure and temperature, starts a background flash of every
 * active fluid, and then builds an aggregate subscription. Later changes to models, components,
 * fractions or fluids add fluid ids to a candidate set. Only those candidates are flashed, and
 * only while tab 0 or 1 is selected; each id leaves the set once its results are stored. Each
 * active fluid is also queued for validation, and that queue is rebuilt when the fluid type
 * changes.
 */
namespace Velroren.Production.Engineering.Views.Fluid
{
    using Velroren.Ocean.Units;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Logger;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Infrastructure;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Media;
    using System;

    public class FluidsViewModel : ViewModel, IFlashResultProvider, IContextRestorer
    {
        /// <summary>
        /// A changed model property whose name is in this set makes the master subscription pass
        /// the event on to FluidComponentModelSettingsChanged.
        /// </summary>
        private static readonly HashSet<string> KeyModelPropertyNamesHash = new HashSet<string>()
    {
        nameof(Model.FluidType),
        nameof(Model.FluidPackage),
        nameof(Model.EoS),
        nameof(Model.BICsCorrelation),
        nameof(Model.AcfCorrelation),
        nameof(Model.VolumeShiftCorrelation),
        nameof(Model.CriticalPropCorrelation),
        nameof(Model.ThermalCoefficientsCorrelation),
        nameof(Model.UserDefinedBICs),
        nameof(Model.SalinityModelType),
    };

        /// <summary>
        /// A component change is passed on only if at least one changed property is outside this
        /// set. Renaming a component alone is ignored, but a rename together with any other
        /// property change still triggers recalculation.
        /// </summary>
        private static readonly HashSet<string> ExcludedComponentPropertyNamesHash = new HashSet<string>()
    {
        nameof(FluidComponent.Name),
        nameof(FluidComponent.UsedBy),
    };
        /// <summary>
        /// Parsed flash results per fluid id. The flash code writes to it, sometimes on a
        /// background task, and GetFlashResults reads it. A new flash of the same fluid replaces
        /// its entry.
        /// </summary>
        private readonly IDictionary<DurableId, ParsedFlashResults> flashResultsList;

        /// <summary>
        /// Ids of fluids whose results are stale. FluidComponentModelSettingsChanged fills it, and
        /// PerformFlashOperation removes each id after a successful parse.
        /// </summary>
        private readonly HashSet<DurableId> fluidCandidateForFlashCalculation = new HashSet<DurableId>();

        private readonly ModelItem _targetContext;
        private readonly IValidationService _validationService;

        /// <summary>
        /// The standard conditions are read once in the constructor, and every flash uses them.
        /// </summary>
        private readonly double _standardCondPressure;

        private readonly double _standardCondTemperature;
        /// <summary>
        /// Validation-queue registrations, kept so that Model_Changed can unregister them all when
        /// the fluid type changes.
        /// </summary>
        private readonly IList<IDisposable> _oldDisposableContentList;
        private readonly Model _model;
        private int _selectedTab;
        private AggregateSubscription _masterSubscription;
        /// <summary>
        /// Raised after a non-empty list of fluids has been flashed. When the flash runs inside a
        /// started task, the event is raised on that task's thread.
        /// </summary>
        public event EventHandler<EventArgs> FlashResultsChanged;

        /// <summary>
        /// Resolves the validation service from ServiceDirectory and delegates to the main
        /// constructor.
        /// </summary>
        public FluidsViewModel(Model model, ModelItem targetContext)
            : this(model, targetContext, ServiceDirectory.GetService<IValidationService>())
        {
        }

        public FluidsViewModel(Model model, ModelItem targetContext, IValidationService validationService)
        {
            _model = model ?? throw new ArgumentNullException(nameof(model));
            _validationService = validationService ?? throw new ArgumentNullException(nameof(validationService));

            _targetContext = targetContext;

            _oldDisposableContentList = new List<IDisposable>();

            RegisterSubscription(new DomainObjectChangedSubscription(_model, Model_Changed, false));

            CheckLicense();

            FluidManagerViewModel = RegisterContent(new FluidManagerViewModel(model, this));

            FluidSourceMappingViewModel = RegisterContent(new FluidSourceMappingViewModel(model, this));

            ComponentModelDefinitionViewModel = RegisterContent(new ComponentModelDefinitionViewModel(model));

            flashResultsList = new Dictionary<DurableId, ParsedFlashResults>();

            IUnitServiceSettings unitServiceSettings = ServiceDirectory.GetService<IUnitServiceSettings>();

            RegisterSubscription(new UnitSettingsChangedSubscription(unitServiceSettings, UnitSettingsChanged, false));

            // Uses the same test that makes UpdateTheFluidTabs select tab 1, so a source context
            // both opens the mapping tab and restricts the mapping to that context.
            FluidSourceMappingViewModel.IsCurrentContextOnly = targetContext is IFluidSource || (targetContext as Junction)?.TreatAsSource == true;

            UpdateTheFluidTabs();

            Model.StandardConditionPressureTemperature(out _standardCondPressure, out _standardCondTemperature);

            PerformFlashOnAllActiveFluids();

            CreateMasterSubscription();

            // Each active fluid present at start-up is queued for validation. The registrations
            // are kept so they can be replaced later.
            foreach (var fluid in model.GetActiveFluids())
            {
                QueueInActiveRootItemList(fluid);
            }

            // Fluids created after construction are queued through FluidAccessor_Created.
            RegisterSubscription(new AccessorCreatedSubscription(FluidAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>()), FluidAccessor_Created, true));
        }

        public override string Title
        {
            get { return CoreStrings.FluidManager; }
        }

        public override ImageSource Image
        {
            get
            {
                // Picks a 16-pixel icon by fluid type. A fluid type not listed below gets the
                // empty image.
                switch (_model.FluidType)
                {
                    case FluidMode.fluidBlackOil:
                        return ImageKey.FluidBlackOil.ToImageSource(ImageSizes.Size16);
                    case FluidMode.fluidCompositional:
                        return ImageKey.FluidCompositional.ToImageSource(ImageSizes.Size16);
                    case FluidMode.File:
                        return ImageKey.FluidFile.ToImageSource(ImageSizes.Size16);
                    case FluidMode.fluidMFL:
                        return ImageKey.FluidMFL.ToImageSource(ImageSizes.Size16);
                    default:
                        return ImageKey.Empty.ToImageSource(ImageSizes.Size16);
                }
            }
        }

        public bool IsCompositionalMode => _model != null && _model.FluidType == FluidMode.fluidCompositional;

        /// <summary>
        /// Each assignment, even of the current value, resets FluidFlashFinished, may start a flash
        /// of pending candidates, and then raises PropertyChanged.
        /// </summary>
        public int SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                _selectedTab = value;
                FluidFlashFinished = false;
                TriggerRefreshOfFluidsIfRequired();
                OnPropertyChanged(nameof(SelectedTab));
            }
        }

        private void TriggerRefreshOfFluidsIfRequired()
        {
            // Only tabs 0 and 1 start a flash, and their two view models are marked busy. On any
            // other tab the candidates stay queued until one of these tabs is selected again.
            if (_selectedTab == 0 || _selectedTab == 1)
            {
                if (fluidCandidateForFlashCalculation.Any())
                {
                    FluidManagerViewModel.IsBusy = true;
                    FluidSourceMappingViewModel.IsBusy = true;
                    // With allFluid false, only candidates are flashed. The busy flags are cleared
                    // when the flash ends or in its catch block.
                    RegisterTask(Task.Factory.StartNew(() =>
                    {
                        PerformFlashOnActiveFluids(_model);
                        return;
                    }));
                }
                else
                {
                    // the list is already empty
                    FluidFlashFinished = true;
                }
            }
            else
            {
                FluidFlashFinished = true;
            }
        }


        public FluidManagerViewModel FluidManagerViewModel { get; }

        public FluidSourceMappingViewModel FluidSourceMappingViewModel { get; }

        public ComponentModelDefinitionViewModel ComponentModelDefinitionViewModel { get; }

        /// <summary>
        /// Picks the tab from the target context. A fluid source or a junction treated as a source
        /// gets 1; a FluidComponent, or the Model in compositional mode, gets 2. Otherwise,
        /// compositional mode gets 0 if any component is active (for example 3 active gives 0, none
        /// gives 2), and any other mode gets 0.
        /// </summary>
        public void UpdateTheFluidTabs()
        {
            if (_targetContext is IFluidSource || (_targetContext as Junction)?.TreatAsSource == true)
            {
                SelectedTab = 1;
            }
            else if (_targetContext is FluidComponent || (_targetContext is Model && IsCompositionalMode))
            {
                SelectedTab = 2;
            }
            else if (IsCompositionalMode)
            {
                SelectedTab = CheckActiveComponentsList() > 0 ? 0 : 2;
            }
            else
                SelectedTab = 0;
        }

        /// <summary>
        /// Returns null when no result has been stored for the id.
        /// </summary>
        public ParsedFlashResults GetFlashResults(DurableId droid)
        {
            ParsedFlashResults result = null;
            flashResultsList?.TryGetValue(droid, out result);
            return result;
        }

        /// <summary>
        /// Only compositional mode is checked, and the license feature is chosen by the selected
        /// fluid package.
        /// </summary>
        private void CheckLicense()
        {
            if (_model.FluidType == FluidMode.fluidCompositional)
            {
                var selectedPackageString = string.Empty;
                switch (_model.FluidPackage)
                {
                    case FluidPackageType.PVTToolbox:
                    case FluidPackageType.MFL:
                        selectedPackageString = LicenseHelper.PVTToolboxBaseLicenseFeature;
                        break;
                    case FluidPackageType.MULTIFLASH:
                        selectedPackageString = LicenseHelper.MultiflashBaseLicenseFeature;
                        break;
                }
                // The check runs on a task, but reading .Result blocks the constructor until the
                // check completes.
                bool isLicensed = Task.Factory.StartNew(() => Ocean.Avocet.Licensing.LicenseManager.Instance.LicenseIsValid(selectedPackageString), TaskCreationOptions.AttachedToParent).Result;
            }
        }

        /// <summary>
        /// Runs after a fluid-type change: it refreshes the compositional flag for bindings and
        /// then chooses the tab again.
        /// </summary>
        private void ApplyTabFilter()
        {
            OnPropertyChanged(nameof(IsCompositionalMode));
            UpdateTheFluidTabs();
        }

        /// <summary>
        /// Returns 0 outside compositional mode; otherwise it counts the active components in the
        /// library.
        /// </summary>
        private int CheckActiveComponentsList()
        {
            if (!IsCompositionalMode)
            {
                return 0;
            }

            int activeComponentsCount = _model.FluidComponentLibrary.Count(x => x.IsActive);
            return activeComponentsCount;
        }

        /// <summary>
        /// Combines several filtered sources into one handler. The sources are changes to key Model
        /// properties, ComponentFractions changes on compositional fluids, any MFL fluid change,
        /// SpecifiedFraction changes and deletions of fractions, and component changes beyond the
        /// excluded names.
        /// </summary>
        private void CreateMasterSubscription()
        {
            _masterSubscription = new AggregateSubscription(FluidComponentModelSettingsChanged);
            _masterSubscription.AddDomainObjectChanged(this._model, x => x.PropertyNames.Any(y => KeyModelPropertyNamesHash.Contains(y)));

            var dataModelHost = ServiceDirectory.GetService<IDomainObjectHost>();

            var compFluidAccessor = CompositionalFluidAccessor.GetFacadeAccessor(dataModelHost);
            _masterSubscription.AddAccessorChanged(compFluidAccessor, x => x.PropertyNames.Any(y => y == nameof(CompositionalFluid.ComponentFractions)));

            var mflFluidAccessor = MFLFluidAccessor.GetFacadeAccessor(dataModelHost);
            _masterSubscription.AddAccessorChanged(mflFluidAccessor);

            var fluidComponentFractionAccessor = FluidComponentFractionAccessor.GetFacadeAccessor(dataModelHost);
            _masterSubscription.AddAccessorChanged(fluidComponentFractionAccessor, x => x.PropertyNames.Any(y => y == nameof(FluidComponentFraction.SpecifiedFraction)));
            _masterSubscription.AddAccessorDeleted(fluidComponentFractionAccessor);

            var fluidComponentFractionCompAccessor = FluidComponentAccessor.GetFacadeAccessor(dataModelHost);
            _masterSubscription.AddAccessorChanged(fluidComponentFractionCompAccessor, x => x.PropertyNames.Any(y => !ExcludedComponentPropertyNamesHash.Contains(y)));
            RegisterSubscription(_masterSubscription);
        }

        /// <summary>
        /// False while a flash is pending; true after a flash finishes or fails, or when there is
        /// nothing to flash. Setting it raises no PropertyChanged here.
        /// </summary>
        public bool FluidFlashFinished
        {
            get;
            private set;
        }

        /// <summary>
        /// With allFluid true, every active flash fluid is flashed whether or not it is a
        /// candidate. On an exception, the error is logged and the busy and finished flags are
        /// reset, so the view does not stay busy.
        /// </summary>
        private void PerformFlashOnActiveFluids(Model model, bool allFluid = false)
        {
            try
            {
                PerformFlashOperationOnListOfFluids(model.GetActiveFluids().OfType<IFlashFluid>(), allFluid);
            }
            catch (Exception ex)
            {
                NuLogger.Error(string.Format(CoreResourceStrings.FlashOperation_Error, ex.Message), LogCategories.Default, ex);
                FluidManagerViewModel.IsBusy = false;
                FluidSourceMappingViewModel.IsBusy = false;
                FluidFlashFinished = true;
            }
        }

        private void PerformFlashOperationOnListOfFluids(IEnumerable<IFlashFluid> fluidList, bool allFluid = false)
        {
            // The list is materialized once. An empty list raises no event, but the busy flags are
            // still cleared and the flash is marked finished.
            var activeFluidList = fluidList.ToList();
            if (activeFluidList.Any())
            {
                activeFluidList.ForEach(fluid =>
                {
                    PerformFlashOperation(fluid, allFluid);
                });

                FlashResultsChanged?.Invoke(this, EventArgs.Empty);
            }
            FluidManagerViewModel.IsBusy = false;
            FluidSourceMappingViewModel.IsBusy = false;
            FluidFlashFinished = true;
        }

        private void PerformFlashOperation(IFlashFluid fluid, bool allFluid)
        {
            DurableId droid = ((Fluid)fluid).DurableId;

            // A partial flash skips fluids that are not candidates.
            if (!allFluid && !fluidCandidateForFlashCalculation.Contains(droid))
            {
                return;
            }

            var flashResults = fluid.Flash(_standardCondPressure, _standardCondTemperature);

            ParseFlashResults(flashResults, droid);

            // The id is removed only after parsing succeeds. If Flash throws, the fluid stays a
            // candidate and is retried at the next trigger.
            fluidCandidateForFlashCalculation.Remove(droid);
        }

        private void ParseFlashResults(PVTServicesWrapper.FlashResults flashResults, DurableId droid)
        {
            DurableId droId = droid;
            // Extracts the oil and gas ratios and then the water ratios, and stores them as one
            // ParsedFlashResults that overwrites any earlier entry for the same id.
            FlashResultsHelper.ParseGasOilRatios(flashResults, out var flashGOR, out var flashGLR, out var flashOGR, out var flashOLR);

            FlashResultsHelper.ParseWaterRatios(flashResults, out var flashWGR, out var flashWLR, out var flashWOR);

            var parsedResults = new ParsedFlashResults(flashGOR, flashGLR, flashOGR, flashOLR, flashWGR, flashWLR, flashWOR);
            flashResultsList[droId] = parsedResults;
        }

        private void QueueInActiveRootItemList(Fluid fluid)
        {
            _oldDisposableContentList.Add(RegisterContent(_validationService.QueueInActiveRootItemList(fluid)));
        }

        /// <summary>
        /// Reacts only to FluidType changes. It chooses the tab again, unregisters every validation
        /// registration, and queues the fluids that are active now.
        /// </summary>
        private void Model_Changed(object sender, DomainObjectChangeEventArgs args)
        {
            if (args.PropertyNames.Contains(nameof(Model.FluidType)))
            {
                ApplyTabFilter();
                //dispose old content and re-register new one
                foreach (IDisposable disposable in _oldDisposableContentList)
                {
                    UnregisterContent(disposable);
                }
                _oldDisposableContentList.Clear();
                foreach (var fluid in _model.GetActiveFluids())
                {
                    QueueInActiveRootItemList(fluid);
                }
            }
        }

        /// <summary>
        /// Collects the affected fluids in a dictionary keyed by id, so several events about one
        /// fluid mark it only once. It then adds them to the candidates and may start a flash.
        /// </summary>
        private void FluidComponentModelSettingsChanged(object sender, AggregateEventArgs e)
        {
            IDictionary<DurableId, CompositionalFluid> affectedFluids = new Dictionary<DurableId, CompositionalFluid>();
            foreach (var eventArg in e.EventArgs.OfType<DomainObjectChangeEventArgs>())
            {
                if (eventArg.AffectedObject.IsGood)
                {
                    if (eventArg.AffectedObject is FluidComponent fluidComponent)
                    {
                        //If this is a component change, recalculate the fluids that use it with a non-zero fraction

                        var usedByFractions = fluidComponent.UsedBy.ToList();
                        if (usedByFractions.Any())
                        {
                            usedByFractions.ForEach(x =>
                            {
                                // Example: a component used by three fluids with fractions 0.2, 0
                                // and 0.5 marks only the first and third fluids.
                                if (x.Fluid.IsGood && !x.SpecifiedFraction.AlmostEqual(0))
                                {
                                    affectedFluids[x.Fluid.DurableId] = x.Fluid;
                                }
                            });
                        }
                    }
                    else if (eventArg.AffectedObject is FluidComponentFraction fluidComponentFraction)
                    {
                        if (fluidComponentFraction.IsGood && fluidComponentFraction.Fluid.IsGood)
                        {
                            affectedFluids[fluidComponentFraction.Fluid.DurableId] = fluidComponentFraction.Fluid;
                        }
                    }
                    else if (eventArg.AffectedObject is CompositionalFluid fluid)
                    {
                        if (fluid.IsGood)
                        {
                            affectedFluids[fluid.DurableId] = fluid;
                        }
                    }
                    else if (eventArg.AffectedObject is Model model)
                    {
                        // Every active fluid is marked unless FluidType is among the changed
                        // properties. If it is, all are marked only when switching to
                        // compositional with no stored results. An EoS-only change marks all; a
                        // switch to black oil marks none.
                        if (!eventArg.PropertyNames.Contains(nameof(Model.FluidType)) || (model.FluidType == FluidMode.fluidCompositional && !flashResultsList.Any()))
                        {
                            //All compositional fluids in library need to be recalculated
                            model.GetActiveFluids().ToList().ForEach(x =>
                            {
                                affectedFluids[x.DurableId] = (CompositionalFluid)x;
                            });
                        }
                    }
                    else if (eventArg.AffectedObject is MFLFluid mflFluid)
                    {
                        if (mflFluid.IsGood)
                        {
                            // An MFL fluid is flashed at once on the event's thread, bypassing the
                            // candidate set and the tab check.
                            PerformFlashOperationOnListOfFluids(new[] { mflFluid }, true);
                        }
                    }
                }
            }
            // Fraction deletions arrive as event groups, and the fluid owning each deleted
            // fraction is marked.
            foreach (var eventGroup in e.EventArgs.OfType<DomainObjectEventGroup>())
            {
                foreach (var affectedFluidComponentFraction in eventGroup.OfType<DomainObjectDeletedEventArgs>().Select(x => x.AffectedObject).OfType<FluidComponentFraction>())
                {
                    affectedFluids[affectedFluidComponentFraction.Fluid.DurableId] = affectedFluidComponentFraction.Fluid;
                }
            }

            foreach (var affectedFluid in affectedFluids.Values)
            {
                fluidCandidateForFlashCalculation.Add(affectedFluid.DurableId);
            }

            // Flashes the new candidates only if tab 0 or 1 is selected.
            TriggerRefreshOfFluidsIfRequired();
        }

        private void UnitSettingsChanged(object sender, UnitSettingsEventArgs unitSettingsEventArgs)
        {
            // Stored results depend on unit settings, so every active fluid is flashed again.
            PerformFlashOnAllActiveFluids();
        }

        private void PerformFlashOnAllActiveFluids()
        {
            // Only the manager view model is marked busy here, although both busy flags are
            // cleared when the flash ends.
            FluidManagerViewModel.IsBusy = true;
            FluidFlashFinished = false;

            RegisterTask(Task.Factory.StartNew(() =>
            {
                PerformFlashOnActiveFluids(_model, true);
                return;
            }));
        }

        private void FluidAccessor_Created(object sender, DomainObjectEventGroup e)
        {
            // Queues each newly created fluid for validation, and adds its registration to the
            // list that Model_Changed replaces.
            foreach (var fluid in e.OfType<DomainObjectCreatedEventArgs>().Select(x => x.AffectedObject).OfType<Fluid>())
            {
                QueueInActiveRootItemList(fluid);
            }
        }

        /// <summary>
        /// Gets the stream used for retaining context between sessions
        /// </summary>
        public byte[] GetContextStream()
        {
            // Serializes the model together with the target context, so the view can later be
            // restored to the same context.
            return StreamSerializer.Serialize(new FluidsModelContext(this._model, _targetContext));
        }
    }

    /// <summary>
    /// A plain holder that pairs a template fluid with the name shown for it. Both values can be
    /// replaced after construction.
    /// </summary>
    public class FluidTemplateDisplay
    {
        private Fluid _templateFluid;
        private string _displayName;

        public Fluid TemplateFluid 
        {
            get { return _templateFluid; }
            set { _templateFluid = value; }
        }

        public string DisplayName 
        {
            get { return _displayName; }
            set { _displayName = value; } 
        }

        public FluidTemplateDisplay(Fluid templateFluid, string displayName)
        {
            _templateFluid = templateFluid;
            _displayName = displayName;
        }
    }
}
