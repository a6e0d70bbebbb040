/*
 * Shows phase envelopes for the fluids behind the items selected in the state service's input
 * context, and rebuilds them whenever those fluids, their sources or the fluid model settings
 * change. Selected items are resolved to tuples of root item, fluid source, fluid, pressure and
 * temperature. Each change handler funnels into RefreshPhaseEnvelopeResults, which starts one
 * background task and merges requests that arrive while it runs. The task picks the compositional
 * or MFL calculation from the model's fluid type. It then hands the results to the dispatcher,
 * which replaces the published result view models and updates the visibility flags the view binds
 * to.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Threading;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Core;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.PVTServicesWrapper;
using CompositionalFluid = Velroren.Production.Engineering.Model.StandardDomain.CompositionalFluid;

namespace Velroren.Production.Engineering.Views.Fluid
{
    using Fluid = Velroren.Production.Engineering.Model.StandardDomain.Fluid;
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
    /// <summary>
    /// View model for the phase envelope viewer; IContextRestorer lets the host save its state as a
    /// serialized model context.
    /// </summary>
    public class PhaseEnvelopeViewerViewModel : ViewModel, IContextRestorer
    {
        private readonly Model _model;
        /// <summary>
        /// Flash conditions taken from the previous result view models. Keys are fluid source ids;
        /// each value list holds pressure at index 0 and temperature at index 1.
        /// </summary>
        private readonly IDictionary<string, IList<double>> _fluidSourcePTSettings;
        private readonly IStateService _stateService;
        private readonly double _standardConditionPressure;
        private readonly double _standardConditionTemperature;
        /// <summary>
        /// Deferred LINQ query from GetSelectedItems. Each enumeration resolves the input context
        /// ids through FacadeAccessor again.
        /// </summary>
        private IEnumerable<NamedItem> _items;
        private ISubscription _modelChangedSubscription;
        /// <summary>
        /// The four subscription lists start as null. The UnRegister methods swap each one for an
        /// empty list before anything is added to it.
        /// </summary>
        private List<ISubscription> _componentFractionsSubscriptionList;
        private List<ISubscription> _fluidSourcesSubscriptionList;
        private List<ISubscription> _mflFluidsSubscriptionList;
        private List<ISubscription> _fluidLinkAccessorSubscriptionList;
        private bool _phaseEnvelopeDataNotAvailable;
        private bool _isLicenseValid;
        private bool _isPhaseDiagramGenrationInProcess;
        /// <summary>
        /// Counter that merges refresh requests. A value of 0 means idle, 1 means a task is running
        /// with nothing pending, and higher values mean more requests came in during the run.
        /// </summary>
        private int _prepareCount;
        private int _selectedIndex;
        private IMFLFileReaderServiceFactory _fileReaderServiceFactory;
        private readonly FluidLicenseChecker _fluidLicenseChecker;

        /// <summary>
        /// Resolves the state service from ServiceDirectory and delegates to the main constructor.
        /// </summary>
        public PhaseEnvelopeViewerViewModel([NotNull] Model model) : this(model, ServiceDirectory.GetService<IStateService>())
        {
        }

        public PhaseEnvelopeViewerViewModel([NotNull] Model model, IStateService stateService)
        {
            // A state service is required because both item selection and the state-changed
            // subscription depend on it.
            if (stateService == null)
                throw new ArgumentNullException("stateService");

            _stateService = stateService;
            _fluidSourcePTSettings = new Dictionary<string, IList<double>>();
            // Standard-condition pressure and temperature replace NaN inlet values, and give
            // injectors their pressure.
            Model.StandardConditionPressureTemperature(out _standardConditionPressure, out _standardConditionTemperature);
            _model = model;
            _fluidLicenseChecker = new FluidLicenseChecker(model);
            _isLicenseValid = _fluidLicenseChecker.IsFluidPackageLicenseValid;
            _items = GetSelectedItems();

            // Fluid subscriptions and the first calculation are only set up when something is
            // selected. Later selections arrive through StateService_StateChanged, which then
            // registers them.
            if (_items.Any())
            {
                // Both registration methods begin by unregistering, which also creates the
                // subscription lists they add to.
                RegisterFluidRelatedChangesSubcriptions();
                RegisterFluidSourceChangesSubscriptions();

                var binaryCoefffacadeAccessor = FluidBinaryCoefficientAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>());
                // Any change to a binary coefficient object triggers a refresh, because
                // FluidBinarytCoefficient_Changed only checks the affected object's type.
                RegisterSubscription(new AccessorChangedSubscription(binaryCoefffacadeAccessor, FluidBinarytCoefficientAccessor_Changed, true));

                RefreshPhaseEnvelopeResults();
            }

            // Registered whether or not anything is selected, so input context and fluid mode
            // changes are always seen.
            RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(_stateService, StateService_StateChanged));
            RegisterSingleBranchOperations();

            IStudyService studyService = ServiceDirectory.GetService<IStudyService>();

            if (studyService != null)
                RegisterSubscription(new CurrentStudyChangedSubscription(studyService, OnCurrentStudyChanged, false));
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            private set
            {
                _selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Set only on the dispatcher in RefreshPhaseEnvelopeResultsTaskFinally. It stays null
        /// until the first results arrive.
        /// </summary>
        public ThreadSafeCollection<PhaseEnvelopeResultViewModel> PhaseEnvelopeResults { get; private set; }

        public override string Title
        {
            get { return CoreStrings.PhaseEnvelope; }
        }

        public override ImageSource Image
        {
            get
            {
                return ImageKey.PhaseDiagram.ToImageSource(ImageSizes.Size16);
            }
        }

        /// <summary>
        /// The latest background refresh task, exposed internally so callers can wait for it.
        /// </summary>
        internal Task PhaseEnvelopeTask { get; private set; }

        public bool IsLicenseValid
        {
            get { return _isLicenseValid; }
            // Changing the license state also raises the two derived visibility properties,
            // because both read it.
            private set
            {
                _isLicenseValid = value;
                OnPropertyChanged("IsLicenseValid");
                OnPropertyChanged("CanShowPhaseEnvelopePlotViewer");
                OnPropertyChanged("CanShowDataNotAvailableMessage");
            }
        }

        public bool PhaseEnvelopeDataNotAvailable
        {
            get { return _phaseEnvelopeDataNotAvailable; }
            private set
            {
                _phaseEnvelopeDataNotAvailable = value;
                OnPropertyChanged("PhaseEnvelopeDataNotAvailable");
                OnPropertyChanged("CanShowPhaseEnvelopePlotViewer");
                OnPropertyChanged("CanShowDataNotAvailableMessage");
            }
        }

        public bool IsPhaseDiagramGenrationInProcess
        {
            get { return _isPhaseDiagramGenrationInProcess; }

            // Raises notifications only on an actual change, unlike the other flag setters, which
            // always notify.
            set
            {
                if (_isPhaseDiagramGenrationInProcess != value)
                {
                    _isPhaseDiagramGenrationInProcess = value;
                    OnPropertyChanged("IsPhaseDiagramGenrationInProcess");
                    OnPropertyChanged("CanShowPhaseEnvelopePlotViewer");
                }
            }
        }

        /// <summary>
        /// The plot shows only when generation is finished, data exists and the package license is
        /// valid. For example, valid license with data but still generating gives false.
        /// </summary>
        public bool CanShowPhaseEnvelopePlotViewer
        {
            get { return !IsPhaseDiagramGenrationInProcess && !PhaseEnvelopeDataNotAvailable && IsLicenseValid; }
        }

        /// <summary>
        /// Only shown with a valid license, so an invalid license never shows the no-data message
        /// even though PhaseEnvelopeDataNotAvailable is set to true.
        /// </summary>
        public bool CanShowDataNotAvailableMessage
        {
            get { return PhaseEnvelopeDataNotAvailable && IsLicenseValid; }
        }

        /// <summary>
        /// Subscribes to finished events from the three single-branch operation services. The
        /// results of these runs can change the selected items' conditions.
        /// </summary>
        private void RegisterSingleBranchOperations()
        {
            Type[] operationTypes = new[]
            {
                typeof(PressureTempProfileOperation),
                typeof(SystemAnalysisOperation),
                typeof(NodalAnalysisOperation)
            };

            foreach (Type operationType in operationTypes)
            {
                IOperationService operationService = ServiceDirectory.GetService<IOperationService>(operationType);
                RegisterSubscription(new OperationFinishedSubscription(operationService, OnOperationFinished, true));
            }
        }

        private void RegisterFluidSourceChangesSubscriptions()
        {
            UnRegisterFluidSourceChangesSubscriptions();

            // Materialized once so the query inside GetFluidInfo does not run again for each
            // check.
            Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>[] fluidInfos = GetFluidInfo(_items).ToArray();

            if (fluidInfos.Any())
            {
                foreach (var fluidInfo in fluidInfos)
                {
                    // Item2 is null for items that are fluids themselves, and those have no source
                    // to watch.
                    if (fluidInfo.Item2 != null)
                    {
                        OdtDomainObjectBase fluidSource = FacadeAccessor.Resolve<ModelItem>(fluidInfo.Item2.DurableId);
                        _fluidSourcesSubscriptionList.Add(RegisterSubscription(new DomainObjectChangedSubscription(fluidSource, FluidSource_PropertyChanged)));
                    }
                }
            }

            // Fluid link changes only matter for well heads, whose fluids come from perforations.
            if (_items.OfType<WellHead>().Any())
            {
                RegisterWellHeadRelatedChangesSubscription();
            }
        }

        private void RegisterWellHeadRelatedChangesSubscription()
        {
            IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();

            FluidLinkAccessor facadeAccessor = FluidLinkAccessor.GetFacadeAccessor(host);
            // Both subscriptions cover every fluid link through the accessor.
            // FluidLinkAccessor_Changed and FluidLinkAccessor_Deleted narrow them down to the
            // selected well heads.
            _fluidLinkAccessorSubscriptionList.Add(RegisterSubscription(new AccessorChangedSubscription(facadeAccessor, FluidLinkAccessor_Changed)));
            _fluidLinkAccessorSubscriptionList.Add(RegisterSubscription(new AccessorDeletedSubscription(facadeAccessor, FluidLinkAccessor_Deleted)));
        }

        private void RegisterFluidRelatedChangesSubcriptions()
        {
            UnRegisterFluidRelatedChangesSubcriptions();

            // Compositional mode watches component fractions and model-level EoS settings. MFL
            // mode watches the MFL fluid objects. Any other mode registers nothing.
            if (_model.FluidType == FluidMode.fluidCompositional)
            {
                foreach (CompositionalFluid fluid in GetFluidInfo(_items).Select(x => x.Item3).OfType<CompositionalFluid>())
                {
                    if (fluid.ComponentFractions != null)
                    {
                        // The collection subscription lets ComponentFractions_CollectionChanged
                        // subscribe to fractions that are added later.
                        _componentFractionsSubscriptionList.Add(RegisterSubscription(new CollectionChangedSubscription(fluid.ComponentFractions, ComponentFractions_CollectionChanged)));

                        foreach (FluidComponentFraction fluidComponentFraction in fluid.ComponentFractions)
                        {
                            // Fractions that are null or not IsGood get no change subscription.
                            if (fluidComponentFraction != null && fluidComponentFraction.IsGood)
                            {
                                _componentFractionsSubscriptionList.Add(RegisterSubscription(new DomainObjectChangedSubscription(fluidComponentFraction, FluidComponentFraction_Changed)));
                            }
                        }
                    }
                }

                // Created once and not cleared by the UnRegister methods, so later
                // re-registrations keep the same model-settings subscription.
                if (_modelChangedSubscription == null)
                {
                    var subscription = new AggregateSubscription(FluidModelSettingsChanged);

                    //Sub to the directly mapped properties
                    string[] keyPropertyNames = { "FluidPackage",
                                                  "EoS",
                                                  "BICsCorrelation",
                                                  "AcfCorrelation",
                                                  "VolumeShiftCorrelation",
                                                  "CriticalPropCorrelation",
                                                  "ThermalCoefficientsCorrelation",
                                                  "UserDefinedBICs",
                                                  "ViscosityCorrelation" };
                    // Only changes touching one of the listed property names reach
                    // FluidModelSettingsChanged.
                    subscription.AddDomainObjectChanged(_model, x => x.PropertyNames.Intersect(keyPropertyNames).Any());

                    _modelChangedSubscription = RegisterSubscription(subscription);
                }
            }
            else if (_model.FluidType == FluidMode.fluidMFL)
            {
                foreach (var fluidInfo in GetFluidInfo(_items))
                {
                    // Wrapping the single fluid in an array lets OfType act as a type filter.
                    // Non-MFL fluids yield no iteration.
                    foreach (MFLFluid fluid in new[] { fluidInfo.Item3 }.OfType<MFLFluid>())
                    {
                        _mflFluidsSubscriptionList.Add(RegisterSubscription(new DomainObjectChangedSubscription(fluid, MFLFluid_Changed)));
                    }
                }
            }
        }

        private void UnRegisterFluidSourceChangesSubscriptions()
        {
            // Interlocked.Exchange takes the current list and installs a new empty one in a single
            // step. Unregistering the old subscriptions then cannot race with additions to the new
            // list.
            List<ISubscription> subscriptionsToUnregister = Interlocked.Exchange(ref _fluidSourcesSubscriptionList, new List<ISubscription>());

            if (subscriptionsToUnregister != null)
            {
                subscriptionsToUnregister.ForEach(x => UnregisterSubscription(x));
            }

            subscriptionsToUnregister = Interlocked.Exchange(ref _fluidLinkAccessorSubscriptionList, new List<ISubscription>());

            if (subscriptionsToUnregister != null)
            {
                subscriptionsToUnregister.ForEach(x => UnregisterSubscription(x));
            }
        }

        private void UnRegisterFluidRelatedChangesSubcriptions()
        {
            List<ISubscription> subscriptionsToUnregister = Interlocked.Exchange(ref _componentFractionsSubscriptionList, new List<ISubscription>());

            if (subscriptionsToUnregister != null)
            {
                subscriptionsToUnregister.ForEach(x => UnregisterSubscription(x));
            }

            subscriptionsToUnregister = Interlocked.Exchange(ref _mflFluidsSubscriptionList, new List<ISubscription>());

            if (subscriptionsToUnregister != null)
            {
                subscriptionsToUnregister.ForEach(x => UnregisterSubscription(x));
            }
        }

        /// <summary>
        /// Tuple items are root well head (or null), fluid source, fluid, inlet pressure and inlet
        /// temperature. Items of other types, or items whose network or fluid is null, add nothing.
        /// A well head can add one tuple for each active perforation.
        /// </summary>
        private IEnumerable<Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>> GetFluidInfo(IEnumerable<NamedItem> items)
        {
            List<Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>> fluids =
            new List<Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>>();

            foreach (NamedItem item in items)
            {
                if (item is WellHead)
                {
                    WellHead wellhead = (WellHead)item;

                    if (wellhead.DefaultBorehole != null && wellhead.DefaultBorehole.WellStrings != null)
                    {
                        foreach (WellString wellstring in wellhead.DefaultBorehole.WellStrings)
                        {
                            if (wellstring != null && wellstring.DownholeEquipment != null)
                            {
                                foreach (Equipment downholeEquipment in wellstring.DownholeEquipment)
                                {
                                    // Only active perforations contribute. Their pressure and
                                    // temperature come from the well head for that perforation.
                                    if (downholeEquipment is Perforation && ((NamedItem)downholeEquipment).IsActive)
                                    {
                                        Perforation perforation = (Perforation)downholeEquipment;

                                        if (wellhead.Network != null)
                                        {
                                            Fluid fluid = ((FluidLink)perforation).GetAssociatedFluid(wellhead.Network.Model);

                                            if (fluid != null)
                                            {
                                                fluids.Add(new Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>(
                                                    wellhead,
                                                    (IOverrideFluidSource)perforation,
                                                    fluid,
                                                    wellhead.GetPressure((FluidLink)perforation),
                                                    wellhead.GetTemperature((FluidLink)perforation)));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (item is Source)
                {
                    Source source = (Source)item;

                    if (source.Network != null)
                    {
                        Fluid fluid = source.GetAssociatedFluid(source.Network.Model);

                        if (fluid != null)
                        {
                            // Sources have no root item, so only well-head tuples carry a non-null
                            // Item1.
                            fluids.Add(new Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>(
                                        null,
                                        source,
                                        fluid,
                                        source.Pressure,
                                        source.Temperature));
                        }
                    }
                }
                else if (item is Junction && ((Junction)item).TreatAsSource)
                {
                    Source simpleSource = ((Junction)item).SimpleSource;

                    if (simpleSource != null)
                    {
                        CompositionalFluid fluid = simpleSource.AssociatedCompositionalFluid;

                        if (fluid != null)
                        {
                            fluids.Add(new Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>(
                                            null,
                                            simpleSource,
                                            fluid,
                                            simpleSource.Pressure,
                                            simpleSource.Temperature));
                        }
                    }
                }
                else if (item is Injector)
                {
                    Injector injector = (Injector)item;

                    if (injector.Network != null)
                    {
                        Fluid fluid = injector.GetAssociatedFluid(injector.Network.Model);

                        if (fluid != null)
                        {
                            // Injectors use the standard-condition pressure and their own
                            // temperature.
                            fluids.Add(new Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>(
                                            null,
                                            injector,
                                            fluid,
                                            _standardConditionPressure,
                                            injector.Temperature));
                        }
                    }
                }
                else if (item is Fluid)
                {
                    Fluid fluid = (Fluid)item;
                    // A directly selected fluid has no source. Its NaN pressure and temperature
                    // are replaced with standard conditions during the compositional calculation.
                    fluids.Add(new Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>(null, null, fluid, double.NaN, double.NaN));
                }
            }

            return fluids;
        }

        /// <summary>
        /// Only the call that raises the counter from 0 to 1 starts a task. Later calls only raise
        /// the count, and the running task's loop picks them up.
        /// </summary>
        private void RefreshPhaseEnvelopeResults()
        {
            if (Interlocked.Increment(ref _prepareCount) == 1)
            {
                // The package license is re-read on every started refresh. An invalid license
                // clears the shown results and resets the counter so the next request can start
                // again.
                IsLicenseValid = _fluidLicenseChecker.IsFluidPackageLicenseValid;
                
                if (IsLicenseValid == false)
                {
                    if (PhaseEnvelopeResults != null)
                    {
                        UnregisterContent(PhaseEnvelopeResults);
                    }

                    PhaseEnvelopeDataNotAvailable = true;
                    IsPhaseDiagramGenrationInProcess = false;
                    Interlocked.Exchange(ref _prepareCount, 0);
                    return;
                }

                PhaseEnvelopeDataNotAvailable = false;
                IsPhaseDiagramGenrationInProcess = true;

                // The task runs under the view model's cancellation token, and RegisterTask tracks
                // it with the other tasks.
                PhaseEnvelopeTask = RegisterTask(Task.Factory.StartNew(RefreshPhaseEnvelopeResultsTaskMainBasedOnModelType, CancellationTokenSource.Token));
            }
        }

        private void RefreshPhaseEnvelopeResultsTaskMainBasedOnModelType()
        {
            IEnumerable<PhaseEnvelopeResult> results = null;

            // Merge loop. Two requests during a run raise the counter from 1 to 3. CompareExchange
            // then returns 3, so the loop resets it to 1 and recalculates. The next pass sees 1,
            // stores 0 and exits. Only the last pass's results are published.
            do
            {
                Interlocked.Exchange(ref _prepareCount, 1);

                Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>[] fluidInfos = GetFluidInfo(_items).ToArray();

                // With no fluid info, or a fluid type that is neither compositional nor MFL,
                // results stays null and the finally step shows "data not available".
                if (fluidInfos.Any())
                {
                    if (_model.FluidType == FluidMode.fluidCompositional)
                    {
                        results = RefreshPhaseEnvelopeResultsTaskMainForCompositionalFluids(fluidInfos);
                    }
                    else if (_model.FluidType == FluidMode.fluidMFL)
                    {
                        results = RefreshPhaseEnvelopeResultsTaskMainForMFLFluids(fluidInfos);
                    }
                }
            }
            while (Interlocked.CompareExchange(ref _prepareCount, 0, 1) != 1);

            // Results are published on the dispatcher, because the result collection and the bound
            // properties belong to the UI thread.
            BeginInvoke(() => RefreshPhaseEnvelopeResultsTaskFinally(results), DispatcherPriority.Normal);
        }

        private IEnumerable<PhaseEnvelopeResult> RefreshPhaseEnvelopeResultsTaskMainForCompositionalFluids(IEnumerable<Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>> fluidInfo)
        {
            // Flash conditions from the current view models are captured before they are replaced,
            // so user-chosen flash pressure and temperature carry over into the new results.
            RefreshFlashConditionPressureAndTemperatureSettings();

            List<PhaseEnvelopeResult> results = new List<PhaseEnvelopeResult>();

            // An exception in the loop is logged, and any results collected before it are still
            // returned.
            try
            {
                IsLicenseValid = _fluidLicenseChecker.IsFluidPackageLicenseValid;

                foreach (var info in fluidInfo)
                {
                    CompositionalFluid fluid = info.Item3 as CompositionalFluid;
                    double inletPressure = DataHelper.ValueOrDefaultIfNaN(info.Item4, _standardConditionPressure);
                    double inletTemperature = DataHelper.ValueOrDefaultIfNaN(info.Item5, _standardConditionTemperature);

                    if (fluid != null && fluid.ComponentFractions != null)
                    {
                        // The last argument marks whether the result can plot PT profile data,
                        // which is true only when there is a fluid source.
                        PhaseEnvelopeResult result = GeneratePhaseEnvelopeResult(info.Item1, info.Item2, fluid, info.Item2 != null, inletPressure, inletTemperature);

                        if (result != null)
                        {
                            results.Add(result);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                NuLogger.Error("Error in RefreshPhaseEnvelopeResultsTaskMainForCompositionalFluids", exception);
            }
            
            return results;
        }
        
        private IEnumerable<PhaseEnvelopeResult> RefreshPhaseEnvelopeResultsTaskMainForMFLFluids(IEnumerable<Tuple<NamedItem, IOverrideFluidSource, Fluid, double, double>> fluidInfo)
        {
            List<PhaseEnvelopeResult> results = new List<PhaseEnvelopeResult>();
            
            foreach (var info in fluidInfo)
            {
                MFLFluid fluid = info.Item3 as MFLFluid;

                if (fluid != null)
                {
                    // The file reader factory is resolved from ServiceDirectory on first use and
                    // then reused.
                    if (_fileReaderServiceFactory == null)
                    {
                        _fileReaderServiceFactory = ServiceDirectory.GetService<IMFLFileReaderServiceFactory>();
                    }
                    
                    // Each MFL fluid gets its own file reader service, disposed once its result is
                    // built. MFL results carry no component names or flash, and NaN inlet
                    // conditions.
                    using (IMFLFileReaderService fileReaderService = _fileReaderServiceFactory.GetFluidFileReaderService(fluid))
                    {
                        CommonPlottingObject plottingObject = null;
                        Interlocked.Exchange(ref plottingObject,fluid.CalculatePhaseEnvelope(fileReaderService.PVTServicesWrapperFluid));

                        bool isHydrateLicenseValid = _fluidLicenseChecker.IsHydrateLicenseValid;
                        bool isAsphalteneLicenseValid = _fluidLicenseChecker.IsAsphalteneLicenseValid;
                        bool isWaxLicenseValid = _fluidLicenseChecker.IsWaxLicenseValid;

                        PhaseEnvelopeResult result =
                            new PhaseEnvelopeResult(info.Item1,
                                                    info.Item2,
                                                    fluid,
                                                    null,
                                                    fileReaderService.PVTServicesWrapperFluid,
                                                    plottingObject,
                                                    null,
                                                    IsLicenseValid,
                                                    isHydrateLicenseValid,
                                                    isAsphalteneLicenseValid,
                                                    isWaxLicenseValid,
                                                    double.NaN,
                                                    double.NaN,
                                                    info.Item2 != null);
                        results.Add(result);
                    }
                }
            }

            return results;
        }

        private void RefreshPhaseEnvelopeResultsTaskFinally(IEnumerable<PhaseEnvelopeResult> results)
        {
            // The old collection is unregistered and cleared before the new one is built, so an
            // empty run leaves PhaseEnvelopeResults null.
            if (PhaseEnvelopeResults != null)
            {
                UnregisterContent(PhaseEnvelopeResults);
                PhaseEnvelopeResults = null;
            }

            PhaseEnvelopeResult[] phaseEnvelopeResults = results == null ? null : results.ToArray();

            if (results != null && phaseEnvelopeResults.Any())
            {
                // All results in one run share a fluid kind, so the first matching type decides
                // which view model constructor is used.
                if (phaseEnvelopeResults.Select(x => x.FlashFluid).OfType<CompositionalFluid>().Any())
                {
                    PhaseEnvelopeResults = RegisterContent(new ThreadSafeCollection<PhaseEnvelopeResultViewModel>(CurrentDispatcher, phaseEnvelopeResults.Select(i => new PhaseEnvelopeResultViewModel(i.RootItem, i.FluidSource, (CompositionalFluid)i.FlashFluid, i.Names, i.PvtServicesFluid, i.PlotObject, i.PvtServicesFlash, i.IsLicenseValid, i.IsHydrateLicenseValid, i.IsAsphalteneLicenseValid, i.IsWaxLicenseValid, i.InletPressure, i.InletTemperature, false, i.CanPlotPTProfileData))));
                }
                else if (phaseEnvelopeResults.Select(x => x.FlashFluid).OfType<MFLFluid>().Any())
                {
                    PhaseEnvelopeResults = RegisterContent(new ThreadSafeCollection<PhaseEnvelopeResultViewModel>(CurrentDispatcher, phaseEnvelopeResults.Select(i => new PhaseEnvelopeResultViewModel(i.RootItem, i.FluidSource, (MFLFluid)i.FlashFluid, i.PlotObject, i.IsLicenseValid, i.IsHydrateLicenseValid, i.IsAsphalteneLicenseValid, i.IsWaxLicenseValid, false, i.CanPlotPTProfileData))));
                }

                PhaseEnvelopeDataNotAvailable = false;
            }
            else
            {
                PhaseEnvelopeDataNotAvailable = true;
            }

            // The selection goes back to the first result and the busy flag clears. The final
            // notification publishes the collection, which was assigned through a setter that
            // raises nothing.
            SelectedIndex = 0;
            IsPhaseDiagramGenrationInProcess = false;
            OnPropertyChanged("PhaseEnvelopeResults");
        }

        /// <summary>
        /// Rebuilds the flash-condition map from the current result view models, skipping any
        /// without a flash result view model.
        /// </summary>
        private void RefreshFlashConditionPressureAndTemperatureSettings()
        {
            _fluidSourcePTSettings.Clear();

            if (PhaseEnvelopeResults != null)
            {
                foreach (PhaseEnvelopeResultViewModel phaseEnvelopeResultViewModel in PhaseEnvelopeResults)
                {
                    if (phaseEnvelopeResultViewModel != null && phaseEnvelopeResultViewModel.FluidFlashResultViewModel != null)
                    {
                        _fluidSourcePTSettings.Add(phaseEnvelopeResultViewModel.FluidSourceDriodId, new List<double>() { phaseEnvelopeResultViewModel.FluidFlashResultViewModel.Pressure, phaseEnvelopeResultViewModel.FluidFlashResultViewModel.Temperature });
                    }
                }
            }
        }

        private PhaseEnvelopeResult GeneratePhaseEnvelopeResult(NamedItem rootItem, IOverrideFluidSource fluidSource, CompositionalFluid compositionalFluid, bool canPlotPTProfileData, double inletPressure, double inletTemperature)
        {
            try
            {
                Velroren.Production.PVTServicesWrapper.CompositionalFluid pvtServicesCompositionalFluid;
                Flash flash;
                CommonPlottingObject plottingObject = null;

                // Fluid overrides apply only with a source whose UseFluidOverrides is set. The
                // envelope is then calculated at the inlet pressure and temperature.
                if (fluidSource != null && fluidSource.UseFluidOverrides)
                {
                    Interlocked.Exchange(ref plottingObject, compositionalFluid.CalculatePhaseEnvelope(fluidSource, inletPressure, inletTemperature, out pvtServicesCompositionalFluid, out flash));
                }
                else
                {
                    Interlocked.Exchange(ref plottingObject, compositionalFluid.CalculatePhaseEnvelope(out pvtServicesCompositionalFluid, out flash));
                }

                bool isHydrateLicenseValid = _fluidLicenseChecker.IsHydrateLicenseValid;
                bool isAsphalteneLicenseValid = _fluidLicenseChecker.IsAsphalteneLicenseValid;
                bool isWaxLicenseValid = _fluidLicenseChecker.IsWaxLicenseValid;

                // The lookup key is the source's durable id instance, or the fluid's own id
                // instance when there is no source.
                string fluidSourceDriodInstance = fluidSource != null ? fluidSource.DurableId.Instance : compositionalFluid.DurableId.Instance;

                // Runs after the envelope calculation, so saved flash conditions change only the
                // inlet values stored in the result, not the envelope itself.
                GetFlashConditionPressureAndTemperature(fluidSourceDriodInstance, ref inletPressure, ref inletTemperature);

                if (compositionalFluid.ComponentFractions == null)
                {
                    return null;
                }

                // Only components with a specified fraction greater than zero and not NaN are
                // listed.
                List<FluidComponent> fluidComponents = compositionalFluid.ComponentFractions.Where(x => x != null && x.Component != null && x.SpecifiedFraction.IsNotNaN() && x.SpecifiedFraction > 0).Select(x => x.Component).ToList();

                List<string> componentNames = _model.GetMasterComponents().Select(x => x.Name).ToList();

                // Components are sorted by their position in the model's master component list. A
                // name missing from that list gets index -1 and sorts first.
                fluidComponents = fluidComponents.OrderBy(delegate(FluidComponent e)
                {
                    return componentNames.IndexOf(e.Name);
                }).ToList();

                string[] names = fluidComponents.Select(x => x.Name).ToArray();

                return new PhaseEnvelopeResult(rootItem,
                                               fluidSource,
                                               compositionalFluid,
                                               names,
                                               pvtServicesCompositionalFluid,
                                               plottingObject,
                                               flash,
                                               IsLicenseValid,
                                               isHydrateLicenseValid,
                                               isAsphalteneLicenseValid,
                                               isWaxLicenseValid,
                                               inletPressure,
                                               inletTemperature,
                                               canPlotPTProfileData);
            }
            catch (Exception exception)
            {
                NuLogger.Error("Error in GeneratePhaseEnvelopeResult", exception);
                return null;
            }
        }

        private void GetFlashConditionPressureAndTemperature(string fluidSourceDriodInstance, ref double inletPressure, ref double inletTemperature)
        {
            IList<double> ptSettings;
            _fluidSourcePTSettings.TryGetValue(fluidSourceDriodInstance, out ptSettings);

            // Values stay unchanged when no entry exists. Stored lists always hold exactly
            // pressure then temperature.
            if (ptSettings != null && ptSettings.Any())
            {
                inletPressure = ptSettings[0];
                inletTemperature = ptSettings[1];
            }
        }

        private void RefreshPhaseEnvelopeWhenBelongsToActiveWellHead(IEnumerable<FluidLink> fluidLinks)
        {
            bool isIncludesInActiveWellHead = false;
            
            foreach (var fluidLink in fluidLinks)
            {
                // A link counts when its well string's borehole belongs to a well head among the
                // selected items, compared by durable id. The first match ends the search.
                if (fluidLink != null && _items.Any(x => x != null && x.DurableId.Equals(fluidLink.WellString.Borehole.WellHead.DurableId)))
                {
                    isIncludesInActiveWellHead = true;
                    break;
                }
            }

            if (isIncludesInActiveWellHead)
            {
                RefreshPhaseEnvelopeResults();
            }
        }
        
        private IEnumerable<NamedItem> GetSelectedItems()
        {
            if (_stateService.InputContext == null)
            {
                return Enumerable.Empty<NamedItem>();
            }

            // Ids that do not resolve to a NamedItem are dropped by OfType.
            return _stateService.InputContext.Select(FacadeAccessor.Resolve<ModelItem>).OfType<NamedItem>();
        }

        private void OnCurrentStudyChanged(object sender, EventArgs e)
        {
            RefreshPhaseEnvelopeResults();
        }

        private void FluidBinarytCoefficientAccessor_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            FluidBinaryCoefficient fluidBinaryCoefficient = e.AffectedObject as FluidBinaryCoefficient;

            if (fluidBinaryCoefficient != null)
            {
                RefreshPhaseEnvelopeResults();
            }
        }

        private void FluidModelSettingsChanged(object sender, AggregateEventArgs e)
        {
            // A change to the fluid package makes the license checker re-evaluate before the
            // refresh reads IsFluidPackageLicenseValid again.
            var hasFluidPackageChanged = e.EventArgs.OfType<DomainObjectChangeEventArgs>().Any(x => x.PropertyNames.Contains("FluidPackage"));

            if (hasFluidPackageChanged)
            {
                _fluidLicenseChecker.CheckLicense();
            }

            RefreshPhaseEnvelopeResults();
        }

        private void OnOperationFinished(object sender, OperationStatusEventArgs e)
        {
            var associatedOperation = e.Status.AssociatedOperation;

            // Only single-branch operations whose context is one of the selected items trigger a
            // refresh, queued on the dispatcher at background priority.
            if (associatedOperation is SingleBranchOperation && _items != null && _items.Contains(associatedOperation.Context))
            {
                BeginInvoke(() => RefreshPhaseEnvelopeResults(), DispatcherPriority.Background);
            }
        }

        private void StateService_StateChanged(ActionEventArgs<string, object, object> e)
        {
            if (e.Key == "topic://FluidModeTypeChanged")
            {
                _items = GetSelectedItems();

                // Phase envelopes are recalculated only when no selected item is itself an
                // IFlashFluid. Otherwise the shown results are unregistered and "data not
                // available" is set.
                if (!_items.Any(x => x is IFlashFluid))
                {
                    RegisterFluidRelatedChangesSubcriptions();
                    RegisterFluidSourceChangesSubscriptions();
                    RefreshPhaseEnvelopeResults();
                }
                else
                {
                    if (PhaseEnvelopeResults != null)
                    {
                        UnregisterContent(PhaseEnvelopeResults);
                    }

                    PhaseEnvelopeDataNotAvailable = true;
                }
            }

            // A new input context replaces the selection and rebuilds every fluid and source
            // subscription before recalculating.
            if (e.Key == "topic://InputContext")
            {
                _items = GetSelectedItems();
                RegisterFluidRelatedChangesSubcriptions();
                RegisterFluidSourceChangesSubscriptions();
                RefreshPhaseEnvelopeResults();
            }
        }

        private void ComponentFractions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Fractions added to the collection get their own change subscription, and removed
            // fractions lose theirs. A refresh follows for every collection change, including
            // resets and moves.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (FluidComponentFraction newItem in e.NewItems)
                {
                    if (newItem != null)
                    {
                        _componentFractionsSubscriptionList.Add(RegisterSubscription(new DomainObjectChangedSubscription(newItem, FluidComponentFraction_Changed)));
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (FluidComponentFraction removedItem in e.OldItems)
                {
                    if (removedItem != null)
                    {
                        UnregisterSubscriptions(removedItem);
                    }
                }
            }

            RefreshPhaseEnvelopeResults();
        }

        private void FluidComponentFraction_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Only changes to a fraction's specified amount affect the envelope.
            if (e.PropertyNames.Contains("SpecifiedFraction"))
            {
                RefreshPhaseEnvelopeResults();
            }
        }
        
        private void FluidSource_PropertyChanged(object sender, DomainObjectChangeEventArgs e)
        {
            if (sender is IOverrideFluidSource)
            {
                // Refreshes when the override switch, a phase ratio such as water cut, GOR or GLR,
                // or the associated fluid changes.
                if (e.PropertyNames.Contains("UseFluidOverrides") || e.PropertyNames.Contains("WaterCut") || e.PropertyNames.Contains("GWR") || e.PropertyNames.Contains("WGR") || e.PropertyNames.Contains("GLR") || e.PropertyNames.Contains("GOR") || e.PropertyNames.Contains("LGR") || e.PropertyNames.Contains("OGR") || e.PropertyNames.Contains("AssociatedCompositionalFluid") || e.PropertyNames.Contains("AssociatedMFLFluid"))
                {
                    RefreshPhaseEnvelopeResults();
                }
            }
        }

        private void MFLFluid_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // An MFL fluid is recalculated when its file name or fluid data changes.
            if (e.PropertyNames.Contains("FluidFileName") ||e.PropertyNames.Contains("FluidData"))
            {
                RefreshPhaseEnvelopeResults();
            }
        }

        private void FluidLinkAccessor_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("AssociatedCompositionalFluid") || e.PropertyNames.Contains("AssociatedMFLFluid"))
            {
                // The sender is wrapped in an array so the well-head check can treat single
                // changes and grouped deletions the same way.
                RefreshPhaseEnvelopeWhenBelongsToActiveWellHead(new FluidLink[] { sender as FluidLink });
            }
        }

        private void FluidLinkAccessor_Deleted(object sender, DomainObjectEventGroup e)
        {
            RefreshPhaseEnvelopeWhenBelongsToActiveWellHead(e.OfType<DomainObjectDeletedEventArgs>().Select(x => x.AffectedObject).OfType<FluidLink>());
        }

        /// <summary>
        /// Part of IContextRestorer: the model context is serialized to bytes so the viewer can be
        /// restored later.
        /// </summary>
        public byte[] GetContextStream()
        {
            return StreamSerializer.Serialize(new PhaseEnvelopeModelContext(_model));
        }
    }
}
