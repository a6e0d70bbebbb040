/*
 * Mirrors a well calibration operation's test data into three tables of row view models: test
 * parameters, test data columns and calibration factors. The tables stay in step with the model
 * through change subscriptions on the well head, the operation, the outlet source, user black-oil
 * fluids, the completion models of active perforations and surface equipment. Most of these
 * handlers call Operation.Refresh, and the operation's refreshed subscription then rebuilds the
 * tables at idle dispatcher priority. A single test-column index keeps the two navigation panels
 * and the selected column in sync through UpdateNavigationAndSelection. Runs and publishing go
 * through a results manager that is created for each task execution and that gates CanRunTask and
 * publishing back to the model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    public class WellCalibrationOperationViewModel : SingleBranchTaskViewModel, ITestDataCommand, IRefreshActions
    {
        /// <summary>
        /// Number of test columns the test parameter table shows at once. NavigationPanelVisible
        /// and the window clamp in UpdateNavigationAndSelection both depend on it.
        /// </summary>
        public const int CountTestDataVisibleColumn = 3;
        /// <summary>
        /// The calibration factor table shows one test at a time, so its navigation index is the
        /// index of the test itself.
        /// </summary>
        public const int CountFactorDataVisibleColumn = 1;
        /// <summary>
        /// Upper bound on the number of tests. The add command is disabled once CountOfTestData
        /// reaches this value.
        /// </summary>
        private const int MaxNumTestData = 30;
        private TaskLogsViewModel _calibrationTaskLogViewModel;
        /// <summary>
        /// Results of the task execution currently shown. It is disposed each time it is replaced
        /// or cleared.
        /// </summary>
        private IWellCalibrationResultManager _resultsManager;
        private List<NamedItem> _allEquipments;
        private bool _calibrateChanged;
        /// <summary>
        /// Re-entrancy flag. It is true only while UpdateNavigationAndSelection runs, so navigation
        /// callbacks raised inside it return at once.
        /// </summary>
        private bool _isUpdatingNavigationAndSelection;
        /// <summary>
        /// Reads the base task back as the calibration operation. The constructor only accepts that
        /// type.
        /// </summary>
        private WellCalibrationOperation Operation => SingleBranchTask as WellCalibrationOperation;

        /// <summary>
        /// Completion model subscriptions for active perforations. They are disposed and rebuilt on
        /// each refresh, because the set of active perforations can change.
        /// </summary>
        private readonly List<ISubscription> _completionModelSubscriptions = new List<ISubscription>();
        /// <summary>
        /// Surface equipment subscriptions. Entries are only ever added here, and each publisher is
        /// subscribed at most once.
        /// </summary>
        private readonly List<ISubscription> _surfaceEquipmentSubscriptions = new List<ISubscription>();

        public ObservableCollection<TestDataViewModel> TestDataViewModels { get; } =
            new ObservableCollection<TestDataViewModel>();

        public ObservableCollection<TestParameterRowViewModel> TestParameterViewModels { get; } =
            new ObservableCollection<TestParameterRowViewModel>();

        public ObservableCollection<WellCalibrationParameterRowViewModel> CalibrationParameterViewModels { get; } =
            new ObservableCollection<WellCalibrationParameterRowViewModel>();

        public WellCalibrationOperationViewModel(WellCalibrationOperation operation) : base(operation)
        {
            // Adding is allowed below MaxNumTestData tests. Deleting is allowed only while more
            // than one test remains, so at least one test always exists.
            AddNewTestDataCommand = new RelayCommand(OnAddNewTestData, OnCanAddNewTestData);
            DeleteTestDataCommand = new RelayCommand(OnDeleteTestData, OnCanDeleteTestData);
            SelectColumnCommand = new RelayCommand(OnSelectTestData, OnCanSelectTestData);
            ResetBoundaryConditionCommand = new RelayCommand(OnResetBoundaryCondition);
            Initialize(operation);
        }

        private void Initialize(WellCalibrationOperation operation)
        {
            // Refreshes the operation first, so the branch, test data and applicable parameters
            // read below are current.
            operation.Refresh();

            // Order matters here. The branch terminator must be valid before the tables are built.
            // UpdateNavigationAndSelection needs the first parameter row and the navigation panel
            // that PopulateTableParameters creates, and it returns early without them.
            RefreshBranchStartAndEnd();
            SubscribeToCompletionModels();
            PopulateTableParameters();
            UpdateNavigationAndSelection(0, true);
            FlowCorrelationsViewModel = RegisterContent(new WellCalibrationFlowCorrelationsViewModel(Operation));
            // This subscription turns every later Operation.Refresh into a deferred rebuild of the
            // tables through OnOperationRefreshed.
            RegisterSubscription(new WellCalibrationOperationRefreshedSubscription(operation,OnOperationRefreshed));
            RegisterContent(validationService.QueueInActiveRootItemList(operation));
            // The state service is optional. Without it, fluid mode changes are not observed.
            var stateService = ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
                RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(
                    stateService,
                    StateService_StateChanged));

            RegisterSubscription(new DomainObjectChangedSubscription(Operation.WellHead, OnWellChanged));
            RegisterSubscription(new DomainObjectChangedSubscription(Operation, OnOperationChanged));
            if (Operation.WellHead.WellStreamOutlet != null)
            {
                RegisterSubscription(new DomainObjectChangedSubscription(Operation.WellHead.WellStreamOutlet,
                    OnSourceChanged));
            }

            // Only user-defined black-oil fluids are watched; built-in templates are skipped.
            // Fluids added after construction are not subscribed here.
            foreach (var bof in operation.Model.Fluids.OfType<BlackOilFluid>().Where(f => !f.IsBuiltinTemplate))
            {
                RegisterSubscription(new DomainObjectChangedSubscription(bof, OnFluidChanged));
            }

            var host = ServiceDirectory.GetService<IDomainObjectHost>();
            // These are plain event handlers, not registered subscriptions, so Dispose removes
            // them explicitly with the same host lookup.
            ConnectionAccessor.GetFacadeAccessor(host).Created += OnConnectionCreatedOrDeleted;
            ConnectionAccessor.GetFacadeAccessor(host).Deleted += OnConnectionCreatedOrDeleted;
        }

        /// <summary>
        /// Creating or deleting a connection can change which equipment lies on the branch, so the
        /// candidate list is rebuilt.
        /// </summary>
        private void OnConnectionCreatedOrDeleted(object Sender, DomainObjectEventGroup e)
        {
            UpdateAllEquipmentList();
        }

        /// <summary>
        /// Clears the cache so GetEndEquipments recomputes the candidates. The terminator falls
        /// back to the well head when it is unset or no longer among the candidates. Both
        /// properties are then raised so the selector rebinds.
        /// </summary>
        private void UpdateAllEquipmentList()
        {
            _endEquipments = null;
            GetEndEquipments();

            if (SelectedBranchTerminator == null)
            {
                SelectedBranchTerminator = Operation.WellHead;
            }
            else if (_endEquipments != null && !_endEquipments.Contains(SelectedBranchTerminator))
            {
                SelectedBranchTerminator = Operation.WellHead;
            }

            OnPropertyChanged(nameof(SelectedBranchTerminator));
            OnPropertyChanged(nameof(EndEquipments));
        }

        public string BranchTerminatorLabel => IsInjection ? CoreStrings.BranchStart : CoreStrings.BranchEnd;

        /// <summary>
        /// There is no backing field; the getter reads the operation. The setter writes inside a
        /// transaction, and a value that is not Equipment is stored as null.
        /// </summary>
        public NamedItem SelectedBranchTerminator
        {
            get => Operation.BranchTerminator;
            set
            {
                var branchEnd = value as Equipment;
                TransactionHelper.InsideTransaction(Operation, t => Operation.BranchTerminator = branchEnd);
            }
        }

        /// <summary>
        /// Only a change of WellType triggers a branch refresh, because that can switch the branch
        /// between producer and injector. Other well head changes are ignored.
        /// </summary>
        private void OnWellChanged(object Sender, DomainObjectChangeEventArgs e)
        {
            var supportedProperties = new[]
            {
                nameof(WellHead.WellType)
            };
            if (e.PropertyNames.Any(name => supportedProperties.Contains(name)))
                RefreshOperationAndBranch();
        }

        /// <summary>
        /// Activating or deactivating surface equipment can add it to or drop it from the branch,
        /// so only IsActive triggers a refresh.
        /// </summary>
        private void OnSurfaceEquipmentChanged(object Sender, DomainObjectChangeEventArgs e)
        {
            var supportedProperties = new[]
            {
                nameof(Equipment.IsActive)
            };
            if (e.PropertyNames.Any(name => supportedProperties.Contains(name)))
                RefreshOperationAndBranch();
        }

        /// <summary>
        /// Refreshes the operation, clears the cached end list so EndEquipments recomputes, and
        /// re-validates the terminator. The label is raised because injection wells show a branch
        /// start instead of a branch end.
        /// </summary>
        private void RefreshOperationAndBranch()
        {
            Operation.Refresh();
            _endEquipments = null;
            RefreshBranchStartAndEnd();
            OnPropertyChanged(nameof(BranchTerminatorLabel));
            OnPropertyChanged(nameof(EndEquipments));
        }

        /// <summary>
        /// Only terminator changes are acted on. They refresh the operation and the start/end
        /// label.
        /// </summary>
        private void OnOperationChanged(object Sender, DomainObjectChangeEventArgs e)
        {
            var supportedProperties = new[]
            {
                nameof(WellCalibrationOperation.BranchTerminator)
            };
            if (e.PropertyNames.Any(name => supportedProperties.Contains(name)))
            {
                Operation.Refresh();
                OnPropertyChanged(nameof(BranchTerminatorLabel));
            }
        }

        /// <summary>
        /// Only outlet source changes to ratio use, fluid overrides or the associated black-oil
        /// fluid refresh the operation.
        /// </summary>
        private void OnSourceChanged(object Sender, DomainObjectChangeEventArgs e)
        {
            var supportedProperties = new[]
            {
                nameof(Source.UseGasRatio), nameof(Source.UseWaterRatio),
                nameof(Source.UseFluidOverrides), nameof(Source.AssociatedBlackOilFluid)
            };
            if (e.PropertyNames.Any(name => supportedProperties.Contains(name)))
            {
                Operation.Refresh();
            }
        }

        /// <summary>
        /// The filter uses Source property names. A fluid notification refreshes the operation only
        /// if it reports one of those two names.
        /// </summary>
        private void OnFluidChanged(object Sender, DomainObjectChangeEventArgs e)
        {
            var supportedProperties = new[]
            {
                nameof(Source.UseGasRatio), nameof(Source.UseWaterRatio)
            };
            if (e.PropertyNames.Any(name => supportedProperties.Contains(name)))
            {
                Operation.Refresh();
            }
        }

        private void OnCompletionModelChanged(object Sender, DomainObjectChangeEventArgs e)
        {
            Operation.Refresh();
        }

        /// <summary>
        /// Table rebuilds are deferred to ApplicationIdle, so several refreshes in one burst run
        /// after the current work instead of inside a model change. Completion subscriptions are
        /// renewed first in case perforation activity changed.
        /// </summary>
        private void OnOperationRefreshed(object sender, EventArgs e)
        {
            BeginInvoke(() =>
            {
                SubscribeToCompletionModels();
                PopulateTableParameters();
            }, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Disposes the previous subscriptions before making new ones, so repeated refreshes do not
        /// stack handlers. Each active perforation is cast to FluidLink to reach its completion
        /// model.
        /// </summary>
        private void SubscribeToCompletionModels()
        {
            foreach (var subscription in _completionModelSubscriptions)
            {
                subscription?.Dispose();
            }
            _completionModelSubscriptions.Clear();

            foreach (var perforation in Operation.WellHead.Perforations.Where(p => p.IsActive))
            {
                _completionModelSubscriptions.Add(RegisterSubscription(
                    new DomainObjectChangedSubscription(((FluidLink)perforation).CompModel, OnCompletionModelChanged)));
            }
        }

        /// <summary>
        /// Handles only the fluid mode topic. It refreshes unless the model now uses local fluid
        /// mode.
        /// </summary>
        private void StateService_StateChanged(ActionEventArgs<string, object, object> e)
        {
            if (e.Key != "topic://FluidModeTypeChanged")
                return;

            if (Operation.Model.FluidType == FluidMode.Local)
                return;

            Operation.Refresh();
        }

        /// <summary>
        /// Deletes inside a transaction, then rebuilds the tables at idle priority. It selects
        /// index 0, forcing the window back to the first tests, and raises the counts.
        /// </summary>
        private void OnDeleteTestData(object parameter)
        {
            if (!(parameter is WellCalibrationTestData testData)) return;

            // The delete runs in its own transaction on the test data rather than on the
            // operation.
            TransactionHelper.InsideTransaction(testData,
                transaction => { FacadeAccessor.Delete(testData); });
            BeginInvoke(() =>
            {
                PopulateTableParameters();
                UpdateNavigationAndSelection(0, true);
                TestDataNeedsRefresh = true;
                OnPropertyChanged(nameof(TestDataNeedsRefresh));
                RefreshCountOfTest();
            }, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// The selection command is always enabled; type checks happen in the handler.
        /// </summary>
        private bool OnCanDeleteTestData(object obj) => CountOfTestData > 1;
        private bool OnCanSelectTestData(object obj) => true;
        private bool OnCanAddNewTestData(object obj) => CountOfTestData < MaxNumTestData;

        /// <summary>
        /// The operation creates the test itself. Afterwards the same deferred rebuild as deletion
        /// resets the view to the first test.
        /// </summary>
        private void OnAddNewTestData(object obj)
        {
            Operation.CreateTestData();
            BeginInvoke(() =>
            {
                PopulateTableParameters();
                UpdateNavigationAndSelection(0, true);
                TestDataNeedsRefresh = true;
                OnPropertyChanged(nameof(TestDataNeedsRefresh));
                RefreshCountOfTest();
            }, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Resets the test's boundary condition, then reselects its column through the select
        /// command. The selection, comments and factor panel then follow that test.
        /// </summary>
        private void OnResetBoundaryCondition(object parameter)
        {
            if (!(parameter is WellCalibrationTestData testData)) return;

            testData.ResetBoundaryCondition();
            SelectColumnCommand.Execute(testData);
        }

        public ICommand AddNewTestDataCommand { get; private set; }
        public ICommand DeleteTestDataCommand { get; }
        public ICommand SelectColumnCommand { get; }
        public ICommand ResetBoundaryConditionCommand { get; }
        public bool TestDataNeedsRefresh { get; set; }

        /// <summary>
        /// SortedTestData gives the order that every index in this class refers to.
        /// </summary>
        public int CountOfTestData => Operation.SortedTestData.Count;
        public int CountOfActiveTestData => Operation.SortedTestData.Count(t => t.IsActive);
        /// <summary>
        /// With three visible columns the panel appears from the fourth test on. For example, four
        /// tests give 4 &gt; 3, so it is true.
        /// </summary>
        public bool NavigationPanelVisible => CountOfTestData > CountTestDataVisibleColumn;
        public bool IsInjection => Operation.WellHead.IsInjection;

        public WellCalibrationFlowCorrelationsViewModel FlowCorrelationsViewModel { get; private set; }

        public NavigationPanelViewModel TestParameterNavigationPanelViewModel { get; private set; }

        public NavigationPanelViewModel CalibrationParameterNavigationPanelViewModel { get; private set; }

        /// <summary>
        /// Each read goes through GetEndEquipments, which recomputes only after _endEquipments has
        /// been cleared.
        /// </summary>
        public override List<NamedItem> EndEquipments => GetEndEquipments();

        public override ImageSource Image => ImageKey.TaskWellCalibration.ToImageSource();

        public bool IsBusy => false;

        public override string Title => CoreStrings.WellCalibrationTitle;


        /// <summary>
        /// Empty when no test column is selected.
        /// </summary>
        public string CommentsHeader => CurrentSelectedTestData != null
            ? $"{CurrentSelectedTestData.GetTestName()} {CoreStrings.WellCalibration_CommentInLable}"
            : string.Empty;

        /// <summary>
        /// Edits the selected test's comments in a transaction that locks that test. With no
        /// selection the value is dropped and the getter returns an empty string.
        /// </summary>
        public string SelectedTestComments
        {
            get => CurrentSelectedTestData != null ? CurrentSelectedTestData.Comments : string.Empty;
            set
            {
                if (CurrentSelectedTestData == null) return;
                using (var transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(CurrentSelectedTestData);
                    CurrentSelectedTestData.Comments = value;
                    transaction.Commit();
                }
            }
        }

        public CalibrationProcessType CalibrationProcessType
        {
            get => Operation.CalibrationProcessType;
            set
            {
                TransactionHelper.InsideTransaction(Operation, t => Operation.CalibrationProcessType = value);
            }
        }

        /// <summary>
        /// A fluid type change can change which parameters apply. The tables are therefore rebuilt
        /// after the transaction, and the property is raised explicitly.
        /// </summary>
        public CalibrationFluidType CalibrationFluidType
        {
            get => Operation.FluidType;
            set
            {
                TransactionHelper.InsideTransaction(Operation, t => Operation.FluidType = value);
                OnPropertyChanged(nameof(CalibrationFluidType));
                RefreshTables();
            }
        }

        /// <summary>
        /// Captures the selected test before rebuilding, because the rebuild recreates
        /// TestDataViewModels and their IsSelected flags. The test is then reselected by object,
        /// and the view is told the test data needs a refresh.
        /// </summary>
        public void RefreshTables()
        {
            BeginInvoke(() =>
            {
                var selectedTestData = CurrentSelectedTestData;
                PopulateTableParameters();
                OnPropertyChanged(nameof(TestParameterViewModels));
                OnPropertyChanged(nameof(CalibrationParameterViewModels));
                if (selectedTestData != null)
                {
                    OnSelectTestData(selectedTestData);
                }

                TestDataNeedsRefresh = true;
                OnPropertyChanged(nameof(TestDataNeedsRefresh));
            }, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// While a run is in progress or about to start, the calibration task log is the default
        /// view. Otherwise the base choice applies.
        /// </summary>
        protected override ViewModel DefaultResult
        {
            get
            {
                if (StaticContent.OfType<WellCalibrationTaskLogsViewModel>().Any() && (IsRunning || AboutToStartRun)) return StaticContent.OfType<WellCalibrationTaskLogsViewModel>().First();
                return base.DefaultResult;
            }
        }

        public override int? DefaultWidth => 1420;

        /// <summary>
        /// Disposes the results manager and detaches the connection handlers that Initialize
        /// attached with +=.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _resultsManager?.Dispose();
            _resultsManager = null;
            var host = ServiceDirectory.GetService<IDomainObjectHost>();
            ConnectionAccessor.GetFacadeAccessor(host).Created -= OnConnectionCreatedOrDeleted;
            ConnectionAccessor.GetFacadeAccessor(host).Deleted -= OnConnectionCreatedOrDeleted;
            base.Dispose(disposing);
        }

        /// <summary>
        /// A new run is refused while the results manager still reports that it is running.
        /// </summary>
        protected override bool CanRunTask()
        {
            if (_resultsManager != null && _resultsManager.IsRunning)
            {
                return false;
            }

            return base.CanRunTask();
        }

        /// <summary>
        /// Populating the task from the model is disabled, and its handler does nothing.
        /// </summary>
        public override bool IsPopulateFromModelAllowed => false;

        protected override void OnPopulateTaskFromModel()
        {
        }


        /// <summary>
        /// Publishing back needs result content, a live results manager and a publisher among the
        /// results that reports CanPublish.
        /// </summary>
        protected override bool CanUpdateBackFromTaskToModel()
        {
            if (ResultContent == null || _resultsManager == null || _resultsManager.IsDisposed) return false;
            var publisher = ResultContent.OfType<IWellCalibrationResultsPublisher>().FirstOrDefault();

            return publisher != null && publisher.CanPublish;
        }

        protected override void OnUpdateBackFromTaskToModel()
        {
            var publisher = ResultContent.OfType<IWellCalibrationResultsPublisher>().FirstOrDefault();
            publisher?.Publish();
        }

        /// <summary>
        /// Selects the first result view model that implements the results helper interface, if
        /// there is one.
        /// </summary>
        protected override void UpdateMissingViews()
        {
            if (ResultContent.OfType<IWellCalibrationResultsHelper>().FirstOrDefault() is ViewModel viewModel)
                SelectedContent = viewModel;
        }

        /// <summary>
        /// At the start-of-simulation message, when no manager exists yet, a manager is created for
        /// the cumulative result and the message is not forwarded. All other messages go to the
        /// base handler.
        /// </summary>
        protected override void OperationService_OperationProgress(object sender, OperationProgressEventArgs e)
        {
            if (e.Message.Equals(CoreResourceStrings.BeginningSim) && ExtraInfoForResultVewProvider == null)
            {
                ResetResultsManager(e.CumulativeResult);
            }
            else
            {
                base.OperationService_OperationProgress(sender, e);
            }
        }

        /// <summary>
        /// A stopped engine finishes at once. Otherwise a background task waits up to three seconds
        /// for results to load, and the base finish handling then runs on the dispatcher at idle
        /// priority.
        /// </summary>
        protected override void OperationService_OperationFinished(object sender, OperationStatusEventArgs e)
        {
            if (e.Status.Message == CoreResourceStrings.EngineStopped)
            {
                base.OperationService_OperationFinished(sender, e);
            }
            else
            {
                Task.Factory.StartNew(WaitThreeSecondsForResultsToLoad)
                    .ContinueWith(task => BeginInvoke(() => base.OperationService_OperationFinished(sender, e), DispatcherPriority.ApplicationIdle));
            }
        }

        /// <summary>
        /// Keeps the current manager only if it is live and belongs to the same execution Id.
        /// Otherwise it is replaced, or simply cleared when taskExecution is null.
        /// </summary>
        protected override void RefreshExtraInfoForResultViewProvider(TaskExecution taskExecution)
        {
            if (taskExecution == null || _resultsManager == null || _resultsManager.IsDisposed ||
                _resultsManager.TaskExecution == null)
            {
                ResetResultsManager(taskExecution);
                return;
            }

            if (_resultsManager.TaskExecution.Id != taskExecution.Id)
            {
                ResetResultsManager(taskExecution);
            }
        }

        /// <summary>
        /// The setter disposes the previous manager before storing the new one. A value of any
        /// other type leaves the field null.
        /// </summary>
        protected override object ExtraInfoForResultVewProvider
        {
            get => _resultsManager;
            set
            {
                _resultsManager?.Dispose();
                _resultsManager = value as IWellCalibrationResultManager;
            }
        }

        protected override TaskLogsViewModel TaskLogsViewModel
        {
            // Created and registered on first access, then reused.
            get { return _calibrationTaskLogViewModel ?? (_calibrationTaskLogViewModel = RegisterContent(new WellCalibrationTaskLogsViewModel())); }
        }

        /// <summary>
        /// Returns true without prompting, so existing export files are accepted.
        /// </summary>
        protected override bool ConfirmExistingExportFile(object param, string operationFile)
        {
            return true;
        }

        /// <summary>
        /// Deferred to idle: switches to the first tab, sets the process type from the issue, then
        /// selects the test column the issue points to, if any.
        /// </summary>
        public override void OnValidationIssueSelected(ValidationIssue issue)
        {
            BeginInvoke(() =>
            {
                SelectedTab = 0;
                SetSelectedProcessType(issue);
                SelectedTestData(issue);
            }, DispatcherPriority.ApplicationIdle);
        }


        public override string UpdateBackToModelContent => CoreStrings.WellCalibration_PublishCalibratedParameters;
        public override string UpdateBackToModelTooltip => CoreStrings.WellCalibration_PublishCalibratedParameters_ToolTips;

        /// <summary>
        /// With no terminator set, the operation's default branch end is written in an explicit
        /// transaction. Otherwise the terminator is reset to the default only if it is no longer
        /// supported. That lookup also subscribes to all surface equipment; the empty list in the
        /// first branch adds no subscriptions.
        /// </summary>
        private void RefreshBranchStartAndEnd()
        {
            if (Operation.BranchTerminator == null)
            {
                using (var transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(Operation);
                    Operation.BranchTerminator = Operation.GetBranchEnd();
                    transaction.Commit();
                }
                SubscribeToSurfaceEquipments(new List<NamedItem>());
            }
            else
            {
                var supportedBranchEquipments = GetSupportedBranchEquipments();
                if (!supportedBranchEquipments.Contains(Operation.BranchTerminator))
                {
                    TransactionHelper.InsideTransaction(Operation,
                        transaction => Operation.BranchTerminator = Operation.GetBranchEnd());
                }
            }
        }

        /// <summary>
        /// The operation returns both the supported candidates and all equipment. All of it is
        /// subscribed, so that activating equipment that is not yet supported still triggers a
        /// branch refresh.
        /// </summary>
        private List<NamedItem> GetSupportedBranchEquipments()
        {
            var (supportedItems, allEquipments) = Operation.GetSupportedBranchEquipments();
            _allEquipments = allEquipments;
            SubscribeToSurfaceEquipments(allEquipments);
            return supportedItems;
        }

        /// <summary>
        /// Builds the cached list on first use, and sets the well head as terminator if none
        /// exists. Each call updates the display end name of every well head in the list for this
        /// task.
        /// </summary>
        private List<NamedItem> GetEndEquipments()
        {
            WellHead well = Operation.WellHead;
            if (_endEquipments == null)
            {
                _endEquipments = GetSupportedBranchEquipments();
                if (Operation.BranchTerminator == null)
                {
                    TransactionHelper.InsideTransaction(Operation, transaction => Operation.BranchTerminator = well);
                }
            }

            foreach (var item in _endEquipments)
            {
                if (item is WellHead wellHead)
                {
                    wellHead.SetbranchSelectorDisplayEndName(SingleBranchTask);
                }
            }

            return _endEquipments;
        }

        /// <summary>
        /// Well heads are skipped; their changes come through OnWellChanged. Equipment that already
        /// has a subscription, matched by publisher, is skipped too, so repeated lookups do not add
        /// duplicates.
        /// </summary>
        private void SubscribeToSurfaceEquipments(IEnumerable<NamedItem> namedItems)
        {
            foreach (var namedItem in namedItems)
            {
                if (namedItem is WellHead) continue;
                if (_surfaceEquipmentSubscriptions.Any(subscription => subscription.Publisher.Equals(namedItem))) continue;
                _surfaceEquipmentSubscriptions.Add(
                    RegisterSubscription(new DomainObjectChangedSubscription(namedItem, OnSurfaceEquipmentChanged)));
            }
        }
        /// <summary>
        /// Test tables are built before factor tables. Both navigation panels take CountOfTestData
        /// at that moment.
        /// </summary>
        private void PopulateTableParameters()
        {
            PopulateTestParameters();
            PopulateParameterFactors();
        }

        /// <summary>
        /// Old row view models are unregistered before the collections are cleared. There is one
        /// row per applicable test parameter, holding that parameter's points across all tests in
        /// sorted order. For example, four tests that each have the parameter give the row four
        /// points.
        /// </summary>
        private void PopulateTestParameters()
        {
            UnregisterContentCollection(TestParameterViewModels);
            UnregisterContentCollection(TestDataViewModels);

            TestParameterViewModels.Clear();
            TestDataViewModels.Clear();

            var testDataList = Operation.SortedTestData;

            foreach (var parameter in Operation.ApplicableTestParameters())
            {
                var list = testDataList.SelectMany(data => data.TestDataPoints.Where(factor => factor.ParameterKey == parameter.ParameterKey)).ToList();
                var newTestParameterRowViewModel = RegisterContent(new TestParameterRowViewModel(list, parameter));
                TestParameterViewModels.Add(newTestParameterRowViewModel);
            }

            foreach (var testData in testDataList)
            {
                TestDataViewModels.Add(RegisterContent(new TestDataViewModel(testData, this, this)));
            }

            // The panel is replaced rather than updated, because its item count is a constructor
            // argument.
            UnregisterContent(TestParameterNavigationPanelViewModel);
            TestParameterNavigationPanelViewModel = RegisterContent(new NavigationPanelViewModel(
                CountOfTestData, CountTestDataVisibleColumn, SetTestVisibleItems));
            OnPropertyChanged(nameof(TestParameterNavigationPanelViewModel));

        }

        /// <summary>
        /// Same rebuild pattern for calibration factors. Each row gets the factors of one
        /// applicable parameter across all sorted tests, together with the operation and this view
        /// model.
        /// </summary>
        private void PopulateParameterFactors()
        {
            UnregisterContentCollection(CalibrationParameterViewModels);
            CalibrationParameterViewModels.Clear();

            foreach (var parameter in Operation.ApplicableCalibrationParameters())
            {
                var list = Operation.SortedTestData.SelectMany(data => data.ParameterFactors.Where(factor => factor.ParameterKey == parameter.ParameterKey)).ToList();
                var calibrationParameterRowViewModel = new WellCalibrationParameterRowViewModel(list, parameter, Operation, this);
                CalibrationParameterViewModels.Add(RegisterContent(calibrationParameterRowViewModel));
            }

            UnregisterContent(CalibrationParameterNavigationPanelViewModel);
            CalibrationParameterNavigationPanelViewModel = RegisterContent(new NavigationPanelViewModel(
                CountOfTestData, CountFactorDataVisibleColumn, SetCalibrationFactorVisibleItems));
            OnPropertyChanged(nameof(CalibrationParameterNavigationPanelViewModel));
        }

        /// <summary>
        /// Disposes and clears the current manager. A null execution leaves no manager, and
        /// otherwise the new one is stored through the property setter.
        /// </summary>
        private void ResetResultsManager(TaskExecution taskExecution)
        {
            _resultsManager?.Dispose();
            _resultsManager = null;
            if (taskExecution == null) return;

            ExtraInfoForResultVewProvider = new WellCalibrationResultManager(taskExecution);
        }


        /// <summary>
        /// Runs on a background task and spins in short bursts until loading stops or three seconds
        /// pass. For example, if loading ends after one second, the loop exits then; if it never
        /// ends, the loop exits at the deadline.
        /// </summary>
        private void WaitThreeSecondsForResultsToLoad()
        {
            var endloopTime = DateTime.Now + TimeSpan.FromSeconds(3);
            while (AreResultsLoading() && DateTime.Now < endloopTime)
            {
                Thread.SpinWait(50);
            }
        }

        /// <summary>
        /// A missing or disposed manager counts as not loading, so the wait ends immediately.
        /// </summary>
        private bool AreResultsLoading()
        {
            if (_resultsManager == null || _resultsManager.IsDisposed) return false;
            return _resultsManager.IsRunning;
        }

        /// <summary>
        /// update the count of test caused by add a new Test or delete a Test
        /// </summary>
        private void RefreshCountOfTest()
        {
            OnPropertyChanged(nameof(CountOfTestData));
            OnPropertyChanged(nameof(CountOfActiveTestData));
            OnPropertyChanged(nameof(NavigationPanelVisible));
        }

        /// <summary>
        /// The issue's ExtraInfo selects the process type. Any other value, or a null issue, falls
        /// back to Initialization.
        /// </summary>
        private void SetSelectedProcessType(ValidationIssue issue)
        {
            var extraInfo = issue?.ExtraInfo;
            if (extraInfo is CalibrationProcessType)
            {
                var type = (CalibrationProcessType)extraInfo;
                CalibrationProcessType = type;
            }
            else
            {
                CalibrationProcessType = CalibrationProcessType.Initialization;
            }
        }

        /// <summary>
        /// Only redirects to a test data item move the selection. Other targets are left alone.
        /// </summary>
        private void SelectedTestData(ValidationIssue issue)
        {
            if (issue?.RedirectTo == null) return;

            if (issue.RedirectTo is WellCalibrationTestData testData)
            {
                OnSelectTestData(testData);
            }
            /*
         * The other issues with WellCalibrationParameterProperty or WellCalibrationScalarItem are also applicable
         * to the whole column and works automatically when selecting the red column. So no redirect invoked.
         */
        }

        /// <summary>
        /// Central sync of the column window, selected column and factor table. Trace with five
        /// tests, window starting at 0, startIndex 4 and trigger false: last visible is 2 and 4
        /// &gt; 2, so the window must move. Since 5 &gt; 3 and 4 &gt; 5 − 3, the start is clamped
        /// to 2. The rows show tests 2 to 4, the panel goes to 2, test 4 is selected, and the
        /// factor rows show test 4.
        /// </summary>
        private void UpdateNavigationAndSelection(int startIndex, bool updateTriggerFromTestData)
        {
            if(_isUpdatingNavigationAndSelection) return;
            using (
                new DisposableToken(() => _isUpdatingNavigationAndSelection = true,
                    () => _isUpdatingNavigationAndSelection = false))
            {
                // A negative index exits here. Disposing the token still clears the flag.
                if (startIndex < 0)
                    return;

                // get the first set of visible test parameter rows
                var firstTestParameterRowViewModel = FirstTestParameterRowViewModel;
                if (firstTestParameterRowViewModel == null) return;

                // get the potentially visible test data indices
                var indexOfFirstCalibrationRowVisible = firstTestParameterRowViewModel.IndexOfFirstVisibleViewModel;
                var indexOfLastCalibrationRowVisible =
                    firstTestParameterRowViewModel.IndexOfFirstVisibleViewModel + CountTestDataVisibleColumn - 1;

                var newStartIndex = startIndex;

                var startIndexVisibilityChanged = (startIndex < indexOfFirstCalibrationRowVisible ||
                                                   startIndex > indexOfLastCalibrationRowVisible);

                // When not forced and the index is already inside the window, the window stays
                // where it is.
                var updateTestDataOverRide = updateTriggerFromTestData || startIndexVisibilityChanged;

                if (updateTestDataOverRide)
                {
                    // With three or fewer tests the window always starts at 0. Otherwise its start
                    // is capped so the last window is full.
                    if (CountOfTestData <= CountTestDataVisibleColumn)
                    {
                        newStartIndex = 0;
                    }
                    else if (newStartIndex > CountOfTestData - CountTestDataVisibleColumn)
                    {
                        newStartIndex = CountOfTestData - CountTestDataVisibleColumn;
                    }

                    firstTestParameterRowViewModel.SetTestVisibleItems(newStartIndex);
                }
                else
                {
                    newStartIndex = indexOfFirstCalibrationRowVisible;
                }

                // The panel follows the window start, while the selection and factor rows use
                // startIndex itself.
                TestParameterNavigationPanelViewModel.SetCurrentIndex(newStartIndex);

                SelectTestDataColumn(startIndex);

                foreach (var item in CalibrationParameterViewModels)
                {
                    item.SetCalibrationFactorVisibleItems(startIndex);
                }


                // The factor panel index is set only for test-side triggers. When the change came
                // from the factor panel, its index is left as it is.
                if (updateTriggerFromTestData)
                {
                    CalibrationParameterNavigationPanelViewModel.CurrentIndex = startIndex;
                }
            }
        }

        /// <summary>
        /// Out-of-range indices are ignored, which also covers an empty test list.
        /// </summary>
        private void SelectTestDataColumn(int startIndex)
        {
            if (startIndex < 0 || startIndex >= CountOfTestData)
            {
                return;
            }
            var testData = Operation.SortedTestData[startIndex];
            SelectTestDataColumn(testData);
        }

        /// <summary>
        /// Matches by Id, so at most one column is marked selected and the others are cleared.
        /// </summary>
        private void SelectTestDataColumn(WellCalibrationTestData testData)
        {
            foreach (var testDataViewModel in TestDataViewModels)
            {
                var isSelected = testDataViewModel.TestData.Id == testData.Id;
                testDataViewModel.IsSelected = isSelected;
            }
        }


        /// <summary>
        /// Callback from the test parameter panel. It forces the window to the given start after a
        /// range check.
        /// </summary>
        private void SetTestVisibleItems(int startIndex)
        {
            if (startIndex < 0 || startIndex >= CountOfTestData)
            {
                return;
            }
            UpdateNavigationAndSelection(startIndex, true);
        }

        /// <summary>
        /// Callback from the factor panel. It moves the test window only if the index falls outside
        /// it, then refreshes the comments binding for the newly selected test.
        /// </summary>
        private void SetCalibrationFactorVisibleItems(int startIndex)
        {
            if (startIndex < 0 || startIndex >= CountOfTestData)
            {
                return;
            }
            UpdateNavigationAndSelection(startIndex, false);
            OnPropertyChanged(nameof(CommentsHeader));
            OnPropertyChanged(nameof(SelectedTestComments));
        }

        /// <summary>
        /// Selects the column directly by object. It then moves the factor panel to the test's
        /// position; IndexOf gives −1 if the test is not in the sorted list.
        /// </summary>
        private void OnSelectTestData(object obj)
        {
            if (!(obj is WellCalibrationTestData testData)) return;

            SelectTestDataColumn(testData);

            var testDataList = Operation.SortedTestData.ToList();
            var startIndex = testDataList.IndexOf(testData);

            CalibrationParameterNavigationPanelViewModel.CurrentIndex = startIndex;
            OnPropertyChanged(nameof(CountOfActiveTestData));
            OnPropertyChanged(nameof(CommentsHeader));
            OnPropertyChanged(nameof(SelectedTestComments));
        }

        private TestParameterRowViewModel FirstTestParameterRowViewModel =>
            TestParameterViewModels.FirstOrDefault();

        /// <summary>
        /// The test of the first column marked selected, or null when there are no columns or none
        /// is selected.
        /// </summary>
        private WellCalibrationTestData CurrentSelectedTestData
        {
            get
            {
                if (TestDataViewModels.Count == 0)
                    return null;

                var selectedTestDataViewModel = TestDataViewModels.FirstOrDefault(t => t.IsSelected);
                return selectedTestDataViewModel?.TestData;
            }
        }

        /// <summary>
        /// Raises a change notification on every set, even when the value is unchanged.
        /// </summary>
        public bool CalibrateChanged
        {
            get => _calibrateChanged;
            set
            {
                _calibrateChanged = value;
                OnPropertyChanged(nameof(CalibrateChanged));
            }
        }

    }
}
