/*
 * Runs the multi-point black-oil calibration screen over a SinglePointCalibration domain object
 * and its BlackOilFluid. Bound properties read from the calibration, and every edit is written
 * back inside a transaction. The test-data grid mirrors the calibration's TestDataPoints: new rows
 * create test points, and removed rows delete them through a collection-changed handler.
 * Generating example data replaces all points and rebuilds the grid. Calibration and plot
 * initialization run as background tasks that report back to the dispatcher by toggling
 * PlotIsInitializing. Validation results are cached per property and drive both GetPropertyError
 * and whether calibration may run.
 */
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot;
using Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration.CalibrationChart;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration
{
    public class BlackOilMultiPointCalibrationViewModel : DomainObjectPropertyBagViewModel<SinglePointCalibration>
    {
        private readonly BlackOilFluid _fluid;
        /// <summary>
        /// Set by each validation pass that supplies issues: true when any issue's root item equals
        /// the fluid. While true, CanPerformCalibration returns false.
        /// </summary>
        private bool hasBlackOilValidationErrors;
        
        #region Fields
        private readonly GridItemCollection<ViewModelGridItem<CalibrationTestData>> _calibrationTestDataCollection;
        private IBlackOilTuningService _tuningService;
        /// <summary>
        /// Resolved on first use and cached afterwards. If the directory returns null, nothing is
        /// cached and the next access asks again.
        /// </summary>
        private IBlackOilTuningService TuningService => _tuningService ?? (_tuningService = ServiceDirectory.GetService<IBlackOilTuningService>());
        private readonly IBlackOilCalibrationDataService _calibrationDataService;
        #endregion

        public BlackOilMultiPointCalibrationViewModel(SinglePointCalibration calibrationData, BlackOilFluid fluid)
            : base(calibrationData)
        {
            _fluid = fluid;
            _calibrationDataService = ServiceDirectory.GetService<IBlackOilCalibrationDataService>();
            // The collection must exist before InitializeTestDataCollection fills it.
            // InitializeTestData is the callback that gives each newly added row its data object
            // and view model.
            _calibrationTestDataCollection = RegisterContent(
                new GridItemCollection<ViewModelGridItem<CalibrationTestData>>(
                    CurrentDispatcher,
                    InitializeTestData,
                    (Action<ViewModelGridItem<CalibrationTestData>>)null));
            InitializeTestDataCollection();

            CalibrationFactorDataCollectionViewModel = RegisterContent(new MultiPointCalibrationFactorDataCollectionViewModel(DataSource, _fluid));

            GenerateFluidTestData = new RelayCommand(OnGenerateFluidTestData, o => true);
            DeleteSelectedTestDataCommand = new RelayCommand(OnDeleteSelectedTestDataCommand, CanDeleteSelectedTestData);
            PerformCalibrationCommand = new RelayCommand(OnPerformCalibration, CanPerformCalibration);
            ResetCalibrationFactorsCommand = new RelayCommand(OnResetCalibrationFactors, o => true);

            PlotViewModel = RegisterContent(new CalibrationMultiChartViewModel(_fluid));

            // Validation results arrive through this subscription and fill _propertyErrors and
            // hasBlackOilValidationErrors.
            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted, false));
        }

        #region ViewModel Properties
        public override string Title => "";
        public SinglePointCalibration CalibrationData => DataSource;
        #endregion

        #region Public ViewModel Properties (Bound to View)

        public bool PlotIsInitializing
        {
            get => _plotIsInitializing;
            set
            {
                _plotIsInitializing = value;
                OnPropertyChanged(nameof(PlotIsInitializing));
            }
        }

        /// <summary>
        /// This is a plain auto-property, so it raises no change notification itself.
        /// ValidationService_ValidationCompleted raises it explicitly after assigning it.
        /// </summary>
        public bool CalibrationValidationWarningVisible { get; set; }

        private int selectedTabIndex;
        public int SelectedTabIndex
        {
            get => selectedTabIndex;
            set
            {
                selectedTabIndex = value;

                // Index 1 is treated as the plot tab. Every selection of it starts a new
                // initialization, and the busy flag stays set until ResetPlotInitialization clears
                // it on the dispatcher.
                if (selectedTabIndex == 1)
                {
                    PlotIsInitializing = true;
                    RegisterTask(Task.Factory.StartNew(InitializePlotViewModel));
                }

                OnPropertyChanged(nameof(SelectedTabIndex));
            }
        }

        private bool _plotIsInitializing;

        /// <summary>
        /// Runs on a worker thread, then hands the wait for completion to a second background task.
        /// </summary>
        private void InitializePlotViewModel()
        {
            PlotViewModel.Activated();
            RegisterTask(Task.Factory.StartNew(ResetPlotInitialization));
        }

        private void ResetPlotInitialization()
        {
            // The loop has no timeout or cancellation. It returns only once a plot view model
            // exists and reports IsInitializing as false.
            while (PlotViewModel == null || PlotViewModel.IsInitializing)
            {
                Thread.SpinWait(5);
            }

            // ApplicationIdle lets pending UI work finish first. Re-raising PlotViewModel makes
            // bindings read the now-initialized chart.
            BeginInvoke(() =>
            {
                PlotIsInitializing = false;
                OnPropertyChanged(nameof(PlotViewModel));
            }, DispatcherPriority.ApplicationIdle);
        }

        public CalibrationFluidType CalibrationFluidType
        {
            get => CalibrationData.CalibrationFluidType;
            set
            {
                // An unchanged value returns early, so no transaction is opened and no
                // notifications fire.
                if (value == CalibrationData.CalibrationFluidType)
                {
                    return;
                }

                TransactionHelper.InsideTransaction(CalibrationData,
                    transaction =>
                    {
                        CalibrationData.CalibrationFluidType = value;
                    });

                // The three visibility properties depend on the fluid type, and the rows are
                // refreshed so their own columns update.
                OnPropertyChanged(nameof(CalibrationFluidType));
                OnPropertyChanged(nameof(OilColumnVisible));
                OnPropertyChanged(nameof(OilDensitySelectionVisible));
                OnPropertyChanged(nameof(OFVFSelectionVisible));
                RefreshTestDataViewModel();
            }
        }

        #region PlotViewModel Bindings

        public CalibrationMultiChartViewModel PlotViewModel { get; set; }

        #endregion

        #region CalibrationTestData Section Bindings

        [UnitMeasurement("Temperature")]
        public double TestTemperature
        {
            get => CalibrationData.TestTemperature;
            set
            {
                // The tolerance comparison avoids a transaction for values that differ only by
                // rounding.
                if (DataHelper.AlmostEqual(value, TestTemperature))
                {
                    return;
                }

                TransactionHelper.InsideTransaction(CalibrationData,
                    transaction =>
                    {
                        CalibrationData.TestTemperature = value;
                    });

                OnPropertyChanged(nameof(TestTemperature));
            }
        }

        public GridItemCollection<ViewModelGridItem<CalibrationTestData>> CalibrationTestDataCollection => _calibrationTestDataCollection;
        public MultiPointCalibrationFactorDataCollectionViewModel CalibrationFactorDataCollectionViewModel { get; }

        #endregion

        #region CalibrationTestData Calibration Type Bindings

        public IEnumerable<ValueDescription> CalibrationTypes => _enumToValueDescriptionMap.Values;

        public class ValueDescription
        {
            public CalibrationType Value { get; set; }
            public string Description { get; set; }
        }

        /// <summary>
        /// The map is keyed by UseOilDensity: false maps to OFVF and true maps to Density. The
        /// getter always returns one of these two shared instances, which are also the ones listed
        /// by CalibrationTypes.
        /// </summary>
        private static readonly Dictionary<bool, ValueDescription> _enumToValueDescriptionMap = new Dictionary<bool, ValueDescription>
        {
            { false, new ValueDescription { Value = CalibrationType.OFVF, Description = CoreStrings.CalibrationTypeDescription_OFVF } },
            { true, new ValueDescription { Value = CalibrationType.Density, Description = CoreStrings.CalibrationTypeDescription_Density} }
        };

        public ValueDescription SelectedTestDataCalibrationType
        {
            get => _enumToValueDescriptionMap[CalibrationData.UseOilDensity];
            set
            {
                // ValueDescription does not override equality, so this is a reference comparison.
                // It matches only when the view passes back one of the shared map instances.
                if (value == SelectedTestDataCalibrationType)
                {
                    return;
                }

                TransactionHelper.InsideTransaction(CalibrationData,
                    transaction =>
                    {
                        // Only Density stores true. Any other CalibrationType value stores false,
                        // which reads back as the OFVF entry.
                        CalibrationData.UseOilDensity = value.Value == CalibrationType.Density;
                    });

                OnPropertyChanged(nameof(SelectedTestDataCalibrationType));
                OnPropertyChanged(nameof(UseOilDensity));
                OnPropertyChanged(nameof(OilDensitySelectionVisible));
                OnPropertyChanged(nameof(OFVFSelectionVisible));
            }
        }

        public bool UseOilDensity => CalibrationData.UseOilDensity;

        public bool OilColumnVisible => CalibrationFluidType == CalibrationFluidType.Oil;

        public bool OilDensitySelectionVisible => OilColumnVisible && UseOilDensity;

        /// <summary>
        /// Together with OilDensitySelectionVisible, at most one of the two is true. Both are false
        /// when the fluid type is not Oil.
        /// </summary>
        public bool OFVFSelectionVisible => OilColumnVisible && !UseOilDensity;

        #endregion

        #region Commands

        public ICommand GenerateFluidTestData { get; }
        public ICommand DeleteSelectedTestDataCommand { get; }
        public ICommand PerformCalibrationCommand { get; }
        public ICommand ResetCalibrationFactorsCommand { get; }

        #endregion
        #endregion
        #region Add Section
        
        /// <summary>
        /// New-row factory for the grid. It creates a test point in the fluid's data source and
        /// links it to this calibration. It then builds the row's view model, all under a lock on
        /// the calibration in one transaction.
        /// </summary>
        private void InitializeTestData(ViewModelGridItem<CalibrationTestData> item)
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(CalibrationData);
                var testPoint = FacadeAccessor.Create<CalibrationTestData>(_fluid.DataSource);
                testPoint.SinglePointCalibration = CalibrationData;
                item.ViewModel = CreateCalibrationTestDataViewModel(testPoint);
                transaction.Commit();
            }
        }
        #endregion
        /// <summary>
        /// Rebuilds the grid from the domain object. It drops the collection's subscriptions before
        /// clearing so that the re-registration below does not stack a second handler.
        /// </summary>
        private void InitializeTestDataCollection()
        {
            UnregisterSubscriptions(_calibrationTestDataCollection);
            _calibrationTestDataCollection.Clear();

            foreach (var testPoint in CalibrationData.TestDataPoints)
            {
                var viewModel = CreateCalibrationTestDataViewModel(testPoint);
                var gridItem = new ViewModelGridItem<CalibrationTestData>(viewModel);
                _calibrationTestDataCollection.Add(gridItem);
            }

            // The handler is registered after the rows are added, so it reacts only to later
            // edits.
            RegisterSubscription(new CollectionChangedSubscription(_calibrationTestDataCollection, CalibrationTestData_CollectionChanged, false));

            OnPropertyChanged(nameof(CalibrationTestDataCollection));
        }

        /// <summary>
        /// Any change to a test point re-raises the temperature properties. Bindings then query
        /// GetPropertyError again.
        /// </summary>
        private void TestPointData_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            OnPropertyChanged(nameof(TestTemperature));
            OnPropertyChanged(nameof(ValidTemperatureRequired));
        }

        private void CalibrationTestData_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only removals delete domain data. Additions already created their point in
            // InitializeTestData, and a Reset raised by Clear during a rebuild is ignored, so
            // rebuilding never deletes points.
            if (e.Action != NotifyCollectionChangedAction.Remove)
            {
                return;
            }

            // The collection reports the removed grid items, which are no longer in it, so their
            // data objects are taken from the event itself.
            var itemsDeleted = e.OldItems.OfType<ViewModelGridItem<CalibrationTestData>>().ToList();

            // All removed rows are deleted in one transaction, with the calibration locked
            // alongside each point.
            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(CalibrationData);
                foreach (var testViewModel in itemsDeleted)
                {
                    transaction.Lock(testViewModel.Data);
                    FacadeAccessor.Delete(testViewModel.Data);
                }
                transaction.Commit();
            }

            OnPropertyChanged(nameof(CalibrationTestDataCollection));
        }

        public CalibrationTestDataViewModel CreateCalibrationTestDataViewModel(CalibrationTestData data)
        {
            // Each call registers a new change subscription for the given data object, so every
            // row's point notifies TestPointData_Changed.
            RegisterSubscription(new DomainObjectChangedSubscription(data, TestPointData_Changed, false));

            var viewModel = RegisterContent(new CalibrationTestDataViewModel(data));
            return viewModel;
        }

        private void RefreshTestDataViewModel()
        {
            // Rows whose view model is not a CalibrationTestDataViewModel yield null and are
            // skipped by the null-conditional call.
            foreach (var testDataViewModel in CalibrationTestDataCollection.Select(c => c.ViewModel as CalibrationTestDataViewModel))
            {
                testDataViewModel?.Refresh();
            }
        }
        private bool CanDeleteSelectedTestData(object parameter)
        {
            // The parameter is the selected-items list. The command is enabled only when that list
            // holds at least one test-data row.
            return parameter is IList list
                && list.OfType<ViewModelGridItem<CalibrationTestData>>().Any();
        }

        private void OnDeleteSelectedTestDataCommand(object parameter)
        {
            if (!CanDeleteSelectedTestData(parameter))
            {
                return;
            }

            var list = (IList)parameter;
            // The selection is copied first, so the loop does not iterate the parameter list while
            // rows leave the grid.
            var itemsToDelete = list.OfType<ViewModelGridItem<CalibrationTestData>>().ToList();

            // Removing the rows is enough: CalibrationTestData_CollectionChanged deletes their
            // test points.
            foreach (var testViewModel in itemsToDelete)
            {
                CalibrationTestDataCollection.Remove(testViewModel);
            }
        }

        private void OnGenerateFluidTestData(object obj)
        {
            var viewService = ServiceDirectory.GetService<IViewService>();
            // The user is asked only when valid test data already exists and a view service is
            // available. A false answer from Warn leaves everything unchanged. Without a view
            // service, generation proceeds without asking.
            if (CalibrationData.HasValidCalibrationTestData
                && viewService != null
                && !viewService.Warn(CoreStrings.GenerateExampleFluidTestData, CoreStrings.GenerateExampleFluidTestData_Text))
            {
                return;
            }

            var generatedTestData = _calibrationDataService.GetGeneratedTestData(_fluid, TestTemperature)
                                                           .ToList();
            // An empty result returns before deletion, so existing points survive.
            if (generatedTestData.Count == 0)
            {
                return;
            }

            // Old points are removed in their own transaction, committed before the new points are
            // created below.
            TransactionHelper.DeleteAll(CalibrationData.TestDataPoints);

            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(CalibrationData);
                foreach (var testPoint in generatedTestData)
                {
                    var pointData = FacadeAccessor.Create<CalibrationTestData>(CalibrationData.DataSource);
                    transaction.Lock(pointData);
                    pointData.Pressure = testPoint.Pressure;
                    pointData.GOR = testPoint.GOR;
                    // The generated OilFVF value is stored in the OFVF property.
                    pointData.OFVF = testPoint.OilFVF;
                    pointData.OilDensity = testPoint.OilDensity;
                    pointData.OilViscosity = testPoint.OilViscosity;
                    pointData.GasZFactor = testPoint.GasZFactor;
                    pointData.GasViscosity = testPoint.GasViscosity;
                    pointData.SinglePointCalibration = CalibrationData;
                }

                transaction.Commit();
            }

            // Points were created directly on the domain object rather than through the grid, so
            // the grid is rebuilt from TestDataPoints.
            InitializeTestDataCollection();
        }

        private void OnResetCalibrationFactors(object obj)
        {
            // IsValid is read after the reset to learn the outcome. An invalid result shows an
            // error dialog if a dialog service exists.
            TuningService.ResetTunedFactorData(_fluid);
            if (!TuningService.IsValid)
            {
                var dialog = ServiceDirectory.GetService<IDialogService>();
                dialog?.Error(CoreStrings.ResetCalibrationFactorButtonLabel,
                    CoreStrings.ResetCalibrationFactorButtonLabel + " failed", null);
            }
        }

        private bool CanPerformCalibration(object obj)
        {
            // Calibration is blocked by any fluid-level issue or any cached property error.
            // Otherwise it requires valid test data.
            if (
                hasBlackOilValidationErrors ||
                _propertyErrors.Any()
            ) return false;
            return DataSource.HasValidCalibrationTestData;
        }

        private void OnPerformCalibration(object obj)
        {
            // The flag is set on the UI thread before the task starts. PerformCalibration clears
            // it through the dispatcher on both the success and failure paths.
            PlotIsInitializing = true;
            RegisterTask(Task.Factory.StartNew(PerformCalibration));
        }

        private void PerformCalibration()
        {
            TuningService.UpdateTunedFactorData(_fluid);
            if (TuningService.IsValid)
            {
                // The tuning runs on a worker thread, so UI state is changed only through
                // BeginInvoke.
                BeginInvoke(() => { PlotIsInitializing = false; }, DispatcherPriority.ApplicationIdle);
            }
            else
            {
                BeginInvoke(() =>
                {
                    var dialog = ServiceDirectory.GetService<IDialogService>();
                    dialog?.Error(CoreStrings.PerformCalibrationButtonLabel,
                        CoreStrings.PerformCalibrationButtonLabel + " failed. " + System.Environment.NewLine + "Check Message center for details.", null);

                    PlotIsInitializing = false;
                }, DispatcherPriority.ApplicationIdle);
            }
        }

        /// <summary>
        /// Maps a property name to the validation message for issues owned by DataSource. It is
        /// replaced wholesale on each validation pass.
        /// </summary>
        private readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();

        public bool ValidTemperatureRequired => DataSource.ValidTemperatureRequired;

        protected override string GetPropertyError(string propertyName)
        {
            // A cached validation message takes precedence. The base class is consulted only when
            // none is cached.
            var error = ValidationPropertyError(propertyName);
            if (!string.IsNullOrEmpty(error))
            {
                if (propertyName == nameof(TestTemperature))
                {
                    if (ValidTemperatureRequired)
                    {
                        return error;
                    }

                    // For example, if TestTemperature is NaN and ValidTemperatureRequired is
                    // false, an empty string is returned and the temperature shows no error. When
                    // a valid temperature is required, the message is always shown.
                    if (TestTemperature.IsNaN())
                    {
                        return string.Empty;
                    }
                }

                return error;
            }

            return base.GetPropertyError(propertyName);
        }

        private string ValidationPropertyError(string propertyName)
        {
            // A missing key yields an empty string, which GetPropertyError treats as no validation
            // error.
            if (!_propertyErrors.ContainsKey(propertyName))
            {
                return string.Empty;
            }

            return _propertyErrors[propertyName];
        }

        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // Whether errors existed is captured before clearing. A pass that removes the last
            // error still re-raises the properties, so stale error displays go away.
            var hadError = _propertyErrors.Count > 0;

            _propertyErrors.Clear();
            Errors.Clear();

            // With no issue list, the caches are cleared but nothing is re-raised.
            // hasBlackOilValidationErrors and the warning flag keep their previous values.
            if (e.Issues == null) return;

            hasBlackOilValidationErrors = e.Issues.Any(i => i.RootItem.Equals(_fluid));

            var issues = e.Issues.Where(x => x.PropertyOwner == DataSource).ToList();

            // The warning covers issues owned by this calibration or by any CalibrationTestData
            // object, matched by exact type. Subclasses are not matched.
            var issuesWithCalibrationTestData = e.Issues.Where(x => x.PropertyOwner != null)
                                                        .Where(x => DataSource == x.PropertyOwner || x.PropertyOwner.GetType() == typeof(CalibrationTestData))
                                                        .ToList();

            CalibrationValidationWarningVisible = issuesWithCalibrationTestData.Any();
            OnPropertyChanged(nameof(CalibrationValidationWarningVisible));

            foreach (var warn in issues)
            {
                var propertyName = warn.Property;
                // When two issues name the same property, the later message overwrites the earlier
                // one.
                _propertyErrors[propertyName] = warn.Message;
            }

            if (hadError || _propertyErrors.Count > 0)
            {
                // Property notifications are raised at Background priority on the dispatcher,
                // after the cache is complete.
                BeginInvoke(TriggerValidationErrors, DispatcherPriority.Background);
            }
        }

        private void TriggerValidationErrors()
        {
            // Raising these two names makes bindings re-read them and call GetPropertyError with
            // the updated cache.
            var validationDependents = new List<string>
            {
                nameof(TestTemperature),
                nameof(ValidTemperatureRequired),
            };

            foreach (var dependent in validationDependents)
            {
                OnPropertyChanged(dependent);
            }
        }
    }
}
