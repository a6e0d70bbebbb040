namespace Velroren.Production.Engineering.Simulation.WellCurves
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Media;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
  using Velroren.Production.Engineering.Model.StandardDomain;
  using Velroren.Production.Engineering.Model.StandardDomain.Properties;
  using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
  using Velroren.Production.Engineering.Simulation.Controls;
  using Velroren.Production.Engineering.UI;
  using Velroren.Production.Engineering.UI.Infrastructure;

  using Velroren.Production.Engineering.Common;
  /// <summary>
  /// View model for Well Curves task
  /// </summary>
  public class WellCurvesTaskViewModel : SingleBranchTaskViewModel, IContextRestorer
  {

    #region Fields

    /// <summary>
    /// The list of well curve operations available for executing.
    /// </summary>
    private readonly WellCurvesOperation _task;

    /// <summary>
    /// Backing store for Var 1 control
    /// </summary>
    private SensitivityGridControlViewModel _sensitivityVar1;

    /// <summary>
    /// Backing store for Var 2 control
    /// </summary>
    private SensitivityGridControlViewModel _sensitivityVar2;

    /// <summary>
    /// Backing store for Var 3 control
    /// </summary>
    private SensitivityGridControlViewModel _sensitivityVar3;

    /// <summary>
    /// Backing store for Var 4 control
    /// </summary>
    private SensitivityGridControlViewModel _sensitivityVar4;

    /// <summary>
    /// Backing store for Var 5 control
    /// </summary>
    private SensitivityGridControlViewModel _sensitivityVar5;

    /// <summary>
    /// This list will contain the Equipment list for the downstream side of the focussed producer for use in the sensitivity screen. 
    /// </summary>
    private List<NamedItem> _equipmentList;

    /// <summary>
    /// This is the recorded count for when events occur that signal that data on the sensitivity grids 
    /// have changed.
    /// </summary>
    private int _hasErrorsCount;

    /// <summary>
    /// This is the list of sensitivityChange subscriptions for use on this viewmodel
    /// </summary>
    private readonly Dictionary<SensitivityVariable, ISubscription> _sensitivityChangedSubscriptions = new Dictionary<SensitivityVariable, ISubscription>();

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="WellCurvesTaskViewModel"/> class
    /// based on the WellTest definition provided.
    /// </summary>
    /// <param name="task"><see cref="WellCurvesOperation"/> to view/edit</param>
    public WellCurvesTaskViewModel(WellCurvesOperation task)
      : base(task)
    {
      _task = task;

      // The queue call may return null, and only a non-null result is registered for disposal with
      // this view model.
      var disposable = validationService.QueueInActiveRootItemList(_task);
      if (disposable != null)
      {
        RegisterContent(disposable);
      }
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Gets a value that indicates whether a populate from model is valid.
    /// </summary>
    public override bool IsPopulateFromModelAllowed
    {
      get
      {
        // This task never copies values from the model into the task; the matching override below
        // is empty.
        return false;
      }
    }

    /// <summary>
    /// Gets a value that indicates whether an update back to model is allowed.
    /// </summary>
    public override bool IsUpdateBackToModelAllowed
    {
      get
      {
        // This task never writes values back to the model; the matching override below is empty.
        return false;
      }
    }

    /// <summary>
    /// Gets the image for the task.
    /// </summary>
    public override ImageSource Image
    {
      get
      {
        return ImageKey.WellCurves.ToImageSource();
      }
    }

    /// <summary>
    /// Inherited members not being used for this task.
    /// </summary>
    protected override void OnPopulateTaskFromModel()
    {
    }

    /// <summary>
    /// Inherited members not being used for this task.
    /// </summary>
    protected override void OnUpdateBackFromTaskToModel()
    {
    }

    /// <summary>
    /// Gets the containerState for the task
    /// </summary>
    /// <returns>Container State</returns>
    public byte[] GetContextStream()
    {
      // The restore context is built from the current task, so the saved bytes reflect the task's
      // state at the time of the call.
      var restoreInfo = new WellCurvesModelContext(_task);
      var stream = StreamSerializer.Serialize(restoreInfo);

      return stream;
    }

    /// <summary>
    /// Create task context
    /// </summary>
    /// <param name="contextId">Context Id</param>
    /// <returns>Task Context</returns>
    protected override TaskContext CreateTaskContext(int contextId)
    {
      // The context title uses the same string as Title, so the task and its context display the
      // same name.
      return new TaskContext(CoreStrings.WellCurvesTask, contextId);
    }

    #endregion Overrides

    #region Public Properties

    /// <summary>
    /// Gets the view model for SensitvityVar1
    /// </summary>
    public SensitivityGridControlViewModel SensitivityVar1
    {
      get
      {
        if (_sensitivityVar1.IsNull())
        {
          // The grid is created lazily on first read, and RegisterContent ties its lifetime to
          // this view model. Index 0 pairs Variable1 with the first entry of the task's
          // sensitivity list.
          _sensitivityVar1 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[0], CoreStrings.Variable1));
        }

        return _sensitivityVar1;
      }
    }

    /// <summary>
    /// Gets the view model for SensitvityVar2
    /// </summary>
    public SensitivityGridControlViewModel SensitivityVar2
    {
      get
      {
        if (_sensitivityVar2.IsNull())
        {
          // Index 1 pairs Variable2 with the second entry of the task's sensitivity list.
          _sensitivityVar2 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[1], CoreStrings.Variable2));
        }

        return _sensitivityVar2;
      }
    }

    /// <summary>
    /// Gets the view model for SensitvityVar3
    /// </summary>
    public SensitivityGridControlViewModel SensitivityVar3
    {
      get
      {
        if (_sensitivityVar3.IsNull())
        {
          // Index 2 pairs Variable3 with the third entry of the task's sensitivity list.
          _sensitivityVar3 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[2], CoreStrings.Variable3));
        }

        return _sensitivityVar3;
      }
    }

    /// <summary>
    /// Gets the view model for SensitvityVar4
    /// </summary>
    public SensitivityGridControlViewModel SensitivityVar4
    {
      get
      {
        if (_sensitivityVar4.IsNull())
        {
          // Index 3 pairs Variable4 with the fourth entry of the task's sensitivity list.
          _sensitivityVar4 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[3], CoreStrings.Variable4));
        }

        return _sensitivityVar4;
      }
    }

    /// <summary>
    /// Gets the view model for SensitvityVar5
    /// </summary>
    public SensitivityGridControlViewModel SensitivityVar5
    {
      get
      {
        if (_sensitivityVar5.IsNull())
        {
          // Index 4 pairs Variable5 with the fifth entry; the list must hold at least five
          // entries.
          _sensitivityVar5 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[4], CoreStrings.Variable5));
        }

        return _sensitivityVar5;
      }
    }

    /// <summary>
    /// Gets or sets the hasErrorsCount which is used as a count of sensitivity change events.
    /// </summary>
    public int HasErrorsCount
    {
      get
      {
        return _hasErrorsCount;
      }

      set
      {
        _hasErrorsCount = value;
        OnPropertyChanged("HasErrorsCount");
      }
    }

    /// <summary>
    /// Gets/Sets the currently selected terminator/branch data input for the equipment end.
    /// </summary>
    public NamedItem SelectedBranchTerminator
    {
      get
      {
        return _task.BranchTerminator;
      }
      set
      {
        // Assigning the same terminator again does nothing, so no transaction is opened and the
        // grids are not refreshed.
        if (_task.BranchTerminator != value)
        {
          // Setting the terminator and rebuilding the branch validation status share one
          // transaction and are committed together.
          using (var transaction = NuDataManager.NewTransaction())
          {
            SetValue("BranchTerminator", value as Equipment);
            RebuildBranchItemValidationStatusDictionary();
            transaction.Commit();
          }

          // This runs after the transaction commits, so the new equipment list is built from the
          // terminator that has just been stored.
          RefreshSensitivityControlValues();
        }
      }
    }

    /// <summary>
    /// Gets the task title which will be displayed in the task list and available tasks list (when implemneted as such)
    /// (must be overridden by derived classes)
    /// </summary>
    public override string Title
    {
      get
      {
        return CoreStrings.WellCurvesTask;
      }
    }

    #endregion Public Properties

    #region Private Methods

    /// <summary>
    /// Create new Sensitivity Control View model given appropriate sensitivity variable object.
    /// </summary>
    /// <param name="sensitivityVariable">The sensitivity variable which the set up in viewmodel is for.</param>
    /// <param name="sensitivityVariableName">The string for the sensitivity variable.</param>
    /// <returns>An initialised sensitivity control viewmodel is returned.</returns>
    private SensitivityGridControlViewModel GetSensitivityGridControlViewModel(SensitivityVariable sensitivityVariable, string sensitivityVariableName)
    {
      if (_equipmentList.IsNull())
      {
        // Injection wells are handled back to front: the wellhead's outlet equipment becomes the
        // start of the branch and the wellhead itself becomes the end. Otherwise the branch runs
        // from the producer to the chosen terminator.
        var generateForInjectionWell = (_task.Producer is WellHead) && ((_task.Producer as WellHead).IsInjection);

        var producingEquipment = generateForInjectionWell ? (_task.Producer as WellHead).WellOutletEquipment : _task.Producer;
        var terminatingEquipment = generateForInjectionWell ? _task.Producer : _task.BranchTerminator;

        // The equipment list is built once, by whichever sensitivity grid is created first, and
        // then shared by all five grids. A later terminator change does not rebuild this cached
        // list; it goes through RefreshSensitivityControlValues instead.
        _equipmentList = DisplaySensitivitiesHelper.GenerateTerminatedEquipmentList(
          _task,
          _task.Model.Networks[0],
          SensitivityVariableType.OutletPressure,
          producingEquipment,
          terminatingEquipment,
          false,
          new[] { _task.GasliftSensitivity });
      }

      var viewModel = new SensitivityGridControlViewModel(_equipmentList, sensitivityVariable, sensitivityVariableName, _task.Model);

      // Getting a grid for a variable that already has a subscription disposes the old one first.
      // This keeps each variable to a single handler, so one edit never adds to the count twice.
      if (_sensitivityChangedSubscriptions.ContainsKey(sensitivityVariable))
      {
        _sensitivityChangedSubscriptions[sensitivityVariable].Dispose();
        _sensitivityChangedSubscriptions.Remove(sensitivityVariable);
      }

      // Each edit to the sensitivity variable raises SensitivityChanged, which bumps
      // HasErrorsCount.
      _sensitivityChangedSubscriptions[sensitivityVariable] = RegisterSubscription(new DomainObjectChangedSubscription(sensitivityVariable, SensitivityChanged, false));

      return viewModel;
    }

    /// <summary>
    /// Event handler for when the sensitivity changes.
    /// This causes a count to be incremented, which is the switch that is bound to IsReCalculationForced
    /// leaving things a little unclear as to why there should be so much redundancy but also nice and generic.
    /// </summary>
    /// <param name="sender">The root sender</param>
    /// <param name="e">The event arguments</param>
    private void SensitivityChanged(object sender, Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
    {
      // Only the fact that the value changes matters, not the number itself. Bindings that watch
      // this property treat any change as a signal to recalculate.
      HasErrorsCount++;
    }

    /// <summary>
    /// If the branch terminator is changed, the sensitivity control equipment lists need to be altered accordingly.
    /// </summary>
    private void RefreshSensitivityControlValues()
    {
      var generateForInjectionWell = (_task.Producer is WellHead) && ((_task.Producer as WellHead).IsInjection);
      var producingEquipment = generateForInjectionWell ? (_task.Producer as WellHead).WellOutletEquipment : _task.Producer;
      var terminatingEquipment = generateForInjectionWell ? _task.Producer : _task.BranchTerminator;

      // This uses the same producing and terminating equipment rules as the cached list built when
      // the grids are first created.
      var newEquipList = DisplaySensitivitiesHelper.GenerateTerminatedEquipmentList(
        _task,
        _task.Model.Networks[0],
        SensitivityVariableType.WHP,   // Getting a list of equipment after specified producing equipment upstream and down to the branch terminator
        producingEquipment,
        terminatingEquipment,
        false,
        new[] { _task.GasliftSensitivity });

      // Reading SensitivityVar1..5 creates any grid that has not been built yet. The task's
      // SensitivityList must therefore hold at least five entries, in the same order as the grids.
      RefreshAllSensitivityVariables(newEquipList, _task.SensitivityList[0], SensitivityVar1);
      RefreshAllSensitivityVariables(newEquipList, _task.SensitivityList[1], SensitivityVar2);
      RefreshAllSensitivityVariables(newEquipList, _task.SensitivityList[2], SensitivityVar3);
      RefreshAllSensitivityVariables(newEquipList, _task.SensitivityList[3], SensitivityVar4);
      RefreshAllSensitivityVariables(newEquipList, _task.SensitivityList[4], SensitivityVar5);
    }

    /// <summary>
    /// Take a new equipment list and synchronise the update with the sensitivity variable control. 
    /// </summary>
    /// <param name="equipmentList">The new full equipment list to check against existing sensitivity variables.</param>
    /// <param name="sensitivityVariable">The sensitivity variable containing the old list.</param>
    /// <param name="sensitivityControlViewModel">The control to update for the sensitivity variable including the correct equipment list.</param>
    private void RefreshAllSensitivityVariables(List<NamedItem> equipmentList, SensitivityVariable sensitivityVariable, SensitivityGridControlViewModel sensitivityControlViewModel)
    {
      // A grid is rebuilt only when its current sensitivity selection no longer matches the new
      // equipment list. Grids whose selection still fits keep their state.
      if (!sensitivityControlViewModel.CheckSensitivityVariableExists(equipmentList, sensitivityVariable))
      {
        sensitivityControlViewModel.RefreshSensitivityObjects(equipmentList, sensitivityVariable);
      }
    }

    #endregion Private Methods
  }
}
