/*
 * A view model that lists every task execution in the workspace's studies as
 * TaskExecutionViewModel items in Results. Results is rebuilt whenever the studies, any study's
 * task executions or a network simulation operation change, keeping only items that pass the task
 * type filter and are not SystemPerformanceOperation runs. A second, live predicate
 * (ResultsFilter) hides items by current study or input context, and the default collection view
 * is refreshed when those toggles or their sources change. The selection drives a detail view
 * model for the last selected item, and commands delete or open the selected non-running results.
 * Handlers raised off the constructing thread re-post themselves to the dispatcher captured at
 * construction.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Results.ResultsViewer
{
   /// <summary>
   /// Implements IContextRestorer through GetContextStream, which saves the settings needed to
   /// recreate this view model.
   /// </summary>
   internal class ResultsManagerViewModel : ViewModel, IContextRestorer
   {
      /// <summary>
      /// Dispatcher of the thread that ran the constructor; every collection and operation handler
      /// marshals back onto it before touching Results.
      /// </summary>
      private readonly Dispatcher _dispatcher;

      private readonly IStateService _stateService;
      private readonly IStudyService _studyService;
      private readonly IViewService _viewService;
      private readonly IDomainObjectHost _domainObjectHost;
      private readonly IResultService _resultService;
      private readonly WorkspaceDataRoot _workspaceDataRoot;
      /// <summary>
      /// Default view over Results; SelectFirstItem uses its current item and RefreshFilter
      /// re-evaluates it.
      /// </summary>
      private readonly ICollectionView _resultsView;
      private TaskExecutionDetailViewModel _resultsDetailViewModel;
      private bool _isCurrentContextOnly;
      private bool _isCurrentStudyOnly;
      private string _taskTypeFilter;

      /// <summary>
      /// Resolves every dependency from ServiceDirectory and the current workspace; the operation
      /// service is the one registered for NetworkSimOperation, so only that operation's completion
      /// triggers a rebuild.
      /// </summary>
      public ResultsManagerViewModel(bool isCurrentContextOnly, string taskTypeFilter)
         : this(isCurrentContextOnly,
                taskTypeFilter,
                ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot,
                ServiceDirectory.GetService<IStateService>(),
                ServiceDirectory.GetService<IStudyService>(),
                ServiceDirectory.GetService<IViewService>(),
                ServiceDirectory.GetService<IDomainObjectHost>(),
                ServiceDirectory.GetService<IResultService>(),
                ServiceDirectory.GetService<IOperationService>(typeof(NetworkSimOperation)))
      {
      }

      /// <summary>
      /// Every dependency is required; a null one throws ArgumentNullException before any field or
      /// subscription is set up.
      /// </summary>
      public ResultsManagerViewModel(bool isCurrentContextOnly, string taskTypeFilter, WorkspaceDataRoot workspaceDataRoot, IStateService stateService, IStudyService studyService, IViewService viewService, IDomainObjectHost domainObjectHost, IResultService resultService, IOperationService operationService)
      {
         if (stateService == null)
            throw new ArgumentNullException(nameof(stateService));
         if (studyService == null)
            throw new ArgumentNullException(nameof(studyService));
         if (viewService == null)
            throw new ArgumentNullException(nameof(viewService));
         if (domainObjectHost == null)
            throw new ArgumentNullException(nameof(domainObjectHost));
         if (resultService == null)
            throw new ArgumentNullException(nameof(resultService));
         if (operationService == null)
            throw new ArgumentNullException(nameof(operationService));
         if (workspaceDataRoot == null)
            throw new ArgumentNullException(nameof(workspaceDataRoot));

         _workspaceDataRoot = workspaceDataRoot;
         _stateService = stateService;
         _studyService = studyService;
         _viewService = viewService;
         _domainObjectHost = domainObjectHost;
         _resultService = resultService;

         _dispatcher = Dispatcher.CurrentDispatcher;

         Results = new ObservableCollection<TaskExecutionViewModel>();
         // _isCurrentStudyOnly is not a constructor argument, so the study filter starts off.
         ResultsFilter = Filter;
         _resultsView = CollectionViewSource.GetDefaultView(Results);

         _isCurrentContextOnly = isCurrentContextOnly;
         _taskTypeFilter = taskTypeFilter;

         SelectedResults = new ObservableCollection<TaskExecutionViewModel>();
         // Every change to SelectedResults, including Clear, replaces ResultsDetailViewModel
         // through SelectedResultsChanged.
         RegisterSubscription(new CollectionChangedSubscription(SelectedResults, SelectedResultsChanged));
         DeleteSelectedResultsCommand = new RelayCommand(DeleteSelectedResults, CanDeleteSelectedResults);
         LaunchSelectedResultsDetailCommand = new RelayCommand(LaunchSelectedResultsDetail, CanLaunchSelectedResultsDetail);
         // Studies added later are subscribed in StudiesCollectionChanged; the loop covers the
         // studies already present.
         RegisterSubscription(new CollectionChangedSubscription(_workspaceDataRoot.Studies, StudiesCollectionChanged));
         foreach(Study study in _workspaceDataRoot.Studies)
         {
            RegisterSubscription(new CollectionChangedSubscription(study.TaskExecutions, TaskExecutionsCollectionChanged));
         }
         RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(_stateService, StateServiceStateChanged));
         RegisterSubscription(new CurrentStudyChangedSubscription(_studyService, StudyServiceCurrentStudyChanged));
         RegisterSubscription(new OperationFinishedSubscription(operationService, NetworkSimOperationFinished, true));

         // The filter passed here decides which items enter Results at all; the rebuilds triggered
         // by study, run or simulation changes pass none and so fall back to the stored filter.
         RebuildResults(_taskTypeFilter);

         // RebuildResults has already run SelectFirstItem; this repeats the selection once the
         // dispatcher reaches ApplicationIdle priority.
         this.BeginInvoke(SelectFirstItem, DispatcherPriority.ApplicationIdle);

         OpenTempFolderCommand = new RelayCommand(OpenTempFolder);
      }

      /// <summary>
      /// With no task type filter the first item in view order is chosen; with one, the first item
      /// in Results whose study is the current study is chosen instead, and if none matches the
      /// selection is left untouched.
      /// </summary>
      private void SelectFirstItem()
      {
         _resultsView.MoveCurrentToFirst();
         var firstItem = _resultsView.CurrentItem as TaskExecutionViewModel;
         if(!string.IsNullOrEmpty(_taskTypeFilter))
         {
            var studyService = ServiceDirectory.GetService<IStudyService>();
            var currentStudy = studyService.CurrentStudy;
            firstItem = Results.FirstOrDefault(r => r.DataSource.Study == currentStudy);
         }

         if(firstItem != null)
         {
            // Clear then Add raise two change events: the first drops the detail view, the second
            // builds it for firstItem.
            SelectedResults.Clear();
            SelectedResults.Add(firstItem);
            _resultsView.MoveCurrentTo(firstItem);
         }
      }

      public ObservableCollection<TaskExecutionViewModel> Results { get; private set; }

      public Func<object, bool> ResultsFilter { get; private set; }

      /// <summary>
      /// Setting this only raises PropertyChanged; Results is not rebuilt, so the new value takes
      /// effect on the next rebuild.
      /// </summary>
      public String TaskTypeFilter
      {
         get { return _taskTypeFilter; }
         set
         {
            if (_taskTypeFilter != value)
            {
               _taskTypeFilter = value;
               OnPropertyChanged("TaskTypeFilter");
            }
         }
      }

      public ObservableCollection<TaskExecutionViewModel> SelectedResults { get; private set; }

      public ICommand DeleteSelectedResultsCommand { get; private set; }

      public ICommand LaunchSelectedResultsDetailCommand { get; private set; }

      public override ImageSource Image { get { return ImageKey.Results.ToImageSource(ImageSizes.Medium16X16); } }

      public override string Title { get { return CoreStrings.ResultsManager; } }

      public ICommand OpenTempFolderCommand { get; }
      /// <summary>
      /// Changing the flag re-runs Filter over the view through RefreshFilter; this flag is also
      /// saved by GetContextStream.
      /// </summary>
      public bool IsCurrentContextOnly
      {
         get { return _isCurrentContextOnly; }
         set
         {
            if (_isCurrentContextOnly != value)
            {
               _isCurrentContextOnly = value;
               OnPropertyChanged("IsCurrentContextOnly");
               RefreshFilter();
            }
         }
      }

      /// <summary>
      /// Changes re-run Filter over the view; unlike IsCurrentContextOnly, this flag is not saved
      /// by GetContextStream.
      /// </summary>
      public bool IsCurrentStudyOnly
      {
         get { return _isCurrentStudyOnly; }
         set
         {
            if (_isCurrentStudyOnly != value)
            {
               _isCurrentStudyOnly = value;
               OnPropertyChanged("IsCurrentStudyOnly");
               RefreshFilter();
            }
         }
      }

      public TaskExecutionDetailViewModel ResultsDetailViewModel
      {
         get
         {
            return _resultsDetailViewModel;
         }
         private set
         {
            if(_resultsDetailViewModel != value)
            {
               _resultsDetailViewModel = value;
               OnPropertyChanged("ResultsDetailViewModel");
            }
         }
      }

      private static void OpenTempFolder(object o)
      {
         FileHelper.OpenTempFolder();
      }

      /// <summary>
      /// The previous detail content is unregistered first, then a new detail is built for the last
      /// selected item, or set to null when nothing is selected.
      /// </summary>
      private void SelectedResultsChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         if(ResultsDetailViewModel != null)
         {
            UnregisterContent(ResultsDetailViewModel);
         }
         using(UI.Utilities.NewWaitCursorScope())
         {
            TaskExecutionViewModel taskExecutionViewModel = SelectedResults.LastOrDefault();

            ResultsDetailViewModel = taskExecutionViewModel == null ? null : RegisterContent(new TaskExecutionDetailViewModel(taskExecutionViewModel.DataSource));
         }
      }

      /// <summary>
      /// Status is a string, so it is compared with the name of ResultStatus.Running; one running
      /// item in the selection disables the command.
      /// </summary>
      private bool CanDeleteSelectedResults(object o)
      {
         return
            SelectedResults != null &&
            SelectedResults.Any() &&
            SelectedResults.All(task => task.DataSource.Status != ResultStatus.Running.ToString());
      }

      private void DeleteSelectedResults(object o)
      {
         // The guard is repeated because the command can be executed without a prior CanExecute
         // check.
         if(!CanDeleteSelectedResults(o))
            return;
         // A single selection names the task in the warning; several show only the count.
         bool result =
            SelectedResults.Count == 1
               ? _viewService.Warn(CoreStrings.Delete,
                                   string.Format(CoreStrings.DeleteItemName, SelectedResults.First().DataSource.TaskName))
               : _viewService.Warn(CoreStrings.Delete, string.Format(CoreStrings.DeleteItemsCount, SelectedResults.Count));
         if(result)
         {
            // All deletions share one event scope and one transaction; each execution is locked
            // before its results and the execution itself are deleted, and Commit runs only after
            // the whole loop completes.
            using(_resultService.NewEventScope())
            {
               using(INuTransaction transaction = NuDataManager.NewTransaction())
               {
                  foreach(TaskExecutionViewModel taskExecutionViewModel in SelectedResults)
                  {
                     transaction.Lock(taskExecutionViewModel.DataSource);
                     _resultService.DeleteResults(taskExecutionViewModel.DataSource);
                     TaskExecutionAccessor.GetFacadeAccessor(_domainObjectHost).Delete(taskExecutionViewModel.DataSource);
                  }
                  transaction.Commit();
               }
            }
         }
      }

      private bool CanLaunchSelectedResultsDetail(object o)
      {
         return
            SelectedResults != null &&
            SelectedResults.Any() &&
            SelectedResults.All(task => task.DataSource.Status != ResultStatus.Running.ToString());
      }

      /// <summary>
      /// Opens one modeless dialog per selected non-running item, each with its own
      /// TaskExecutionDetailViewModel, independent of ResultsDetailViewModel.
      /// </summary>
      private void LaunchSelectedResultsDetail(object o)
      {
         if(!CanLaunchSelectedResultsDetail(o))
            return;
         using(UI.Utilities.NewWaitCursorScope())
         {
            foreach(TaskExecutionViewModel taskExecutionViewModel in SelectedResults)
            {
               if(taskExecutionViewModel.DataSource.Status != ResultStatus.Running.ToString())
               {
                  _viewService.ShowDialog<TaskExecutionDetailView>(new TaskExecutionDetailViewModel(taskExecutionViewModel.DataSource), DialogMode.Modeless);
               }
            }

         }
      }

      /// <summary>
      /// Clears the selection before Results so the detail view is released, then unregisters the
      /// old items. Example: filter "X" with three executions, one whose configuration resolves to
      /// a SystemPerformanceOperation, one whose view model Contains "X" and one that does not,
      /// leaves one item in Results.
      /// </summary>
      private void RebuildResults(string taskTypeFilter = null)
      {
         // A null argument falls back to the stored filter; an empty string turns task type
         // filtering off, because the check below uses IsNullOrEmpty.
         taskTypeFilter = taskTypeFilter ?? _taskTypeFilter;
         var previousItems = Results.ToList();
         SelectedResults.Clear();
         Results.Clear();
         previousItems.ForEach(UnregisterContent);

         var resultList =
            _workspaceDataRoot.Studies.SelectMany(i => i.TaskExecutions).ToList();
         foreach(var taskExecution in resultList)
         {
            var shouldAdd = true;
            if(taskExecution.ConfigurationReference != null)
            {
               // The execution's configuration reference is resolved to its Operation so system
               // performance runs can be skipped before a view model is built.
               var operation = FacadeAccessor.Resolve<Operation>(new DurableId(taskExecution.ConfigurationReference));
               if(operation is SystemPerformanceOperation)
                  continue;
            }
            var foundResultItem = RegisterContent(new TaskExecutionViewModel(taskExecution));
            if(!string.IsNullOrEmpty(taskTypeFilter))
            {
               shouldAdd = foundResultItem.Contains(taskTypeFilter);
            }
            if(shouldAdd)
            {
               Results.Add(foundResultItem);
            }
            else
            {
               // Rejected items are unregistered at once, so only items in Results stay registered
               // content.
               UnregisterContent(foundResultItem);
            }
         }
         SelectFirstItem();
      }

      private void RefreshFilter()
      {
         _resultsView.Refresh();
      }

      /// <summary>
      /// Objects that are not TaskExecutionViewModel always pass.
      /// </summary>
      private bool Filter(object parameter)
      {
         TaskExecutionViewModel taskExecutionViewModel = parameter as TaskExecutionViewModel;
         if(taskExecutionViewModel != null)
         {
            // Studies are matched by DurableId rather than by reference.
            if(IsCurrentStudyOnly && _studyService.CurrentStudy.DurableId != taskExecutionViewModel.DataSource.Study.DurableId)
               return false;

            // An empty input context hides nothing; otherwise an item stays if it is involved with
            // any input in the context, e.g. context [A, B] keeps an item involved with B.
            if(IsCurrentContextOnly && _stateService.InputContext.Any() && !_stateService.InputContext.Any(taskExecutionViewModel.IsInvolvedInput))
               return false;
         }
         return true;
      }

      private void StateServiceStateChanged(ActionEventArgs<string, object, object> e)
      {
         // Only the input context key matters, and only while the toggle is on; turning the toggle
         // on refreshes through its setter anyway.
         if(IsCurrentContextOnly && e.Key == "topic://InputContext")
         {
            RefreshFilter();
         }
      }

      private void StudyServiceCurrentStudyChanged(object sender, EventArgs e)
      {
         if(IsCurrentStudyOnly)
         {
            RefreshFilter();
         }
      }

      /// <summary>
      /// Re-posts itself to the stored dispatcher when called from another thread, then rebuilds
      /// with the stored task type filter.
      /// </summary>
      private void NetworkSimOperationFinished(object sender, EventArgs e)
      {
         if(_dispatcher != null && !_dispatcher.CheckAccess())
         {
            _dispatcher.BeginInvoke(new Action<object, EventArgs>(NetworkSimOperationFinished), sender, e);
            return;
         }
         RebuildResults();
      }

      void StudiesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         if(_dispatcher != null && !_dispatcher.CheckAccess())
         {
            _dispatcher.BeginInvoke(new Action<object, NotifyCollectionChangedEventArgs>(StudiesCollectionChanged), sender, e);
            return;
         }
         // For a Reset change NewItems and OldItems are null, so subscriptions stay as they are
         // and only the rebuild runs.
         if(e.NewItems != null)
         {
            foreach(Study newItem in e.NewItems)
            {
               if(newItem != null)
               {
                  RegisterSubscription(new CollectionChangedSubscription(newItem.TaskExecutions, TaskExecutionsCollectionChanged));
               }
            }
         }
         if(e.OldItems != null)
         {
            foreach(Study oldItem in e.OldItems)
            {
               if(oldItem != null)
               {
                  // Drops the subscription on a removed study's TaskExecutions, so its later
                  // changes no longer trigger rebuilds.
                  UnregisterSubscriptions(oldItem.TaskExecutions);
               }
            }
         }
         RebuildResults();
      }

      /// <summary>
      /// Any add, remove or reset in a study's task executions rebuilds the whole list rather than
      /// patching it.
      /// </summary>
      void TaskExecutionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         if(_dispatcher != null && !_dispatcher.CheckAccess())
         {
            _dispatcher.BeginInvoke(new Action<object, NotifyCollectionChangedEventArgs>(TaskExecutionsCollectionChanged), sender, e);
            return;
         }
         RebuildResults();
      }

      /// <summary>
      /// Only the current-context flag and the task type filter are serialized; IsCurrentStudyOnly
      /// and the selection are not.
      /// </summary>
      public byte[] GetContextStream()
      {
         return StreamSerializer.Serialize(new ResultsManagerModelContext(_isCurrentContextOnly, _taskTypeFilter));
      }
   }
}
