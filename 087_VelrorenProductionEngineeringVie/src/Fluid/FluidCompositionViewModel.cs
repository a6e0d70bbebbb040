/*
 * Backs an editor for a compositional fluid: it lists the fluid's component fractions with their
 * normalised mole fractions, and shows a phase envelope computed in the background. The
 * constructor activates PVT licences, then Reset subscribes to the fluid's fraction collection,
 * the model's key fluid settings, binary coefficients and each fraction's SpecifiedFraction, and
 * rebuilds the sorted component list. Any of those changes lands in FluidModelSettings_Changed,
 * which revalidates and queues RefreshPhaseEnvelopeResults on the dispatcher. That call starts at
 * most one background task at a time, using _prepareCount to merge requests that arrive during a
 * run. The task's result goes back to the UI thread through
 * RefreshPhaseEnvelopeResultsTaskFinally, which swaps in a new PhaseEnvelopeResultViewModel.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using IDataErrorInfo = System.ComponentModel.IDataErrorInfo;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class FluidCompositionViewModel : DomainObjectPropertyBagViewModel<CompositionalFluid>
    {
        #region Fields

        /// <summary>
        /// Starts as true so the view shows no licence problem before the first background check
        /// has run.
        /// </summary>
        private bool _isLicenseValid = true;
        private readonly Model.StandardDomain.Model _model;
        private readonly FluidLicenseChecker _fluidLicenseChecker;
        private ObservableCollection<FluidCompositionComponentFractionViewModel> _componentDataList;
        private AggregateSubscription _dataChangedSubscription;
        private ISubscription _componentFractionCollectionSub;
        /// <summary>
        /// When true, the next GetPhaseEnvelopeResult checks the fluid package licence and
        /// publishes it through IsLicenseValid; the check clears it again.
        /// </summary>
        private bool _verifyLicense;
        private PhaseEnvelopeResultViewModel _phaseDiagramResultViewModel;
        private string _phaseEnvelopeGenerationStatus;
        /// <summary>
        /// Coalescing counter shared by the UI thread and the background task: 0 means idle, 1
        /// means a task is running with no newer request, and more than 1 means refresh requests
        /// arrived while the task was computing.
        /// </summary>
        private int _prepareCount;
        #endregion // Fields

        #region Constructor
        /// <summary>
        /// Steps run in a fixed order: the model is required before the licence checker can be
        /// built, licences are activated before Reset builds the list, and the first computation is
        /// queued last so it sees the finished list.
        /// </summary>
        public FluidCompositionViewModel(CompositionalFluid fluid)
            : base(fluid)
        {
            _model = fluid.Model;
            // Without a model no licence checker, component list or subscriptions can be built, so
            // construction fails here.
            if (_model == null)
                throw new ApplicationException("model");

            _fluidLicenseChecker = new FluidLicenseChecker(_model);
            ActivateLicense();
            Reset();

            // Queues the edited fluid for validation and registers the returned object as content
            // of this view model.
            RegisterContent(validationService.QueueInActiveRootItemList(DataSource));

            // Makes the first background run check the fluid package licence.
            _verifyLicense = true;
            // Uses ApplicationIdle priority so the first phase envelope computation starts only
            // after the dispatcher has handled pending higher priority work.
            this.BeginInvoke(this.RefreshPhaseEnvelopeResults, DispatcherPriority.ApplicationIdle);
        }
        #endregion // Constructor


        #region Events

        /// <summary>
        /// Raised from the background task right after a phase envelope was calculated, with null
        /// event arguments.
        /// </summary>
        public event EventHandler PhaseEnvelopeGeneratedEvent;
        #endregion // Events



        #region Properties

        /// <summary>
        /// Assigned by the owner after construction, so the invocations made while the constructor
        /// runs Reset see null and are skipped.
        /// </summary>
        public Action TriggerValidation { get; set; }


        public bool IsLicenseValid
        {
            get
            {
                return _isLicenseValid;
            }

            set
            {
                _isLicenseValid = value;
                OnPropertyChanged(() => IsLicenseValid);
            }
        }
        public PhaseEnvelopeResultViewModel PhaseDiagramResultViewModel
        {
            get
            {
                return _phaseDiagramResultViewModel;
            }

            private set
            {
                _phaseDiagramResultViewModel = value;
                OnPropertyChanged(() => PhaseDiagramResultViewModel);
            }
        }
        public ObservableCollection<FluidCompositionComponentFractionViewModel> ComponentDataList
        {
            get
            {
                return _componentDataList;
            }

            set
            {
                _componentDataList = value;
                OnPropertyChanged(() => ComponentDataList);
            }
        }

        /// <summary>
        /// Maps the fluid's UseTunedFractions flag to the enum: true reads as Tuned, false as
        /// Original.
        /// </summary>
        public CompositionalDataType CompositionalDataType
        {
            get
            {
                return DataSource.UseTunedFractions ? CompositionalDataType.Tuned : CompositionalDataType.Original;
            }

            set
            {
                bool newVal = value == CompositionalDataType.Tuned;
                // Writes only on a real change, inside a transaction that locks the fluid before
                // writing and commits after; the notification below is raised either way.
                if (DataSource.UseTunedFractions != newVal)
                {
                    using (var tx = NuDataManager.NewTransaction())
                    {
                        tx.Lock(DataSource);
                        DataSource.UseTunedFractions = newVal;
                        tx.Commit();
                    }
                }

                OnPropertyChanged(() => CompositionalDataType);
            }
        }

        /// <summary>
        /// Always empty.
        /// </summary>
        public override string Title
        {
            get
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// The task registered for the latest started computation; a merged request does not
        /// replace it.
        /// </summary>
        internal System.Threading.Tasks.Task PhaseEnvelopeTask { get; private set; }

        public string PhaseEnvelopeGenerationStatus
        {
            get { return _phaseEnvelopeGenerationStatus; }
            set
            {
                _phaseEnvelopeGenerationStatus = value;
                OnPropertyChanged(() => PhaseEnvelopeGenerationStatus);
            }
        }

        private bool isPhaseDiagramGenerationInProcess;
        /// <summary>
        /// Set to true when a computation starts and back to false only when a result is integrated
        /// on the UI thread.
        /// </summary>
        public bool IsPhaseDiagramGenerationInProcess
        {
            get { return isPhaseDiagramGenerationInProcess; }
            private set
            {
                if (isPhaseDiagramGenerationInProcess != value)
                {
                    isPhaseDiagramGenerationInProcess = value;
                    OnPropertyChanged(() => this.IsPhaseDiagramGenerationInProcess);
                }
            }
        }

        #endregion // Properties

        #region Private 
        /// <summary>
        /// Implement the part of RefreshPhaseEnvelopeResults functions that takes a while to complete.
        /// it must not touch the user interface in any way.
        /// </summary>
        private PhaseEnvelopeResult GetPhaseEnvelopeResult(double pressure, double temperature)
        {
            // The licence is checked only on runs after construction or a FluidPackage change; on
            // failure null is returned, which the UI step reports as a generation exception.
            if (_verifyLicense)
            {
                if (!_fluidLicenseChecker.IsFluidPackageLicenseValid)
                {
                    IsLicenseValid = false;
                    _verifyLicense = false;
                    return null;
                }
                else
                {
                    IsLicenseValid = true;
                    _verifyLicense = false;
                }
            }
            Velroren.Production.PVTServicesWrapper.CommonPlottingObject plotObject = null;
            Velroren.Production.PVTServicesWrapper.CompositionalFluid PVTservicesFluid = null;
            Velroren.Production.PVTServicesWrapper.Flash PVTservicesFlash = null;

            // The calculation runs only when at least one fraction has a SpecifiedFraction above
            // zero and the licence holds; otherwise the result carries null plot, fluid and flash
            // objects.
            if (DataSource.ComponentFractions != null)
            {
                const double MinSpecifiedFraction = 0.0;
                if (DataSource.ComponentFractions.Any(o => (o != null) && (o.SpecifiedFraction > MinSpecifiedFraction)) &&
                    _fluidLicenseChecker.IsFluidPackageLicenseValid)
                {
                    // The calculation returns the plot data and hands out the PVT fluid and flash
                    // objects it used through out parameters.
                    plotObject = DataSource.CalculatePhaseEnvelope(out PVTservicesFluid, out PVTservicesFlash);
                    PhaseEnvelopeGeneratedEvent?.Invoke(this, null);
                }
            }
            // Names come from list entries with non-null Data, and the four licence flags are read
            // again here, so the result reflects the licence state at the end of the calculation.
            PhaseEnvelopeResult result = new PhaseEnvelopeResult(null, null, DataSource, _componentDataList.Where(fvm => fvm.Data != null).Select(fvm => fvm.Data.Name).ToArray(), PVTservicesFluid, plotObject, PVTservicesFlash, _fluidLicenseChecker.IsFluidPackageLicenseValid, _fluidLicenseChecker.IsHydrateLicenseValid, _fluidLicenseChecker.IsAsphalteneLicenseValid, _fluidLicenseChecker.IsWaxLicenseValid, pressure, temperature, false);
            return result;
        }
        /// <summary>
        /// Refresh a property view to display pressure-temperature profiles and overlay it with a phase envelope.
        /// THREAD: This is called from the main UI thread!
        /// </summary>
        private void RefreshPhaseEnvelopeResults()
        {
            // Only the call that moves the counter from 0 to 1 starts a task; later calls just
            // raise the counter, which tells the running task to compute again. For example, with
            // a task running and two more requests, the counter goes 1, 2, 3.
            if (Interlocked.Increment(ref _prepareCount) == 1)
            {
                IsPhaseDiagramGenerationInProcess = true;
                double pressure = double.NaN, temperature = double.NaN;
                // Reuses the pressure and temperature of the flash shown in the current result so
                // a refresh keeps the user's conditions.
                if ((PhaseDiagramResultViewModel != null) && (PhaseDiagramResultViewModel.FluidFlashResultViewModel != null))
                {
                    pressure = PhaseDiagramResultViewModel.FluidFlashResultViewModel.Pressure;
                    temperature = PhaseDiagramResultViewModel.FluidFlashResultViewModel.Temperature;
                }
                // With no earlier result, or a NaN value, both values fall back to the model's
                // standard conditions.
                if (double.IsNaN(pressure) || double.IsNaN(temperature))
                {
                    Model.StandardDomain.Model.StandardConditionPressureTemperature(out pressure, out temperature);
                }
                // The task and the loop inside it receive the pressure and temperature captured
                // here; requests merged into this run do not change them.
                PhaseEnvelopeTask = RegisterTask(Task<PhaseEnvelopeResult>.Factory.StartNew(() => this.RefreshPhaseEnvelopeResultsTaskMain(pressure, temperature, CancellationTokenSource.Token), CancellationTokenSource.Token));
                PhaseEnvelopeGenerationStatus = CoreStrings.PhaseEnvelopeGenerationInProgress;
            }
        }

        /// <summary>
        /// the main worker function of the backgrouns task that loops until a recomputation is not required any longer.
        /// THREAD: This is executed in a background thread! Do Not Touch Any User Interface stuff!
        /// </summary>
        /// <param name="cancellationToken">cancellation token to be checked to see if the user aborted.</param>
        /// <returns>The result of the calculation.</returns>
        private PhaseEnvelopeResult RefreshPhaseEnvelopeResultsTaskMain(double pressure, double temperature, CancellationToken cancellationToken)
        {
            PhaseEnvelopeResult result = null;
            // Loops until no request arrived during a pass: the counter is reset to 1 before
            // computing, and CompareExchange sets it to 0 only if it is still 1. Tracing the
            // example above, a counter of 3 fails the compare, so the pass repeats; the next pass
            // ends with 1, which becomes 0 and ends the loop. The result is then sent to the UI
            // thread at Normal priority.
            do
            {
                Interlocked.Exchange(ref _prepareCount, 1);

                // loop the calculation until the there is no need to recalculate 
                // i.e. as long as an exterrnal event didinvalidate the result.
                try
                {
                    // A failure or cancellation is logged and does not end the loop, and result
                    // keeps the value of the last pass that returned.
                    result = GetPhaseEnvelopeResult(pressure, temperature);
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch (Exception)
                {
                    NuLogger.Write(CoreResourceStrings.PhaseEnvelope_ErrorOccurred, Model.Infrastructure.Logger.LogCategories.General, TraceEventType.Error);
                }
            } while (Interlocked.CompareExchange(ref _prepareCount, 0, 1) != 1);
            // ok! we are done, go to the UI thread to finally integrate the result in a background action. 
            this.BeginInvoke(() => this.RefreshPhaseEnvelopeResultsTaskFinally(result), DispatcherPriority.Normal);
            return result;
        }
        /// <summary>
        /// A lazy integration of the results of an  Editview refresh of the profile view.
        /// paired with RefreshPhaseEnvelopeResultsTaskMain
        /// THREAD: This is executed in the main UI shread responding to a Dispatcher event.
        /// </summary>
        /// <param name="result">the result from the background task. The result may be invalid.</param>
        private void RefreshPhaseEnvelopeResultsTaskFinally(PhaseEnvelopeResult result)
        {
            // A nonzero counter means a newer task was started after this one finished, so this
            // result is discarded and that task's completion integrates its own; disposal discards
            // it too.
            if ((_prepareCount != 0) || IsDisposed)
            {
                return;
            }

            // The old result view model is unregistered before the new one is registered, so only
            // one stays owned by this view model.
            if (PhaseDiagramResultViewModel != null)
            {
                UnregisterContent(PhaseDiagramResultViewModel);
                PhaseDiagramResultViewModel = null;
            }

            if (result != null)
            {
                PhaseEnvelopeGenerationStatus = CoreStrings.PhasediagramGenerationComplete;
                // The new view model is built from the result's fields, with true passed for the
                // flag after the inlet temperature.
                PhaseDiagramResultViewModel = RegisterContent(new PhaseEnvelopeResultViewModel(
                    result.RootItem,
                    result.FluidSource,
                    result.FlashFluid,
                    result.Names,
                    result.PvtServicesFluid,
                    result.PlotObject,
                    result.PvtServicesFlash,
                    result.IsLicenseValid,
                    result.IsHydrateLicenseValid,
                    result.IsAsphalteneLicenseValid,
                    result.IsWaxLicenseValid,
                    result.InletPressure,
                    result.InletTemperature,
                    true,
                    result.CanPlotPTProfileData));
            }
            else
            {
                PhaseEnvelopeGenerationStatus = CoreStrings.PhasediagramGenerationException;
            }
            // Raised again by name even though the setter above already notified, so listeners
            // also hear of it when the result was null.
            IsPhaseDiagramGenerationInProcess = false;
            this.OnPropertyChanged(nameof(this.PhaseDiagramResultViewModel));
        }
        private void Reset()
        {
            // Releases any earlier subscriptions first, so calling Reset again after a fluid
            // package change does not double the handlers.
            UnregisterSubscription(_dataChangedSubscription);
            UnregisterSubscription(_componentFractionCollectionSub);
            UnregisterSubscriptions(this.ComponentDataList);
            if (DataSource.ComponentFractions != null)
            {
                // The third argument is passed as false; the subscription feeds added and removed
                // fractions into ComponentFractions_CollectionChanged.
                _componentFractionCollectionSub = RegisterSubscription(new CollectionChangedSubscription((INotifyCollectionChanged)DataSource.ComponentFractions, ComponentFractions_CollectionChanged, false));
            }
            // One aggregate subscription gathers the model, coefficient and per-component change
            // events and delivers them together to FluidModelSettings_Changed.
            RegisterSubscription(_dataChangedSubscription = new AggregateSubscription(FluidModelSettings_Changed));

            //
            // Get notified for changes being made to the modified model drivers
            // The next step is to register the key properties for model setting changes for driver refresh
            // 
            string[] keyPropertyNames = new[]
            { 
                                "FluidPackage", 
                                "EoS", 
                                "BICsCorrelation", 
                                "AcfCorrelation",
                                "VolumeShiftCorrelation", 
                                "CriticalPropCorrelation", 
                                "ThermalCoefficientsCorrelation",
                                "UserDefinedBICs",
                                "ViscosityCorrelation"
            };
            // Only changes touching at least one of the listed model properties count; any other
            // model change is filtered out.
            _dataChangedSubscription.AddDomainObjectChanged(
                _model,
                x => x.PropertyNames.Intersect(keyPropertyNames).Any());
            
            // Binary interaction coefficient edits reach the handler through this accessor
            // whenever a change names the Coefficient property.
            FluidBinaryCoefficientAccessor bca = FluidBinaryCoefficientAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>());
            _dataChangedSubscription.AddAccessorChanged(bca, x => x.PropertyNames.Any(y => y == "Coefficient"));
            LoadMasterComponentList();
            CalculateMolecularFractions();

            // When no component is in use, the method returns before the list gets its extra
            // change subscription and before TriggerValidation is raised.
            if (!ValidateSpecifiedFractions())
            {
                return;
            }

            if (this.DataSource != null)
            {
                RegisterSubscription(new CollectionChangedSubscription(ComponentDataList, ComponentDataList_CollectionChanged, false));

                TriggerValidation?.Invoke();
            }
        }

        private void CalculateMolecularFractions()
        {
            // NaN and negative fractions fail the test and are left out of the total. Example:
            // fractions 2, 3, -1 and NaN give a total of 5, so the first two become 0.4 and 0.6
            // and the other two NaN.
            double compTotal = _componentDataList.Where(o => o.DataSource.SpecifiedFraction >= 0).Sum(o => o.DataSource.SpecifiedFraction);
            if (compTotal <= 0)
            {
                // With nothing positive to divide by, every mole fraction shows as NaN instead of
                // a division by zero or a negative total.
                _componentDataList.ToList().ForEach(o => o.MolecularFraction = double.NaN);
            }
            else
            {
                foreach (var component in _componentDataList)
                {
                    // A fraction of zero also yields NaN, so unused components show no value.
                    component.MolecularFraction = (double.IsNaN(component.DataSource.SpecifiedFraction) || (component.DataSource.SpecifiedFraction <= 0)) ? double.NaN : (component.DataSource.SpecifiedFraction / compTotal);
                }
            }
        }

        private void ActivateLicense()
        {
            // The services wrapper setup is built on top of a toolbox setup, and both
            // compositional fluid modeling and flash computations are activated before any
            // calculation.
            Velroren.Production.PVTToolboxWrapper.Setup setup = new Velroren.Production.PVTToolboxWrapper.Setup();
            Velroren.Production.PVTServicesWrapper.Setup pvtServicesWrapperSetup = new Velroren.Production.PVTServicesWrapper.Setup(setup);
            pvtServicesWrapperSetup.ActivateLicense(Velroren.Production.PVTToolboxWrapper.pvtEnumLicensedFunctionality.PLT_Compositional_Fluid_Modeling);
            pvtServicesWrapperSetup.ActivateLicense(Velroren.Production.PVTToolboxWrapper.pvtEnumLicensedFunctionality.PLT_Compositional_Flash_Computations);

            // Activates the extra licence only if the model's fluid package needs it.
            PVTToolboxSetup.ActivateSymmetryLicenseIfRequired(_model.FluidPackage);
        }

        /// <summary>
        /// loads the master list, creates the fluid composition table view model
        /// </summary>
        private void LoadMasterComponentList()
        {
            // Replaces the list object; SortData below replaces it again and raises the change
            // notification.
            _componentDataList = new ObservableCollection<FluidCompositionComponentFractionViewModel>();

            List<ComponentData> masterComponents = _model.GetActiveFluidComponentData().ToList();

            // With no fractions, no entry can be matched, so the list stays empty.
            bool isFeedNull = DataSource.ComponentFractions == null || !DataSource.ComponentFractions.Any();

            // Maps each matched fraction to its master component data, so a fraction is listed at
            // most once.
            var registrationMap = new Dictionary<FluidComponentFraction, ComponentData>();

            // Suspends the collection subscription while the fractions are locked and matched so
            // ComponentFractions_CollectionChanged does not run in the middle of the rebuild.
            using (_componentFractionCollectionSub?.Suspend())
            {
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    if (DataSource.ComponentFractions != null)
                    {
                        transaction.Lock(DataSource.ComponentFractions);
                    }
                    foreach (var componentData in masterComponents)
                    {
                        // Components without a name cannot be matched to a fraction and are
                        // skipped.
                        if (componentData?.Name == null) continue;

                        // look for FluidComponentFraction with corresponding componentData
                        FluidComponentFraction componentFraction = null;
                        if (!isFeedNull)
                        {
                            // Matches by component name; SingleOrDefault throws if two fractions
                            // carry the same name.
                            componentFraction =
                                DataSource.ComponentFractions.SingleOrDefault(
                                    o => o != null && o.Component != null && o.Component.Name != null
                                         && componentData.Name.Equals(o.Component.Name));
                        }
                        if (componentFraction != null)
                        {
                            // A matched salt component is left out when the model reports salt
                            // components as unavailable.
                            if (componentData.IsSaltComponent && componentData.Model.IsSaltComponentAvailable == false)
                                continue;
                            if (!registrationMap.ContainsKey(componentFraction))
                                registrationMap.Add(componentFraction, componentData);
                        }

                        // User-defined components are watched for any property change except the
                        // two binary coefficient collections, which the coefficient accessor
                        // subscription already covers.
                        if (componentData.FluidComponent != null && componentData.FluidComponent.IsUserDefined)
                        {
                            _dataChangedSubscription.AddDomainObjectChanged(componentData.FluidComponent, x => x.PropertyNames.Except(new[] { "BinaryCoefficients1", "BinaryCoefficients2" }).Any());
                        }
                    }
                    transaction.Commit();
                }

                // Creates and registers one row view model per matched fraction and watches that
                // fraction's SpecifiedFraction.
                foreach (var item in registrationMap)
                {
                    _componentDataList.Add(RegisterContent(new FluidCompositionComponentFractionViewModel(item.Key, item.Value)));
                    _dataChangedSubscription.AddDomainObjectChanged(item.Key, x => x.PropertyNames.Contains("SpecifiedFraction"));
                }

                // Sort the component data list.
                SortData();
            }
        }

        private void SortData()
        {
            // The model's master component order decides the display order; a missing master list
            // gives an empty name list.
            List<string> componentNames = _model.GetMasterComponents()?.Where(x => x?.Name != null)?.Select(x => x.Name)?.ToList() ?? new List<string>();

            // Rows with no component name are dropped; names absent from the master list get index
            // -1 and sort to the front.
            var sortedData = this._componentDataList.Where(e => e?.Data?.Name != null)
                                                    .OrderBy(e => componentNames.IndexOf(e.Data.Name));
            UnregisterSubscriptions(this.ComponentDataList);
            // A new collection is built, so its change subscription is removed before and added
            // again after.
            _componentDataList = new ObservableCollection<FluidCompositionComponentFractionViewModel>(sortedData);
            RegisterSubscription(new CollectionChangedSubscription(ComponentDataList, ComponentDataList_CollectionChanged, false));
            OnPropertyChanged("ComponentDataList");
        }

        /// <returns>false if the composition is not valid, true otherwise.</returns>
        private bool ValidateSpecifiedFractions()
        {
            // Errors is cleared on every call, so it only holds the outcome of this check.
            Errors.Clear();
            // do not clog calculations if user has no reasonable specified fractions. 
            if (!DataSource.IsOneOrMoreComponentsBeingUsed())
            {
                // The message is formatted with 0 as the lower bound a specified fraction must
                // exceed.
                Errors.Add(String.Format(CoreResourceStrings.Validation_AtleastGreaterThan, 0));
                _componentDataList.ToList().ForEach(o => o.MolecularFraction = double.NaN);
            }
            return !Errors.Any();
        }

        /// <summary>
        /// This method is called when a new fluid component fraction has been added to the feed list.
        /// it is representative on where the real point where a new component appears and where this component
        /// is added to the model.
        /// </summary>
        private void AddNewComponentDataListItem(FluidComponent fluidComponent)
        {
            if (DataSource.ComponentFractions == null)
                return;

            // add it to the master component used in the calculations
            FluidComponentFraction[] tempCompFractions = DataSource.ComponentFractions.ToArray();
            // Works on a snapshot of the fractions and adds a row for each non-null fraction not
            // yet listed, pairing every such row with component data built from the given
            // component.
            foreach (FluidComponentFraction componentFraction in tempCompFractions)
            {
                // Rows are matched to fractions with Equals on the fraction itself.
                if (componentFraction != null && !_componentDataList.Any(x => x.DataSource.Equals(componentFraction)))
                {
                    var compData = new ComponentData(fluidComponent);
                    FluidCompositionComponentFractionViewModel componentDataViewModel = RegisterContent(new FluidCompositionComponentFractionViewModel(componentFraction, compData));
                    _componentDataList.Add(componentDataViewModel);
                }
            }
        }

        /// <summary>
        /// This method is called when a new fluid component fraction has been added to the feed list.
        /// it is representative on where the real point where a new component appears and where this component
        /// is added to the model.
        /// This method is only called when a new component fraction is added as "User Defined" in the PVT services
        /// </summary>
        private void AddNewComponentDataListItem(Velroren.Production.PVTToolboxWrapper.FluidComponent fluidComponent)
        {
            if (DataSource.ComponentFractions == null)
                return;

            // add it to the master component used in the calculations
            FluidComponentFraction[] tempCompFractions = DataSource.ComponentFractions.ToArray();
            // The toolbox component is matched to a fraction by name; without a match, or with no
            // library component of that name below, nothing is added.
            FluidComponentFraction componentFraction = tempCompFractions.SingleOrDefault(x => x != null && x.Component != null && x.Component.Name == fluidComponent.Name);
            if (componentFraction == null)
                return;

            // The row wraps the model's library component, found by name, not the toolbox
            // component.
            FluidComponent fc = _model.FluidComponentLibrary.SingleOrDefault(x => x.Name == fluidComponent.Name);
            if (fc == null)
                return;

            var compData = new ComponentData(fc);
            FluidCompositionComponentFractionViewModel componentDataViewModel = RegisterContent(new FluidCompositionComponentFractionViewModel(componentFraction, compData));
            _componentDataList.Add(componentDataViewModel);
        }

        /// <summary>
        /// removes a given FluidCompositionComponentFractionViewModel from the componentDataList.
        /// </summary>
        private void RemoveComponentDataListItem(FluidCompositionComponentFractionViewModel component)
        {
            // The caller passes the result of FirstOrDefault, so a fraction with no row arrives
            // here as null and is ignored.
            if (component == null)
                return;

            // unregister the FluidComponent if used only by us.
            if (component.Data.ComponentData.FluidComponent != null)
                UnregisterSubscriptions(component.Data.ComponentData.FluidComponent);

            // Removing the row raises ComponentDataList_CollectionChanged, which starts a phase
            // envelope refresh.
            _componentDataList.Remove(component);
        }

        #endregion // private 

        #region Event Handlers

        private void ComponentFractions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled; Replace, Move and Reset changes on the fraction
            // collection are ignored.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (FluidComponentFraction item in e.NewItems)
                {
                    if (item != null)
                    {
                        _dataChangedSubscription.AddDomainObjectChanged(item,
                                                                        x => x.PropertyNames.Contains(
                                                                            "SpecifiedFraction"));

                        FluidComponent fc = item.Component;
                        if (fc != null)
                        {
                            // User-defined components become rows directly and are watched like in
                            // LoadMasterComponentList; built-in ones go through their toolbox
                            // component.
                            if (fc.IsUserDefined)
                            {
                                AddNewComponentDataListItem(item.Component);
                                _dataChangedSubscription.AddDomainObjectChanged(fc, x => x.PropertyNames.Except(new[] { "BinaryCoefficients1", "BinaryCoefficients2" }).Any());
                            }
                            else
                            {
                                // A built-in component with no toolbox counterpart stops the
                                // handler with an exception.
                                Velroren.Production.PVTToolboxWrapper.FluidComponent pvtComponent = _model.GetPVTToolBoxFluidComponent(fc.Name);
                                if (pvtComponent == null)
                                {
                                    throw new Exception("PVT FluidComponent should exist");
                                }
                                AddNewComponentDataListItem(pvtComponent);
                            }
                        }
                    }
                }
                // sort the data after an item has been added.
                SortData();
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Each removed fraction loses its subscriptions and its row, found by DurableId;
                // the mole fractions are then renormalised over the remaining rows.
                foreach (FluidComponentFraction item in e.OldItems)
                {
                    if (item != null)
                    {
                        if (item.Component != null && item.Component.IsUserDefined)
                        {
                            _dataChangedSubscription.RemoveDomainObjectChanged(item.Component);
                        }

                        _dataChangedSubscription.RemoveDomainObjectChanged(item);
                        FluidCompositionComponentFractionViewModel pvm = _componentDataList.FirstOrDefault(x => x.DataSource.DurableId.Equals(item.DurableId));
                        if (pvm != null)
                        {
                            RemoveComponentDataListItem(pvm);
                        }
                    }
                }
                // recalculate molecularfractions.
                CalculateMolecularFractions();
            }
        }

        /// <summary>
        /// Only removals trigger a refresh here; added fractions reach the calculation through the
        /// queued refresh of FluidModelSettings_Changed.
        /// </summary>
        private void ComponentDataList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                RefreshPhaseEnvelopeResults();
            }
            ValidateSpecifiedFractions();

            TriggerValidation?.Invoke();
        }

        private void FluidModelSettings_Changed(object sender, AggregateEventArgs e)
        {
            // Licence checks are skipped unless this batch contains a fluid package change.
            _verifyLicense = false;
            foreach (EventArgs item in e.EventArgs)
            {
                DomainObjectChangeEventArgs eventArgs = item as DomainObjectChangeEventArgs;
                if (eventArgs != null)
                {
                    // A fluid package change re-checks the licence and rebuilds everything through
                    // Reset, and the loop stops since the rebuild covers any other event in the
                    // batch.
                    if (eventArgs.PropertyNames.Contains("FluidPackage"))
                    {
                        _fluidLicenseChecker.CheckLicense();
                        _verifyLicense = true;
                        Reset();
                        break;
                    }
                    else if (eventArgs.PropertyNames.Contains("SpecifiedFraction"))
                    {
                        {
                            // Mole fractions are recalculated only when at least one component is
                            // in use; ValidateSpecifiedFractions has already set them to NaN
                            // otherwise.
                            if (ValidateSpecifiedFractions())
                            {
                                CalculateMolecularFractions();
                            }
                            TriggerValidation?.Invoke();
                        }
                    }
                }
            }

            // Every batch queues a refresh; batches that arrive while a task runs only raise
            // _prepareCount and are merged into that task's loop.
            this.BeginInvoke(this.RefreshPhaseEnvelopeResults, DispatcherPriority.ApplicationIdle);
        }
        #endregion // Event Handlers
    }
}
