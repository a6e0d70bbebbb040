/*
 * Backs the view of one simulation task, an Operation, as an abstract base for concrete task view
 * models. It turns commands into calls on the operation service found for the operation's runtime
 * type, drives a shared progress entry, and rebuilds the result tabs whenever a new TaskExecution
 * arrives. The constructor wires everything up: it looks up services, builds the task context,
 * subscribes to context deletion and workspace changes, and picks a validation path. Single-branch
 * operations take one path and network operations the other. Both paths end by writing the
 * _validationPassed flag, and CanRunTask reads that flag, so validation events decide whether Run
 * and Restart are enabled. A run goes through RunTask and the progress and finished handlers.
 * OperationService_OperationFinished sets LastResult, which refreshes ResultContent, which in turn
 * picks SelectedContent.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.UI.Ribbon;
using VelrorenPIF = Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Simulation
{
    public abstract class TaskViewModel : DomainObjectPropertyBagViewModel<Operation>
    {
        /// <summary>
        /// Validation state per model item on the branch: the items from producer to terminator
        /// plus the operation itself. Each value is null until a validation completes, then true or
        /// false from CheckItemStatusWithIssues. OnValidationValidated reads the values with
        /// GetValueOrDefault, so an item that has not been checked yet counts as failing.
        /// </summary>
        private ConcurrentDictionary<ModelItem, bool?> _branchItemValidationStatus = new ConcurrentDictionary<ModelItem, bool?>();
        /// <summary>
        /// Validation state per fluid used by the branch items. The keys are rebuilt from the item
        /// dictionary on every single-branch validation, and the values are filled by
        /// UpdateBranchFluidsValidationStatus.
        /// </summary>
        private ConcurrentDictionary<Fluid, bool?> _branchFluidValidationStatus = new ConcurrentDictionary<Fluid, bool?>();

        /// <summary>
        /// Durable id of the task's context, matched against deleted objects in ContextDeleted. It
        /// keeps its default value when the task or its context is null.
        /// </summary>
        private readonly DurableId _contextDroid;
        private readonly TaskContext _taskContext;
        /// <summary>
        /// Network when the operation implements INetworkOperation, otherwise Maps.
        /// CanBroadcastCaseFinishedEvent reads it to suppress CaseFinished for network runs.
        /// </summary>
        private readonly ModelType _operationType;
        /// <summary>
        /// Used both to build result tabs in RefreshResultsContent and to add late tabs in
        /// UpdateMissingViews.
        /// </summary>
        protected readonly IResultViewProviderService _resultsViewProviderService;
        private readonly ISettingsService _settingsService;
        private readonly IViewService _viewService;
        private readonly IArchiveService _archiveService;

        /// <summary>
        /// Backing field for the TaskLogsViewModel property, which creates it lazily.
        /// </summary>
        private TaskLogsViewModel _taskLogsViewModel;

        private TaskExecution _lastResult;

        /// <summary>
        /// Created on first read of Progress. OperationService_OperationFinished disposes it and
        /// resets it to null, so each run after that gets a fresh entry.
        /// </summary>
        private ProgressEntry _progress;
        /// <summary>
        /// Run gate read by CanRunTask. It is false at construction, so Run stays disabled until
        /// the first validation completes. Only the validation handlers write it, and
        /// ValidationService_ValidationStarted sets it back to false while a network validation is
        /// in progress.
        /// </summary>
        private bool _validationPassed;

        protected IEnumerable<ViewModel> _resultContent;
        private ViewModel _selectedContent;
        /// <summary>
        /// Counts the calls of RunTask(bool, string). DefaultResult returns null while it is zero,
        /// so before the first run the selection falls back to the first static tab.
        /// </summary>
        private int _runCount = 0;
        /// <summary>
        /// Written only by InitLogConsole from the ShowEngineConsole setting. It decides whether
        /// StaticContent includes the logs tab.
        /// </summary>
        private bool _showLogs = false;
        private int _selectedTab;
        private bool _scrollToTop;
        private bool _scrollToLeft;
        private string _activeTabHeader = string.Empty;
        /// <summary>
        /// Export is offered only when the operation's exact runtime type is in this set. HashSet
        /// lookup uses GetType, so a subclass of a listed type is not covered unless it is listed
        /// itself.
        /// </summary>
        private readonly HashSet<Type> _supportingExportOperations = new HashSet<Type>()
        {
            typeof(NetworkSimOperation),
            typeof(PressureTempProfileOperation),
            typeof(NodalAnalysisOperation),
            typeof(SystemAnalysisOperation),
            typeof(VFPTablesOperation),
            typeof(DataMatchingOperation),
            typeof(DataComparisonOperation),
            typeof(WellCurvesOperation),
            typeof(WellOptimizerOperation),
            typeof(GLDiagnosticsOperation),
            typeof(SystemPerformanceOperation),
            typeof(WellCalibrationOperation)
        };

        double _currentProgressValue;
        /// <summary>
        /// Upper bound for the bound progress range. It defaults to 100, matching the Maximum set
        /// on the progress entry.
        /// </summary>
        double _endProgressValue = 100;
        double _startProgressValue;
        string progressTextInfo;

        /// <summary>
        /// Occurs when a case of the task has finished.
        /// </summary>
        public event EventHandler CaseFinished = (sender, args) => { };

        /// <summary>
        /// Initializes a new instance of the TaskViewModel class.
        /// </summary>
        protected TaskViewModel(Operation task)
            : this(task, ServiceDirectory.GetService<ISettingsService>(), ServiceDirectory.GetService<IResultViewProviderService>(), ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IArchiveService>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the TaskViewModel class.
        /// </summary>
        private TaskViewModel(Operation task, ISettingsService settingsService, IResultViewProviderService resultsViewProviderService, IViewService viewService, IArchiveService archiveService)
            : base(task)
        {
            // All four services are required. The protected constructor resolves them from
            // ServiceDirectory, so a missing service registration fails here with
            // ArgumentNullException before any subscription is made.
            if (settingsService == null) throw new ArgumentNullException("settingsService");
            if (resultsViewProviderService == null) throw new ArgumentNullException("resultsViewProviderService");
            if (viewService == null) throw new ArgumentNullException("viewService");
            if (archiveService == null) throw new ArgumentNullException("archiveService");

            _settingsService = settingsService;
            _resultsViewProviderService = resultsViewProviderService;
            _viewService = viewService;
            _archiveService = archiveService;
            // Computed before the null check on task; the is test yields false for a null task.
            bool isNetworkTask = task is INetworkOperation;

            if (task != null)
            {
                // Stays -1 when the task has no context. That value is passed on to
                // CreateTaskContext.
                int contextId = -1;

                if (task.Context != null)
                {
                    // The context must be an OdtDomainObjectBase, otherwise the cast throws
                    // InvalidCastException.
                    _contextDroid = ((OdtDomainObjectBase)task.Context).DurableId;
                    contextId = task.Context.Id;
                }

                _operationType = isNetworkTask ? ModelType.Network : ModelType.Maps;
                // CreateTaskContext is virtual and is called from this base constructor, so an
                // override runs before the derived constructor body. An override must therefore
                // not depend on fields set there.
                _taskContext = CreateTaskContext(contextId);

                // ContextDeleted subscription
                if (task.Context != null)
                {
                    // When the context is deleted, ContextDeleted disposes this view model, so a
                    // task view cannot outlive its context.
                    RegisterSubscription(new AccessorDeletedSubscription((AbstractOdtFacadeAccessor)((IDomainObject)task.Context).FacadeAccessor, ContextDeleted));
                }

                // Assigning through the property setter also runs RefreshResultsContent. That
                // means a task that already has a stored result opens with its result tabs built.
                LastResult = ResultsUtils.GetCurrentStudyLatestResult(task);
            }

            SetupCommands();

            // Every warning flag is still false at this point, so all three warning columns start
            // sized to content.
            SetWarningGridColumnWidth();

            // Any workspace change that lists OpenStudy among its properties disposes this view
            // model; see Workspace_ChangedEvent.
            RegisterSubscription(new DomainObjectChangedSubscription(ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot, this.Workspace_ChangedEvent));

            // for bugfix #24736
            if (task is SingleBranchOperation)
            {
                // The item dictionary is filled before subscribing, so the first completed
                // validation already has keys to evaluate. Without it, the All checks in
                // OnValidationValidated would run over an empty set and pass.
                RebuildBranchItemValidationStatusDictionary();
                RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompletedSingleBranch));
            }
            else if (isNetworkTask)
            {
                // Network tasks reset the gate when validation starts and evaluate the issues when
                // it completes, so Run stays disabled while a validation is pending.
                RegisterSubscription(new ValidationStartedSubscription(validationService, ValidationService_ValidationStarted));
                RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompletedNetwork));
                RegisterContent<IDisposable>(validationService.QueueInActiveRootItemList(task));
            }
            
            // Deferred to ApplicationIdle so the scroll reset happens after the view has loaded
            // and laid out.
            BeginInvoke(() => ScrollToTop = true, DispatcherPriority.ApplicationIdle);
        }

        public RelayCommand RunCmd { get; private set; }
        
        public ICommand StopCmd { get; private set; }
        
        public ICommand RestartCmd { get; private set; }

        public ICommand ExportCmd { get; private set; }

        public ICommand ExportIFXCmd { get; private set; }

        public ICommand PopulateFromModelCmd { get; private set; }

        public ICommand UpdateBackToModelCmd { get; private set; }

        public ICommand GenerateReportCmd { get; private set; }

        public ICommand OpenSimulationFolderCommand { get; private set; }

        private TaskProgressTypes progressBarControlTypes;

        #region Progress Support Properties

        public event EventHandler<CommandEventArgs> OnRunRequest;

        public event EventHandler<CommandEventArgs> OnRestartRequest;

        public abstract override ImageSource Image { get; }

        public TaskProgressTypes ProgressBarControlTypes
        {
            get { return progressBarControlTypes; }
            protected set
            {
                progressBarControlTypes = value; 
                OnPropertyChanged(() => ProgressBarControlTypes);
            }
        }

        private bool isRunning;
        /// <summary>
        /// Changing to false also resets the progress text to the waiting message and the progress
        /// value to 0. Setting the same value again returns early and raises nothing.
        /// </summary>
        public bool IsRunning
        {
            get { return isRunning; }
            set
            {
                if (isRunning == value) return;

                isRunning = value;
                if (value == false)
                {
                    ProgressStartText = global::Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.WaitingForEngineProgressMessage;
                    CurrentProgressValue = 0.0;
                }
                OnPropertyChanged(() => IsRunning);
            }
        }

        /// <summary>
        /// True only while InitLogConsole evaluates DefaultResult, so derived overrides of
        /// DefaultResult or StaticContent can tell that a run is about to start.
        /// </summary>
        public bool AboutToStartRun { get; set; }

        public double CurrentProgressValue
        {
            get { return _currentProgressValue; }
            set
            {
                _currentProgressValue = value;

                OnPropertyChanged(() => CurrentProgressValue);
            }
        }

        public string ProgressTextInfo
        {
            get { return progressTextInfo; }
            set
            {
                progressTextInfo = value;
                OnPropertyChanged(() => ProgressTextInfo);
            }
        }

        public string ProgressStartText
        {
            get { return progressStartText; }
            set
            {
                progressStartText = value;
                OnPropertyChanged(() => ProgressStartText);
            }
        }

        /// <summary>
        /// Initial text shown before any engine progress arrives. IsRunning restores this same text
        /// when a run ends.
        /// </summary>
        private string progressStartText = CoreStrings.WaitingForEngineProgressMessage;

        public double EndProgressValue
        {
            get { return _endProgressValue; }
            set
            {
                _endProgressValue = value;

                OnPropertyChanged(() => EndProgressValue);
            }
        }

        public double StartProgressValue
        {
            get { return _startProgressValue; }
            set
            {
                _startProgressValue = value;

                OnPropertyChanged(() => StartProgressValue);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this task is stopping.
        /// Use this flag to tilt the UI to stopping mode
        /// </summary>
        public bool IsStopping { get; set; }

        
        public bool MultiPointWarningVisible { get; set; }
        
        public bool TpaWarningVisible { get; set; }
        
        public bool VpcWarningVisible { get; set; }

        
        /// <summary>
        /// Gets or sets the first (blue) column width of the left warning grid
        /// </summary>
        public GridLength FirstColumnWidth { get; set; }
        
        /// <summary>
        /// Gets or sets the 2nd column (orange) column width of the left warning grid
        /// </summary>
        public GridLength SecondColumnWidth { get; set; }
        
        /// <summary>
        /// Gets or sets the 3rd column width of the left warning grid
        /// </summary>
        public GridLength ThirdColumnWidth { get; set; }

        /// <summary>
        /// Gets the value view model factory.
        /// </summary>
        public Func<DoubleValue, DomainObjectPropertyBagViewModel<DoubleValue>> ValueViewModelFactory
        {
            get
            {
                // Each call of the returned function creates a new DoubleValueViewModel and
                // registers it as content of this view model. Each read of the property also
                // returns a new delegate.
                return doubleValue => this.RegisterContent<DoubleValueViewModel>(new DoubleValueViewModel(doubleValue));
            }
        }
        #endregion Progress Support Properties

        /// <summary>
        /// Sets the grid column widths based on the status of the three warnings
        /// </summary>
        protected void SetWarningGridColumnWidth(string propertyChangedName = null)
        {
            // When a property name is given, that change is announced before the widths are
            // recomputed. A visible warning gets one star and a hidden one sizes to content.
            // Example: TPA and VPC visible, multi-point and gas-lift hidden gives columns one
            // star, Auto, one star, so the two visible columns split the width evenly.
            if (!string.IsNullOrEmpty(propertyChangedName))
            {
                OnPropertyChanged(propertyChangedName);
            }

            this.FirstColumnWidth = this.TpaWarningVisible ? new GridLength(1.0, GridUnitType.Star) :
                new GridLength(0.0, GridUnitType.Auto);
            this.SecondColumnWidth =
                (this.MultiPointWarningVisible || this.GasLiftValveWarningVisible) ?
                new GridLength(1.0, GridUnitType.Star) : new GridLength(0.0, GridUnitType.Auto);
            this.ThirdColumnWidth = this.VpcWarningVisible ? new GridLength(1.0, GridUnitType.Star) :
               new GridLength(0.0, GridUnitType.Auto);

            OnPropertyChanged(() => this.FirstColumnWidth);
            OnPropertyChanged(() => this.SecondColumnWidth);
            OnPropertyChanged(() => this.ThirdColumnWidth);
        }

        /// <summary>
        /// Gets the name of the case.
        /// </summary>
        public string TaskTitle
        {
            get
            {
                // Fallback order: the operation's own name, then the view model Title, then the
                // localized unnamed text. Whitespace-only names count as missing.
                if (!String.IsNullOrWhiteSpace(DataSource.Name))
                {
                    return DataSource.Name;
                }

                if (!String.IsNullOrWhiteSpace(Title))
                {
                    return Title;
                }

                return CoreStrings.Unnamed;
            }
        }

        /// <summary>
        /// Gets or sets the last result.
        /// </summary>
        public TaskExecution LastResult
        {
            get
            {
                return _lastResult;
            }

            protected set
            {
                // The setter does nothing when the same result is assigned again, and it does not
                // rebuild the tabs. For that reason OperationService_OperationFinished calls
                // UpdateMissingViews itself when the finished result equals the current one.
                if (_lastResult != value)
                {
                    _lastResult = value;
                    OnPropertyChanged(() => LastResult);

                    this.RefreshResultsContent(_lastResult);
                }
            }
        }

        protected virtual TaskLogsViewModel TaskLogsViewModel
        {
            get
            {
                // Created and registered on first access, so callers such as InitLogConsole and
                // SelectLastLineInConsole never see null from this base getter.
                return _taskLogsViewModel ??
                    (_taskLogsViewModel = RegisterContent<TaskLogsViewModel>(new TaskLogsViewModel()));
            }
        }

        public virtual IEnumerable<ViewModel> StaticContent
        {
            get
            {
                // Returns a new array on each read. The logs tab appears only after InitLogConsole
                // has turned _showLogs on, and it is announced through
                // OnPropertyChanged(StaticContent).
                if (!_showLogs)
                {
                    return new ViewModel[]
                    {
                        this
                    };
                }

                return new ViewModel[]
                {
                    this,
                    this.TaskLogsViewModel
                };
            }
        }

        public virtual string ActiveTabHeader
        {
            get
            {
                return _activeTabHeader;
            }

            set
            {
                _activeTabHeader = value;
                OnPropertyChanged(() => ActiveTabHeader);
            }
        }

        public IEnumerable<ViewModel> ResultContent
        {
            get
            {
                return _resultContent;
            }

            protected set
            {
                // Compared by reference, so a different collection with the same items still
                // counts as a change. After a change, the selection jumps to DefaultResult, or to
                // the first static tab (this view model) when DefaultResult is null, for example
                // before the first run.
                if (!object.ReferenceEquals(_resultContent, value))
                {
                    _resultContent = value;
                    OnPropertyChanged(() => ResultContent);

                    ViewModel defaultResult = DefaultResult ?? this.StaticContent.FirstOrDefault();
                    if (defaultResult != null)
                    {
                        SelectedContent = defaultResult;
                    }
                }
            }
        }

        public ViewModel SelectedContent
        {
            get
            {
                return _selectedContent;
            }

            set
            {
                // The command-availability properties depend on the selected tab, so they are
                // announced with it. Moving the log selection to the end is queued at Background
                // priority so that the newly selected view is in place first.
                if (!object.ReferenceEquals(_selectedContent, value))
                {
                    _selectedContent = value;
                    OnPropertyChanged(() => SelectedContent);
                    OnPropertyChanged(() => IsUpdateBackToModelAllowed);
                    OnPropertyChanged(() => IsPopulateFromModelAllowed);
                    OnPropertyChanged(() => IsGenerateReportAllowed);
                    OnPropertyChanged(() => PopulateFromModelContent);
                    OnPropertyChanged(() => PopulateFromModelTooltip);
                    OnPropertyChanged(() => IsOpenSimulationFolderAllowed);
                    this.BeginInvoke(SelectLastLineInConsole, DispatcherPriority.Background);
                }
            }
        }

        public void SelectLastLineInConsole()
        {
            // May be called from any thread. Off the UI thread it re-posts itself to the
            // dispatcher, and on the UI thread it selects the last log entry.
            if (ViewModel.CurrentDispatcher != null && !ViewModel.CurrentDispatcher.CheckAccess())
            {
                ViewModel.CurrentDispatcher.BeginInvoke(new Action(SelectLastLineInConsole));
            }
            else
            {
                if (TaskLogsViewModel != null)
                {
                    TaskLogsViewModel.SelectLastItem();
                }
            }
        }

        public virtual bool IsRunCmdValid
        {
            // Reads CanRunTask without the IsRunning check; InternalCanRunTask adds that check for
            // the command.
            get { return CanRunTask(); }
        }

        public virtual bool IsUpdateBackToModelAllowed
        {
            get { return true; }
        }

        public virtual bool IsPopulateFromModelAllowed
        {
            get { return true; }
        }

        public virtual bool IsGenerateReportAllowed
        {
            get { return false; }
        }

        public virtual bool IsOpenSimulationFolderAllowed
        {
            get
            {
                // True only when a result exists, result tabs were built, and the selected tab's
                // title is one of the two file-result headers. Titles are compared as localized
                // strings.
                return LastResult != null
                    && ResultContent != null
                    && SelectedContent != null
                    && (SelectedContent.TabTitle == CoreStrings.Header_TaskSummaryFileResults || SelectedContent.TabTitle == CoreStrings.Header_TaskOutputFileResults);
            }
        }

        public virtual bool IsRestartAllowed
        {
            get
            {
                // Single-branch operations never offer restart; every other non-null operation
                // does unless an override says otherwise.
                return DataSource != null && !(DataSource is SingleBranchOperation);
            }
        }

        public virtual bool GasLiftValveWarningVisible
        {
            get { return false; }
        }

        public virtual bool IsExportAllowed
        {
            get
            {
                // All three conditions must hold: an operation is present, the EnableKeywordExport
                // setting is on (false when unset), and the operation's exact type is in
                // _supportingExportOperations.
                var isSelectionSupporting = DataSource != null
                       && _settingsService.GetValueOrDefault<bool>("EnableKeywordExport", false)
                       && _supportingExportOperations.Contains(DataSource.GetType());
                       
                return isSelectionSupporting;
            }
        }

        public virtual bool IsExportIFXAllowed
        {
            get { return false; }
        }

        public ProgressEntry Progress
        {
            get
            {
                // Created lazily through IStateService, keyed by TaskTitle, and returns null when
                // no state service is registered. That is why every caller checks for null.
                // Cancelling from the progress UI calls StopTask. The entry starts indeterminate
                // with a 0 to 100 range.
                if (_progress == null)
                {
                    var stateService = ServiceDirectory.GetService<IStateService>();
                    if (stateService != null)
                    {
                        _progress = RegisterContent(stateService.GetOrCreateAsynchronousProgress(TaskTitle) as ProgressEntry);
                        _progress.CancelAction = StopTask;
                        _progress.IsIndeterminate = true;
                        _progress.Description = this.Title;
                        _progress.Minimum = 0;
                        _progress.Maximum = 100;
                    }
                }

                return _progress;
            }
        }

        public virtual string UpdateBackToModelContent { get { return CoreStrings.UpdateBackToModel_Label; } }

        public virtual string UpdateBackToModelTooltip { get { return CoreStrings.UpdateBackToModel_Tooltip; } }

        public virtual IEnumerable<KeyValuePair<string, string>> UpdateBackToModelFancyTooltip
        {
            get { return Enumerable.Empty<KeyValuePair<string, string>>(); }
        }

        public virtual string PopulateFromModelContent { get { return CoreStrings.PopulateFromModel_Label; } }

        public virtual string PopulateFromModelTooltip { get { return CoreStrings.PopulateFromModel_Tootip; } }

        public virtual string GenerateReportContent { get { return CoreStrings.GenerateReport_Label; } }

        public virtual string GenerateReportTooltip { get { return CoreStrings.GenerateReport_Tooltip; } }

        public virtual string OpenSimulationFolderContent { get { return CoreStrings.ResultsManager_OpenTempFolder; } }

        public virtual string OpenSimulationFolderTooltip { get { return CoreStrings.TaskView_OpenTempFolder_Tooltip; } }

        /// <summary>
        /// A tab change alters which commands apply, so the availability properties are announced
        /// again. The scroll reset is deferred to ApplicationIdle so the new tab's content exists
        /// before it is scrolled.
        /// </summary>
        public virtual int SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                if (_selectedTab != value)
                {
                    _selectedTab = value;
                    OnPropertyChanged(() => SelectedTab);
                    OnPropertyChanged(() => IsUpdateBackToModelAllowed);
                    OnPropertyChanged(() => IsPopulateFromModelAllowed);
                    OnPropertyChanged(() => IsGenerateReportAllowed);
                    OnPropertyChanged(() => IsOpenSimulationFolderAllowed);

                    // When the tab changes, we should reset the scrollviewer
                    BeginInvoke(() =>
                        {
                            ScrollToTop = true;
                            ScrollToLeft = true;
                        }, DispatcherPriority.ApplicationIdle);
                }
            }
        }

        public bool ScrollToTop
        {
            get { return _scrollToTop; }
            set
            {
                _scrollToTop = value;
                // Raised on every assignment, even when the value is the same, so setting true
                // again still asks the view to scroll.
                base.OnPropertyChanged(() => this.ScrollToTop);
            }
        }

        public bool ScrollToLeft
        {
            get { return _scrollToLeft; }
            set
            {
                _scrollToLeft = value;
                base.OnPropertyChanged(() => this.ScrollToLeft);
            }
        }

        protected int RunCount
        {
            get { return _runCount; }
        }

        protected virtual ViewModel DefaultResult
        {
            get
            {
                // Null before the first run or while there are no result tabs. After that it is
                // the first result tab, and ResultContent and InitLogConsole use it as the
                // preferred selection.
                if (ResultContent == null || RunCount <= 0)
                {
                    return null;
                }

                return ResultContent.FirstOrDefault();
            }
        }

        public bool ShowLogs
        {
            get { return _showLogs; }
        }

        /// <summary>
        /// Gets the output variables of the operation.
        /// </summary>
        private static List<IOutputVariable> GetOutputVariables(Operation operation)
        {
            // Returns an empty list when the plot variable service is missing or the model has no
            // OutputVariableTemplate option. Otherwise it returns the NetworkPQ variables of that
            // template followed by its BranchResults variables.
            IPlotVariableService servicePlotVariable = Velroren.Production.Engineering.Model.Infrastructure.Basics.ServiceDirectory.GetService<IPlotVariableService>();
            string outputVariableTemplate = operation.Model.GetStringOption("OutputVariableTemplate");
            if (servicePlotVariable == null || string.IsNullOrWhiteSpace(outputVariableTemplate))
            {
                return new List<IOutputVariable>();
            }

            List<IOutputVariable> variables = new List<IOutputVariable>(servicePlotVariable.GetOutputVariables(outputVariableTemplate, OutputVariableType.NetworkPQ));
            variables.AddRange(servicePlotVariable.GetOutputVariables(outputVariableTemplate, OutputVariableType.BranchResults));

            return variables;
        }

        /// <summary>
        /// Setup the commands of Task View Model
        /// </summary>
        private void SetupCommands()
        {
            // Each command pairs an action with a predicate. Export and IFX export share
            // InternalCanExportTask, which is CanRunTask, so export is offered only when a run
            // would be allowed. IsExportAllowed is not part of that predicate.
            RunCmd = new RelayCommand(param => RunTask(), param => InternalCanRunTask());
            StopCmd = new RelayCommand(param => StopTask(), param => InternalCanStopTask());
            RestartCmd = new RelayCommand(param => RestartTask(), param => InternalCanRestartTask());
            
            ExportCmd = new RelayCommand(param => ExportTask(), param => InternalCanExportTask());
            ExportIFXCmd = new RelayCommand(param => ExportTaskIFX(), param => InternalCanExportTask());
            
            PopulateFromModelCmd = new RelayCommand(param => OnPopulateTaskFromModel(), param => CanPopulateTaskFromModel());
            UpdateBackToModelCmd = new RelayCommand(param => OnUpdateBackFromTaskToModel(), param => CanUpdateBackFromTaskToModel());
            GenerateReportCmd = new RelayCommand(param => OnGenerateReport(), param => CanGenerateReport());
            OpenSimulationFolderCommand = new RelayCommand(param => FileHelper.OpenTempFolder(), param => CanOpenSimulationFolder());
        }

        /// <summary>
        /// Populates the task from the model.
        /// </summary>
        protected abstract void OnPopulateTaskFromModel();

        /// <summary>
        /// Updates the model back from the task.
        /// </summary>
        protected abstract void OnUpdateBackFromTaskToModel();

        /// <summary>
        /// Stops the task if this task is running.
        /// </summary>
        protected virtual void StopTask()
        {
            // When running, the progress message changes to stopping and the operation service is
            // asked to stop. If the service refuses, the method returns and the task stays
            // running. If there is no service, the task is still marked stopping and its state
            // cleared. When not running it only forces IsRunning to false, which is what Dispose
            // relies on.
            if (IsRunning)
            {
                // Update the progress to show that the case is stopping, this progress
                // client will go from the case to the engine core, where canceling will
                // actually occur.
                if (Progress != null)
                {
                    Progress.Message = string.Format(CoreStrings.TaskMessage_Stopping, Title);
                }

                var operationService = GetOperationService<IOperationService, IOperationService>();
                if (operationService != null && !operationService.Stop(DataSource))
                {
                    return;
                }

                IsStopping = true;
                TaskState.SetTaskState(_taskContext, false);
                ContextCoreLogger.Info(CoreStrings.SimulationAborted, TaskTitle);
            }

            IsRunning = false;
            OnPropertyChanged(() => IsRunning);
        }

        /// <summary>
        /// Runs the task.
        /// </summary>
        private void RunTask()
        {
            // The progress entry is reset before OnRunRequest handlers run. A handler can veto the
            // run by leaving args.Continue false; the progress is then finalized and relabelled
            // with the error text, and no run starts.
            string taskRunningMessage = string.Format(CoreStrings.TaskMessage_Running, Title);

            if (Progress != null)
            {
                Progress.Value = 0;
                Progress.StartTime = DateTime.Now;
                Progress.Message = taskRunningMessage;
            }

            EventHandler<CommandEventArgs> handler = OnRunRequest;
            if (handler != null)
            {
                CommandEventArgs args = new CommandEventArgs();
                handler(this, args);
                if (!args.Continue)
                {
                    if (Progress != null)
                    {
                        // The parameterless overload finalizes with the success text. The next
                        // line then replaces the progress message with the error text, so the
                        // entry ends at full value showing an error.
                        this.StopProgressMonitoring();
                        Progress.Message = string.Format(CoreStrings.TaskMessage_CompletedWithError, Title);
                    }

                    return;
                }
            }

            RunTask(false, taskRunningMessage);
        }

        /// <summary>
        /// Restarts the task.
        /// </summary>
        private void RestartTask()
        {
            // Mirrors RunTask, but with the restarting message and the OnRestartRequest veto, and
            // then passes restart as true.
            string taskRestartingMessage = string.Format(CoreStrings.TaskMessage_Restarting, Title);

            if (Progress != null)
            {
                Progress.Value = 0;
                Progress.StartTime = DateTime.Now;
                Progress.Message = taskRestartingMessage;
            }

            EventHandler<CommandEventArgs> handler = OnRestartRequest;
            if (handler != null)
            {
                CommandEventArgs args = new CommandEventArgs();
                handler(this, args);
                if (!args.Continue)
                {
                    if (Progress != null)
                    {
                        this.StopProgressMonitoring();
                        Progress.Message = string.Format(CoreStrings.TaskMessage_CompletedWithError, Title);
                    }

                    return;
                }
            }

            RunTask(true, taskRestartingMessage);
        }

        /// <summary>
        /// Export the task.
        /// </summary>
        private void ExportTask()
        {
            try
            {
                // Opens a directory chooser that starts in the folder of the reference model, or
                // with an empty path when there is none. ExportKeywords then receives the chosen
                // directory. Any exception is logged to both loggers and not rethrown.
                _viewService.OpenDirectory(_archiveService.ReferenceModelPath == null ?
                    string.Empty : Path.GetDirectoryName(_archiveService.ReferenceModelPath), ExportKeywords);
            }
            catch (Exception e)
            {
                NuLogger.Error(string.Format(CoreResourceStrings.WriteInputError, e.Message), e);
                ContextCoreLogger.Error("Export failed", e, "Export to file");
            }

        }

        private void ExportTaskIFX()
        {
            try
            {
                // Same flow as ExportTask, but the chosen directory goes to ExportKeywordsIFX,
                // which writes with inactive items ignored.
                _viewService.OpenDirectory(_archiveService.ReferenceModelPath == null ?
                    string.Empty : Path.GetDirectoryName(_archiveService.ReferenceModelPath), ExportKeywordsIFX);
            }
            catch (Exception e)
            {
                NuLogger.Error(string.Format(CoreResourceStrings.WriteInputError, e.Message), e);
                ContextCoreLogger.Error("Export failed", e, "Export to file");
            }
        }

        private void ExportKeywords(object param)
        {
            DoExport(param, false);
        }

        /// <summary>
        /// Export the task un IFX format.
        /// </summary>
        private void ExportKeywordsIFX(object param)
        {
            DoExport(param, true);
        }

        /// <summary>
        /// Export the task.
        /// </summary>
        private void DoExport(object param, bool ignoreInactive)
        {
            string errorMsg = string.Empty;
            // The file service is found by the operation's runtime type, and it also supplies the
            // default file name.
            var operationService = GetOperationService<IOperationFileService, IOperationService>();
            string fileName = operationService.GetOperationFileName(DataSource);
            // Each character that is invalid in a file name is replaced with an underscore, for
            // example Case/1 becomes Case_1. This happens before the overwrite check.
            fileName = System.IO.Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c, '_'));

            // Stops here when the user declines to overwrite an existing file in the chosen
            // directory.
            if (!ConfirmExistingExportFile(param, fileName))
            {
                return;
            }
           
            try
            {
                OperationInput operationInput;
                IEnumerable<ISensitivityVariableExtension> sensitivities = Enumerable.Empty<ISensitivityVariableExtension>();

                var branchSimulationOperation = DataSource as SingleBranchOperation;
                if (branchSimulationOperation != null)
                {
                    // Only single-branch operations pass sensitivities to the writer; all other
                    // operations write with an empty sequence.
                    sensitivities = branchSimulationOperation.SensitivityList;
                }

                // set ignore-inactive flag based on caller of export
                DataSource.IgnoreInactive = ignoreInactive;
                // Engine settings are built from the operation and then pointed at the chosen
                // directory. param must therefore be the directory path string from the chooser.
                EngineSettings engineSettings = EngineSettingsHelper.GetEngineSettings(DataSource,
                    string.IsNullOrEmpty(DataSource.Name) ? string.Empty : DataSource.Name);
                engineSettings.WorkingDirectory = (string)param;
                // IgnoreInactive is set on the operation just before this write and set back to
                // false right after it, so it only affects this export. The returned name replaces
                // the sanitized name in the completion message.
                fileName = operationService.WriteOperationFile(DataSource, engineSettings, out errorMsg, out operationInput,
                    sensitivities, DataSource.BoundaryConditions);
                // set flagthis field to the default(false) value again
                DataSource.IgnoreInactive = false;
            }
            catch (UnauthorizedAccessException e)
            {
                // Only an access-denied error is caught here, and it is reported through the same
                // error message path as a writer error.
                errorMsg = e.Message;
            }

            // An empty or whitespace error message counts as success; anything else is logged as
            // an export error under the task title.
            if (string.IsNullOrWhiteSpace(errorMsg))
            {
                ContextCoreLogger.Info(string.Format(CultureInfo.CurrentCulture, CoreStrings.Export_EngineKeywords_Completed, fileName), TaskTitle);
            }
            else
            {
                ContextCoreLogger.Error(string.Format(CultureInfo.CurrentCulture,
                    CoreStrings.Export_EngineKeywords_Error, errorMsg), TaskTitle);
            }
        }

        /// <summary>
        /// Confirms the existing export file ... user may delete the existing file or skip the export file
        /// </summary>
        /// <param name="param">The file index.</param>
        /// <param name="operationFile">The operation file.</param>
        /// <returns><c>True</c> if it confirms to move ahead with export; otherwise, <c>false</c>.</returns>
        protected virtual bool ConfirmExistingExportFile(object param, string operationFile)
        {
            // Returns true to go ahead. An empty name or a file that does not exist yet proceeds
            // without asking. Otherwise the user is asked, and a dismissed dialog (null) or a
            // refusal (false) cancels the export.
            if (string.IsNullOrWhiteSpace(operationFile))
            {
                return true;
            }

            string fileName = Path.Combine((string)param, operationFile);
            if (!File.Exists(fileName))
            {
                return true;
            }

            var result = _viewService.Confirm(CoreStrings.Export_EngineKeywords, string.Format(CultureInfo.CurrentCulture, CoreStrings.EngineKeywords_File_Exists, fileName), true);
            if (!result.HasValue || !result.Value)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the task.
        /// </summary>
        /// <param name="restart">if set to <c>true</c> [restart].</param>
        /// <param name="initialMsg">The initial message.</param>
        private void RunTask(bool restart, string initialMsg)
        {
            // Order matters here. The state message is shown and the task marked running first.
            // The old result tabs are then dropped, and only then does the service start.
            // OnOperationStarting lets derived classes prepare before the tabs are cleared.
            StateMessageDisplayHelper.DisplayStateMessage(initialMsg);

            TaskState.SetTaskState(_taskContext, true);
            OnOperationStarting();

            // clear results
            this.RefreshResultsContent(null);
            ExtraInfoForResultVewProvider = null;

            ContextCoreLogger.Info(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.BeginningSim, TaskTitle);

            var operationService = GetOperationService<IOperationService, IOperationService>();
            if (operationService != null)
            {
                // Clears and configures the console before the run starts, so no log lines from
                // the new run land in the old console.
                InitLogConsole(operationService);

                // Register the create results handler.
                RegisterSubscription(new OperationProgressSubscription(operationService, OperationService_OperationProgress, true));
                RegisterSubscription(new OperationFinishedSubscription(operationService, OperationService_OperationFinished, true));
                DeleteResults();
                if (restart)
                {
                    operationService.Restart(DataSource, EngineSettingsHelper.GetEngineSettings(DataSource, TaskTitle));
                }
                else
                {
                    // A normal run is started asynchronously with a new Guid for each run; a
                    // restart goes through Restart with the same engine settings.
                    operationService.RunAsync(new RunOperationParameters(this.DataSource, EngineSettingsHelper.GetEngineSettings(DataSource, TaskTitle), Guid.NewGuid()));
                }
            }

            // Cleared so that a previous stop does not keep Stop disabled for this run.
            IsStopping = false;
            IsRunning = true;
            OnPropertyChanged(() => IsRunning);

            // The count rises after the run starts, so DefaultResult prefers result tabs from the
            // first run onward.
            _runCount++;
        }

        protected virtual void DeleteResults()
        {
            // Nothing is deleted when no earlier result exists or when no result service is
            // registered.
            if (LastResult == null)
            {
                return;
            }

            var resultsService = ServiceDirectory.GetService<IResultService>();
            if (resultsService != null)
            {
                resultsService.DeleteResults(LastResult);
            }
        }

        private void InitLogConsole(IOperationService operationService)
        {
            // Re-posts itself to the dispatcher when called off the UI thread, because it changes
            // the log view model and the tab selection.
            if (ViewModel.CurrentDispatcher != null && !ViewModel.CurrentDispatcher.CheckAccess())
            {
                ViewModel.CurrentDispatcher.BeginInvoke(new Action<IOperationService>(InitLogConsole), operationService);
            }
            else
            {
                this.TaskLogsViewModel.Clear();

                // The ShowEngineConsole setting defaults to true when unset. StaticContent is
                // announced in either case, because the logs tab may have to appear or disappear.
                _showLogs = _settingsService.GetValueOrDefault<bool>("ShowEngineConsole", true);
                OnPropertyChanged(() => StaticContent);
                if (_showLogs)
                {
                    RegisterSubscription(new OperationLogReceivedSubscription(operationService, OperationService_LogReceived, true));

                    // do this trick because we want to remove this item from the StaticContent.
                    ViewModel defaultResult;
                    try
                    {
                        // DefaultResult is evaluated with AboutToStartRun raised so overrides can
                        // take the coming run into account. The finally block lowers the flag even
                        // if the evaluation throws.
                        AboutToStartRun = true;
                        defaultResult = DefaultResult ?? StaticContent.FirstOrDefault();
                    }
                    finally
                    {
                        AboutToStartRun = false;
                    }

                    // The logs tab is selected only when it is the preferred default. That way a
                    // running engine shows its console when no result tab is preferred.
                    if (defaultResult is TaskLogsViewModel)
                    {
                        SelectedContent = defaultResult;
                    }
                }
            }
        }

        private bool InternalCanRunTask()
        {
            // CanExecute queries happen whenever command state is requeried, so announcing
            // IsRunCmdValid here keeps bindings to it current with the command state.
            OnPropertyChanged(() => IsRunCmdValid);
            return !IsRunning && CanRunTask();
        }

        private bool InternalCanStopTask()
        {
            // Stop is offered only while running and not already stopping. IsStopping is set by
            // StopTask and cleared at the next run.
            return IsRunning && !IsStopping && CanStopTask();
        }

        protected virtual bool InternalCanRestartTask()
        {
            // Restart needs the task to be idle and CanRestartTask, which by default applies the
            // run rules.
            return !IsRunning && CanRestartTask();
        }

        private bool InternalCanExportTask()
        {
            // Uses the run rules only, without the IsRunning check, so export stays available
            // while a run is in progress.
            return CanRunTask();
        }

        protected virtual object ExtraInfoForResultVewProvider { get; set; }

        protected void RefreshResultsContent(TaskExecution execution)
        {
            // Re-posts itself to the dispatcher off the UI thread, because it creates and
            // registers view models.
            if (ViewModel.CurrentDispatcher != null && !ViewModel.CurrentDispatcher.CheckAccess())
            {
                ViewModel.CurrentDispatcher.BeginInvoke(new Action(() => RefreshResultsContent(execution)));
            }
            else
            {
                // Old result tabs are unregistered only when clearing; a new execution replaces
                // ResultContent without this step.
                if (execution == null && ResultContent != null)
                {
                    // the Dispose is here in order to show the preview
                    // of contents of files and to aboid to show always old contents
                    UnregisterContentCollection(ResultContent);
                }

                ICollection<ViewModel> results = null;
                if (execution != null)
                {
                    // The provider is chosen by the execution's type, and the derived hook
                    // refreshes the extra info before the tabs are built. When no provider exists,
                    // the results stay null and the tab list ends up empty.
                    IResultViewProvider provider = _resultsViewProviderService.GetProvider(execution.Type);
                    if (provider != null)
                    {
                        RefreshExtraInfoForResultViewProvider(execution);
                        results = RegisterContentCollection(provider.GetResultViewModels(execution, ExtraInfoForResultVewProvider));
                    }
                }

                // The hook sees the new tabs before ResultContent is assigned and the selection
                // moves.
                OnResultContentChanged(results);

                ResultContent = results;
            }
        }

        protected virtual void RefreshExtraInfoForResultViewProvider(TaskExecution taskExecution)
        {

        }

        protected virtual TaskContext CreateTaskContext(int contextId)
        {
            // The context carries the title and context id. ResetSplitButtonMainItem matches the
            // context's OperationType against registered task names.
            return new TaskContext(this.Title, contextId);
        }

        protected virtual void OnResultContentChanged(ICollection<ViewModel> newContent)
        {
        }

        protected virtual void OnGenerateReport()
        {
        }

        /// <summary>
        /// Determines whether this task can run.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this task can run; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool CanRunTask()
        {
            // Running needs an operation that reports IsGood and has a model. After that, the
            // model option IgnoreValidationError overrides validation, and otherwise the last
            // validation outcome decides.
            if (DataSource == null || !DataSource.IsGood || DataSource.Model == null)
            {
                return false;
            }

            // bugfix#29114 Add an option to overwrite the validations ... this still generate errors but 
            // we allow the user to run the simulation
            if (DataSource.Model.GetBoolOption("IgnoreValidationError").GetValueOrDefault())
            {
                return true;
            }

            return _validationPassed;
        }

        /// <summary>
        /// Determines whether this task can stop.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this task can stop; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool CanStopTask()
        {
            return true;
        }

        /// <summary>
        /// Determines whether this task can restart.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this task can restart; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool CanRestartTask()
        {
            return CanRunTask();
        }

        /// <summary>
        /// Determines whether this task can populate from model.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this task can populate from model; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool CanPopulateTaskFromModel()
        {
            return false;
        }

        /// <summary>
        /// Determines whether this task can update back from task to model.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this task can update back from task to model; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool CanUpdateBackFromTaskToModel()
        {
            return false;
        }

        /// <summary>
        /// Determines whether this task can generate report.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this task can generate report; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool CanGenerateReport()
        {
            return false;
        }

        /// <summary>
        /// Determines whether this task can open the simulation directory.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this task can open the simulation directory; otherwise <c>false</c>.
        /// </returns>
        protected virtual bool CanOpenSimulationFolder()
        {
            return true;
        }

        protected Tout GetOperationService<Tout, Tin>()
        {
            // The service is looked up by the operation's concrete runtime type and the interface
            // Tin, so DataSource must not be null. The direct cast throws InvalidCastException
            // when the registered service is not a Tout.
            return (Tout)ServiceDirectory.GetService(DataSource.GetType(), typeof(Tin));
        }

        /// <summary>
        /// Stops the progress monitoring.
        /// </summary>
        protected void StopProgressMonitoring()
        {
            // Finalizes the progress with the success text.
            StopProgressMonitoring(true);
        }

        /// <summary>
        /// Stops the progress monitoring.
        /// </summary>
        protected void StopProgressMonitoring(bool status)
        {
            // Does nothing when there is no progress entry or it is already finished, so a second
            // call leaves the first outcome in place. A false status switches to the error text
            // and also logs it.
            if (Progress != null && !Progress.IsFinished)
            {
                var resultState = string.Format(CoreStrings.TaskMessage_Completed, this.Title);

                if (!status)
                {
                    resultState = string.Format(CoreStrings.TaskMessage_CompletedWithError, this.Title);
                    NuLogger.Error(resultState);
                }

                StateMessageDisplayHelper.DisplayStateMessage(resultState);

                // If for some reason the execution was not killed from the engine
                // "ownership" comes back to this object and is killed here
                Progress.IsIndeterminate = false;
                // Switches to a determinate bar and fills it to the maximum, 100 as set in
                // Progress.
                Progress.Value = Progress.Maximum;
                Progress.Message = resultState;
            }
        }

        protected void RefreshCommands()
        {
            // Only when called off the UI thread does this post a command requery to the
            // dispatcher. On the UI thread, or when no dispatcher is set, it does nothing.
            if (ViewModel.CurrentDispatcher != null && !ViewModel.CurrentDispatcher.CheckAccess())
            {
                ViewModel.CurrentDispatcher.BeginInvoke(new Action(CommandManager.InvalidateRequerySuggested));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A running task is stopped before the base class disposes, so disposal through
                // context deletion or a study change also cancels the engine run.
                StopTask();
            }

            base.Dispose(disposing);
        }

        public override void OnValidationIssueSelected(ValidationIssue issue)
        {
            // Deferred to ApplicationIdle. SetSelectedTab selects the first tab whatever the issue
            // is.
            BeginInvoke(() => SetSelectedTab(issue), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Select the tab according to validation issue
        /// </summary>
        /// <param name="issue">validation issue selected</param>
        private void SetSelectedTab(ValidationIssue issue)
        {
            SelectedTab = 0;
        }

        private void ContextDeleted(object sender, DomainObjectEventGroup e)
        {
            // Disposes only when one of the deleted objects in the event group has the context's
            // durable id.
            var deletedFinds = e.OfType<DomainObjectDeletedEventArgs>().Select(x => x.DurableId);
            if (deletedFinds.FirstOrDefault(x => x.Equals(_contextDroid)) != null)
            {
                this.Dispose();
            }
        }

        private void Workspace_ChangedEvent(object sender, DomainObjectChangeEventArgs e)
        {
            // Opening another study invalidates this task view, so it disposes itself.
            if (e.PropertyNames.Contains("OpenStudy"))
            {
                this.Dispose();
            }
        }

        private void OperationService_LogReceived(object sender, OperationLogDataEventArgs e)
        {
            // Log lines are dropped while the workspace is invalid, and this check runs before any
            // marshalling.
            if (!WorkspaceDataRoot.IsWorkspaceValid)
            {
                return;
            }
            
            if (ViewModel.CurrentDispatcher != null && !ViewModel.CurrentDispatcher.CheckAccess())
            {
                ViewModel.CurrentDispatcher.BeginInvoke(new Action(() => OperationService_LogReceived(sender, e)));
            }
            else
            {
                // The operation service can serve several tasks, so only lines tagged with this
                // operation's id reach the console.
                if (e.OperationId != this.DataSource.OperationID)
                {
                    return;
                }

                this.TaskLogsViewModel.AddItem(e.Message);
            }
        }

        protected virtual void OnOperationStarting()
        {
        }

        protected virtual void OperationService_OperationFinished(object sender, OperationStatusEventArgs e)
        {
            // Finish events for other operations are ignored. The comparison is by reference
            // against this view model's operation.
            if (e.Status.AssociatedOperation as Operation != DataSource)
            {
                return;
            }

            if (!String.IsNullOrEmpty(e.Status.Message))
            {
                ContextCoreLogger.Error(e.Status.Message, TaskTitle);
            }

            // The task is marked stopped and its handlers unregistered before the result is
            // applied, so late progress events from this service no longer reach the view.
            TaskState.SetTaskState(_taskContext, false);
            ContextCoreLogger.Info(CoreStrings.FinishedSim, TaskTitle);

            var operationService = GetOperationService<IOperationService, IOperationService>();
            if (operationService != null)
            {
                this.UnregisterSubscriptions(operationService);
            }

            if (e.Status.Result != null)
            {
                // Assigning the same result again would not trigger the setter's refresh, so tabs
                // that became available later are added by UpdateMissingViews first.
                if (this.LastResult == e.Status.Result)
                {
                    this.UpdateMissingViews();
                }

                this.LastResult = e.Status.Result;
            }

            RefreshCommands();
            // The finish status picks the completion text or the error text. The progress entry is
            // then disposed and dropped so the next run creates a new one.
            StopProgressMonitoring(e.Status.Status);

            IsRunning = false;
            OnPropertyChanged(() => IsRunning);

            _progress.Dispose();
            _progress = null;
        }

        /// <summary>
        /// Updates the missing views, rebuilds all view model and registers new contents to the ui, but keeps all already loaded contents in
        /// the content list.
        /// </summary>
        protected virtual void UpdateMissingViews()
        {
            // Requires LastResult and ResultContent to be set and a provider for the result's type
            // to exist. View models are keyed by type, so the provider must return at most one per
            // type or ToDictionary throws.
            var provider = _resultsViewProviderService.GetProvider(LastResult.Type);
            var newResults = provider.GetResultViewModels(LastResult, null).ToDictionary(vmModel => vmModel.GetType(),
                vmModel => vmModel);
            

            List<ViewModel> contentList = ResultContent.ToList();
            List<Type> existingItems = ResultContent.Select(r => r.GetType()).ToList();

            bool isDirty = false;
            int index = -1;
            // index counts the position of each new view model in the dictionary's enumeration. A
            // type that is not present yet is inserted at that position, and new view models of
            // types already present are discarded. Example: existing tabs A and C, provider order
            // A, B, C: B gets index 1 and the list becomes A, B, C.
            foreach (var newItem in newResults)
            {
                index++;
                if (existingItems.Contains(newItem.Key))
                {
                    //already there
                    continue;
                }

                isDirty = true;
                contentList.Insert(index, newItem.Value);
            }

            if (isDirty)
            {
                // Assigned only when something was added. The new list instance makes the
                // ResultContent setter announce the change and reselect the default tab.
                ResultContent = contentList;
            }
        }

        protected void ResetSplitButtonMainItem()
        {
            // Both services are required and their absence throws. The registered task is found by
            // matching its Name to the task context's OperationType. Its group's drop-down button
            // is then looked up by label in the Modeling tab; without that button, nothing
            // changes.
            var taskService = ServiceDirectory.GetService<ITaskService>();
            var ribbonService = ServiceDirectory.GetService<IRibbonService>();
            if (taskService == null)
                throw new NullReferenceException("Could not find the Task Service.");

            if (ribbonService == null)
                throw new NullReferenceException("Could not find the Ribbon Service.");

            var tasks = taskService.GetAllRegisteredTasks();
            //Finding the task in the task list by comparing the name with this ViewModel's context
            var currentTask = tasks.FirstOrDefault(x => x.Name == _taskContext.OperationType);

            var tab = ribbonService.GetElement(WellKnownTabGroup.Modeling);
            DropDownButtonDefinition splitButton =
                tab.Elements.OfType<DropDownButtonDefinition>().FirstOrDefault(x => x.Label == currentTask.Group);

            if (splitButton != null)
            {
                var menuItem = splitButton.Items.FirstOrDefault(x => x.Label == currentTask.Name);
                if (menuItem == null)
                {
                    // Inside the group, the task must have a menu item and some item must be
                    // checked, otherwise a NullReferenceException with a descriptive message is
                    // thrown.
                    throw new NullReferenceException("Did not find the menu item for task "
                        + currentTask.Name + " under the split button for task group " + currentTask.Group);
                }

                var activeTask = splitButton.Items.FirstOrDefault(x => x.IsChecked);
                if (activeTask == null)
                {
                    throw new NullReferenceException("Did not find an active menu item under the split button for task group "
                        + currentTask.Group);
                }

                // The checked mark moves to this task's item only when it is not already the
                // active one and its command can execute.
                if (menuItem != activeTask && menuItem.Command.CanExecute(null))
                {
                    menuItem.IsChecked = true;
                    activeTask.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="TaskViewModel"/> can broadcast case finished event.
        /// </summary>
        /// <value>
        /// <c>true</c> if it can broadcast case finished event; otherwise, <c>false</c>.
        /// </value>
        protected virtual bool CanBroadcastCaseFinishedEvent
        {
            // Network runs never raise CaseFinished from progress events and so never set
            // LastResult from partial results.
            get { return _operationType != ModelType.Network; }
        }

        /// <summary>
        /// Handles the OperationProgress event of the OperationService control.
        /// Event ocurring at each case progress
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The <see cref="Velroren.Production.Engineering.Model.StandardDomain.OperationProgressEventArgs"/> instance containing the event data.</param>
        protected virtual void OperationService_OperationProgress(object sender, OperationProgressEventArgs e)
        {
            // Progress from other operations on the same service is ignored. The message combines
            // the engine text and the execution time separated by a space.
            if (e.OperationId != this.DataSource.OperationID)
            {
                return;
            }

            var progressMessage = $"{e.Message} {e.ExecutionTime}";
            if (Progress != null)
            {
                Progress.Message = progressMessage;
            }

            //this is used for the case run dialog to progress the sensitivity run
            TaskExecution result = e.CumulativeResult;
            // Only a progress event that carries a cumulative result counts as a finished case.
            // CaseFinished is raised on the dispatcher when called off the UI thread.
            if (result != null && CanBroadcastCaseFinishedEvent)
            {
                if (ViewModel.CurrentDispatcher != null && !ViewModel.CurrentDispatcher.CheckAccess())
                {
                    ViewModel.CurrentDispatcher.BeginInvoke(CaseFinished, this, null);
                }
                else
                {
                    CaseFinished(this, null);
                }

                // Make the result available to other cases (i.e. for views.
                this.LastResult = e.CumulativeResult;
            }
        }

        /// <summary>
        /// raised when validation starts. this may affect some validation results(in network simulations only)
        /// </summary>
        private void ValidationService_ValidationStarted(object sender, ValidateArgs e)
        {
            // Disables Run from the start of a network validation until
            // ValidationService_ValidationCompletedNetwork writes a new outcome.
            _validationPassed = false;
        }

        /// <summary>
        /// A hook for derived classes to remove invalid validation issues(in network simulations only)
        /// </summary>
        protected virtual IEnumerable<ValidationIssue> RemoveInvalidIssues(IEnumerable<ValidationIssue> issues)
        {
            return issues;
        }

        /// <summary>
        /// Updates the <see cref="IsRunCmdValid"/> property based on <see cref="_validationPassed"/> for
        /// network derived tasks.
        /// </summary>
        private void ValidationService_ValidationCompletedNetwork(object sender, ValidateArgs e)
        {
            HandleNetworkValidationIssues(e.Issues);
        }

        protected void HandleNetworkValidationIssues(ICollection<ValidationIssue> issues)
        {
            // A null issue collection returns without writing the gate, so after ValidationStarted
            // it stays false. Otherwise the TPA and VPC warnings are refreshed first, and the
            // issues are then filtered and judged in stages.
            if (issues == null)
            {
                return;
            }

            this.UpdateTpaWarningVisible(issues);

            //Detect if there's an issue related to VPC
            this.VpcWarningVisible = issues.Any(v => v.Level == ValidationIssueLevel.Info && v.RootItem.Equals(this.DataSource) && 
                v.Property == this.DataSource.VpcWarningPropertyName);

            SetWarningGridColumnWidth("VpcWarningVisible");

            List<ValidationIssue> filteredIssues = FilterInvalidIssues(issues);

            // let derived classes remove invalid issues...
            filteredIssues = RemoveInvalidIssues(filteredIssues).ToList();

            // no error => we are done
            if (filteredIssues.Count == 0)
            {
                _validationPassed = true;
                RefreshCommands();
                return;
            }

            // cases with errors => invalidate and exit
            if (filteredIssues.Any(x => x.Level == ValidationIssueLevel.ValidationError))
            {
                // Any hard error decides the outcome alone. The run passes only if every remaining
                // issue, conditional ones included, is explained by surface boundary conditions
                // according to IfUseSurfaceConditions.
                _validationPassed = IfUseSurfaceConditions(filteredIssues);

                RefreshCommands();
                return;
            }

            // conditional errors
            if (filteredIssues.Any(issue => !AnalyseConditionalError(issue)))
            {
                _validationPassed = false;
                RefreshCommands();
                return;
            }

            // only conditional cases detected => we are done
            _validationPassed = true;
            RefreshCommands();
        }

        protected virtual List<ValidationIssue> FilterInvalidIssues(ICollection<ValidationIssue> issues)
        {
            // Keeps only non-null issues at error or conditional-error level. Issues rooted at a
            // single-branch operation or at GIS elevation settings are dropped and never block a
            // network run.
            return issues.Where(issue => issue != null && (issue.Level == ValidationIssueLevel.ValidationError || issue.Level == ValidationIssueLevel.ValidationErrorConditional) && !(issue.RootItem is SingleBranchOperation) && !(issue.RootItem is GISElevationSettings)).ToList();
        }

        /// <summary>
        /// Returns true when a conditional issue may be tolerated and false when it blocks the run.
        /// It dispatches on the type of the issue's root item, with wellheads checked first. A
        /// junction uses the source rules only when it is treated as a source and has a simple
        /// source; otherwise it falls through and is rejected. A root that is not a ModelItem is
        /// also rejected.
        /// </summary>
        private bool AnalyseConditionalError(ValidationIssue issue)
        {
            if (issue == null)
            {
                return false;
            }

            //Analyse The root items in ValidationIssue
            ModelItem itemConditionalError = issue.RootItem as ModelItem;
            if (itemConditionalError == null)
            {
                return false;
            }

            var wellhead = itemConditionalError as WellHead;
            if (wellhead != null) 
            {
                return AnalyseConditionalError_WellHead(issue);
            }

            var source = itemConditionalError as Source;
            if (source != null) 
            {
                return AnalyseConditionalError_Source(issue);
            }

            var junction = itemConditionalError as Junction;
            if (junction != null) 
            {
                if (junction.TreatAsSource)
                {
                    // No boundary pair => exit
                    var sourceTemp = junction.SimpleSource;
                    if (sourceTemp != null)
                    {
                        return AnalyseConditionalError_Source(issue);
                    }
                }                
            }

            var sink = itemConditionalError as Sink;
            if (sink != null) 
            {
                return AnalyseConditionalError_Sink(issue);
            }

            var injector = itemConditionalError as Injector;
            if (injector != null)
            {
                return AnalyseConditionalError_Injector(issue);
            }

            return false;
        }

        /// <summary>
        /// Analysis the ConditionalErros/Errors of Wellhead
        /// </summary>
        private bool AnalyseConditionalError_WellHead(ValidationIssue issue)
        {
            if (issue == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(issue.Property))
            {
                return false;
            }

            if (DataSource == null)
            {
                return false;
            }

            // Wellhead issues are tolerated only for NetworkSimOperation. Any other operation
            // type, or a missing operation, rejects them.
            var dataCase = DataSource as NetworkSimOperation;
            if (dataCase == null)
            {
                return false;
            }

            bool useSurfaceBoundaryConditions = dataCase.UseSurfaceBoundaryConditions;
            bool usePhaseRatio = dataCase.UsePhaseRatio;

            switch (issue.Property)
            {
                // Name and ConnectionsCount issues return false, and through
                // HandleNetworkValidationIssues that blocks the run.
                case "ConnectionsCount":
                case "Name":
                    //These are actually not Errors that we worry about
                    return false;

                // A missing associated fluid is tolerated only when the case does not use surface
                // boundary conditions; WellNotSolvable is tolerated only when it does.
                case "AssociatedFluidNull":
                    //Simulation is what kind of surface conditions specified
                    return !useSurfaceBoundaryConditions;

                case "WellNotSolvable":
                    return useSurfaceBoundaryConditions;

                default:
                    // For black-oil fluid issues, two combinations are rejected without phase
                    // ratio: an issue on the wellstream outlet path under surface conditions, and
                    // one elsewhere under boundary pairs. Every other property falls out of the
                    // switch and is tolerated.
                    if (issue.PropertyOwner is BlackOilFluid)
                    {
                        //Surface Condition
                        if (issue.Path.Contains("Wellstream outlet")
                            && useSurfaceBoundaryConditions && !usePhaseRatio)
                        {
                            return false;
                        }

                        //Boundary Condition
                        if (!issue.Path.Contains("Wellstream outlet")
                            && !useSurfaceBoundaryConditions && !usePhaseRatio)
                        {
                            return false;
                        }
                    }

                    break;
            }

            return true;
        }

        /// <summary>
        /// Analysis the ConditionalErros/Errors of Source
        /// </summary>
        private bool AnalyseConditionalError_Source(ValidationIssue issue)
        {
            if (issue == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(issue.Property))
            {
                return false;
            }

            // A black-oil fluid issue is rejected when the case is a NetworkSimOperation without
            // phase ratio. Any other issue with a property named, including black-oil issues on
            // other operation types, is tolerated.
            var blackoilFluid = issue.PropertyOwner as BlackOilFluid;
            if (blackoilFluid != null && DataSource != null)
            {
                var dataCase = DataSource as NetworkSimOperation;
                if (dataCase != null && !dataCase.UsePhaseRatio)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Analysis the ConditionalErros/Errors of Sink
        /// </summary>
        private bool AnalyseConditionalError_Sink(ValidationIssue issue)
        {
            if (issue == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(issue.Property))
            {
                return false;
            }

            // Every named property is tolerated, so only an issue without a property name can
            // reject a sink.
            switch (issue.Property)
            {
                case "Pressure":
                    return true;

                case "Temperature":
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Analysis the ConditionalErros/Errors of Injector
        /// </summary>
        private bool AnalyseConditionalError_Injector(ValidationIssue issue)
        {
            if (issue == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(issue.Property))
            {
                return false;
            }         

            // Same rule as for sources: black-oil fluid issues need phase ratio on a
            // NetworkSimOperation, and everything else with a property is tolerated.
            var blackoilFluid = issue.PropertyOwner as BlackOilFluid;
            if (blackoilFluid != null && DataSource != null)
            {
                var dataCase = DataSource as NetworkSimOperation;
                if (dataCase != null && !dataCase.UsePhaseRatio)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Identify the use of Surface Conditions instead of Boundary Pairs.
        /// </summary>
        private bool IfUseSurfaceConditions(IEnumerable<ValidationIssue> issuesErrorOrConditionalError)
        {
            // True only for a NetworkSimOperation using surface boundary conditions where every
            // issue passes AnalysisIssueForSurfaceCondition. Any other operation type returns
            // false, so a hard error then always blocks the run.
            if (DataSource != null)
            {
                var dataCase = DataSource as NetworkSimOperation;

                if (dataCase != null)
                {
                    if (dataCase.UseSurfaceBoundaryConditions)
                    {
                        if (issuesErrorOrConditionalError.All(AnalysisIssueForSurfaceCondition))
                        {
                            return true;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Determine if this issue is caused by using the Surface Conditions instead of Boundary Pairs
        /// <remarks>
        /// 1. If Data Case use SurfaceCondition:
        /// 2. If the issue is a Condition Error from fluid pressure/temperature
        /// 3. If the issue is a Error caused by Setting Surface Conditions for different Fluid Selection(Black/PTPhase)
        /// 4. If the issue is a Error caused by setting the Surface Conditions for None-Producer/Injector Wellhead
        /// </remarks>
        /// </summary>
        private bool AnalysisIssueForSurfaceCondition(ValidationIssue issue)
        {
            // Only issues rooted at a wellhead with a property owner can be explained, and issues
            // at other levels, such as Info, return false. Hard errors are accepted unless they
            // concern the wellstream outlet PQ curve table. That table is accepted only without
            // surface boundary conditions, and since IfUseSurfaceConditions calls this only with
            // them on, such an error always blocks the run.
            if (issue == null || issue.RootItem == null || issue.PropertyOwner == null)
            {
                return false;
            }

            WellHead wellhead = issue.RootItem as WellHead;
            if (wellhead == null)
            {
                return false;
            }

            if (issue.Level == ValidationIssueLevel.ValidationError)
            {
                if (issue.Path.Contains("Wellstream outlet\\PQ curve data table"))
                {
                    if (DataSource == null)
                    {
                        return false;
                    }

                    var dataCase = DataSource as NetworkSimOperation;
                    if (dataCase == null)
                    {
                        return false;
                    }

                    // check boundary pairs
                    return !dataCase.UseSurfaceBoundaryConditions;
                }

                return true;
            } 
            else if (issue.Level == ValidationIssueLevel.ValidationErrorConditional)
            {
                // exclude name and connections count
                if (issue.Property.Equals("Name") || issue.Property.Equals("ConnectionsCount"))
                {
                    return false;
                }

                // ignore TPhase boundary pairs
                if (issue.Path.Contains("Wellstream outlet") && issue.Property.Equals("AssociatedFluidNull"))
                {
                    return false;
                }

                if (DataSource == null)
                {
                    return false;
                }

                var dataCase = DataSource as NetworkSimOperation;
                if (dataCase == null)
                {
                    return false;
                }

                if (issue.PropertyOwner is BlackOilFluid && !issue.Path.Contains("Wellstream outlet"))
                {
                    return true;
                }

                if (issue.PropertyOwner is BlackOilFluid && issue.Path.Contains("Wellstream outlet"))
                {
                    return dataCase.UsePhaseRatio;
                }

                return true;
            }

            return false;
        }

        private void UpdateTpaWarningVisible(ICollection<ValidationIssue> issues)
        {
            //Detect if there's an issue related to TPA
            this.TpaWarningVisible = issues.Any(v => v.Level == ValidationIssueLevel.Info && v.RootItem.Equals(this.DataSource) && 
                v.ExtraInfo != null && v.ExtraInfo.Equals(ValidationIssueKey.IssueKeyTypes.InformationForTPAOnly) && v.RedirectTo.Equals(this.DataSource.Model));

            SetWarningGridColumnWidth("TpaWarningVisible");
        }

        private void ValidationService_ValidationCompletedSingleBranch(object sender, ValidateArgs e)
        {
            OnValidationValidated(e.Issues);
        }

        /// <summary>
        /// Single-branch outcome. Warnings are refreshed first. Item statuses are then updated for
        /// the existing keys, and the fluid keys are rebuilt from the current items before their
        /// statuses are set. The run is allowed only when all three checks pass. An empty
        /// dictionary passes All, so a branch without a terminator is judged only by its fluids and
        /// the operation-specific check.
        /// </summary>
        protected void OnValidationValidated(ICollection<ValidationIssue> issues)
        {
            // raise tpa, multipointing, & vpc warning visible
            this.UpdateTpaWarningVisible(issues);
            // The multi-point warning needs an Info issue rooted at this operation on the
            // IsMultiPointing property. It is announced directly because SetWarningGridColumnWidth
            // only announces the VPC name.
            MultiPointWarningVisible = issues.Any(v => v.Level == ValidationIssueLevel.Info && v.RootItem.Equals(DataSource) && v.Property == "IsMultiPointing");
            VpcWarningVisible = issues.Any(v => v.Level == ValidationIssueLevel.Info && v.RootItem.Equals(DataSource) && v.Property == DataSource.VpcWarningPropertyName);

            //Alert UI of warning status changes
            OnPropertyChanged(() => MultiPointWarningVisible);
            SetWarningGridColumnWidth("VpcWarningVisible");

            // update the validation status of the nodes
            UpdateBranchItemsValidationStatus(issues);

            RebuildBranchFluidValidationStatusDictionary();
            UpdateBranchFluidsValidationStatus(issues);

            // run allowed only when none of the branch items has errors or warnings
            //no need to worry about the items that are not downstream from branch terminators.
            bool problemFree = _branchItemValidationStatus.Values.All(x => x.GetValueOrDefault());
            bool fluidsProblemFree = _branchFluidValidationStatus.Values.All(x => x.GetValueOrDefault());
            bool opSpecificValidationPassed = this.OperationSpecificValidationPassed(issues);
            _validationPassed = problemFree && fluidsProblemFree && opSpecificValidationPassed;

            RefreshCommands();
        }

        /// <summary>
        /// Hook for extra operation-specific rules. The base accepts everything.
        /// </summary>
        protected virtual bool OperationSpecificValidationPassed(ICollection<ValidationIssue> issues)
        {
            return true;
        }

        private void UpdateBranchFluidsValidationStatus(ICollection<ValidationIssue> issues)
        {
            // ConcurrentDictionary.Keys returns a snapshot, so values can be replaced while
            // looping over it.
            foreach (var fluid in _branchFluidValidationStatus.Keys)
            {
                _branchFluidValidationStatus[fluid] = CheckItemStatusWithIssues(fluid, issues);
            }
        }

        private void UpdateBranchItemsValidationStatus(ICollection<ValidationIssue> issues)
        {
            foreach (var item in _branchItemValidationStatus.Keys)
            {
                _branchItemValidationStatus[item] = CheckItemStatusWithIssues(item, issues);
            }
        }

        private bool CheckItemStatusWithIssues(ModelItem item, IEnumerable<ValidationIssue> issues)
        {
            // "is" not suitable since derived class and base are both OK
            var exactExtraInfoMatches = issues.Where(x => item.Equals(x.ExtraInfo) || x.IsGlobalAndAffected(item)).ToList();
            // Also gathers issues that affect the item and are rooted at this very operation
            // instance, and combines them with those that name the item as extra info or are
            // global and affect it. The result is false on any hard error; otherwise the
            // conditional issues go to the type-specific check.
            var buildErrors = issues.Where(x => x.IsAffected(item) && x.RootItem.GetType() == DataSource.GetType() && ReferenceEquals(x.RootItem, DataSource)).ToList();

            var fullErrors = exactExtraInfoMatches.Concat(buildErrors).ToList();
            if (fullErrors.Any(x => x.Level == ValidationIssueLevel.ValidationError))
            {
                return false;
            }

            // ignore conditional errors that stem from biased solve
            return AnalyseConditionalError_SingleBranch(item, fullErrors.Where(issue => issue.Level == ValidationIssueLevel.ValidationErrorConditional));
        }

        /// <summary>
        /// Returns true when the item's conditional issues may be tolerated. Wellheads are checked
        /// first. A source, or a junction treated as a source with a simple source, uses the source
        /// rules; a junction not treated as a source uses the junction rule. Injectors and sinks
        /// have their own rules, and every other item type is accepted.
        /// </summary>
        private bool AnalyseConditionalError_SingleBranch(ModelItem item, IEnumerable<ValidationIssue> itemConditionalErrors)
        {
            if (item is WellHead)
            {
                return AnalyseConditionalError_Wellhead_SingleBranch(itemConditionalErrors);
            }

            var source = item as Source;
            if (source != null) 
            {
                return AnalyseConditionalError_Source_SingleBranch(itemConditionalErrors, source);
            }

            var junction = item as Junction;
            if (junction != null) 
            {
                if (junction.TreatAsSource)
                {
                    // No boundary pair => exit
                    var sourceTemp = junction.SimpleSource;
                    if (sourceTemp != null)
                    {
                        return AnalyseConditionalError_Source_SingleBranch(itemConditionalErrors, sourceTemp, junction);
                    }
                }
                else
                {
                    //in other cases, we ignore negative pressure drops that are created from the biased solve
                    return AnalyseConditionalError_Junction_SingleBranch(itemConditionalErrors);
                }                
            }

            if (item is Injector)
            {
                return AnalyseConditionalError_Injector_SingleBranch(itemConditionalErrors);
                
            }
            
            if (item is Sink)
            {
                return AnalyseConditionalError_Sink_SingleBranch();
            }

            return true;
        }

        private bool AnalyseConditionalError_Wellhead_SingleBranch(IEnumerable<ValidationIssue> itemConditionalErrors)
        {
            // Walks the issues until one blocks the run. An issue without owner or root blocks,
            // Name and ConnectionsCount are skipped, and WellNotSolvable blocks. Phase ratio comes
            // only from a NodalAnalysisOperation and is false for other operation types.
            foreach (var itemConditionalError in itemConditionalErrors)
            {
                if (itemConditionalError.PropertyOwner == null || itemConditionalError.RootItem == null)
                {
                    return false;
                }

                if (itemConditionalError.Property.Equals("ConnectionsCount") || itemConditionalError.Property.Equals("Name"))
                {
                    continue;
                }

                if (itemConditionalError.Property.Equals("WellNotSolvable"))
                {
                    return false;
                }

                if (DataSource == null)
                {
                    return false;
                }

                var dataCase = DataSource as NodalAnalysisOperation;
                bool usePhaseRatio = false;
                if (dataCase != null)
                {
                    usePhaseRatio = dataCase.UsePhaseRatio;
                }

                //The only fluid selection is Black Oi less, the Flow Rates are differnet from regular well wellhead
                if (itemConditionalError.PropertyOwner is BlackOilFluid
                    && !itemConditionalError.Path.Contains("Wellstream outlet"))
                {
                    if (usePhaseRatio)
                    {
                        continue;
                    }

                    return false;
                }

                var wellhead = itemConditionalError.RootItem as WellHead;
                if (wellhead == null)
                {
                    return false;
                }
                
                // Only injection wellheads get further checks. Issues on production wellheads that
                // reach this point pass, for example a conditional Pressure issue on the
                // wellstream outlet of a production well.
                if (wellhead.IsInjection)
                {
                    // For injectors, a missing associated fluid blocks, and so does a black-oil
                    // outlet issue without phase ratio. Pressure, Temperature and outlet flow-rate
                    // issues are then skipped. A Pressure issue on the outlet blocks only when the
                    // operation is not a NodalAnalysisOperation.
                    if (itemConditionalError.Property.Equals("AssociatedFluidNull"))
                    {
                        return false;
                    }

                    if (itemConditionalError.PropertyOwner is BlackOilFluid && itemConditionalError.Path.Contains("Wellstream outlet"))
                    {
                        if (!usePhaseRatio)
                        {
                            return false;
                        }
                    }
                    
                    if (itemConditionalError.Property.Equals("Pressure") || itemConditionalError.Property.Equals("Temperature"))
                    {
                        if (!itemConditionalError.Path.Contains("Wellstream outlet"))
                        {
                            continue;
                        }

                        if (dataCase == null)
                        {
                            return false;
                        }

                        continue;
                    }

                    if (itemConditionalError.Property.Contains("FlowRate"))
                    {
                        if (itemConditionalError.Path.Contains("Wellstream outlet"))
                        {
                            continue;
                        }
                    }
                }
            }

            return true;
        }

        private bool AnalyseConditionalError_Source_SingleBranch(IEnumerable<ValidationIssue> itemConditionalErrors, Source source, Junction junction = null)
        {
            var branchSimulationOperation = DataSource as SingleBranchOperation;
            if (branchSimulationOperation == null || branchSimulationOperation.Producer == null || source == null)
            {
                return false;
            }

            // Read as: the source is the producer, or a junction was given and that junction is
            // the producer.
            bool isOnBranchEquipmentPath = source == branchSimulationOperation.Producer || junction != null && junction == branchSimulationOperation.Producer;

            foreach (var itemConditionalError in itemConditionalErrors)
            {
                //Temperature and Pressure cannot be both set or both unset for NodalAnalysis
                if (isOnBranchEquipmentPath)
                {
                    // On the producer, VFP tables, pressure-temperature profile and system
                    // analysis runs block on any Pressure or Temperature conditional issue and
                    // skip flow-rate issues. Example: a profile run whose producer carries a
                    // conditional Pressure issue cannot start.
                    if (branchSimulationOperation is VFPTablesOperation || branchSimulationOperation is PressureTempProfileOperation || branchSimulationOperation is SystemAnalysisOperation)
                    {
                        if (itemConditionalError.Property.Equals("Pressure") || itemConditionalError.Property.Equals("Temperature"))
                        {
                            return false;
                        }

                        if (itemConditionalError.Property.Contains("FlowRate"))
                        {
                            continue;
                        }
                    }
                }

                //Ignore the Pressure/Temperature type conditional error if BlackOil fluid uses phase ratio
                if (itemConditionalError.PropertyOwner is BlackOilFluid)
                {
                    if (DataSource != null)
                    {
                        var dataCase = DataSource as NodalAnalysisOperation;
                        if (dataCase != null && dataCase.UsePhaseRatio)
                        {
                            continue;
                        }

                        return false;
                    }

                    return false;
                }
            }

            return true;
        }

        private bool AnalyseConditionalError_Sink_SingleBranch()
        {
            return true;
        }

        private bool AnalyseConditionalError_Junction_SingleBranch(IEnumerable<ValidationIssue> itemConditionalErrors)
        {
            // Tolerates only issues that are null, have no property, or name ConnectionsCount.
            // Example: ConnectionsCount alone passes, while ConnectionsCount together with
            // Pressure blocks.
            return !itemConditionalErrors.Any(i => i != null && i.Property != null && !i.Property.Equals("ConnectionsCount"));
        }

        private bool AnalyseConditionalError_Injector_SingleBranch(IEnumerable<ValidationIssue> itemConditionalErrors)
        {
            foreach (var itemConditionalError in itemConditionalErrors)
            {
                // Same black-oil rule as for sources: phase ratio on a NodalAnalysisOperation is
                // required, and any other conditional issue is tolerated.
                if (itemConditionalError.PropertyOwner is BlackOilFluid)
                {
                    if (DataSource != null)
                    {
                        var dataCase = DataSource as NodalAnalysisOperation;
                        if (dataCase != null && dataCase.UsePhaseRatio)
                        {
                            continue;
                        }

                        return false;
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the validation status dictionary of items that are considered downstream of this run
        /// </summary>
        protected void RebuildBranchFluidValidationStatusDictionary()
        {
            var fluidsToCheck = new List<Fluid>();

            // Iterates over a copy of the item keys. The switch matches the exact runtime type
            // name, so a subclass with another name, or the operation key itself, falls to default
            // and is skipped.
            foreach (var item in new List<ModelItem>(_branchItemValidationStatus.Keys))
            {
                if (item == null)
                {
                    continue;
                }

                Fluid fluid;
                Source source;
                Injector injector;
                Junction junction;
                WellHead wellhead;
                switch (item.GetType().Name)
                {
                    case "Source":
                        source = item as Source;
                        if (source == null) { continue; }
                        // Each fluid is added once; the list's Contains check removes duplicates
                        // shared by several items.
                        fluid = source.GetAssociatedFluid(source.Network.Model);
                        if (fluid != null && !fluidsToCheck.Contains(fluid))
                        {
                            fluidsToCheck.Add(fluid);
                        }

                        continue;

                    case "Injector":
                        injector = item as Injector;
                        if (injector == null) { continue; }
                        fluid = injector.GetAssociatedFluid(injector.Network.Model);
                        if (fluid != null && !fluidsToCheck.Contains(fluid))
                        {
                            fluidsToCheck.Add(fluid);
                        }

                        continue;

                    case "Junction":
                        junction = item as Junction;
                        // A junction contributes a fluid only when it is treated as a source and
                        // has a simple source.
                        if (junction == null || !junction.TreatAsSource || junction.SimpleSource == null) { continue; }
                        var sm = junction.SimpleSource;
                        if (sm == null) { continue; }
                        fluid = sm.GetAssociatedFluid(junction.Network.Model);
                        if (fluid != null && !fluidsToCheck.Contains(fluid))
                        {
                            fluidsToCheck.Add(fluid);
                        }

                        continue;
                    case "WellHead":
                        wellhead = (WellHead)item;
                        if (wellhead.Boreholes.Count > 0)
                        {
                            // A wellhead's fluids come from the fluid links of the well strings on
                            // its boreholes. For each link, the zone's fluid is used when a zone
                            // is associated, otherwise the link's own fluid.
                            var wellstringAccessor = new WellStringAccessor.QueryCriteria { Borehole = new QueryConstraint<Borehole>(wellhead.Boreholes) };
                            var ws = FacadeAccessor.Query<WellString>(wellhead.DataSource, wellstringAccessor);
                            if (ws.Count > 0)
                            {
                                FluidLinkAccessor.QueryCriteria crit = new FluidLinkAccessor.QueryCriteria { WellString = new QueryConstraint<WellString>(ws) };
                                var linkedFluids = FacadeAccessor.Query<FluidLink>(wellhead.DataSource, crit);
                                if (linkedFluids != null && linkedFluids.Count != 0)
                                {
                                    foreach (var link in linkedFluids)
                                    {
                                        if (link == null) continue;
                                        var z = link.GetAssociatedZone();
                                        fluid = z == null ? link.GetAssociatedFluid(wellhead.Network.Model) : z.GetAssociatedFluid(wellhead.Network.Model);
                                        if (fluid != null && !fluidsToCheck.Contains(fluid))
                                        {
                                            fluidsToCheck.Add(fluid);
                                        }
                                    }
                                }
                            }
                        }
                        // Only the WellHead case leaves the switch with break; every other case
                        // continues the loop. The injection check below therefore always has
                        // wellhead assigned.
                        break;

                    default: continue;
                }

                // Injection wellheads also contribute the fluid of their wellstream outlet.
                if (wellhead.IsInjection && wellhead.WellStreamOutlet != null)
                {
                    fluid = wellhead.WellStreamOutlet.GetAssociatedFluid(wellhead.Network.Model);
                    if (fluid != null && !fluidsToCheck.Contains(fluid))
                    {
                        fluidsToCheck.Add(fluid);
                    }
                }
            }

            // The old keys are cleared and every collected fluid gets a null status.
            // UpdateBranchFluidsValidationStatus then fills in real values.
            _branchFluidValidationStatus.Clear();
            // first populate keys...
            foreach (Fluid fluid in fluidsToCheck)
            {
                _branchFluidValidationStatus[fluid] = null;
            }
        }

        /// <summary>
        /// Rebuilds the validation status dictionary of items that are considered downstream of this run (SingleBranch)
        /// </summary>
        protected void RebuildBranchItemValidationStatusDictionary()
        {
            //Build a list of items "downstream" from the producer on the main path
            var singleBranchOperation = this.DataSource as SingleBranchOperation;

            // Returns without clearing when the operation is not single-branch or has no
            // terminator, so the dictionary keeps its previous contents, empty at first.
            if (singleBranchOperation == null)
            {
                return; // no validation needed ...sensitivity
            }

            if (singleBranchOperation.BranchTerminator == null)
            {
                return; // going on and on is not helping anybody...
            }

            // The branch items are generated on the model's first network, from the producer to
            // the branch terminator.
            var branchItems = DisplaySensitivitiesHelper
                .GenerateBranchModelItems(this.DataSource.Model.Networks[0], singleBranchOperation.Producer, singleBranchOperation.BranchTerminator);

            // build a dictionary of validation results
            _branchItemValidationStatus.Clear();
            foreach (var item in branchItems)
            {
                // Every item starts unvalidated (null), which OnValidationValidated treats as
                // failing until a validation sets it.
                _branchItemValidationStatus[item] = null;
            }

            // Add Dictionary for the Producer, for Well Productivity Index Errors, #23380
            _branchItemValidationStatus[singleBranchOperation] = null;
        }
    }
}
