/*
 * Builds the salt-analysis view model of a compositional fluid: one editor row per cation and
 * anion, plus the salt component moles computed in a background task. Subscriptions on the fluid,
 * its component-fraction collection, the Water fraction and the model all lead to
 * RunTheSalinityTask. That method uses an interlocked counter so a burst of changes starts at most
 * one task, and the task keeps recomputing until no new request has arrived. The result is written
 * back into the fluid's salt component fraction and announced as SaltComponentMoles.
 * GetPropertyError adds water-fraction checks to that property, and each completed validation pass
 * is forwarded to TriggerValidation on the dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class SaltAnalysisViewModel : DomainObjectPropertyBagViewModel<CompositionalFluid>
    {
        /// <summary>
        /// Signature of the hook the view sets to re-run its own validation after the validation
        /// service finishes.
        /// </summary>
        public delegate void TriggerValidationDelegate();

        public IEnumerable<SaltAnalysisIonViewModel> Cations { get; private set; }
        public IEnumerable<SaltAnalysisIonViewModel> Anions { get; private set; }

        private readonly Model.StandardDomain.Model _model;

        /// <summary>
        /// Holds NaN while a computation is in progress and after the salinity model is switched to
        /// None.
        /// </summary>
        private double _saltComponentMoles;
        /// <summary>
        /// Request counter: 0 means idle, 1 means a task is running with no pending request, and
        /// anything above 1 means requests arrived during a run.
        /// </summary>
        private int _prepareCount;
        /// <summary>
        /// Only the most recently started task is kept here.
        /// </summary>
        private Task _saltAnalysisTask;
        private bool _isDefaultSelected;

        public override string Title => DataSource.Name;

        public SalinityModelType SalinityModelType => _model.SalinityModelType;

        public double SaltComponentMoles => _saltComponentMoles;

        public TriggerValidationDelegate TriggerValidation { get; set; }

        /// <summary>
        /// Blocks the caller until the last started task ends and then always returns true. It
        /// returns at once if no task was ever started. A faulted or cancelled task makes Wait
        /// throw here.
        /// </summary>
        public bool IsSaltComponentMolesComputed
        {
            get
            {
                _saltAnalysisTask?.Wait();
                return true;
            }
        }

        public SaltAnalysisViewModel(CompositionalFluid compositionalFluid)
            : base(compositionalFluid)
        {
            // _model must be set before the subscriptions and the first salinity run, because both
            // read it.
            if (DataHelper.IsNullObject(DataSource.Model))
                throw new ApplicationException("DataSource.Model cannot be null.");

            _model = DataSource.Model;
            // Seeded from the fluid so the IsDefaultSelected setter reruns the computation only on
            // a real change of density type.
            _isDefaultSelected = DataSource.SaltWaterDensityType == SaltWaterDensityType.DefaultDensity;

            PopulateIons();
            RegisterAllTheRequiredSubscriptions();
            RunTheSalinityTask();
        }

        /// <summary>
        /// Write-only: setting the same value does nothing, and a different value stores it and
        /// requests a new computation.
        /// </summary>
        private bool IsDefaultSelected
        {
            set
            {
                if (_isDefaultSelected != value)
                {
                    _isDefaultSelected = value;
                    RunTheSalinityTask();
                }
            }
        }

        /// <summary>
        /// Each row gets a display label, an ion key and a getter/setter pair bound to one ion
        /// property of the fluid. RegisterContent ties the row to this view model.
        /// </summary>
        private void PopulateIons()
        {
            Cations = new List<SaltAnalysisIonViewModel>()
            {
                this.RegisterContent(new SaltAnalysisIonViewModel(validationService, DataSource, "Na+", SaltAnalysisIon.SodiumIon, () => DataSource.SodiumIon, val => DataSource.SodiumIon = val)),
                this.RegisterContent(new SaltAnalysisIonViewModel(validationService, DataSource, "Ca++", SaltAnalysisIon.CalciumIon, () => DataSource.CalciumIon, val => DataSource.CalciumIon = val)),
                this.RegisterContent(new SaltAnalysisIonViewModel(validationService, DataSource, "Mg++", SaltAnalysisIon.MagnesiumIon, () => DataSource.MagnesiumIon, val => DataSource.MagnesiumIon = val)),
                this.RegisterContent(new SaltAnalysisIonViewModel(validationService, DataSource, "K+", SaltAnalysisIon.PotassiumIon, () => DataSource.PotassiumIon, val => DataSource.PotassiumIon = val)),
                this.RegisterContent(new SaltAnalysisIonViewModel(validationService, DataSource, "Sr++", SaltAnalysisIon.StrontiumIon, () => DataSource.StrontiumIon, val => DataSource.StrontiumIon = val)),
                this.RegisterContent(new SaltAnalysisIonViewModel(validationService, DataSource, "Ba++", SaltAnalysisIon.BariumIon, () => DataSource.BariumIon, val => DataSource.BariumIon = val)),
                this.RegisterContent(new SaltAnalysisIonViewModel(validationService, DataSource, "Fe++", SaltAnalysisIon.IronIon, () => DataSource.IronIon, val => DataSource.IronIon = val)),
            };

            Anions = new List<SaltAnalysisIonViewModel>()
            {
                this.RegisterContent(new SaltAnalysisIonViewModel(validationService, DataSource, "Cl-", SaltAnalysisIon.ChlorideIon, () => DataSource.ChlorideIon, val => DataSource.ChlorideIon = val)),
                this.RegisterContent(new SaltAnalysisIonViewModel(validationService, DataSource, "SO4--", SaltAnalysisIon.SulphateIon, () => DataSource.SulphateIon, val => DataSource.SulphateIon = val)),
                this.RegisterContent(new SaltAnalysisIonViewModel(validationService, DataSource, "HCO3-", SaltAnalysisIon.BicarbonateIon, () => DataSource.BicarbonateIon, val => DataSource.BicarbonateIon = val)),
                this.RegisterContent(new SaltAnalysisIonViewModel(validationService, DataSource, "Br-", SaltAnalysisIon.BromideIon, () => DataSource.BromideIon, val => DataSource.BromideIon = val)),
            };
        }

        private void RegisterAllTheRequiredSubscriptions()
        {
            RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed));

            RegisterSubscription(new CollectionChangedSubscription(DataSource.ComponentFractions, FluidComponentFractions_CollectionChanged));

            // Water fractions present at construction are watched here; fractions added later are
            // subscribed in FluidComponentFractions_CollectionChanged.
            foreach (var fluidComponentFraction in DataSource.ComponentFractions.Where(x => x.Component.Name == "Water")) // There should not be more than one instance of Water in ComponentFractions                
                RegisterSubscription(new DomainObjectChangedSubscription(fluidComponentFraction, FluidComponentFraction_Changed));

            RegisterSubscription(new DomainObjectChangedSubscription(_model, Model_Changed));
            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted));
        }

        private void RunTheSalinityTask()
        {
            // No computation happens unless the package is compositional and a salinity model is
            // chosen; otherwise _saltComponentMoles keeps its last value.
            if (_model.FluidPackage == FluidPackageType.Compositional &&
                SalinityModelType != SalinityModelType.None)
            {
                // Only the call that raises the counter from 0 to 1 starts a task. Later calls
                // just raise it, which tells the running loop to repeat. The token only stops a
                // task that has not yet started.
                if (Interlocked.Increment(ref _prepareCount) == 1)
                    _saltAnalysisTask = RegisterTask(Task.Factory.StartNew(ComputeSaltComponentMoles, CancellationTokenSource.Token));
            }
        }

        /// <summary>
        /// Coalescing loop, for example: a run starts at 1, two edits raise it to 3, and
        /// CompareExchange finds 3 rather than 1, so the loop resets to 1 and recomputes. The next
        /// CompareExchange finds 1, sets 0 and exits, and a later edit starts a fresh task.
        /// </summary>
        private void ComputeSaltComponentMoles()
        {
            _saltComponentMoles = double.NaN;

            do
            {
                Interlocked.Exchange(ref _prepareCount, 1);
                // The error report is discarded; only the returned concentration is kept.
                _saltComponentMoles = DataSource.CalculateSaltConcentrationBasedOnSalinityModelType(out PVTToolboxWrapper.ErrorReport _);

            } while (Interlocked.CompareExchange(ref _prepareCount, 0, 1) != 1);

            // Logs only when the fluid reports that its salt component fraction actually changed.
            if (DataSource.UpdateSaltComponentFraction(_saltComponentMoles))
                ContextCoreLogger.Info(CoreStrings.SaltComponentFractionUpdated, Title);

            OnPropertyChanged(nameof(SaltComponentMoles));
        }

        private string ValidateWaterComponentFractionRange()
        {
            // Water is matched by component name; SingleOrDefault throws if the collection holds
            // more than one Water entry.
            var waterComponentFraction = DataSource.ComponentFractions.SingleOrDefault(x => x.Component.Name == "Water");
            if (waterComponentFraction != null)
            {
                return FluidComponentFractionValidator.ValidateFluidComponentSpecifiedFraction(waterComponentFraction);
            }

            return null;
        }

        /// <summary>
        /// For SaltComponentMoles the three water checks run in order and the first non-empty
        /// message wins; if none fails, or salinity analysis cannot be validated, the base error
        /// applies.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == nameof(SaltComponentMoles))
            {
                if (CompositionalFluidValidator.CanValidateSalinityAnalysis(DataSource))
                {
                    var validationError = CompositionalFluidValidator.ValidateWaterFractionExistence(DataSource, true);
                    if (!string.IsNullOrEmpty(validationError))
                        return validationError;

                    validationError = CompositionalFluidValidator.ValidateWaterFractionForRequiredData(DataSource, true);
                    if (!string.IsNullOrEmpty(validationError))
                        return validationError;

                    validationError = ValidateWaterComponentFractionRange();
                    if (!string.IsNullOrEmpty(validationError))
                        return validationError;
                }
            }
            else if (propertyName == nameof(DataSource.SaltWaterDensity) ||
                     propertyName == nameof(DataSource.SaltWaterSalinity))
            {
                if (!CompositionalFluidValidator.CanValidateSalinityAnalysis(DataSource))
                    return String.Empty;
            }

            return base.GetPropertyError(propertyName);
        }

        /// <summary>
        /// A Replace action fills both lists, so both branches run. An added Water fraction is only
        /// subscribed, while a removed one is unsubscribed and also triggers a recompute.
        /// </summary>
        private void FluidComponentFractions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                var fluidComponentFraction = e.NewItems.OfType<FluidComponentFraction>().SingleOrDefault(x => x.Component.Name == "Water"); // There should not be more than one instance of Water in ComponentFractions
                if (fluidComponentFraction != null)
                {
                    RegisterSubscription(new DomainObjectChangedSubscription(fluidComponentFraction, FluidComponentFraction_Changed));
                }
            }

            if (e.OldItems != null)
            {
                var fluidComponentFraction = e.OldItems.OfType<FluidComponentFraction>().SingleOrDefault(x => x.Component.Name == "Water");
                if (fluidComponentFraction != null)
                {
                    UnregisterSubscriptions(fluidComponentFraction);
                    RunTheSalinityTask();
                }
            }
        }

        private void FluidComponentFraction_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            RunTheSalinityTask();
        }

        private void Model_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Only a change of salinity model type matters here; other model changes are ignored.
            if (e.PropertyNames.Contains(nameof(Model.StandardDomain.Model.SalinityModelType)))
            {
                if (_model.SalinityModelType != SalinityModelType.None)
                {
                    RunTheSalinityTask();
                }
                else
                {
                    // Switching to None sets the moles straight to NaN without starting a task.
                    _saltComponentMoles = double.NaN;
                }

                // Density and salinity are re-announced so bindings re-read their values and
                // re-query GetPropertyError, whose result depends on whether salinity analysis can
                // be validated.
                OnPropertyChanged(nameof(SalinityModelType));
                OnPropertyChanged(nameof(CompositionalFluid.SaltWaterDensity));
                OnPropertyChanged(nameof(CompositionalFluid.SaltWaterSalinity));
            }
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // One change event may name several properties, and each matching name requests a run.
            // The counter folds them into a single task or one extra loop pass.
            foreach (string propertyName in e.PropertyNames)
            {
                switch (propertyName)
                {
                    case nameof(CompositionalFluid.SaltWaterDensityType):
                        IsDefaultSelected = DataSource.SaltWaterDensityType == SaltWaterDensityType.DefaultDensity;
                        break;

                    case nameof(CompositionalFluid.TotalDissolvedSolids):
                    case nameof(CompositionalFluid.SaltWaterDensity):
                    case nameof(CompositionalFluid.SaltWaterSalinity):
                    case nameof(CompositionalFluid.SodiumIon):
                    case nameof(CompositionalFluid.CalciumIon):
                    case nameof(CompositionalFluid.MagnesiumIon):
                    case nameof(CompositionalFluid.PotassiumIon):
                    case nameof(CompositionalFluid.StrontiumIon):
                    case nameof(CompositionalFluid.BariumIon):
                    case nameof(CompositionalFluid.IronIon):
                    case nameof(CompositionalFluid.ChlorideIon):
                    case nameof(CompositionalFluid.SulphateIon):
                    case nameof(CompositionalFluid.BicarbonateIon):
                    case nameof(CompositionalFluid.BromideIon):
                        RunTheSalinityTask();
                        break;
                }
            }

            // Raised after every fluid change, whichever property changed.
            OnPropertyChanged(nameof(CompositionalFluid.SaltWaterDensity));
            OnPropertyChanged(nameof(CompositionalFluid.SaltWaterSalinity));
        }

        private void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            if (TriggerValidation != null)
            {
                // The hook runs directly on the dispatcher thread and is otherwise queued there
                // asynchronously with BeginInvoke.
                if (ViewModel.CurrentDispatcher.CheckAccess())
                    TriggerValidation();
                else
                    ViewModel.CurrentDispatcher.BeginInvoke(new Action(TriggerValidation.Invoke));
            }
        }
    }
}
