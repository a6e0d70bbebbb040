/*
 * Shows one well in a tabbed editor and fills six of its sub-views with their view models in the
 * background, so that opening a well does not wait on every tab. When DataContext becomes a
 * WellHeadViewModel, SetupTasks starts one task per sub-view on a scheduler that gives each task
 * its own thread. Each task reports a TabDataContextManager through a Progress, whose handler runs
 * the wrapped action back on the thread that built the view. The action assigns the sub-view's
 * DataContext and raises one of six "initialized" flags. Tab selection reads those flags: it
 * re-posts itself until the chosen tab is ready, then validates that tab's subscribers. ClearTasks
 * cancels pending work and resets the flags and sub-view contexts whenever the model changes or
 * goes away.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using static Velroren.Production.Engineering.Model.StandardDomain.Export.WellImporter;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Ribbon;
using Velroren.Production.Engineering.UI.Tab;
using Velroren.Production.Engineering.Views.Well.HeatTransfer;
using Velroren.Production.Engineering.Views.Well.Tubulars;


namespace Velroren.Production.Engineering.Views.Well
{
    [ViewBehavior(FloatSize = SizeDimension.Medium)]
    [ExcludeFromCodeCoverage]
    public partial class WellHeadView : UserControl
    {
        /// <summary>
        /// Six flags, one per lazily filled tab, follow this same pattern: ClearTasks resets all of
        /// them to false, and each turns true only when its progress action has assigned the
        /// sub-view's view model. As dependency properties they default to false and can be bound
        /// or observed.
        /// </summary>
        public static readonly DependencyProperty DeviationViewInitializedProperty =
            DependencyProperty.Register("DeviationViewInitialized", typeof(bool), typeof(WellHeadView), new PropertyMetadata(false));

        public bool DeviationViewInitialized
        {
            get => (bool)GetValue(DeviationViewInitializedProperty);
            set => SetValue(DeviationViewInitializedProperty, value);
        }

        public static readonly DependencyProperty HeatTransferViewInitializedProperty =
            DependencyProperty.Register("HeatTransferViewInitialized", typeof(bool), typeof(WellHeadView), new PropertyMetadata(false));

        public bool HeatTransferViewInitialized
        {
            get => (bool)GetValue(HeatTransferViewInitializedProperty);
            set => SetValue(HeatTransferViewInitializedProperty, value);
        }

        public static readonly DependencyProperty TubingViewInitializedProperty =
            DependencyProperty.Register("TubingViewInitialized", typeof(bool), typeof(WellHeadView), new PropertyMetadata(false));

        public bool TubingViewInitialized
        {
            get => (bool)GetValue(TubingViewInitializedProperty);
            set => SetValue(TubingViewInitializedProperty, value);
        }

        public static readonly DependencyProperty DownholeEquipmentViewInitializedProperty =
            DependencyProperty.Register("DownholeEquipmentViewInitialized", typeof(bool), typeof(WellHeadView), new PropertyMetadata(false));

        public bool DownholeEquipmentViewInitialized
        {
            get => (bool)GetValue(DownholeEquipmentViewInitializedProperty);
            set => SetValue(DownholeEquipmentViewInitializedProperty, value);
        }

        public static readonly DependencyProperty CompletionViewInitializedProperty =
            DependencyProperty.Register("CompletionViewInitialized", typeof(bool), typeof(WellHeadView), new PropertyMetadata(false));

        public bool CompletionViewInitialized
        {
            get => (bool)GetValue(CompletionViewInitializedProperty);
            set => SetValue(CompletionViewInitializedProperty, value);
        }

        public static readonly DependencyProperty ArtificialLiftInitializedProperty =
                    DependencyProperty.Register("ArtificialLiftInitialized", typeof(bool), typeof(WellHeadView), new PropertyMetadata(false));

        public bool ArtificialLiftInitialized
        {
            get => (bool)GetValue(ArtificialLiftInitializedProperty);
            set => SetValue(ArtificialLiftInitializedProperty, value);
        }

        /// <summary>
        /// SetupTasks replaces this source for each new model, and ClearTasks cancels the current
        /// one, so the token handed to a batch of tasks belongs to that batch alone.
        /// </summary>
        protected CancellationTokenSource CancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Maps a tab header to a check of its flag; OnTabActivated reads it to decide between
        /// waiting and validating.
        /// </summary>
        private readonly Dictionary<string, Func<bool>> _TabActivatedAction = new Dictionary<string, Func<bool>>();

        /// <summary>
        /// Each validation subscriber is stored with the header label it reported when subscribing;
        /// ValidateActiveTab matches that label against the selected tab's header.
        /// </summary>
        private readonly Dictionary<IWellEditorValidationUpdate, string> _wellEditorValidationUpdates =
            new Dictionary<IWellEditorValidationUpdate, string>();

        /// <summary>
        /// Progress captures the synchronization context current when the view is constructed, so
        /// ProgressChanged runs there and not on the worker thread that called Report.
        /// </summary>
        private readonly Progress<TabDataContextManager> _progress = new Progress<TabDataContextManager>();
        /// <summary>
        /// Runs the six tab tasks started by SetupTasks, each on its own thread, and can abort them
        /// when the tabs are cleared.
        /// </summary>
        private readonly SingleThreadTaskScheduler _scheduler = new SingleThreadTaskScheduler();

        public WellHeadView()
        {
            // Must run before SetupListeners, because SetupListeners attaches to CustomTabControl,
            // which is only created here.
            InitializeComponent();
            SetupListeners();

            // Keys are the tab header texts, so they must equal the headers exactly, or
            // OnTabActivated's indexer finds no entry.
            _TabActivatedAction[CoreStrings.Header_DeviationSurvey] = () => { return DeviationViewInitialized; };
            _TabActivatedAction[CoreStrings.Header_HeatTransfer] = () => { return HeatTransferViewInitialized; };
            _TabActivatedAction[CoreStrings.Tubulars] = () => { return TubingViewInitialized; };
            _TabActivatedAction[CoreStrings.DownholeEquipment] = () => { return DownholeEquipmentViewInitialized; };
            _TabActivatedAction[CoreStrings.ArtificialLift] = () => { return ArtificialLiftInitialized; };
            _TabActivatedAction[CoreStrings.Completions] = () => { return CompletionViewInitialized; };
        }

        /// <summary>
        /// Runs on a worker thread and only reads the view model property there; the UI work is
        /// wrapped in an action and handed to the progress object. The five methods below follow
        /// the same shape for their own sub-view and flag.
        /// </summary>
        private void SetBoreholeDeviationSurveysViewDataContext(WellHeadViewModel pelriTecModel, IProgress<TabDataContextManager> progress)
        {
            var vm = pelriTecModel.BoreholeDeviationSurveysViewModel;
            var tabManager = new TabDataContextManager(() =>
            {
                // Progress posts the action, so it runs later; if DataContext has since moved to
                // another model or to null, the action does nothing, and a late result never lands
                // on the wrong well.
                if (!ReferenceEquals(DataContext, pelriTecModel)) return;
                BoreholeDeviationSurveysView.DataContext = vm;
                DeviationViewInitialized = true;
                DebugLogger.Info(DebugLogger.LogInfoType.LogInfoWellEditor, "Deviation tab Initialized");
            });
            // Report queues the action onto the captured context, where
            // _progress_OnProgressChanged invokes it.
            progress.Report(tabManager);
        }

        /// <summary>
        /// Same shape, filling the heat transfer sub-view and raising HeatTransferViewInitialized.
        /// </summary>
        private void SetBoreholeHeatTransferViewDataContext(WellHeadViewModel pelriTecModel, IProgress<TabDataContextManager> progress)
        {
            var vm = pelriTecModel.BoreholeHeatTransferViewModel;
            var tabManager = new TabDataContextManager(() =>
            {
                if (!ReferenceEquals(DataContext, pelriTecModel)) return;
                BoreholeHeatTransferView.DataContext = vm;
                HeatTransferViewInitialized = true;
                DebugLogger.Info(DebugLogger.LogInfoType.LogInfoWellEditor, "HeatTransfer tab Initialized");
            });
            progress.Report(tabManager);
        }

        /// <summary>
        /// Same shape, filling the tubing sub-view and raising TubingViewInitialized.
        /// </summary>
        private void SetBoreholeTubingViewDataContext(WellHeadViewModel pelriTecModel, IProgress<TabDataContextManager> progress)
        {
            var vm = pelriTecModel.BoreholeTubingViewModel;
            var tabManager = new TabDataContextManager(() =>
            {
                if (!ReferenceEquals(DataContext, pelriTecModel)) return;
                BoreholeTubingView.DataContext = vm;
                TubingViewInitialized = true;
                DebugLogger.Info(DebugLogger.LogInfoType.LogInfoWellEditor, "TubingView tab Initialized");
            });
            progress.Report(tabManager);
        }

        /// <summary>
        /// Same shape, filling the downhole equipment sub-view and raising
        /// DownholeEquipmentViewInitialized.
        /// </summary>
        private void SetBoreholeDownholeEquipmentViewDataContext(WellHeadViewModel pelriTecModel, IProgress<TabDataContextManager> progress)
        {
            var vm = pelriTecModel.DownholeEquipmentViewModel;
            var tabManager = new TabDataContextManager(() =>
            {
                if (!ReferenceEquals(DataContext, pelriTecModel)) return;
                BoreholeDownholeEquipmentView.DataContext = vm;
                DownholeEquipmentViewInitialized = true;
                DebugLogger.Info(DebugLogger.LogInfoType.LogInfoWellEditor, "DownholeEquipment tab Initialized");
            });
            progress.Report(tabManager);
        }

        /// <summary>
        /// Same shape, filling the artificial lift sub-view and raising ArtificialLiftInitialized.
        /// </summary>
        private void SetBoreholeArtificialLiftViewDataContext(WellHeadViewModel pelriTecModel, IProgress<TabDataContextManager> progress)
        {
            var vm = pelriTecModel.BoreholeArtificialLiftViewModel;
            var tabManager = new TabDataContextManager(() =>
            {
                if (!ReferenceEquals(DataContext, pelriTecModel)) return;
                BoreholeArtificialLiftView.DataContext = vm;
                ArtificialLiftInitialized = true;
                DebugLogger.Info(DebugLogger.LogInfoType.LogInfoWellEditor, "ArtificialLift tab Initialized");
            });
            progress.Report(tabManager);
        }

        /// <summary>
        /// Same shape, filling the completions sub-view and raising CompletionViewInitialized.
        /// </summary>
        private void SetBoreholeCompletionsViewDataContext(WellHeadViewModel pelriTecModel, IProgress<TabDataContextManager> progress)
        {
            var vm = pelriTecModel.BoreholeCompletionSystemViewModel;
            var tabManager = new TabDataContextManager(() =>
            {
                if (!ReferenceEquals(DataContext, pelriTecModel)) return;
                BoreholeCompletionsView.DataContext = vm;
                CompletionViewInitialized = true;
                DebugLogger.Info(DebugLogger.LogInfoType.LogInfoWellEditor, "Completion tab Initialized");
            });
            progress.Report(tabManager);
        }

        /// <summary>
        /// Registered without metadata, so it stays false until UpdateRibbon sets it.
        /// </summary>
        public static readonly DependencyProperty ShowRibbonProperty = DependencyProperty.Register("ShowRibbon", typeof(bool), typeof(WellHeadView));

        public bool ShowRibbon
        {
            get => (bool)GetValue(ShowRibbonProperty);
            set => SetValue(ShowRibbonProperty, value);
        }

        /// <summary>
        /// Decides whether this view shows its own ribbon and gives the model the ribbon service it
        /// should use. It is called from both DataContextChanged and Loaded, because either event
        /// may come first.
        /// </summary>
        private void UpdateRibbon(WellHeadViewModel wellHeadViewModel)
        {
            // Before loading the RibbonView is not yet in the visual tree, so the Loaded handler
            // calls this again.
            if (!IsLoaded)
            {
                return;
            }

            if (wellHeadViewModel == null)
            {
                return;
            }

            // Example: in a Service workspace, a non-template well gets ShowRibbon false, and a
            // template gets true; in any other workspace type ShowRibbon is true.
            var isWorkspaceInViewMode = ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot.WorkspaceType == WorkspaceType.Service;
            // IsTemplate is only consulted when the data source's IsGood is true; otherwise the
            // well counts as not a template.
            var isTemplate = wellHeadViewModel.DataSource.IsGood &&
                             wellHeadViewModel.DataSource.IsTemplate;
            ShowRibbon = !isWorkspaceInViewMode || isTemplate;
            StateMessageDisplayHelper.SetToReadyMessage();

            // With no RibbonView found, ShowRibbon is still updated but the model's RibbonService
            // is left unchanged.
            var ribbon = this.GetVisualChild<RibbonView>();
            if (ribbon != null)
            {
                if (ShowRibbon)
                {
                    // The ribbon keeps the first service it receives, so a later model reuses the
                    // service built for an earlier one.
                    if (ribbon.Service == null)
                    {
                        ribbon.Service = new RibbonService(wellHeadViewModel);
                    }
                    wellHeadViewModel.RibbonService = ribbon.Service;
                }
                else
                {
                    // With the local ribbon hidden, the model uses the service registered in
                    // ServiceDirectory.
                    wellHeadViewModel.RibbonService = ServiceDirectory.GetService<IRibbonService>();
                }
            }
        }

        /// <summary>
        /// Attaches the view's event handlers and, if the import service is registered, subscribes
        /// to finished imports.
        /// </summary>
        private void SetupListeners()
        {
            Loaded += WellHeadView_Loaded;
            Unloaded += OnUnloaded;
            DataContextChanged += WellHeadView_DataContextChanged;
            CustomTabControl.SelectionChanged += CustomTabControl_OnSelectionChanged;
            var wellImportService = ServiceDirectory.GetService<IWellImportService>();
            if (wellImportService is not null)
            {
                _wellImportFinishedSubscriptionSubscription =
                    new WellImportFinishedSubscription(wellImportService, OnWellImportFinished);
            }
        }

        /// <summary>
        /// Drops the import subscription while the view is off screen; WellHeadView_Loaded creates
        /// it again when the view comes back.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            _wellImportFinishedSubscriptionSubscription?.Dispose();
            _wellImportFinishedSubscriptionSubscription = null;
        }

        /// <summary>
        /// May arrive off the UI thread, so the layout work is posted through the invoke service at
        /// ContextIdle priority; with no such service registered, nothing happens.
        /// </summary>
        private void OnWellImportFinished(object sender, Status e)
        {
            var invokeMethodService = ServiceDirectory.GetService<IInvokeMethodService>();
            invokeMethodService?.BeginInvoke(() =>
            {
                if (DataContext is IRecalculateLayout recalculateLayout)
                {
                    recalculateLayout.RecalculateLayout();
                }
            }, PipesimDispatcherPriority.ContextIdle);
        }


        /// <summary>
        /// Reacts only to real tab switches in CustomTabControl.
        /// </summary>
        private void CustomTabControl_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(sender is TabControl tabControl))
            {
                return;
            }

            // When AddedItems does not cast to IEnumerable<object>, the event is ignored.
            if (e.AddedItems is not IEnumerable<object> addedItems)
            {
                return;
            }

            // SelectionChanged bubbles up from selectors nested inside the tabs, such as lists or
            // combo boxes; requiring a TabItem among the added items and CustomTabControl as the
            // source filters those out.
            var shouldSelectionChange = addedItems.Any(i => i is TabItem) && e.Source is CustomTabControl;

            if (!shouldSelectionChange)
            {
                return;
            }

            OnTabActivated(tabControl);

        }


        /// <summary>
        /// Handles a newly selected tab: General does nothing, Surface Equipment recalculates the
        /// layout, and every other tab is validated once its view model has been assigned.
        /// </summary>
        private void OnTabActivated(TabControl tabControl)
        {
            if (!(tabControl.SelectedItem is TabItem selectedTab))
            {
                return;
            }

            // Tab headers are expected to be strings; a header whose text is empty stops here.
            var tabHeader = selectedTab.Header.ToString();

            if (string.IsNullOrEmpty(tabHeader))
            {
                return;
            }

            if (!(tabControl.DataContext is WellHeadViewModel wellHeadViewModel))
            {
                return;
            }

            DebugLogger.Info(DebugLogger.LogInfoType.LogInfoWellEditor, tabHeader + " activated");
            if (tabHeader == CoreStrings.Header_General)
            {
                return;
            }

            if (tabHeader == CoreStrings.SurfaceEquipment)
            {
                wellHeadViewModel.RecalculateLayout();
                return;
            }

            // The header must be one of the six keys added in the constructor. Example: picking
            // Tubulars before its progress action has run gives false, so the method re-posts
            // itself at ContextIdle and keeps doing so until TubingViewInitialized is true; that
            // pass then validates.
            if (!_TabActivatedAction[tabHeader]() && DataContext != null)
            {
                DebugLogger.Info(DebugLogger.LogInfoType.LogInfoWellEditor, tabHeader + " is not initialized yet. Calling initialization");
                var invokeMethodService = ServiceDirectory.GetService<IInvokeMethodService>();
                if (invokeMethodService is not null)
                {
                    invokeMethodService.BeginInvoke(() => OnTabActivated(tabControl), PipesimDispatcherPriority.ContextIdle);
                }
            }
            else
            {
                DebugLogger.Info(DebugLogger.LogInfoType.LogInfoWellEditor, tabHeader + " is already initialized. Calling validation");
                // Flag already set, so the sub-view has its view model and its controls can be
                // checked.
                ValidateActiveTab(selectedTab);
            }
        }

        /// <summary>
        /// Calls ValidateControls on every subscriber registered under the tab's header label.
        /// </summary>
        private void ValidateActiveTab(TabItem tab)
        {
            // string.Equals(object) is true only when Header is a string with the same text, so a
            // non-string header matches no subscriber.
            foreach (var kvp in _wellEditorValidationUpdates.Where(kvp => kvp.Value.Equals(tab.Header)))
            {
                kvp.Key.ValidateControls();
            }
        }

        /// <summary>
        /// Set in SetupListeners or WellHeadView_Loaded, cleared on Unloaded; null whenever no
        /// import service is registered.
        /// </summary>
        private ISubscription _wellImportFinishedSubscriptionSubscription;

        /// <summary>
        /// A change to null from a model cancels and clears. A change to any non-null value clears
        /// first and then starts a fresh load, but only if the value is a WellHeadViewModel.
        /// </summary>
        private void WellHeadView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            if (e.NewValue == null)
            {
                if (e.OldValue != null)
                {
                    CancellationTokenSource.Cancel();
                    ClearTasks();
                }

                return;
            }

            // Clearing before setup stops old tasks and flags from mixing with the new model.
            ClearTasks();

            var wellHeadViewModel = e.NewValue as WellHeadViewModel;
            // Runs before the null check, but UpdateRibbon returns at once when the value is not a
            // WellHeadViewModel.
            UpdateRibbon(wellHeadViewModel);

            if (wellHeadViewModel != null)
            {
                SetupTasks(wellHeadViewModel);
            }
        }

        /// <summary>
        /// Detaches the progress handler, stops queued and running tab work, and returns all six
        /// sub-views to an empty, uninitialized state.
        /// </summary>
        private void ClearTasks()
        {
            // Progress reads its handlers when a posted report runs, so detaching here keeps
            // reports already queued from assigning contexts during the reset.
            _progress.ProgressChanged -= _progress_OnProgressChanged;
            CancellationTokenSource.Cancel();
            // Stops the worker threads started for the previous model.
            _scheduler.Cancel();
            DeviationViewInitialized = false;
            HeatTransferViewInitialized = false;
            TubingViewInitialized = false;
            DownholeEquipmentViewInitialized = false;
            ArtificialLiftInitialized = false;
            CompletionViewInitialized = false;

            // Sub-views are emptied so none keeps showing the previous well while the new tasks
            // run.
            BoreholeDeviationSurveysView.DataContext = null;
            BoreholeHeatTransferView.DataContext = null;
            BoreholeTubingView.DataContext = null;
            BoreholeDownholeEquipmentView.DataContext = null;
            BoreholeArtificialLiftView.DataContext = null;
            BoreholeCompletionsView.DataContext = null;
        }

        /// <summary>
        /// Starts six independent tasks, one per sub-view. They can finish in any order, and each
        /// tab becomes usable as soon as its own action has run.
        /// </summary>
        private void SetupTasks(WellHeadViewModel vm)
        {
            // Removing before adding leaves exactly one subscription, even if SetupTasks runs
            // again without ClearTasks.
            _progress.ProgressChanged -= _progress_OnProgressChanged;
            _progress.ProgressChanged += _progress_OnProgressChanged;
            var options = TaskCreationOptions.None;
            // A new source is needed because ClearTasks has already cancelled the previous one.
            CancellationTokenSource = new CancellationTokenSource();
            // The token lets TryExecuteTask skip a task that was cancelled before its thread
            // started it.
            Task.Factory.StartNew(() => SetBoreholeDeviationSurveysViewDataContext(vm, _progress),
                CancellationTokenSource.Token, options, _scheduler);
            Task.Factory.StartNew(() => SetBoreholeHeatTransferViewDataContext(vm, _progress),
                CancellationTokenSource.Token, options, _scheduler);
            Task.Factory.StartNew(() => SetBoreholeTubingViewDataContext(vm, _progress), CancellationTokenSource.Token,
                options, _scheduler);
            Task.Factory.StartNew(() => SetBoreholeDownholeEquipmentViewDataContext(vm, _progress),
                CancellationTokenSource.Token, options, _scheduler);
            Task.Factory.StartNew(() => SetBoreholeArtificialLiftViewDataContext(vm, _progress),
                CancellationTokenSource.Token, options, _scheduler);
            Task.Factory.StartNew(() => SetBoreholeCompletionsViewDataContext(vm, _progress),
                CancellationTokenSource.Token, options, _scheduler);
        }

        /// <summary>
        /// Runs on the context captured by _progress, which is where the action may touch the
        /// sub-views.
        /// </summary>
        private void _progress_OnProgressChanged(object sender, TabDataContextManager tabDataContextManager)
        {
            tabDataContextManager.Action.Invoke();
        }

        private void WellHeadView_Loaded(object sender, RoutedEventArgs e)
        {
            // Restores the import subscription dropped by OnUnloaded; the null check keeps the
            // constructor's subscription from being duplicated on the first load.
            if (_wellImportFinishedSubscriptionSubscription is null && ServiceDirectory.GetService<IWellImportService>() is { } wellImportService)
            {
                _wellImportFinishedSubscriptionSubscription = new WellImportFinishedSubscription(wellImportService, OnWellImportFinished);
            }
            UpdateRibbon(DataContext as WellHeadViewModel);
        }

        /// <summary>
        /// Adds or removes a validation subscriber. Subscribing again overwrites the stored label
        /// with the subscriber's current HeaderLabel, and unsubscribing an unknown subscriber does
        /// nothing.
        /// </summary>
        public void SubscribeToValidationUpdate(IWellEditorValidationUpdate subscriber, bool subscribe)
        {
            if (subscribe)
            {
                _wellEditorValidationUpdates[subscriber] = subscriber.HeaderLabel;
            }
            else
            {
                if (_wellEditorValidationUpdates.ContainsKey(subscriber))
                {
                    _wellEditorValidationUpdates.Remove(subscriber);
                }
            }
        }

        /// <summary>
        /// In spite of its name, starts a new thread for each queued task, so the tab tasks run in
        /// parallel and each can be aborted on its own.
        /// </summary>
        class SingleThreadTaskScheduler : TaskScheduler
        {
            private List<Thread> TaskThreads { get; } = new List<Thread>();

            /// <summary>
            /// Aborts every thread it has started and forgets them. Any exception is swallowed, so
            /// ClearTasks still goes on to reset the flags and sub-views.
            /// </summary>
            public void Cancel()
            {
                try
                {
                    foreach (var t in TaskThreads)
                    {
                        t.Abort();
                    }
                    TaskThreads.Clear();
                    using (var src = new CancellationTokenSource())
                    {
                        Task.Factory.StartNew(() => Thread.Sleep(1), src.Token, TaskCreationOptions.None, Default);
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            protected override void QueueTask(Task task)
            {
                // TryExecuteTask runs the task body on this new thread and does nothing for a task
                // that was already cancelled or has run.
                var thread = new Thread(() => TryExecuteTask(task));
                TaskThreads.Add(thread);
                thread.Start();
            }

            /// <summary>
            /// Listing queued tasks is not offered; the view never asks for it.
            /// </summary>
            protected override IEnumerable<Task> GetScheduledTasks()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Inline execution is refused, so queued tasks only ever run on their own threads.
            /// </summary>
            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Carries a UI-thread action from a worker thread through Progress&lt;T&gt; to
        /// _progress_OnProgressChanged, which invokes it.
        /// </summary>
        class TabDataContextManager
        {
            public Action Action { get; private set; }
            public TabDataContextManager(Action action)
            {
                Action = action;
            }
        }
    }
}
