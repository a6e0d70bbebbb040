/*
 * Task view model for well optimization: it builds the tab contents (initial conditions, local
 * constraints, optimization control, options and boundary conditions), decides when the task may
 * run or push results back to the model, and maps validation issues to tabs. The constructor
 * resets output categories, looks up an optional start/stop service, then creates every local
 * constraint item in a transaction on a background task. Afterwards, on the dispatcher, it creates
 * the child view models and the boundary conditions view, which clears Working. Two static maps,
 * property name to tab and tab to header title, let a selected validation issue switch to the tab
 * that owns its property.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.Results.WellOptimizer;
using Velroren.Production.Engineering.Simulation.Controls;
using Velroren.Production.Engineering.Simulation.NetworkSimulation;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using System.Reflection;

using Velroren.Production.Engineering.Common.Services;
namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    public class WellOptimizerTaskViewModel : TaskViewModel, IContextRestorer, IReset
    {
        #region Fields
        private readonly WellOptimizerOperation operation;
        private readonly IStartStopOperation startStopOperation;
        private bool _canRunTask;
        private ISubscription _boundaryPairAddRemove;

        /// <summary>
        /// Values start at 1 and serve only as dictionary keys; they are not tab indices.
        /// </summary>
        private enum TabNumbers
        {
            InitialConditions = 1,
            LocalConstraint,
            GlobalConstraint,
            Options
         }

        /// <summary>
        /// Shared by all instances and filled once in the static constructor, keyed by the Property
        /// text of a validation issue.
        /// </summary>
        private static readonly Dictionary<string, TabNumbers> _tabsMap = new Dictionary<string, TabNumbers>();
        /// <summary>
        /// Static, so each instance's CreateViewModels overwrites the titles, and the most recently
        /// initialized instance's titles are used by all.
        /// </summary>
        private static readonly Dictionary<TabNumbers, string> _tabsHeaderMap = new Dictionary<TabNumbers, string>();

        #endregion

        #region Properties

        private ViewModel _OptimizerLocalConstraintsViewModel;
        private ViewModel _OptimizationControlViewModel;
        internal ViewModel _OptimizerInitialConditionsViewModel;
        internal ViewModel _OptimizerOptionsViewModel;

        public override ImageSource Image => ImageKey.TaskWellOptimizer.ToImageSource(ImageSizes.Size16);

        public bool BoundaryConditionsVisible { get; set; }

        public override bool IsRestartAllowed
        {
            get { return false; }
        }

        protected override ViewModel DefaultResult
        {
            get
            {
                // While a run is in progress or about to start, the log view is the default result
                // when it exists; otherwise the base class decides.
                if (StaticContent.OfType<TaskLogsViewModel>().Any()
                    && (IsRunning || AboutToStartRun))
                {
                    return StaticContent.OfType<TaskLogsViewModel>().First();
                }

                return base.DefaultResult;
            }
        }

        public override string TabTitle
        {
            get { return CoreStrings.OptimizerBoundaryConditions; }
        }

        public override string Title
        {
            get { return CoreStrings.WellOptimization; }
        }

        /// <summary>
        /// Populate from model is offered for any selected tab except the task log.
        /// </summary>
        public override bool IsPopulateFromModelAllowed => SelectedContent != null
                                                           && SelectedContent.GetType() != typeof(TaskLogsViewModel);

        public override string PopulateFromModelContent => CoreStrings.PopulateFromModelOptimizerInitial_Label;

        public override string PopulateFromModelTooltip => CoreStrings.PopulateFromModelOptimizerInitial_Tootip;

        public override string UpdateBackToModelTooltip => CoreStrings.UpdateBackToModelOptimizer_Tooltip;

        public override string UpdateBackToModelContent => CoreStrings.UpdateBackToModelOptimizer_Label;
        /// <summary>
        /// Exact type comparison, so only the results view itself, not a subclass of it, enables
        /// update back to model.
        /// </summary>
        public override bool IsUpdateBackToModelAllowed =>
            SelectedContent != null && SelectedContent.GetType() == typeof(WellOptimizerResultsViewModel);

        public override IEnumerable<ViewModel> StaticContent
        {
            get
            {
                // Base content comes first, then the four child views in a fixed order; any that
                // is still null, as before initialization finishes, is left out.
                var result = base.StaticContent.ToList();
                if (_OptimizerInitialConditionsViewModel != null)
                {
                    result.Add(_OptimizerInitialConditionsViewModel);
                }
                if (_OptimizerLocalConstraintsViewModel != null)
                {
                    result.Add(_OptimizerLocalConstraintsViewModel);
                }
                if (_OptimizationControlViewModel != null)
                {
                    result.Add(_OptimizationControlViewModel);
                }
                if (_OptimizerOptionsViewModel != null)
                {
                    result.Add(_OptimizerOptionsViewModel);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets or sets the working status of the task load initialization.
        /// </summary>
        /// <value>
        ///   <c>true</c> if working otherwise, <c>false</c>.
        /// </value>
        private bool _working;
        public bool Working
        {
            get { return _working; }
            set
            {
                _working = value;
                OnPropertyChanged("Working");
            }
        }

        public TaskBoundaryConditionsViewModel BoundaryConditionsViewModel { get; private set; }

        #endregion
        #region Methods

        public byte[] GetContextStream()
        {
            // Wraps the operation in a context object and serializes it to bytes for the context
            // restorer.
            return StreamSerializer.Serialize(new WellOptimizerModelContext(operation));
        }

        /// <summary>
        /// Order matters: categories are reset, boundary conditions are repopulated with a state
        /// message, initial conditions are reloaded, the child views reset from that reloaded data,
        /// and the files are regenerated last. A null operation makes this a no-op, and boundary
        /// conditions are skipped if their view does not exist yet.
        /// </summary>
        public void Reset()
        {
            if (operation == null)
            {
                return;
            }

            if (operation.Model != null)
            {
                operation.CategoriesHelper.Reset();
            }

            // refresh the boundary conditions of the operation from model
            if (BoundaryConditionsViewModel != null)
            {
                StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.OptimizerPopulatedFromModel);
                BoundaryConditionsViewModel.PopulateFromModelAction(() => operation.LoadBoundaryConditionsFromModel());
            }

            // refresh the initial conditions of the operation from model
            operation.LoadInitialConditionsFromModel();
            ((_OptimizerInitialConditionsViewModel as OptimizerInitialConditionsViewModel))?.Reset();
            ((_OptimizerLocalConstraintsViewModel as OptimizerLocalConstrainsViewModel))?.Reset();

            operation.Model?.ForceRegeneratePwiFiles(operation);
        }

        public override void OnValidationIssueSelected(ValidationIssue issue)
        {
            // Deferred to ApplicationIdle so the tab switch happens after pending UI work has been
            // processed.
            this.BeginInvoke(() => SetSelectedTab(issue), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Runs on the dispatcher after background initialization; each child is registered and its
        /// Title recorded so SetSelectedTab can activate it by header, and StaticContent is raised
        /// once after all four exist.
        /// </summary>
        private void CreateViewModels()
        {
            _OptimizerLocalConstraintsViewModel = RegisterContent(new OptimizerLocalConstrainsViewModel(operation));
           
            _tabsHeaderMap[TabNumbers.LocalConstraint] = _OptimizerLocalConstraintsViewModel.Title;

            _OptimizationControlViewModel = RegisterContent(new OptimizationControlViewModel(operation));
        
            _tabsHeaderMap[TabNumbers.GlobalConstraint] = _OptimizationControlViewModel.Title;

            _OptimizerInitialConditionsViewModel = RegisterContent(new OptimizerInitialConditionsViewModel(operation));

            _tabsHeaderMap[TabNumbers.InitialConditions] = _OptimizerInitialConditionsViewModel.Title;

            _OptimizerOptionsViewModel = RegisterContent(new OptimizerOptionsViewModel(operation));

            _tabsHeaderMap[TabNumbers.Options] = _OptimizerOptionsViewModel.Title;

            OnPropertyChanged("StaticContent");
        }

        private void ValidateBeforeRun(object sender, CommandEventArgs e)
        {
            // Run requests are never blocked here; blocking is left to CanRunTask.
            e.Continue = true;
        }

        /// <summary>
        /// Running needs the base conditions plus valid boundary conditions, and also CanStart when
        /// a start/stop service was found.
        /// </summary>
        protected override bool CanRunTask()
        {
            if (startStopOperation == null)
            {
                return base.CanRunTask() && _canRunTask;
            }

            return base.CanRunTask() && _canRunTask && startStopOperation.CanStart;
        }

        protected override List<ValidationIssue> FilterInvalidIssues(ICollection<ValidationIssue> issues)
        {
            // Keeps only non-null errors and info issues, dropping every other level, and also
            // drops issues rooted in a single branch operation, GIS elevation settings or a
            // network simulation operation.
            return issues.Where(issue =>
                                    {
                                        return issue != null &&
                                               (issue.Level == ValidationIssueLevel.ValidationError || issue.Level == ValidationIssueLevel.Info) &&
                                               !(issue.RootItem is SingleBranchOperation) &&
                                               !(issue.RootItem is GISElevationSettings) &&
                                               !(issue.RootItem is NetworkSimOperation);
                                    }).ToList();
        }

        protected override bool CanPopulateTaskFromModel()
        {
            return true;
        }

        protected override void OnPopulateTaskFromModel()
        {
            // With no tab selected nothing is reloaded; otherwise this is the same as Reset.
            if (SelectedContent == null)
            {
                return;
            }
            Reset();
        }

        protected override bool CanUpdateBackFromTaskToModel()
        {
            // No update back while running, without result content, or with nothing selected.
            if (IsRunning || ResultContent == null || SelectedContent == null)
            {
                return false;
            }
            // check result content
            var results = ResultContent.OfType<WellOptimizerResultsViewModel>().FirstOrDefault();
            // Both a results view in the result content and the results view being the selected
            // tab are required.
            return results != null && IsUpdateBackToModelAllowed;
        }

        protected override void OnUpdateBackFromTaskToModel()
        {
            operation.ApplyOptimizationResults();
        }
        #endregion

        #region Private
        /// <summary>
        /// Each public property name of LocalConstraintItem maps to the local constraint tab, then
        /// the explicit keys and option names are written over it, so later entries win. For
        /// example, a LocalConstraintItem property named "Power" would end up on the global
        /// constraint tab.
        /// </summary>
        static WellOptimizerTaskViewModel()
        {
            PropertyInfo[] lc = typeof(LocalConstraintItem).GetProperties();
            foreach(PropertyInfo prop in lc)
            {
                _tabsMap[prop.Name] = TabNumbers.LocalConstraint;
            }
            _tabsMap["InjectionType"] = TabNumbers.GlobalConstraint;
            _tabsMap["PowerType"] = TabNumbers.GlobalConstraint;
            _tabsMap["RateType"] = TabNumbers.GlobalConstraint;
            _tabsMap["Power"] = TabNumbers.GlobalConstraint;
            _tabsMap["InjectionGasRate"] = TabNumbers.GlobalConstraint;
            _tabsMap["MaximumTotalGasRate"] = TabNumbers.GlobalConstraint;
            _tabsMap["MinimumTotalGasRate"] = TabNumbers.GlobalConstraint;
            _tabsMap["MaximumProducedGasRate"] = TabNumbers.GlobalConstraint;
            _tabsMap["MaximumWaterRate"] = TabNumbers.GlobalConstraint;
            _tabsMap["MaximumLiquidRate"] = TabNumbers.GlobalConstraint;
            _tabsMap["MaximumOilRate"] = TabNumbers.GlobalConstraint;
            _tabsMap["MaximumTotalGOR"] = TabNumbers.GlobalConstraint;
            _tabsMap["MaximumCO2"] = TabNumbers.GlobalConstraint;
            _tabsMap["MaximumH2S"] = TabNumbers.GlobalConstraint;
            _tabsMap["InjectionRate"] = TabNumbers.InitialConditions;
            _tabsMap[nameof(BoundaryPair.ESPOperatingFrequency)] = TabNumbers.InitialConditions;
            _tabsMap[nameof(BoundaryPair.PCPOperatingSpeed)] = TabNumbers.InitialConditions;
            _tabsMap["BeanSize"] = TabNumbers.InitialConditions;
            // Keys with spaces are not property names; they must match an issue's Property text
            // exactly.
            _tabsMap["Dual string"] = TabNumbers.InitialConditions;
            _tabsMap["Minimum wells"] = TabNumbers.InitialConditions;
            _tabsMap["Control variables"] = TabNumbers.GlobalConstraint;
            _tabsMap["Objective function"] = TabNumbers.GlobalConstraint;
            _tabsMap["Optimization targets"] = TabNumbers.GlobalConstraint;
            // Option names are added last, so they override any earlier mapping with the same
            // name.
            foreach(string option in WellOptimizerOperationValidator.OptionsNames)
            {
                _tabsMap[option] = TabNumbers.Options;
            }
        }

        public WellOptimizerTaskViewModel(WellOptimizerOperation task)
            : base(task)
        {
            try
            {
                operation = task;
                // Adding categories to the model for output settings
                if (operation != null && operation.Model != null)
                {
                    operation.CategoriesHelper.Reset();
                }

                // Load the view models and content
                var ss = ServiceDirectory.GetService(DataSource.GetType(), typeof(IOperationService));
                if (ss != null)
                {
                    startStopOperation = ss as IStartStopOperation;
                }
                Working = true;
                // The continuation runs even if Initialize throws, and it moves child view
                // creation back onto the dispatcher.
                System.Threading.Tasks.Task.Factory.StartNew(Initialize).ContinueWith(t =>
                {
                    BeginInvoke(OnInitializationFinished, DispatcherPriority.Normal);
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private void OnInitializationFinished()
        {
            CreateViewModels();
            PopulateBoundaryConditions();
        }

        private void Initialize()
        {
            // The handler is added on the worker thread and added again on each call, so this
            // method is meant to run once per instance.
            OnRunRequest += ValidateBeforeRun;
            // Add necessary items for before automatically running
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                operation.CreateAllLocalConstraintItems();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Populates the boundary conditions.
        /// </summary>
        protected virtual void PopulateBoundaryConditions()
        {
            // unregister the already registered content
            if (BoundaryConditionsViewModel != null)
            {
                UnregisterContent(BoundaryConditionsViewModel);
            }

            AddRemoveBoundaryPairSubscribtion(false);
            BoundaryConditionsViewModel = RegisterContent(new TaskBoundaryConditionsViewModel(operation, null));
            if (BoundaryConditionsViewModel != null)
            {
                RegisterSubscription(new NotifyPropertyChangedSubscription(BoundaryConditionsViewModel, BoundaryConditionsViewModel_PropertyChanged));
            }
            AddRemoveBoundaryPairSubscribtion(false);

            BoundaryConditionsVisible = true;
            OnPropertyChanged("BoundaryConditionsVisible");

            // Subscribing first drops any earlier subscription, so at most one collection
            // subscription exists at a time.
            AddRemoveBoundaryPairSubscribtion(true);
            OnPropertyChanged("BoundaryConditionsViewModel");
            RefreshCanRunTask();
            Working = false;
        }

        /// <summary>
        /// Any change is forwarded as a change of the whole BoundaryConditionsViewModel; a validity
        /// change also refreshes the run command's tooltip and validity, and the run flag is
        /// recomputed for every change.
        /// </summary>
        private void BoundaryConditionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("BoundaryConditionsViewModel");

            switch (e.PropertyName)
            {
                case "AreBoundaryConditionsValid":
                    {
                        OnPropertyChanged("RunCmdToolTip");
                        OnPropertyChanged("IsRunCmdValid");
                    }
                    break;
            }

            RefreshCanRunTask();
        }

        private void RefreshCanRunTask()
        {
            CommandManager.InvalidateRequerySuggested();
            // True only when the boundary conditions view exists and reports its conditions valid.
            _canRunTask = BoundaryConditionsViewModel != null && BoundaryConditionsViewModel.AreBoundaryConditionsValid;
        }

        /// <summary>
        /// Passing true resubscribes to the data source's boundary conditions collection; passing
        /// false drops the stored subscription and clears the field.
        /// </summary>
        private void AddRemoveBoundaryPairSubscribtion(bool subscribe)
        {
            if (subscribe)
            {
                AddRemoveBoundaryPairSubscribtion(false);
                _boundaryPairAddRemove = RegisterSubscription(
                    new CollectionChangedSubscription(DataSource.BoundaryConditions, OnBoundaryPairAddRemove));
            }
            else
            {
                UnregisterSubscription(_boundaryPairAddRemove);
                _boundaryPairAddRemove = null;
            }
        }

        private void OnBoundaryPairAddRemove(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Adding or removing a boundary pair makes bindings re-read the boundary conditions
            // view.
            OnPropertyChanged("BoundaryConditionsViewModel");
        }

        /// <summary>
        /// Example: an issue with Property "MaximumOilRate" maps to the global constraint tab,
        /// whose stored header is the optimization control view's title, which becomes
        /// ActiveTabHeader. Before CreateViewModels has run there is no header, so the tab does not
        /// change. A local constraint issue is also passed to that view so it can select the item.
        /// An unmapped property owned by a BoundaryPair selects tab 0, and anything else is
        /// ignored.
        /// </summary>
        private void SetSelectedTab(ValidationIssue issue)
        {
            if (_tabsMap.ContainsKey(issue.Property))
            {
                TabNumbers tab = _tabsMap[issue.Property];
                if (_tabsHeaderMap.ContainsKey(tab))
                {
                    ActiveTabHeader = _tabsHeaderMap[tab];
                }
                if(tab == TabNumbers.LocalConstraint)
                {
                    (_OptimizerLocalConstraintsViewModel as OptimizerLocalConstrainsViewModel)?.ValidationLinkSelected(issue);
                }
            }
            else if (issue.PropertyOwner is BoundaryPair)
            {
                SelectedTab = 0;
            }
        }
        #endregion
    }
}
