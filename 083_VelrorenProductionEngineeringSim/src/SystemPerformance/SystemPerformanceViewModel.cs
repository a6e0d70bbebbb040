/*
 * Presents a system performance operation as a task view: it builds a boundary-conditions child
 * view model and a sensitivities child view model, works out whether a run is allowed, and filters
 * validation issues down to the operation's well head. It drives one progress bar through three
 * phases: engine run progress (cases left to run), results loading (cases handled per result type,
 * reported through ResultHandled), and results reading (percent). The loading phase shares
 * _handledCasesMap, AvailableCases, AllResultsLoaded and ReadyForLoadingResults. SetAvailableCases
 * must mark the view ready before ResultHandled counts anything, and every sign-up with the result
 * service first signs off and clears that state.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Simulation.NetworkSimulation;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

using Velroren.Production.Engineering.Results.SystemPerformance;
using Velroren.Production.Engineering.Common.Primitives;
namespace Velroren.Production.Engineering.Simulation.SystemPerformance
{
  /// <summary>
  /// The public progress methods further down are called by whoever holds this instance after
  /// SignUpSignOffWithResultService passes it to RegisterResultHandledWorker; most of them marshal
  /// their work onto the UI thread with BeginInvoke.
  /// </summary>
  public class SystemPerformanceViewModel : TaskViewModel, IContextRestorer, ISystemPerformanceProgressStatus, IResultsProgressBarData
  {
    /// <summary>
    /// The task service, used to query tasks in the system.
    /// </summary>
    private readonly ITaskService _taskService = ServiceDirectory.GetService<ITaskService>();

    /// <summary>
    /// Service that handles the results of SP tasks.
    /// </summary>
    private readonly ISystemPerformanceResultService _resultService = ServiceDirectory.GetService<ISystemPerformanceResultService>();

    /// <summary>
    /// Cases running on the operation.
    /// </summary>
    private readonly List<SystemPerformanceCase> AvailableCases = new List<SystemPerformanceCase>();

    /// <summary>
    /// States if all results are loaded for the operation.
    /// This enables the possibility to reset the cached list and ignore queries coming in.
    /// </summary>
    private bool allResultsLoaded;

    /// <summary>
    /// Handled results map.
    /// </summary>
    private readonly ConcurrentDictionary<SystemPerformanceProgressResultTypes, HashSet<SystemPerformanceCase>> _handledCasesMap =
      new ConcurrentDictionary<SystemPerformanceProgressResultTypes, HashSet<SystemPerformanceCase>>();

    // Fields
    private readonly SystemPerformanceOperation operation;
    /// <summary>
    /// Handle of the collection-changed subscription on DataSource.BoundaryConditions, kept so it
    /// can be unregistered before a new one is made; null while no subscription is active.
    /// </summary>
    private ISubscription _boundaryPairAddRemove;

    /// <summary>
    /// Cached run eligibility computed by RefreshCanRunTask and read by CanRunTask.
    /// </summary>
    private bool _canRunTask;
    /// <summary>
    /// Set when a sensitivity run finishes with a result; RefreshLoadingProgressBarFor clears it
    /// after switching to the profile results view once any profile result has loaded.
    /// </summary>
    private bool _needToSwitchTabAfterRun;

    /// <summary>
    /// The boundary conditions view model is built before RefreshCanRunTask, which reads it.
    /// Signing up with the result service comes last and switches the progress bar to Loading mode.
    /// </summary>
    public SystemPerformanceViewModel(SystemPerformanceOperation task)
      : base(task)
    {
      operation = task;
      // On return the boundary pair subscription has been removed, so the next line creates it
      // again.
      PopulateBoundaryConditions();
      AddRemoveBoundaryPairSubscription(true);

      // Resizes the gas lift warning column whenever the well head reports a UseGasliftValve
      // change.
      RegisterSubscription(new DomainObjectChangedSubscription(operation.WellHead, WellHead_Changed, false));

      var eventService = ServiceDirectory.GetService<IPresentationEventService>();
      if (eventService != null)
      {
        // Presentation changes are only observed when the event service is available.
        RegisterSubscription(new WellHeadBranchPresentationEventSubscription(eventService, OnPresentationChanged, operation.WellHead));
      }

      RefreshCanRunTask();
      RegisterContent(validationService.QueueInActiveRootItemList(task));

      // Initial sensitivity
      SensitivitiesViewModel = RegisterContent(new SystemPerformanceSensitivitiesViewModel(task));
      SignUpSignOffWithResultService(true);
    }

    private void WellHead_Changed(object sender, DomainObjectChangeEventArgs e)
    {
      if (e.PropertyNames.Contains("UseGasliftValve"))
      {
        SetWarningGridColumnWidth("GasLiftValveWarningVisible");
      }
    }

    private void OnPresentationChanged(object sender, PresentationEventArgs e)
    {
      // Changed, added and removed items are combined so any kind of presentation change is
      // tested; the predicate skips null entries and null presentations.
      IEnumerable<PresentationItemEventInfo> allPresentationArgs = e.ChangedItems.Concat(e.NewItems).Concat(e.OldItems);

      var affectGasliftValve = allPresentationArgs.Any(p => p?.Presentation != null && p.Presentation.Type == ModelItemType.WellHead_AllowChokeValve);
      if (affectGasliftValve)
      {
        SetWarningGridColumnWidth("GasLiftValveWarningVisible");
      }
    }

    public byte[] GetContextStream()
    {
      return StreamSerializer.Serialize(new SystemPerformanceModelContext(operation));
    }

    #region [ VM properties ]

    /// <summary>
    /// Gets or sets the ViewModel holding the information for the Sensitivities.
    /// </summary>
    public SystemPerformanceSensitivitiesViewModel SensitivitiesViewModel { get; set; }

    public SystemPerformanceBoundaryConditionsViewModel BoundaryConditionsViewModel { get; private set; }

    #endregion

    #region [ operation ]

    /// <summary>
    /// A valid sensitivity gives a determinate bar and anything else an indeterminate one. Signing
    /// off from the result service here stops loading callbacks from moving the bar while the
    /// engine runs.
    /// </summary>
    protected override void OnOperationStarting()
    {
      ProgressBarControlTypes = operation.HasValidSensitivity ? TaskProgressTypes.Determinate : TaskProgressTypes.Indeterminate;
      SignUpSignOffWithResultService(false);
      ProgressStartText = CoreStrings.WaitingForEngineProgressMessage;
      CurrentProgressValue = 0;
      base.OnOperationStarting();
    }

    /// <summary>
    /// Only sensitivity progress events are handled, on the UI thread at Send priority. The start
    /// message sets the end value to the case count and the finished message counts up. For
    /// example, with 12 cases and 3 finished, the text reads "9 cases left to run". The base
    /// handler is called in every case.
    /// </summary>
    protected override void OperationService_OperationProgress(object sender, OperationProgressEventArgs e)
    {
      var operationResultArgs = e as SysPerformanceOperationProgressEventArgs;
      if (operationResultArgs != null && operation.HasSensitivityInResults)
      {
        this.BeginInvoke(
          delegate
            {
              if (operationResultArgs.Message == CoreResourceStrings.SystemPerformance_StartRunningCases)
              {
                SwitchToConsole();
                ProgressBarControlTypes = TaskProgressTypes.Running;
                EndProgressValue = operationResultArgs.AllCases.Count();
                ProgressTextInfo = string.Format("{0:N0} cases left to run", EndProgressValue);
                CurrentProgressValue = 0;
                ProgressStartText = CoreStrings.WaitingForEngineProgressMessage;
              }
              else if (operationResultArgs.Message == CoreResourceStrings.SystemPerformance_CaseRunFinished)
              {
                CurrentProgressValue++;
                ProgressTextInfo = string.Format("{0:N0} cases left to run", EndProgressValue - CurrentProgressValue);
              }
            }, 
            System.Windows.Threading.DispatcherPriority.Send);
      }

      base.OperationService_OperationProgress(sender, e);
    }

    private void SwitchToProfileResultsView()
    {
      // The cast to ViewModel yields null when the profile view model is not a ViewModel, which
      // clears the selection.
      var profileVm = ResultContent.OfType<ISystemPerformanceProfileResultsViewModel>().FirstOrDefault();
      if (profileVm != null)
      {
        SelectedContent = profileVm as ViewModel;
      }
    }

    private void SwitchToConsole()
    {
      var logsVm = StaticContent.OfType<TaskLogsViewModel>().FirstOrDefault();
      if (logsVm != null)
      {
        SelectedContent = logsVm;
      }
    }

    /// <summary>
    /// With sensitivity results, new result view models are appended to the existing ones instead
    /// of replacing them. Nothing is appended when there is no result content or no result.
    /// </summary>
    protected override void OperationService_OperationFinished(object sender, OperationStatusEventArgs e)
    {
      if (operation.HasSensitivityInResults)
      {
        base.OperationService_OperationFinished(sender, e);
        this.BeginInvoke(
          delegate
            {
              if (ResultContent == null)
              {
                return;
              }

              if (e.Status.Result == null)
              {
                return;
              }

              // Set before signing up again, so the profile tab is selected as soon as profile
              // results start loading.
              _needToSwitchTabAfterRun = true;

              // Re-registering resets the loading state, so the new results are counted from zero.
              SignUpSignOffWithResultService(true);

              // The provider is chosen by the result's Type and supplies the view models shown for
              // that result.
              ICollection<ViewModel> newResults = RegisterContentCollection<ViewModel>(
                _resultsViewProviderService.GetProvider(e.Status.Result.Type).GetResultViewModels(e.Status.Result));
              
              // Cache current result contents
              List<ViewModel> oldContentResult = ResultContent.ToList();

              // Create new list to send off property change event
              var list = new List<ViewModel>(oldContentResult);

              // And add the new VM's
              list.AddRange(newResults);

              // Give new list
              _resultContent = list;
              OnPropertyChanged("ResultContent");
            }, 
            System.Windows.Threading.DispatcherPriority.Send);
      }
      else
      {
        base.OperationService_OperationFinished(sender, e);
      }
    }

    protected override bool ConfirmExistingExportFile(object param, string operationFile)
    {
      // A valid sensitivity confirms without consulting the base check.
      return operation.HasValidSensitivity || base.ConfirmExistingExportFile(param, operationFile);
    }

    protected override void UpdateMissingViews()
    {
      // With sensitivity results the base view update is skipped entirely.
      if (operation.HasSensitivityInResults)
      {
        return;
      }
      base.UpdateMissingViews();
    }

    protected override bool CanBroadcastCaseFinishedEvent
    {
      get { return operation.HasSensitivityInResults; }
    }

    protected override bool InternalCanRestartTask()
    {
      // A task with a valid sensitivity can never be restarted, whatever the base allows.
      return base.InternalCanRestartTask() && !operation.HasValidSensitivity;
    }

    /// <summary>
    /// Indicates if updating back to model is allowed.
    /// </summary>
    public override bool IsUpdateBackToModelAllowed
    {
      // Both update and populate are offered only while the first tab (index 0) is selected.
      get { return IsBoundaryConditionTab; }
    }

    /// <summary>
    /// Indicates if populating from model is allowed.
    /// </summary>
    public override bool IsPopulateFromModelAllowed
    {
      get { return IsBoundaryConditionTab; }
    }

    protected override bool CanUpdateBackFromTaskToModel()
    {
      return BoundaryConditionsViewModel != null;
    }


    #endregion
    #region [ Button properties ]
    public override System.Windows.Media.ImageSource Image
    {
      get { return ImageKey.TaskSystemPerformance.ToImageSource(); }
    }

    public override string UpdateBackToModelTooltip
    {
      get { return CoreStrings.SysPerformanceUpdateBackToModel_Tooltip; }
    }

    #endregion
    #region [ Title ]

    /// <summary>
    /// The short header name used for sub-tab selection
    /// </summary>
    public override string Title
    {
      get { return CoreStrings.SystemPerformance; }
    }

    public override string TabTitle
    {
      get { return CoreStrings.BoundaryConditions; }
    }

    //The size used for the dialog
    public override int? DefaultWidth
    {
      get { return 1350; }
    }

    #endregion

    public override bool IsRunCmdValid
    {
      // BoundaryConditionsViewModel_PropertyChanged raises a change for this property whenever
      // AreBoundaryConditionsValid changes.
      get { return BoundaryConditionsViewModel.AreBoundaryConditionsValid; }
    }

    public override bool GasLiftValveWarningVisible
    {
      get
      {
        // True only when there is an operation, its well head uses a gas lift valve, and it has at
        // least one gas lift injection.
        return operation != null
          && operation.WellHead.UseGasliftValve
          && operation.WellHead.GasliftInjections.Any();
      }
    }

    #region [ populating and updating ]

    protected override void OnUpdateBackFromTaskToModel()
    {
      if (BoundaryConditionsViewModel == null)
      {
        return;
      }

      // The status message is shown before the boundary conditions are written back.
      StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.SystemPerformanceUpdateBackToModel);

      BoundaryConditionsViewModel.UpdateBackToModelAction();
    }

    protected override bool CanPopulateTaskFromModel()
    {
      return !IsRunning && BoundaryConditionsViewModel != null;
    }

    protected override void OnPopulateTaskFromModel()
    {
      if (BoundaryConditionsViewModel == null)
      {
        return;
      }

      StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.SystemPerformancePopulateFromModel);

      // The operation's reload of boundary conditions from the model is passed in as a callback,
      // and the boundary conditions view model decides when to invoke it.
      BoundaryConditionsViewModel.PopulateFromModelAction(
        () =>
          {
            operation.LoadBoundaryConditionsFromModel();
          });
    }

    public override string PopulateFromModelTooltip
    {
      get { return CoreStrings.SystemPerformancPopulateFromModele_Tootip; }
    }

    #endregion

    #region [ Commands ]
    protected override bool CanRunTask()
    {
      // _canRunTask already includes the well head type check, but the check is repeated here
      // against the live well head.
      bool canRun = base.CanRunTask() &&
        _canRunTask &&
        operation.WellHead.IsAdvancedType();

      return canRun;
    }

    /// <summary>
    ///  console - Priority 1 
    ///  task - status/resutls - Priority 2 
    /// </summary>
    protected override ViewModel DefaultResult
    {
      get
      {
        // Priority order: the log console while running or about to run, then the result titled as
        // profile results, then the base default.
        if (StaticContent.OfType<TaskLogsViewModel>().Any())
        {
          if (IsRunning || AboutToStartRun)
          {
            return StaticContent.OfType<TaskLogsViewModel>().First();
          }
        }

        if (ResultContent != null)
        {
          ViewModel vm = ResultContent.FirstOrDefault(v => v.Title == CoreStrings.Header_TaskProfileResults);
          return vm ?? base.DefaultResult;
        }
        return base.DefaultResult;
      }
    }
    #endregion

    /// <summary>
    /// Lazily yields the issues that concern this operation's well head. It yields nothing when the
    /// operation, its well head or the boundary condition view models are missing.
    /// </summary>
    protected override IEnumerable<ValidationIssue> RemoveInvalidIssues(IEnumerable<ValidationIssue> issues)
    {
      if (operation != null && operation.WellHead != null)
      {
        if (BoundaryConditionsViewModel?.BoundaryConditionViewModels == null)
        {
          yield break;
        }

        // Only those branches of the default network that actually contain the well head node are
        // kept.
        List<Branch> branches = operation.Model.DefaultNetwork.GetWellBranch(operation.WellHead)
          .Where(b => b?.Nodes != null && b.Nodes.Contains(operation.WellHead))
          .ToList();

        // The issues are materialized because they are enumerated both for fluids and for the main
        // loop.
        var issueList = issues.ToList();

        // First handle fluid issues as these are special
        var fluidIssues = issueList.Where(i => i.RootItem is Fluid).ToList();
        if (fluidIssues.Any())
        {
          // Fluid sources come from the nodes on the well head's branches plus the well head's own
          // sources.
          List<IFluidSource> fluidSources =
            branches.SelectMany(b => b.Nodes.OfType<IFluidSource>()).ToList();
          fluidSources.AddRange(operation.WellHead.FluidSources);

          // Null fluids are dropped, and the set makes membership tests cheap.
          HashSet<Fluid> associatedFluids =
            new HashSet<Fluid>(
              fluidSources.Select(f => f.GetAssociatedFluid(operation.Model))
                .Where(f => f != null));

          // At most one fluid issue is returned, and the other issues are still checked below.
          foreach (ValidationIssue issue in fluidIssues)
          {
            var fluid = issue.RootItem as Fluid;
            if (associatedFluids.Contains(fluid))
            {
              yield return issue;
              break;
            }
          }
        }

        // The first two checks end processing of an issue when they match. The later checks are
        // independent of each other and each can yield.
        foreach (ValidationIssue validationIssue in issueList)
        {
          // Null when the property owner is not equipment, so the equipment checks below only
          // match equipment-owned issues.
          var equipment = validationIssue.PropertyOwner as Equipment;
          
          if (equipment == operation.WellHead)
          {
            yield return validationIssue;
            continue;
          }

          // Is the equipment on the associated branches?
          bool isModelEquipmentOnBranch = branches.Any(b => b.Nodes.Contains(equipment));
          if (isModelEquipmentOnBranch)
          {
            yield return validationIssue;
            continue;
          }

          // Sources attached to a network and sinks that did not match the branches are skipped
          // entirely.
          var source = equipment as Source;
          if (source != null && source.Network != null)
          {
            continue;
          }

          if (equipment is Sink)
          {
            continue;
          }

          // Wells are compared by Id, so a different instance of the same well head still matches.
          WellHead well = GetWellFromIssue(validationIssue);
          if (well != null && well.Id == operation.WellHead.Id)
          {
            yield return validationIssue;
          }

          if (validationIssue.Message != null)
          {
            // Sensitivity count, duplicate sensitivity and permutation limit issues are always
            // kept.
            if (validationIssue.Message.Equals(operation.MaxSensitivityValuesValidationMessage)
                || validationIssue.Property == CoreResourceStrings.Validation_DuplicateSensitivities
                || validationIssue.Property == CoreResourceStrings.Validation_MaxPermutationReached)
            {
              yield return validationIssue;
            }
          }

          // Sensitivity variable issues of a system performance operation are kept, as are any
          // remaining equipment issues.
          if ((validationIssue.RootItem is SystemPerformanceOperation && 
            validationIssue.PropertyOwner is SensitivityVariable)
            || equipment != null)
          {
            yield return validationIssue;
          }

          // Also kept are issues owned by the data source of any boundary condition view model.
          if (BoundaryConditionsViewModel.BoundaryConditionViewModels.Any(
            vm => vm.DataSource.Equals(validationIssue.PropertyOwner)))
          {
            yield return validationIssue;
          }
        }
      }
    }

    /// <summary>
    /// Looks for a WellHead in RedirectTo first, then RootItem, then PropertyOwner, and returns
    /// null if none holds one.
    /// </summary>
    private WellHead GetWellFromIssue(ValidationIssue issue)
    {
      var fromRedirect = issue.RedirectTo as WellHead;
      if (fromRedirect != null)
      {
        return fromRedirect;
      }

      var fromRoot = issue.RootItem as WellHead;
      if (fromRoot != null)
      {
        return fromRoot;
      }

      var fromProperty = issue.PropertyOwner as WellHead;
      if (fromProperty != null)
      {
        return fromProperty;
      }

      return null;
    }

    private bool IsBoundaryConditionTab
    {
      get { return SelectedTab == 0; }
    }

    /// <summary>
    /// The previous view model is unregistered before a new one is created with
    /// OnBoundaryPairChangeAction as its callback. Its property changes are then forwarded to this
    /// view model.
    /// </summary>
    private void PopulateBoundaryConditions()
    {
      if (BoundaryConditionsViewModel != null)
      {
        UnregisterContent(BoundaryConditionsViewModel);
      }

      AddRemoveBoundaryPairSubscription(false);

      BoundaryConditionsViewModel = RegisterContent(new SystemPerformanceBoundaryConditionsViewModel(operation, OnBoundaryPairChangeAction));

      if (BoundaryConditionsViewModel != null)
      {
        RegisterSubscription(new NotifyPropertyChangedSubscription(BoundaryConditionsViewModel, BoundaryConditionsViewModel_PropertyChanged, false));
      }

      AddRemoveBoundaryPairSubscription(false);
    }

    /// <summary>
    /// Any boundary pair change other than IsActive rebuilds the sensitivities view model. The
    /// change notification lets bindings switch to the new instance.
    /// </summary>
    private void OnBoundaryPairChangeAction(string propertyName)
    {
      if (propertyName.Equals("IsActive"))
      {
        return;
      }

      UnregisterContent(SensitivitiesViewModel);
      SensitivitiesViewModel = RegisterContent(new SystemPerformanceSensitivitiesViewModel(operation));
      OnPropertyChanged("SensitivitiesViewModel");
    }

    /// <summary>
    /// Subscribing always unsubscribes first, so at most one collection subscription exists at a
    /// time.
    /// </summary>
    private void AddRemoveBoundaryPairSubscription(bool subscribe)
    {
      if (subscribe)
      {
        AddRemoveBoundaryPairSubscription(false);
        _boundaryPairAddRemove = RegisterSubscription(
          new CollectionChangedSubscription(DataSource.BoundaryConditions, OnBoundaryPairAddRemove, false));
      }
      else
      {
        UnregisterSubscription(_boundaryPairAddRemove);
        _boundaryPairAddRemove = null;
      }
    }

    private void OnBoundaryPairAddRemove(object sender, NotifyCollectionChangedEventArgs e)
    {
      OnPropertyChanged("BoundaryConditionsViewModel");
    }

    /// <summary>
    /// Every child property change re-raises the child property and recomputes run eligibility; a
    /// validity change also refreshes IsRunCmdValid.
    /// </summary>
    private void BoundaryConditionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      OnPropertyChanged("BoundaryConditionsViewModel");

      switch (e.PropertyName)
      {
        case "AreBoundaryConditionsValid" :
          OnPropertyChanged("IsRunCmdValid");
          break;
      }

      RefreshCanRunTask();
    }

    private void RefreshCanRunTask()
    {
      // WPF raises RequerySuggested asynchronously, so the command re-query sees the _canRunTask
      // value assigned below.
      System.Windows.Input.CommandManager.InvalidateRequerySuggested();
      _canRunTask =
        operation.WellHead.IsAdvancedType() &&
        BoundaryConditionsViewModel != null &&
        BoundaryConditionsViewModel.AreBoundaryConditionsValid;
    }

    protected override void Dispose(bool disposing)
    {
      // Signs off from the result service before the base disposal.
      SignUpSignOffWithResultService(false);
      base.Dispose(disposing);
    }

    /// <summary>
    /// While results are loading, stop only ends the loading bar and signs off, and the base stop
    /// is not called. The finally block clears the loading-task flag in the task service in both
    /// paths.
    /// </summary>
    protected override void StopTask()
    {
      try
      {
        if (IsLoadingResults)
        {
          ActivateProgressBarOnUiThread(false);
          SignUpSignOffWithResultService(false);
          return;
        }

        base.StopTask();
      }
      finally
      {
        EnsureLoadingTaskUnregistered();
      }
    }

    private void EnsureLoadingTaskUnregistered()
    {
      if (DataSource?.OperationID !=  null)
      {
        _taskService?.RegisterLoadingTask(DataSource.OperationID, false);
      }
    }

    /// <summary>
    /// A null result service makes this a no-op. Signing off always happens first and clears the
    /// progress state, so repeated sign-ups never register twice; passing false only signs off.
    /// </summary>
    private void SignUpSignOffWithResultService(bool signUp)
    {
      if (_resultService == null)
      {
        return;
      }
      UnRegisterWithResultService();
      if (signUp)
      {
        ProgressStartText = CoreStrings.LoadingResultsProgressMessage;
        _resultService.RegisterResultHandledWorker(this);
        ProgressBarControlTypes = TaskProgressTypes.Loading;
      }
    }

    private void UnRegisterWithResultService()
    {
      _resultService.UnRegisterResultHandledWorker(this);
      ClearProgressBar();
    }

    /// <summary>
    /// Clearing ReadyForLoadingResults makes ResultHandled ignore any callbacks that arrive later.
    /// </summary>
    private void ClearProgressBar()
    {
      _handledCasesMap.Clear();
      ReadyForLoadingResults = false;
      AvailableCases.Clear();
      EndProgressValue = 0;
      CurrentProgressValue = 0;
      ProgressTextInfo = string.Empty;
    }

    private bool IsLoadingResults { get; set; }

    /// <summary>
    /// Resetting AllResultsLoaded lets RefreshLoadingProgressBarFor count again.
    /// </summary>
    public void StartLoadingResults()
    {
      AllResultsLoaded = false;
      ProgressStartText = CoreStrings.LoadingResultsProgressMessage;
      ProgressTextInfo = string.Empty;
      CurrentProgressValue = 0;
      ActivateProgressBar(true);
    }

    /// <summary>
    /// Replaces the case list and the per-type counts. An empty list turns the bar off and leaves
    /// loading not ready. With 40 cases, the end value is 40 and the text reads "40 cases left to
    /// load".
    /// </summary>
    public void SetAvailableCases(IEnumerable<SystemPerformanceCase> cases)
    {
      _handledCasesMap.Clear();
      AvailableCases.Clear();
      AvailableCases.AddRange(cases);

      if (!AvailableCases.Any())
      {
        ReadyForLoadingResults = false;
        ActivateProgressBar(false);
        return;
      }

      EndProgressValue = AvailableCases.Count();
      ProgressTextInfo = string.Format("{0:N0} cases left to load", AvailableCases.Count);
      ReadyForLoadingResults = true;
    }

    private void ActivateProgressBarOnUiThread(bool activate)
    {
      // Does nothing once all results are loaded; otherwise the switch runs on the UI thread at
      // idle priority.
      if (AllResultsLoaded)
      {
        return;
      }

      this.BeginInvoke(
        delegate
          {
            ActivateProgressBar(activate);
          },
        System.Windows.Threading.DispatcherPriority.ApplicationIdle);
    }

    /// <summary>
    /// IsRunning and the Loading bar type are toggled together. The run and stop commands
    /// re-evaluate, and the task service is told whether this operation is loading.
    /// </summary>
    private void ActivateProgressBar(bool activate)
    {
      IsLoadingResults = activate;
      ProgressBarControlTypes = activate ? TaskProgressTypes.Loading : TaskProgressTypes.None;
      IsRunning = activate;
      OnPropertyChanged("IsRunCmdValid");

      (StopCmd as RelayCommand)?.RaiseCanExecuteChanged();
      RunCmd.RaiseCanExecuteChanged();

      _taskService?.RegisterLoadingTask(DataSource.OperationID, activate);
    }

    public void ResultHandled(SystemPerformanceProgressResultTypes resultType, SystemPerformanceResultsLoadedEvent resultLoadEvent)
    {
      // Since this will dispatch to UI, the order of arrival is not deterministic.
      // So events that would conclude the results loaded grid might arrive before the document has been handled.
      // Then we would dispatch to UI where this should not go due to the startup processing time.
      if (!ReadyForLoadingResults)
      {
        return;
      }

      // The actual counting happens on the UI thread at idle priority.
      this.BeginInvoke(
        delegate
          {
            RefreshLoadingProgressBarFor(resultType, resultLoadEvent);
          },
        System.Windows.Threading.DispatcherPriority.ApplicationIdle);
    }

    /// <summary>
    /// Each result type keeps a set of handled cases, so a repeated case does not count twice.
    /// Progress is the smallest set size, but stays 0 until three types have reported and none is
    /// empty. For example, with 10 cases and sets of 4, 6 and 10, the value is 4. Loading ends when
    /// exactly three types each hold 10 cases.
    /// </summary>
    private void RefreshLoadingProgressBarFor(SystemPerformanceProgressResultTypes resultType, SystemPerformanceResultsLoadedEvent resultLoadEvent)
    {
      lock (_handledCasesMap)
      {
        if (AllResultsLoaded)
        {
          return;
        }
        // Create the hashset if it is not existing for current result type
        if (!_handledCasesMap.TryGetValue(resultType, out HashSet<SystemPerformanceCase> loadedCases))
        {
          loadedCases = new HashSet<SystemPerformanceCase>();
          _handledCasesMap.TryAdd(resultType, loadedCases);
        }

        loadedCases.Add(resultLoadEvent.SystemPerformanceCase);

        // Calculate minimum of the hashsets, when received results for all cases the loop will take out
        double value = _handledCasesMap.Aggregate(50000000d, (current, kvp) => Math.Min(current, kvp.Value.Count));

        if (_handledCasesMap.Count < 3 || _handledCasesMap.Any(kvp => kvp.Value.Count == 0))
        {
          value = 0;
        }

        // Stop the progress bar if all results are loaded
        bool readyToStop = _handledCasesMap.Count == 3 && 
          _handledCasesMap.All(kvp => kvp.Value.Count == AvailableCases.Count);

        // The bar stays active unless every type has handled every case.
        ActivateProgressBar(!readyToStop);
        if (readyToStop)
        {
          AllResultsLoaded = true;
          return;
        }

        ProgressTextInfo = string.Format("{0:N0} cases left to load", AvailableCases.Count - CurrentProgressValue);
        CurrentProgressValue = value;

        // Change to profile tab when loading results
        if (_needToSwitchTabAfterRun)
        {
          // Switches to the profile view once the Profiles type has at least one loaded case.
          // Clearing the flag makes this happen once per run.
          if (_handledCasesMap.TryGetValue(SystemPerformanceProgressResultTypes.Profiles, out HashSet<SystemPerformanceCase> casesLoaded)
            && casesLoaded.Count > 0)
          {
            SwitchToProfileResultsView();
            _needToSwitchTabAfterRun = false;
          }
        }
      }
    }

    /// <summary>
    /// Once this runs on the UI thread, RefreshLoadingProgressBarFor and
    /// ActivateProgressBarOnUiThread return early.
    /// </summary>
    public void OnAllResultsLoaded()
    {
      this.BeginInvoke(
        delegate
        {
          AllResultsLoaded = true;
          ActivateProgressBar(false);
        },
        System.Windows.Threading.DispatcherPriority.ApplicationIdle);
    }

    public DurableId DurableId
    {
      get { return DataSource.DurableId; }
    }

    /// <summary>
    /// Gets/sets the all results loaded state.
    /// </summary>
    private bool AllResultsLoaded
    {
      get { return allResultsLoaded; }
      set { allResultsLoaded = value; }
    }
    #region [ Results loading ]

    /// <summary>
    /// Begin the progress bar for results loading.
    /// </summary>
    public void StartReadingResults()
    {
      // Stays false until OnReadingFinished has run on the UI thread.
      FinishedProgressHandled = false;
      this.BeginInvoke(PopulateReadingProgress, System.Windows.Threading.DispatcherPriority.Render);
    }

    /// <summary>
    /// Reading progress uses a fixed 0 to 100 percent scale, independent of any case count.
    /// </summary>
    private void PopulateReadingProgress()
    {
      StartProgressValue = 0;
      EndProgressValue = 100;
      ProgressBarControlTypes = TaskProgressTypes.ResultStore;
      ProgressTextInfo = "";
      CurrentProgressValue = 0;
      ProgressStartText = CoreStrings.ReadingResultsProgressMessage;
      IsRunning = true;
      OnPropertyChanged("IsRunCmdValid");
      (StopCmd as RelayCommand)?.RaiseCanExecuteChanged();
      RunCmd.RaiseCanExecuteChanged();

      _taskService?.RegisterLoadingTask(DataSource.OperationID, true);
    }

    /// <summary>
    /// Update the progress bar in the result reading process.
    /// </summary>
    /// <param name="increment">The progress value.</param>
    public void IncreaseProgress(double increment)
    {
      // Increments accumulate, so two increments of 25 give 50 and the text "50 % left to read".
      this.BeginInvoke(
        delegate
        {
          CurrentProgressValue += increment;
          ProgressTextInfo = string.Format("{0:N0} % left to read", 100 - CurrentProgressValue);
        },
        System.Windows.Threading.DispatcherPriority.Normal);
    }

    /// <summary>
    /// Returns the value as it stands; increments still queued by IncreaseProgress are not yet
    /// included.
    /// </summary>
    public double CurrentReadingProgress()
    {
      return CurrentProgressValue;
    }

    /// <summary>
    /// Close the progress bar when finishing the results reading.
    /// </summary>
    public void OnReadingFinished()
    {
      // The bar is turned off before FinishedProgressHandled becomes true, so a caller seeing true
      // knows the bar is already closed.
      this.BeginInvoke(
        delegate
        {
          ActivateProgressBar(false);
          FinishedProgressHandled = true;
        },
        System.Windows.Threading.DispatcherPriority.Normal);
    }

    public bool FinishedProgressHandled { get; private set; }

    /// <summary>
    /// Gets if the operation gives a state where result handling can be started
    /// </summary>
    public bool ReadyForLoadingResults { get; private set; }
    #endregion
  }
}
