using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.EngineService;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [Serializable]
  [DescriptionAttribute("")]
  [ExcludeFromCodeCoverage]
  public partial class WellOptimizerOperation : Operation, INetworkOperation, IWellOptimizerOperation
  {
    public const string MinimumWellsLabel = "Minimum wells";
    public const string ControlVariableLabel = "Control variables";
    public const string ObjectiveFunctionsLabel = "Objective function";
    public const string OptimizationTargetsLabel = "Optimization targets";
    public const double PowerMarginUnitFactor = 2.4676558937910687e-06;

    /// <summary>
    /// Absolute threshold used by the four Apply helpers: a result is written only when it differs
    /// from the stored value by more than this. For example, a stored bean size of 0.0127 and a
    /// result of 0.01270005 differ by 5e-8, so nothing is written and no change is reported, while
    /// a result of 0.0128 differs by 1e-4 and is applied.
    /// </summary>
    private const double ChangeTolerance = 1e-06;

    /// <summary>
    /// Static backing field for LocalConstraintsProperties, shared by all instances because it
    /// depends only on the LocalConstraintItem type; it stays null until the first read.
    /// </summary>
    private static IEnumerable<PropertyInfo> localConstraintsProperties;
    /// <summary>
    /// Per-instance collection caches; OnUncache sets both back to null, and both are exposed by
    /// name in GetAttributeValue.
    /// </summary>
    private IDomainObjectCollection<GroupEntity> groupEntities;
    private IDomainObjectCollection<LocalConstraintItem> localConstraints;

    /// <summary>
    /// Plain auto-property, not stored through Impl and not listed in either attribute dictionary.
    /// Its default DataOnly makes AddExtraKeywordsToRequestMessage hand the request back unchanged.
    /// </summary>
    public ExportOptionsTypes ExportOptionType { get; set; } = ExportOptionsTypes.DataOnly;
    /// <summary>
    /// Property names watched by OnModelChanging: when a change event names any of these ten
    /// properties and Model is set, Model.ForceRegeneratePwiFiles is called for this operation.
    /// </summary>
    private readonly IEnumerable<string> LabelRelevantProps = new[]
    {
      nameof(MinBeanSizePerWell),
      nameof(MaxBeanSizePerWell),
      nameof(MinFrequencyPerWell),
      nameof(MaxFrequencyPerWell),
      nameof(MinSpeedPerWell),
      nameof(MaxSpeedPerWell),
      nameof(MaxGasliftPerWell),
      nameof(MinGasliftPerWell),
      nameof(ControlValuesPerCurve),
      nameof(PressureValuesPerWell)
    };
    
    // Mapping from our enum to theirs
    private static readonly Dictionary<OptimizerObjectiveFunction, global::Velroren.Production.EngineService.ObjectiveFunction>
      objectiveFunctionMap = new Dictionary<OptimizerObjectiveFunction, global::Velroren.Production.EngineService.ObjectiveFunction>
      {
        { OptimizerObjectiveFunction.MaxOilRate, global::Velroren.Production.EngineService.ObjectiveFunction.MaxOilRate },
        { OptimizerObjectiveFunction.MaxLiquidRate, global::Velroren.Production.EngineService.ObjectiveFunction.MaxLiquidRate },
        { OptimizerObjectiveFunction.MaxProducedGasRate, global::Velroren.Production.EngineService.ObjectiveFunction.MaxProducedGasRate },
        { OptimizerObjectiveFunction.MaxTotalGasRate, global::Velroren.Production.EngineService.ObjectiveFunction.MaxTotalGasRate },
        { OptimizerObjectiveFunction.MinOilRate, global::Velroren.Production.EngineService.ObjectiveFunction.MinOilRate },
        { OptimizerObjectiveFunction.MinLiquidRate, global::Velroren.Production.EngineService.ObjectiveFunction.MinLiquidRate },
        { OptimizerObjectiveFunction.MinProducedGasRate, global::Velroren.Production.EngineService.ObjectiveFunction.MinProducedGasRate },
        { OptimizerObjectiveFunction.MinTotalGasRate, global::Velroren.Production.EngineService.ObjectiveFunction.MinTotalGasRate },
        { OptimizerObjectiveFunction.MinPower, global::Velroren.Production.EngineService.ObjectiveFunction.MinPower }
      };

    /// <summary>
    /// Lazily fills the static field on first read through the null-coalescing assignment and
    /// returns the stored value on every later read.
    /// </summary>
    private static IEnumerable<PropertyInfo> LocalConstraintsProperties =>
      localConstraintsProperties ?? (localConstraintsProperties = LocalConstraintItemProperties());

    /// <returns> The properties of a local constraint item that are copied </returns>
    private static IEnumerable<PropertyInfo> LocalConstraintItemProperties()
    {
      // Names excluded from copying: identity, naming, ownership, the BoundaryNode link, the
      // IsGood flag and a few infrastructure members given as strings. Leaving these out lets
      // LocalConstraintItemsCopyProps move constraint settings onto another well's item while that
      // item keeps its own identity, name, operation and node.
      var forbiddenProps = new HashSet<string>()
      {
        nameof(LocalConstraintItem.DurableId),
        "TransientId",
        nameof(LocalConstraintItem.Name),
        nameof(LocalConstraintItem.Operation),
        nameof(LocalConstraintItem.BoundaryNode),
        "SimResult",
        "TypeName",
        nameof(LocalConstraintItem.Id),
        nameof(LocalConstraintItem.IsGood),
        "IsMeMarkedForDelete",
        "Properties"
      };

      // Type.GetProperties with no binding flags returns the public instance and static
      // properties. The result is a deferred query, so the stored value reruns GetProperties and
      // the name filter each time it is enumerated.
      var r = from p in typeof(LocalConstraintItem).GetProperties()
        where !forbiddenProps.Contains(p.Name)
        select p;
      return r;
    }

    #region LabelsFeature

    /// <summary>
    /// Forwards to Model, so reading it while Model is null throws a NullReferenceException.
    /// </summary>
    public Helpers.WellOptimizerCategoriesHelper CategoriesHelper => Model.CategoriesHelper;

    #endregion LabelsFeature

    /// <summary>
    /// Runs for created, cloned and loaded instances; the base initialization comes first so the
    /// object is usable before limits are written.
    /// </summary>
    public override void Initialize(bool isCreate, bool isClone)
    {
      base.Initialize(isCreate, isClone);
      // Only a brand-new operation gets default limits; a clone keeps the values copied from its
      // source and a loaded one keeps its stored values.
      if (isCreate && !isClone)
      {
        SetInitialLimits();
      }

      // Attached after SetInitialLimits, so writing ControlValuesPerCurve and the other watched
      // defaults during creation does not reach OnModelChanging. The handler is added on every
      // Initialize call, so a second call on the same instance would run it twice per change.
      Changing += OnModelChanging;
    }

    /// <summary>
    /// Fixed capability answers: boundary active status is never published by this operation,
    /// initial conditions are.
    /// </summary>
    public bool CanPublishBoundaryActiveStatus => false;

    public bool CanPublishInitialConditions => true;

    /// <summary>
    /// Finds the execution to read results from: executions of the whole study are filtered to
    /// those whose ConfigurationReference equals this operation's DurableId as a string, then
    /// sorted newest UpdateDate first. OrderByDescending is stable, so of two executions with the
    /// same UpdateDate the one listed first in Study.TaskExecutions wins.
    /// </summary>
    private TaskExecution GetLastTaskExecution()
    {
      List<TaskExecution> sortedTaskExecutions = new List<TaskExecution>(
          Study.TaskExecutions
            .Where(tn => tn.ConfigurationReference == DurableId.ToString())
            .OrderByDescending(te => te.UpdateDate));
      // Null when no execution references this operation; ApplyResults turns that into an error
      // and None.
      return sortedTaskExecutions.FirstOrDefault();
    }

    #region ApplyResults

    /// <summary>
    /// Fire-and-forget entry point: ApplyResults gets no status, so it falls back to a
    /// TestingImplementation status, and the returned option with the list of changes is discarded.
    /// </summary>
    public void ApplyOptimizationResults()
    {
      ApplyResults();
    }

    /// <summary>
    /// Applies the results of the last task execution of this operation and returns the applied changes.
    /// </summary>
    /// <param name="status"></param>
    /// <returns> IEnumerable(Tuple(target, PropertyName, newValue)) </returns>
    public IStrictOption<IEnumerable<Tuple<NamedItem /*target*/, string /*propName*/, Object /*propValue*/>>>
      ApplyResults(IStatus status = null)
    {
      // Lets callers omit the status; errors are then signalled on a throwaway
      // TestingImplementation so the SignalError calls below never run on null.
      status = status ?? new Status.TestingImplementation();

      TaskExecution taskExecution = GetLastTaskExecution();
      if (taskExecution == null)
      {
        status.SignalError("Couldn't find the task execution for this operation.");
        return StrictOption.None<IEnumerable<Tuple<NamedItem, string, object>>>();
      }

      IResultService resultService = ServiceDirectory.GetService<IResultService>();
      ICollection<Result> result_s = resultService.GetResults(taskExecution);
      // An execution with zero results stops here before any transaction opens, so no equipment is
      // touched.
      if (!result_s.Any())
      {
        status.SignalError("Missing results, didn't apply.");
        return StrictOption.None<IEnumerable<Tuple<NamedItem, string, object>>>();
      }

      // Collects every applied change in order: surface gas pressures first, then control values,
      // each as (target object, property name, new value).
      List<Tuple<NamedItem, string, object>> res = new List<Tuple<NamedItem, string, object>>();
      // A single transaction covers both passes, the model update and the commit.
      using (INuTransaction transaction = NuDataManager.NewTransaction())
      {
        // Apply the casing head pressure limits of the gaslift constraints to the wells
        foreach (var tuple in ApplyGasliftSurfacePressures(status, transaction)) { res.Add(tuple); }

        // The gaslift iterator above is lazy, and the foreach enumerated it fully, so its wellhead
        // edits already sit in this transaction before control values are applied. The returned
        // bool is false only when an exception was caught inside the control pass.
        bool success = UpdateFromOptimizerSolution(status, result_s, transaction, res);
        if (success)
        {
          // Runs only after a successful control pass and before Commit, so it sees the new
          // equipment values.
          this.UpdateModelFromBoundaryConditions();
          transaction.Commit();
        }

        // Some is returned whether or not Commit ran; a failed control pass shows only through
        // status.SignalException, and res then still holds the changes gathered before the
        // exception.
        return StrictOption.Some(res);
      }
    }

    /// <summary>
    /// Iterator: nothing runs until the caller enumerates it, and every edit needs the caller's
    /// open transaction. It picks good gaslift constraints whose MaxChpForGasInjection is a number
    /// and copies that value into the SurfaceGasPressure of the constrained wellhead. For example,
    /// a good gaslift constraint with MaxChpForGasInjection 5e6 on a good wellhead using a gaslift
    /// valve sets SurfaceGasPressure to 5e6 and yields that change.
    /// </summary>
    private IEnumerable<Tuple<NamedItem, string, object>> ApplyGasliftSurfacePressures(IStatus status, INuTransaction transaction)
    {
      IEnumerable<LocalConstraintItem> gasliftConstraints = LocalConstraints
        .Where(c => c.IsGood &&
                    c.ConstraintType == OptimizerConstraintTypes.Gaslift &&
                    DataHelper.IsNotNaN(c.MaxChpForGasInjection));
      // No matching constraint means an empty sequence and no locks taken.
      if (!gasliftConstraints.Any())
      {
        yield break;
      }

      foreach (LocalConstraintItem constraint in gasliftConstraints)
      {
        WellHead wellHead = constraint.BoundaryNode as WellHead;
        // Skips constraints whose node is not a WellHead, whose wellhead is no longer good, or
        // whose wellhead does not use a gaslift valve; for those the pressure is neither written
        // nor reported.
        if (wellHead == null || !wellHead.IsGood || !wellHead.UseGasliftValve)
        {
          continue;
        }

        // Each wellhead is locked before its write, as every equipment edit in this class is.
        transaction.Lock(wellHead);
        // Written without the ChangeTolerance check used for control values, so a change tuple is
        // yielded even when the pressure already had this value.
        wellHead.SurfaceGasPressure = constraint.MaxChpForGasInjection;
        yield return new Tuple<NamedItem, string, object>(
          wellHead, nameof(WellHead.SurfaceGasPressure), constraint.MaxChpForGasInjection);
      }
    }

    /// <summary>
    /// Walks the engine results and applies control values to wellheads. A result is used only if
    /// it is not an optimization or network solution report, has items, and its first involved
    /// entity resolves to a WellHead. Its optional IsActive item sets the well's active flag;
    /// inactive wells keep their controls, active ones get each Control item applied by name.
    /// Returns false when any exception is thrown, after reporting it on status.
    /// </summary>
    private bool UpdateFromOptimizerSolution(
      IStatus status,
      ICollection<Result> results,
      INuTransaction transaction,
      List<Tuple<NamedItem, string, object>> appliedChanges)
    {
      try
      {
        foreach (Result result in results)
        {
          string resultType = result.ResultType;
          // Report-type results carry no per-well controls and empty results carry nothing, so
          // both are skipped before any entity is resolved.
          if (resultType == ResultReportService.OptimizationReportType ||
              resultType == ResultReportService.NetworkSolutionReportType ||
              !result.ResultItems.Any())
          {
            continue;
          }

          NamedItem target = null;
          // Only the first involved entity is considered; a result with no involved entity leaves
          // target null and is skipped below.
          InvolvedEntity involvedEntity = result.InvolvedEntities.FirstOrDefault();
          if (involvedEntity != null)
          {
            target = involvedEntity.Resolve<NamedItem>(DataSource);
          }

          WellHead wellHead = target as WellHead;
          if (wellHead == null)
          {
            continue;
          }

          // Locked before reading items, so the wellhead is locked even when no value ends up
          // changing.
          transaction.Lock(wellHead);
          // The IsActive item is optional: when absent, or not a ScalarDataItem, the well's active
          // flag is left alone and its controls are applied regardless.
          ScalarDataItem activeItem =
            result.ResultItems.FirstOrDefault(r => r.Name == "IsActive") as ScalarDataItem;
          if (activeItem != null)
          {
            bool isActive = activeItem.BooleanValue;
            // Written only on an actual change, and the active flag change is not added to
            // appliedChanges.
            if (wellHead.IsActive != isActive)
            {
              wellHead.IsActive = isActive;
            }

            // A well the engine switched off, or left off, keeps its current choke, pump and
            // gaslift settings.
            if (!wellHead.IsActive)
            {
              continue;
            }
          }

          foreach (DataItem dataItem in result.ResultItems)
          {
            // Only items of type "Control" carry settings to apply; other items in the same result
            // are ignored.
            if (dataItem.ItemType != "Control")
            {
              continue;
            }

            ScalarDataItem scalarItem = dataItem as ScalarDataItem;
            if (scalarItem == null)
            {
              continue;
            }

            double value = scalarItem.DoubleValue;
            // NaN values and values below 1e-29, including zero and every negative number, are
            // skipped, so this pass cannot drive a control to zero. For example, a BeanSize of 0.0
            // is ignored while 0.0254 goes on to ApplyBeanSize.
            if (DataHelper.IsNaN(value) || value < 1e-29)
            {
              continue;
            }

            Tuple<NamedItem, string, object> change;
            // Item names are matched against BoundaryPair property names; each case hands the
            // value to the helper for that equipment type.
            switch (scalarItem.Name)
            {
              case nameof(BoundaryPair.InjectionRate):
                change = ApplyGasliftRate(wellHead, transaction, value);
                break;
              case nameof(BoundaryPair.BeanSize):
                change = ApplyBeanSize(wellHead, transaction, value);
                break;
              case nameof(BoundaryPair.PCPOperatingSpeed):
                change = ApplyPcpSpeed(wellHead, transaction, value);
                break;
              case nameof(BoundaryPair.ESPOperatingFrequency):
                change = ApplyEspFrequency(wellHead, transaction, value);
                break;
              // A switch is not a loop, so this continue moves to the next data item; names with
              // no case leave change unset and are never added.
              default:
                continue;
            }

            // Null means the wellhead lacks that equipment or the value was within
            // ChangeTolerance.
            if (change != null)
            {
              appliedChanges.Add(change);
            }
          }
        }
      }
      catch (Exception e)
      {
        Console.WriteLine(e);
        // After reporting, the method returns false, which makes ApplyResults skip its model
        // update and commit.
        status.SignalException(e);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Writes an optimized gaslift rate to one of two places. A wellhead with a gaslift valve keeps
    /// its target on the wellhead itself, with no extra lock because the caller already locked the
    /// wellhead. Otherwise the rate goes to the single injection port after locking that port. For
    /// example, with TargetInjectionRate 0.5 and value 0.5000005 the difference 5e-7 is within
    /// tolerance and null is returned.
    /// </summary>
    private Tuple<NamedItem, string, object> ApplyGasliftRate(WellHead wellHead, INuTransaction transaction, double value)
    {
      if (wellHead == null)
        return null;
      GasLiftInjection port = wellHead.SinglePort;
      // A wellhead without a single injection port gets no gaslift change, even on the valve path.
      if (port == null)
        return null;

      if (wellHead.UseGasliftValve)
      {
        if (Math.Abs(wellHead.TargetInjectionRate - value) > ChangeTolerance)
        {
          wellHead.TargetInjectionRate = value;
          return new Tuple<NamedItem, string, object>(wellHead, nameof(WellHead.TargetInjectionRate), value);
        }
      }
      else if (Math.Abs(port.GasRate - value) > ChangeTolerance)
      {
        transaction.Lock(port);
        port.GasRate = value;
        return new Tuple<NamedItem, string, object>(port, nameof(GasLiftInjection.GasRate), value);
      }

      return null;
    }

    /// <summary>
    /// Applies an optimized bean size to the wellhead's single choke, locking the choke first;
    /// returns null when there is no single choke or the new value is within ChangeTolerance of the
    /// current one.
    /// </summary>
    private Tuple<NamedItem, string, object> ApplyBeanSize(WellHead wellHead, INuTransaction transaction, double value)
    {
      if (wellHead == null)
        return null;
      Choke choke = wellHead.SingleChoke;
      if (choke == null)
        return null;

      if (Math.Abs(choke.BeanSize - value) > ChangeTolerance)
      {
        transaction.Lock(choke);
        choke.BeanSize = value;
        return new Tuple<NamedItem, string, object>(choke, nameof(Choke.BeanSize), value);
      }

      return null;
    }

    /// <summary>
    /// Same rule as ApplyBeanSize for the single PCP's OperatingSpeed: lock, write and report only
    /// a change larger than ChangeTolerance.
    /// </summary>
    private Tuple<NamedItem, string, object> ApplyPcpSpeed(WellHead wellHead, INuTransaction transaction, double value)
    {
      if (wellHead == null)
        return null;
      PCP pcp = wellHead.SinglePcp;
      if (pcp == null)
        return null;

      if (Math.Abs(pcp.OperatingSpeed - value) > ChangeTolerance)
      {
        transaction.Lock(pcp);
        pcp.OperatingSpeed = value;
        return new Tuple<NamedItem, string, object>(pcp, nameof(PCP.OperatingSpeed), value);
      }

      return null;
    }

    /// <summary>
    /// Same rule for the single ESP's OperatingFrequency; for example a stored 50.0 and a result
    /// 50.0000004 give no change, while 52.5 is written and reported.
    /// </summary>
    private Tuple<NamedItem, string, object> ApplyEspFrequency(WellHead wellHead, INuTransaction transaction, double value)
    {
      if (wellHead == null)
        return null;
      ESP esp = wellHead.SingleEsp;
      if (esp == null)
        return null;

      if (Math.Abs(esp.OperatingFrequency - value) > ChangeTolerance)
      {
        transaction.Lock(esp);
        esp.OperatingFrequency = value;
        return new Tuple<NamedItem, string, object>(esp, nameof(ESP.OperatingFrequency), value);
      }

      return null;
    }

    #endregion ApplyResults

    /// <summary>
    /// Default properties for a fresh well
    /// Getting the default tolerance from the model
    /// </summary>
    public void SetInitialLimits()
    {
      // Labels:
      UseLastKnownWellheadPressures = true;
      // Default limits for a fresh operation. Each Min default below is smaller than its Max pair.
      this.GasliftRate = false;
      GenerateCurvesType = OptimizerGenerateCurvesTypes.Always;

      AccelerateBranchConstraints = false;
      ForceIntoLowestValve = true;

      // Advanced:
      MaximumRestarts = 1;
      // Every default here goes through the property setters, so each write calls
      // Util.WriteAccess(this).
      ToleranceConstraint = 0.01;
      // Follows the model's network tolerance; it becomes NaN when no workspace model exists at
      // creation time.
      TolerancePressure = GetNetworkTolerance();
      MaxIterationsConstraint = 20;
      MaxIterationsPressure = 20;

      DampingThreshold = 10.0;
      DampingFactor = 0.25;
      StableFlowMargin = 0.05;

      InitialWellheadPressure = 1.723689e+06;
      SolverTolerance = 0.05;
      FailureTolerance = 0.05;
      SearchConverganceTolerance = 0.01;
      SearchMinGasRate = 0.6554826;
      SearchMarginGradient = 5.614584e-05;
      SearchMinPower = 37284.99;
      // ControlValuesPerCurve, PressureValuesPerWell and the per-well min and max values are in
      // LabelRelevantProps; changing them later triggers PWI regeneration through OnModelChanging.
      ControlValuesPerCurve = 25;
      PressureValuesPerWell = 30;
      MinBeanSizePerWell = 0.000254;
      MaxBeanSizePerWell = 0.1524;
      MinFrequencyPerWell = 40.0;
      MaxFrequencyPerWell = 70.0;
      MinSpeedPerWell = 5.235988;
      MaxSpeedPerWell = 31.41593;
      MaxGasliftPerWell = 0.9832238;
      MinGasliftPerWell = 0.0;
      SearchPowerMarginGradient = 2.467656e-05;
      OptimizerMaxIterations = 10000;
      OptimizerMaxFunction = 10000;
      OptimizerMaxNoProgress = 1000;
      VerboseMessages = false;
      AccelerateBranchConstraints = false;
    }

    /// <summary>
    /// Reads the tolerance from the workspace's current model, not from this operation's Model;
    /// both a missing workspace root and a missing model give NaN instead of throwing.
    /// </summary>
    public double GetNetworkTolerance()
    {
      if (WorkspaceDataRoot.Current == null)
        return double.NaN;
      if (WorkspaceDataRoot.Current.Model == null)
        return double.NaN;

      Model model = WorkspaceDataRoot.Current.Model;
      return model.NetTolerance;
    }

    /// <summary>
    /// Creates a group in this operation's data source and links it back by setting its Operation,
    /// all in its own committed transaction; both the operation and the new group are locked before
    /// the link is written.
    /// </summary>
    public GroupEntity CreateNewGroup()
    {
      using (var t = NuDataManager.NewTransaction())
      {
        t.Lock(this);

        GroupEntity group = FacadeAccessor.Create<GroupEntity>(DataSource);
        t.Lock(group);

        group.Operation = this;

        t.Commit();
        return group;
      }
    }

    /// <summary>
    /// Builds the skeleton of an optimizer request: every list starts empty, verbose_reporting is
    /// set to true independently of VerboseMessages, and the initial control guess comes from well
    /// curves. Only the objective is taken from settings.
    /// </summary>
    public WellOptimizerRequestMessage GenerateRequestMessage()
    {
      var optimizedWells = new List<OptimizedWellData>();
      var dualWells = new List<WellCoupling>();

      // The dictionary indexer throws KeyNotFoundException when ObjectiveFunction has no entry in
      // objectiveFunctionMap; the map lists nine objectives.
      WellOptimizerRequestMessage wORequestMsg = new WellOptimizerRequestMessage
      {
        debug_numbers = "",

        well_curve_data = new List<WellCurveData>(),
        optimized_wells = optimizedWells,
        unoptimized_wells = new List<UnOptimizedWellData>(),
        dual_wells = dualWells,
        objective = objectiveFunctionMap[ObjectiveFunction],

        flowline_constraints = new List<LocalConstraint>(),
        sink_constraints = new List<LocalConstraint>(),
        global_constraints = new List<GlobalConstraint>(),

        verbose_reporting = true,
        initial_control_guess_type = InitialControlGuessType.CalculatedFromWellCurves,
      };
      return wORequestMsg;
    }

    #region Solution Loading

    /// <summary>
    /// Changing handler with two independent triggers that can both fire for one event. A change
    /// naming Model reloads all boundary conditions in a new transaction, but only once the new
    /// Model is non-null; a change naming a watched limit asks the model to regenerate PWI files
    /// for this operation.
    /// </summary>
    private void OnModelChanging(
      object sender,
      DomainObjectChangeEventArgs p)
    {
      IEnumerable<string> propNames = p.PropertyNames;
      // The Model check stops the reload from running on a null model, where Model.Networks would
      // throw.
      if (propNames.Any(x => x == nameof(Model)) && Model != null)
      {
        LoadBoundaryConditionsFromModel();
      }

      if (propNames.Any((o => LabelRelevantProps.Contains(o))) && Model != null)
      {
        this.Model.ForceRegeneratePwiFiles(this);
      }
    }

    /// <summary>
    /// Module Load Only
    /// </summary>
    public void LoadInitialConditionsFromModel()
    {
      // Opens one transaction and hands it to the overload through a factory that returns that
      // same instance, then commits here because the overload does not.
      using (var t = NuDataManager.NewTransaction())
      {
        LoadInitialConditionsFromModel(() => t, new DoNothingBoundaryPairs());
        t.Commit();
      }
    }

    public void LoadInitialConditionsFromModel(
      Func<INuTransaction> transFactory, // Transaction Factory
      [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
    {
#pragma warning disable 168
      using (IDisposable listener = FacadeAccessor.StartPriming())
#pragma warning restore 168
      {
        // Priming walks the object graph in dependency order, each call taking the list produced
        // by the previous one. The ToList calls force each step to finish before the next step
        // consumes it.
        IEnumerable<Network> networks = this.Model.Networks;
        var wellHeads = NetworkAccessor.PrimeEquipment(networks).OfType<WellHead>().ToList();
        WellHeadAccessor.PrimeWellStreamOutlets(wellHeads);
        var boreHoles = WellHeadAccessor.PrimeBoreholes(wellHeads).ToList();
        var wellStrings = BoreholeAccessor.PrimeWellStrings(boreHoles).ToList();
        var downholeEquipments = WellStringAccessor.PrimeDownholeEquipment(wellStrings).ToList();
        EquipmentAccessor.PrimeLocation(downholeEquipments);
        FluidLinkAccessor.PrimeInflowModels(downholeEquipments.OfType<FluidLink>());
        WellStringAccessor.PrimeSections(wellStrings);
        NetworkAccessor.PrimeZones(networks);
        ModelAccessor.PrimeFluids(new Model[] {this.Model});

        // The transaction comes from the caller's factory and is neither committed nor disposed
        // here; ownership stays with the caller.
        INuTransaction t = transFactory();
        // Only wellheads whose Model is null are visited; the same filter appears in
        // ResetInitialConditions and LoadBoundaryConditionsFromModel.
        foreach (WellHead well in this.Model.Networks
                        .SelectMany(x => x.Equipment)
                        .OfType<WellHead>()
                        .Where(
                          w => w.Model == null))
        {
          t.Lock(well);
          LoadInitialConditionsFromModel(well, t);
        }
      }
    }

    #endregion

    /// <summary>
    /// Reset initial condition values if possible.
    /// </summary>
    public void ResetInitialConditions()
    {
#pragma warning disable 168
      // Same priming sequence as the load methods, followed by a transaction owned and committed
      // by this method.
      using (IDisposable listener = FacadeAccessor.StartPriming())
#pragma warning restore 168
      {
        IEnumerable<Network> networks = this.Model.Networks;
        var wellHeads = NetworkAccessor.PrimeEquipment(networks).OfType<WellHead>().ToList();
        WellHeadAccessor.PrimeWellStreamOutlets(wellHeads);
        var boreHoles = WellHeadAccessor.PrimeBoreholes(wellHeads).ToList();
        var wellStrings = BoreholeAccessor.PrimeWellStrings(boreHoles).ToList();
        var downholeEquipments = WellStringAccessor.PrimeDownholeEquipment(wellStrings).ToList();
        EquipmentAccessor.PrimeLocation(downholeEquipments);
        FluidLinkAccessor.PrimeInflowModels(downholeEquipments.OfType<FluidLink>());
        WellStringAccessor.PrimeSections(wellStrings);
        NetworkAccessor.PrimeZones(networks);
        ModelAccessor.PrimeFluids(new Model[] { this.Model });

        using (var t = NuDataManager.NewTransaction())
        {
          // Fills only the gaps of each well's boundary pair, creating the pair when missing, so
          // values already set are kept.
          foreach (WellHead well in this.Model.Networks
                                        .SelectMany(x => x.Equipment)
                                        .OfType<WellHead>()
                                        .Where(
                                          w => w.Model == null))
          {
            ResetInitialConditions(well, t);
          }

          t.Commit();
        }
      }
    }

    /// <summary>
    /// Entry used by OnModelChanging; each call to the factory opens a fresh transaction, which the
    /// override disposes.
    /// </summary>
    public void LoadBoundaryConditionsFromModel()
    {
      LoadBoundaryConditionsFromModel(() => NuDataManager.NewTransaction(), new DoNothingBoundaryPairs());
    }

    /// <summary>
    /// override the load base class method on module load and when the Model is changed
    /// </summary>
    /// <param name="transFactory"></param>
    /// <param name="boundaryPairs"></param>
    public override void LoadBoundaryConditionsFromModel(
      Func<INuTransaction> transFactory,
      [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
    {
#pragma warning disable 168
      // Rebuilds the whole boundary condition set from the model. After priming, it deletes the
      // existing pairs, creates one for each matching well and reloads that well's current control
      // values, then adds pairs for sources, sinks, injectors and zones, and commits. The
      // transaction from the factory is disposed here by the using statement.
      using (IDisposable primingDisposable = FacadeAccessor.StartPriming())
      {
        IEnumerable<Network> networks = this.Model.Networks;
        var wellHeads = NetworkAccessor.PrimeEquipment(networks).OfType<WellHead>().ToList();
        WellHeadAccessor.PrimeWellStreamOutlets(wellHeads);
        IEnumerable<Borehole> boreHoles = WellHeadAccessor.PrimeBoreholes(wellHeads).ToList();
        IEnumerable<WellString> wellStrings = BoreholeAccessor.PrimeWellStrings(boreHoles).ToList();
        IEnumerable<Equipment> downholeEquipments = WellStringAccessor.PrimeDownholeEquipment(wellStrings).ToList();
        EquipmentAccessor.PrimeLocation(downholeEquipments);
        FluidLinkAccessor.PrimeInflowModels(downholeEquipments.OfType<FluidLink>());
        WellStringAccessor.PrimeSections(wellStrings);
        NetworkAccessor.PrimeZones(networks);
        ModelAccessor.PrimeFluids(new Model[] { this.Model });

        using (var t = transFactory())
        {
          // Runs before any creation so the per-well FirstOrDefault lookup in
          // LoadInitialConditionsFromModel can only find the pair just created, not a stale one.
          DeleteExistingBoundaryConditions();

          IEnumerable<WellHead> wells = this.Model.Networks
            .SelectMany(x => x.Equipment)
            .OfType<WellHead>()
            .Where(w => w.Model == null);

          foreach (WellHead well in wells)
          {
            // The pair must exist first: LoadInitialConditionsFromModel looks it up and does
            // nothing for a well that has none.
            CreateWellBoundaryCondition(well, boundaryPairs);
            LoadInitialConditionsFromModel(well, t);
          }

          // Sources, sinks, injectors and zones are not filtered by Model, unlike wells.
          foreach (Source source in this.Model.Networks.SelectMany(x => x.Equipment).OfType<Source>())
            CreateSourceBoundaryCondition(source, boundaryPairs);

          foreach (Sink sink in this.Model.Networks.SelectMany(x => x.Equipment).OfType<Sink>())
            CreateSinkBoundaryCondition(sink, boundaryPairs);

          foreach (Injector injector in this.Model.Networks.SelectMany(x => x.Equipment).OfType<Injector>())
            CreateInjectorBoundaryCondition(injector, boundaryPairs);

          foreach (Zone zone in this.Model.Networks.SelectMany(x => x.Zones))
            CreateZoneBoundaryCondition(zone, boundaryPairs);

          t.Commit();
        }
      }
    }
    #pragma warning restore 168

    /// <summary>
    /// Module Load Priming Operations
    /// </summary>
    /// <param name="well"></param>
    private void LoadInitialConditionsFromModel(WellHead well, INuTransaction t)
    {
      // Overwrites a well's pair with the current equipment values. All four controls are first
      // set to NaN and then filled only for equipment the well has, so a value left from earlier
      // cannot survive. For example, a well with only a single choke of 0.02 ends with BeanSize
      // 0.02 and NaN injection rate, frequency and speed. Gaslift uses TargetInjectionRate for
      // valve wells and TotalPortInjectionRate otherwise.
      BoundaryPair bc = BoundaryConditions.FirstOrDefault(
        b => b.BoundaryNode != null && b.BoundaryNode.IsGood &&
             b.BoundaryNode.DurableId == well.DurableId);
      if (bc != null)
      {
        t.Lock(bc);

        bc.InjectionRate = double.NaN;
        bc.ESPOperatingFrequency = double.NaN;
        bc.PCPOperatingSpeed = double.NaN;
        bc.BeanSize = double.NaN;

        if (well.SinglePort != null)
          bc.InjectionRate = well.UseGasliftValve ? well.TargetInjectionRate : well.TotalPortInjectionRate();
        if (well.SingleEsp != null)
          bc.ESPOperatingFrequency = well.SingleEsp.OperatingFrequency;
        if (well.SinglePcp != null)
          bc.PCPOperatingSpeed = well.SinglePcp.OperatingSpeed;
        if (well.SingleChoke != null)
          bc.BeanSize = well.SingleChoke.BeanSize;

        // Only the matching local constraint of a gaslift-valve well is edited, by clearing
        // AlhanatiCheck; for other wells the item is locked but left unchanged.
        LocalConstraintItem localConstraintItem = LocalConstraints.FirstOrDefault(
          b => b.BoundaryNode != null && b.BoundaryNode.IsGood &&
               b.BoundaryNode.DurableId == well.DurableId);
        if (localConstraintItem != null)
        {
          t.Lock(localConstraintItem);

          if (well.UseGasliftValve)
          {
            localConstraintItem.AlhanatiCheck = false;
          }
        }
      }    
    }
    
    /// <summary>
    /// Unlike the load path, keeps values already present and fills only NaN fields. For example, a
    /// pair with BeanSize 0.02 and NaN InjectionRate keeps 0.02 and takes the rate from the
    /// wellhead or its ports.
    /// </summary>
    private void ResetInitialConditions(WellHead well, INuTransaction trans)
    {
      BoundaryPair bc = BoundaryConditions.FirstOrDefault(
        b => b.BoundaryNode != null && b.BoundaryNode.IsGood &&
             b.BoundaryNode.DurableId == well.DurableId);

      if (bc == null)
      {
        // CreateWellBoundaryCondition's return value is not used, so the pair is looked up again
        // afterwards; if nothing matching was created, bc stays null and the well is skipped.
        CreateWellBoundaryCondition(well, new DoNothingBoundaryPairs());
        bc = BoundaryConditions.FirstOrDefault(
          b => b.BoundaryNode != null && b.BoundaryNode.IsGood &&
               b.BoundaryNode.DurableId == well.DurableId);
      }

      if (bc != null)
      {
        trans.Lock(bc);
        if (well.SinglePort != null && bc.InjectionRate.IsNaN())
          bc.InjectionRate = well.UseGasliftValve ? well.TargetInjectionRate : well.TotalPortInjectionRate();
        if (well.SingleEsp != null && bc.ESPOperatingFrequency.IsNaN())
          bc.ESPOperatingFrequency = well.SingleEsp.OperatingFrequency;
        if (well.SinglePcp != null && bc.PCPOperatingSpeed.IsNaN())
          bc.PCPOperatingSpeed = well.SinglePcp.OperatingSpeed;
        if (well.SingleChoke != null && bc.BeanSize.IsNaN())
          bc.BeanSize = well.SingleChoke.BeanSize;
      }
    }

    #region Boundary Conditions

    protected override BoundaryPair CreateSourceBoundaryCondition(
      Source source,
      Equipment equip,
      [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
    {
      base.CreateSourceBoundaryCondition(source, equip, boundaryPairs);
      BoundaryPair bp = base.CreateSourceBoundaryCondition(source, equip, boundaryPairs);
      bp.IsSurfaceCondition = true;
      return null;
    }

    public override BoundaryPair CreateSinkBoundaryCondition(
      Sink sink,
      [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
    {
      base.CreateSinkBoundaryCondition(sink, boundaryPairs);
      BoundaryPair bp = base.CreateSinkBoundaryCondition(sink, boundaryPairs);
      bp.IsSurfaceCondition = true;
      return null;
    }

    public override BoundaryPair CreateInjectorBoundaryCondition(
      Injector injector,
      [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
    {
      base.CreateInjectorBoundaryCondition(injector, boundaryPairs);
      BoundaryPair bp = base.CreateInjectorBoundaryCondition(injector, boundaryPairs);
      bp.IsSurfaceCondition = true;
      return null;
    }

    public override BoundaryPair CreateZoneBoundaryCondition(
      Zone zone,
      [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
    {
      base.CreateZoneBoundaryCondition(zone, boundaryPairs);
      BoundaryPair bp = base.CreateZoneBoundaryCondition(zone, boundaryPairs);
      bp.IsSurfaceCondition = true;
      return null;
    }

    /// <summary>
    /// Creates a source-type pair for the well's stream outlet, passing the well as the equipment,
    /// and marks it as a surface condition; a well without an outlet gets no pair.
    /// </summary>
    public override void CreateWellStreamOutletBoundaryCondition(
      WellHead well,
      [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
    {
      if (well.WellStreamOutlet != null)
      {
        BoundaryPair bp = base.CreateSourceBoundaryCondition(well.WellStreamOutlet, well, boundaryPairs);
        bp.IsSurfaceCondition = true;
      }
    }

    #endregion

    #region Risk analysis

    /// <summary>
    /// Whether all groups of the given operation have distinct names.
    /// </summary>
    /// <returns></returns>
    public static bool AreGroupNamessUnique(WellOptimizerOperation operation)
    {
      // Names are compared with the default string comparer, so the check is ordinal and
      // case-sensitive: "A" and "a" count as unique, two null names count as duplicates, and an
      // operation with no groups returns true.
      List<string> groupNames = operation.GroupEntities
        .Select(
          group => group.Name).ToList();
      return groupNames.Count() == groupNames.Distinct().Count();
    }
    /// <summary>
    /// Static query against the workspace's current model, independent of any operation instance;
    /// accessing it with no current model throws a NullReferenceException. It asks for non-template
    /// production wellheads in the model's default network.
    /// </summary>
    public static IEnumerable<WellHead> WellHeads
    {
      get
      {
        Model model = WorkspaceDataRoot.Current.Model;

        WellHeadAccessor.QueryCriteria criteria = new WellHeadAccessor.QueryCriteria
        {
          Network = model.DefaultNetwork,
          IsBuiltinTemplate = false,
          WellType = WellType.Production,
          Top = 1
        };

        return ((IDomainObject)model).FacadeAccessor.Query<WellHead>(model.DataSource, criteria);
      }
    }

    /// <summary>
    /// Flowlines in the default network, kept only when GetConnections returns more than one
    /// connection; a flowline with a single connection is left out.
    /// </summary>
    public static IEnumerable<Flowline> Flowlines
    {
      get
      {
        Model model = WorkspaceDataRoot.Current.Model;

        FlowlineAccessor.QueryCriteria criteria = new FlowlineAccessor.QueryCriteria
        {
          Network = model.DefaultNetwork,
          Top = 1
        };

        return ((IDomainObject)model).FacadeAccessor.Query<Flowline>(model.DataSource, criteria).Where(f => f.GetConnections().Count() > 1);
      }
    }

    /// <summary>
    /// Active sinks in the default network that have at least one connection.
    /// </summary>
    public static IEnumerable<Sink> Sinks
    {
      get
      {
        Model model = WorkspaceDataRoot.Current.Model;

        SinkAccessor.QueryCriteria criteria = new SinkAccessor.QueryCriteria
        {
          Network = model.DefaultNetwork,
          IsActive = true,
          Top = 1
        };

        return ((IDomainObject)model).FacadeAccessor.Query<Sink>(model.DataSource, criteria).Where(s => s.GetConnections().Any());
      }
    }

    /// <summary>
    /// Brings the local constraint items in line with the model. Removal runs first so items
    /// pointing at dead or non-production nodes are gone before missing items are counted. Any
    /// exception is reported through status with its message only and yields None; success yields
    /// Some carrying an empty string.
    /// </summary>
    [Velroren.Production.Engineering.Model.Infrastructure.UsedByWebApi]
    public IStrictOption<object> UpdateLocalConstraintItems(IStatus status = null)
    {
      if (status == null) status = new Status.TestingImplementation();
      try
      {
        // Clean LocalConstrainItems if they don't match the system status.
        RemoveInvalidConstraints();

        // Create all LocalConstrainItems if they don't exist already
        CreateAllLocalConstraintItems();
      }
      catch (Exception e)
      {
        status.SignalError(e.Message);
        return StrictOption.None<object>();
      }

      return StrictOption.Some(string.Empty);
    }

    /// <summary>
    /// Removes invalid local constraints.
    /// </summary>
    public void RemoveInvalidConstraints()
    {
      // Items are collected first and deleted after the loop, so LocalConstraints is not changed
      // while it is being enumerated.
      List<LocalConstraintItem> itemsToRemove = new List<LocalConstraintItem>();
      using (INuTransaction transaction = NuDataManager.NewTransaction())
      {
        transaction.Lock(this);

        foreach (LocalConstraintItem localConstraintItem in LocalConstraints)
        {
          // An item is removed when it is not good, when its node is not good, or when its node is
          // a wellhead whose type is not Production; good flowline and sink items stay.
          if (!localConstraintItem.IsGood || !localConstraintItem.BoundaryNode.IsGood)
          {
            itemsToRemove.Add(localConstraintItem);
          }
          else
          {
            WellHead wh = localConstraintItem.BoundaryNode as WellHead;
            if (wh != null && wh.WellType != WellType.Production)
            {
              itemsToRemove.Add(localConstraintItem);
            }
          }
        }


        FacadeAccessor.DeleteAll(itemsToRemove);
        transaction.Commit();
      }
    }

    /// <summary>
    /// It creates the missing constraints and sets the constraint type of uncontrolled ones
    /// </summary>
    public void CreateAllLocalConstraintItems()
    {
      // Equipment that already has an item is found by comparing against each item's BoundaryNode;
      // WellHeads, Flowlines and Sinks supply the candidates.
      List<NamedItem> currentItems = this.LocalConstraints.Select(c => c.BoundaryNode).ToList();
      var equipmentsWithoutConstraint =
        new List<Equipment>(
          WellHeads.Where(item => !currentItems.Contains(item)).Cast<Equipment>());
      equipmentsWithoutConstraint.AddRange(Flowlines.Where(item => !currentItems.Contains(item)));
      equipmentsWithoutConstraint.AddRange(Sinks.Where(item => !currentItems.Contains(item)));

      using (INuTransaction transaction = NuDataManager.NewTransaction())
      {
        // Items are created in a first committed transaction; equipment that does not support
        // local constraints is skipped inside CreateLocalConstraintItem.
        foreach (Equipment item in equipmentsWithoutConstraint)
        {
          CreateLocalConstraintItem(item);
        }

        transaction.Commit();
      }

      using (INuTransaction transaction = NuDataManager.NewTransaction())
      {
        transaction.Lock(this);
        foreach (LocalConstraintItem localConstraintItem in LocalConstraints)
        {
          // Second pass: items typed None or NoControl, new or old, get SetConstraintType run
          // again, while items with any other type keep it.
          if (localConstraintItem.ConstraintType == OptimizerConstraintTypes.None ||
              localConstraintItem.ConstraintType == OptimizerConstraintTypes.NoControl)
          {
            transaction.Lock(localConstraintItem);
            localConstraintItem.SetConstraintType();
          }
        }

        transaction.Commit();
      }
    }

    /// <summary>
    /// Opens no transaction of its own, so the caller must have one active, as
    /// CreateAllLocalConstraintItems does. The item takes the equipment's name at creation time and
    /// its type from SetConstraintType.
    /// </summary>
    public void CreateLocalConstraintItem(Equipment item)
    {
      if(!item.SupportsLocalConstraintItem) return;

      LocalConstraintItem localConstraintItem = FacadeAccessor.Create<LocalConstraintItem>(DataSource);
      localConstraintItem.Operation = this;
      localConstraintItem.BoundaryNode = item;
      localConstraintItem.Name = item.Name;
      localConstraintItem.SetConstraintType();
    }

    #endregion

    #region weird checks

    /// <summary>
    /// True only when all four control flags are off; for example GasliftRate false, ESPFrequency
    /// false, PCPSpeed false and ChokeBeanSize true gives false.
    /// </summary>
    public bool HasControlVariableError
    {
      get
      {
        var atLeastOneControlVariableChecked = GasliftRate || ESPFrequency || PCPSpeed || ChokeBeanSize;

        return !atLeastOneControlVariableChecked;
      }
    }

    #endregion

    /// <summary>
    /// InjectionGasRate going to target type
    /// </summary>
    public double GlobalInjectionRate =>
      ((InjectionType == OptimizerInjectionGasrateTypes.FixedInjectionGasrate) ? InjectionGasRate * 1 : InjectionGasRate);

    /// <summary>
    /// Power value to target type
    /// </summary>
    public double GlobalPower => ((PowerType != OptimizerPowerTypes.FixedPower) ? Power * 1 : Power);

    /// <summary>
    /// Liquid value to target type
    /// </summary>
    public double GlobalLiquidRate =>
      ((RateType != OptimizerRateTypes.FixedGasrate) ? LiquidRate * 1 : LiquidRate);

    /// <summary>
    /// Fixed answer: this operation does not ask for surface boundary conditions.
    /// </summary>
    public bool UseSurfaceBoundaryConditions => false;

    /// <summary>
    /// Adds extra keywords to the json request
    /// </summary>
    /// <param name="requestString"></param>
    /// <param name="tntFullPath"></param>
    /// <returns></returns>
    public string AddExtraKeywordsToRequestMessage(string requestString, string tntFullPath)
    {
      // None and DataOnly leave the request text unchanged, so only the two DataAndModel options
      // reach the rewriting below.
      if (ExportOptionType == ExportOptionsTypes.None || ExportOptionType == ExportOptionsTypes.DataOnly)
      {
        return requestString;
      }

      // Adding a root key to the requestString
      var jsonRootDictionary = JObject.Parse(requestString);
      // ToObject keeps only the top-level keys as dictionary entries; nested values stay JToken
      // objects, which JsonConvert writes back as the same JSON.
      var keyOnlyDictionary = jsonRootDictionary.ToObject<Dictionary<string, object>>();
      var extraLoad = new Dictionary<string, object>();
      extraLoad["data"] = keyOnlyDictionary;

      // The original request moves under "data". For example, request {"a":1} with
      // DataAndModelFileName and path models/net.tnt becomes
      // {"data":{"a":1},"model_path":"net.tnt"}, while DataAndModelText puts the full file content
      // under "model_text" instead, and ReadAllText throws if the file cannot be read.
      if (ExportOptionType == ExportOptionsTypes.DataAndModelText)
      {
        // we add the model as a text
        extraLoad["model_text"] = File.ReadAllText(tntFullPath);
      }
      else if (ExportOptionType == ExportOptionsTypes.DataAndModelFileName)
      {
        // we add the model as filename
        extraLoad["model_path"] = Path.GetFileName(tntFullPath);
      }

      // The wrapped form is written indented whatever the input layout was.
      return JsonConvert.SerializeObject(extraLoad, Formatting.Indented);
    }

    /*
     *  It adds the full namespace to the option nodes of the request.
     *  The web API needs the fully namespaced type name.
     */

    public static string AddFullNameSpaceToRequest(string requestString, bool indented)
    {
      // Parses the request, wraps each listed option node in a one-key object named by the full
      // type name, and wraps equipment-specific well data in the two constraint arrays. For
      // example, {"timeout":{"seconds":5}} becomes
      // {"timeout":{"<Timeout.FullName>":{"seconds":5}}}; nodes not present in the request are
      // left out and not added.
      var jsonRootDictionary = JObject.Parse(requestString);
      var keyOnlyDictionary = jsonRootDictionary.ToObject<Dictionary<string, object>>();

      AddFullNameSpaceToNode(keyOnlyDictionary, typeof(SearchOptions), "search_options");
      AddFullNameSpaceToNode(keyOnlyDictionary, typeof(NetworkSolveOptions), "network_solve_options");
      AddFullNameSpaceToNode(keyOnlyDictionary, typeof(OptimizerConvergenceOptions), "optimizer_convergence_options");
      AddFullNameSpaceToNode(keyOnlyDictionary, typeof(TargetProduction), "target_production");
      AddFullNameSpaceToNode(keyOnlyDictionary, typeof(InitialPressureGuess), "initial_pressure_guess");
      AddFullNameSpaceToNode(keyOnlyDictionary, typeof(Options), "options");
      AddFullNameSpaceToNode(keyOnlyDictionary, typeof(global::Velroren.Production.EngineService.Diagnostic), "diagnostics");
      AddFullNameSpaceToNode(keyOnlyDictionary, typeof(Timeout), "timeout");
      ForceNamespaceOnEnums(keyOnlyDictionary);

      // The caller chooses between indented and single-line output.
      return JsonConvert.SerializeObject(keyOnlyDictionary, indented?Formatting.Indented:Formatting.None);
    }

    /// <summary>
    /// Rewrites tokens inside the arrays held in payload; those arrays are the same JArray objects
    /// later serialized, so the changes reach the output without being stored back.
    /// </summary>
    private static void ForceNamespaceOnEnums(Dictionary<string, object> payload)
    {
      string[] keys = {"global_constraints", "flowline_constraints"};
      foreach (string key in keys)
      {
        // Missing keys and values that are not JSON arrays are passed over, as are elements
        // without an equipment_specific_well_data entry.
        if (payload.ContainsKey(key))
        {
          JArray jArray = payload[key] as JArray;
          if (jArray != null)
          {
            foreach (JToken jsonObj in jArray)
            {
              JToken obj = jsonObj["equipment_specific_well_data"];
              if (obj != null)
              {
                Dictionary<string, object> dict = obj.ToObject<Dictionary<string, object>>();
                // ToObject gives null for a JSON null, so a null entry is left as it was.
                if (dict != null)
                {
                  Dictionary<string, object> newDict = new Dictionary<string, object>()
                  {
                    // This is a constant added by us, because the namespace is different to the class where this is stored.
                    {typeof(EquipmentSpecificWellData).FullName, dict}
                  };
                  // The element's entry is replaced by {"<EquipmentSpecificWellData.FullName>":
                  // original object}.
                  jsonObj["equipment_specific_well_data"] = JToken.FromObject(newDict);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Wraps one top-level node as {type.FullName: original value}; an absent key or a null value
    /// leaves the payload unchanged.
    /// </summary>
    private static void AddFullNameSpaceToNode(
      Dictionary<string, Object> payload,
      Type type,
      string nodeToAddTheNamespaceTo)
    {
      string newNamespace = type.FullName;
      if (!payload.ContainsKey(nodeToAddTheNamespaceTo))
      {
        return;
      }

      object originalNode = payload[nodeToAddTheNamespaceTo];

      if (originalNode == null)
      {
        return;
      }

      payload[nodeToAddTheNamespaceTo] = new Dictionary<string, object>
      {
        {newNamespace, originalNode}
      };
    }

    #region Copy Props

    /// <summary>
    /// The base import handling runs first, then this operation's constraint settings are copied
    /// from the original well to the imported one.
    /// </summary>
    public override void OnWellImported(
      WellHead original,
      WellHead imported,
      INuTransaction t,
      IImportWarnings importWarnings)
    {
      base.OnWellImported(original, imported, t, importWarnings);
      CopyConstrainingPropertiesBetweenWells(original, imported, importWarnings);
    }

    // Copy the constraints from the original Wellhead to the new one
    private void CopyConstrainingPropertiesBetweenWells(
      WellHead original,
      WellHead imported,
      IImportWarnings importWarnings)
    {
      // Items are matched by BoundaryNode Id and paired by their position in LocalConstraints. If
      // the counts differ, for example one item for the original well and none for the imported
      // one, a warning is added and nothing is copied.
      List<LocalConstraintItem> originalWellheadConstraints =
        this.LocalConstraints.Where(bc => bc.BoundaryNode.Id == original.Id).ToList();
      List<LocalConstraintItem> importedWellheadConstraints =
        this.LocalConstraints.Where(bc => bc.BoundaryNode.Id == imported.Id).ToList();

      if (originalWellheadConstraints.Count != importedWellheadConstraints.Count)
      {
        importWarnings.AddWarning("The number of duplicated wells constraints doesn't match");
        return;
      }

      for (int index = 0; index < originalWellheadConstraints.Count; index++)
      {
        LocalConstraintItemsCopyProps(
          originalWellheadConstraints[index],
          importedWellheadConstraints[index]);
      }
    }

    /// <summary>
    /// Copies every readable and writable property left after the name filter from one item to the
    /// other by reflection; the MemberType test holds for every PropertyInfo.
    /// </summary>
    private void LocalConstraintItemsCopyProps(
      LocalConstraintItem originalItem,
      LocalConstraintItem clonedItem)
    {
      foreach (var prop in LocalConstraintsProperties)
      {
        if (prop.CanRead && prop.CanWrite && prop.MemberType == MemberTypes.Property)
        {
          var value = prop.GetValue(originalItem);
          prop.SetValue(clonedItem, value);
        }
      }
    }

    #endregion

    #region Persistence

    /// <summary>
    /// Builds the facade with no accessor, only the implementation object.
    /// </summary>
    internal WellOptimizerOperation(IDomainObjectImpl domainObjectImpl)
      : base((IFacadeAccessor)null, domainObjectImpl)
    {
    }

    internal WellOptimizerOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
      : base(accessor, domainObjectImpl)
    {
    }

    /// <summary>
    /// Casts the base implementation on each access, so an implementation of another interface
    /// throws InvalidCastException here.
    /// </summary>
    private IImplWellOptimizerOperation Impl => (IImplWellOptimizerOperation)base.Implementation;

    public static Type InterfaceType => typeof(IImplWellOptimizerOperation);

    [Description("")]
    public bool AccelerateBranchConstraints
    {
      // Every persisted property below follows this pattern: the getter reads Impl directly, and
      // the setter calls Util.WriteAccess(this) before writing Impl.
      get { return Impl.AccelerateBranchConstraints; }
      set { Util.WriteAccess(this); Impl.AccelerateBranchConstraints = value; }
    }

    [Description("")]
    public bool ChokeBeanSize
    {
      get { return Impl.ChokeBeanSize; }
      set { Util.WriteAccess(this); Impl.ChokeBeanSize = value; }
    }

    [Description("")]
    public bool CompareToOriginalSettings
    {
      get { return Impl.CompareToOriginalSettings; }
      set { Util.WriteAccess(this); Impl.CompareToOriginalSettings = value; }
    }

    [Description("")]
    public int ControlValuesPerCurve
    {
      get { return Impl.ControlValuesPerCurve; }
      set { Util.WriteAccess(this); Impl.ControlValuesPerCurve = value; }
    }

    [Description("")]
    public double DampingFactor
    {
      get { return Impl.DampingFactor; }
      set { Util.WriteAccess(this); Impl.DampingFactor = value; }
    }

    [Description("")]
    public double DampingThreshold
    {
      get { return Impl.DampingThreshold; }
      set { Util.WriteAccess(this); Impl.DampingThreshold = value; }
    }

    [Description("")]
    public bool ESPFrequency
    {
      get { return Impl.ESPFrequency; }
      set { Util.WriteAccess(this); Impl.ESPFrequency = value; }
    }

    [UnitMeasurement("Percent")]
    [Description("")]
    public double FailureTolerance
    {
      get { return Impl.FailureTolerance; }
      set { Util.WriteAccess(this); Impl.FailureTolerance = value; }
    }

    [Description("")]
    public bool ForceIntoLowestValve
    {
      get { return Impl.ForceIntoLowestValve; }
      set { Util.WriteAccess(this); Impl.ForceIntoLowestValve = value; }
    }

    [Description("")]
    public bool FullTraverse
    {
      get { return Impl.FullTraverse; }
      set { Util.WriteAccess(this); Impl.FullTraverse = value; }
    }

    [Description("")]
    public bool GasliftRate
    {
      get { return Impl.GasliftRate; }
      set { Util.WriteAccess(this); Impl.GasliftRate = value; }
    }

    [Description("")]
    public OptimizerGenerateCurvesTypes GenerateCurvesType
    {
      get { return Impl.GenerateCurvesType; }
      set { Util.WriteAccess(this); Impl.GenerateCurvesType = value; }
    }

    [Description("")]
    public bool IgnoreGlobalConstrains
    {
      get { return Impl.IgnoreGlobalConstrains; }
      set { Util.WriteAccess(this); Impl.IgnoreGlobalConstrains = value; }
    }

    [Description("")]
    public bool IgnoreLocalConstrains
    {
      get { return Impl.IgnoreLocalConstrains; }
      set { Util.WriteAccess(this); Impl.IgnoreLocalConstrains = value; }
    }

    [UnitMeasurement("Pressure")]
    [Description("")]
    public double InitialWellheadPressure
    {
      get { return Impl.InitialWellheadPressure; }
      set { Util.WriteAccess(this); Impl.InitialWellheadPressure = value; }
    }

    [UnitMeasurement("Gas_Flowrate")]
    [Description("")]
    public double InjectionGasRate
    {
      get { return Impl.InjectionGasRate; }
      set { Util.WriteAccess(this); Impl.InjectionGasRate = value; }
    }

    [Description("")]
    public OptimizerInjectionGasrateTypes InjectionType
    {
      get { return Impl.InjectionType; }
      set { Util.WriteAccess(this); Impl.InjectionType = value; }
    }

    [Description("")]
    public DateTime LastPwiSaved
    {
      get { return Impl.LastPwiSaved; }
      set { Util.WriteAccess(this); Impl.LastPwiSaved = value; }
    }

    [Description("")]
    public bool LinkToTolerance
    {
      get { return Impl.LinkToTolerance; }
      set { Util.WriteAccess(this); Impl.LinkToTolerance = value; }
    }

    [Description("")]
    public double LiquidRate
    {
      get { return Impl.LiquidRate; }
      set { Util.WriteAccess(this); Impl.LiquidRate = value; }
    }

    [UnitMeasurement("Choke_Size")]
    [Description("")]
    public double MaxBeanSizePerWell
    {
      get { return Impl.MaxBeanSizePerWell; }
      set { Util.WriteAccess(this); Impl.MaxBeanSizePerWell = value; }
    }

    [UnitMeasurement("Frequency")]
    [Description("")]
    public double MaxFrequencyPerWell
    {
      get { return Impl.MaxFrequencyPerWell; }
      set { Util.WriteAccess(this); Impl.MaxFrequencyPerWell = value; }
    }

    [UnitMeasurement("Gas_Flowrate")]
    [Description("")]
    public double MaxGasliftPerWell
    {
      get { return Impl.MaxGasliftPerWell; }
      set { Util.WriteAccess(this); Impl.MaxGasliftPerWell = value; }
    }

    [UnitMeasurement("Percent")]
    [Description("")]
    public double MaximumCO2
    {
      get { return Impl.MaximumCO2; }
      set { Util.WriteAccess(this); Impl.MaximumCO2 = value; }
    }

    [UnitMeasurement("Percent")]
    [Description("")]
    public double MaximumH2S
    {
      get { return Impl.MaximumH2S; }
      set { Util.WriteAccess(this); Impl.MaximumH2S = value; }
    }

    [UnitMeasurement("Liquid_Flowrate")]
    [Description("")]
    public double MaximumLiquidRate
    {
      get { return Impl.MaximumLiquidRate; }
      set { Util.WriteAccess(this); Impl.MaximumLiquidRate = value; }
    }

    [UnitMeasurement("Liquid_Flowrate")]
    [Description("")]
    public double MaximumOilRate
    {
      get { return Impl.MaximumOilRate; }
      set { Util.WriteAccess(this); Impl.MaximumOilRate = value; }
    }

    [UnitMeasurement("Gas_Flowrate")]
    [Description("")]
    public double MaximumProducedGasRate
    {
      get { return Impl.MaximumProducedGasRate; }
      set { Util.WriteAccess(this); Impl.MaximumProducedGasRate = value; }
    }

    [Description("")]
    public int MaximumRestarts
    {
      get { return Impl.MaximumRestarts; }
      set { Util.WriteAccess(this); Impl.MaximumRestarts = value; }
    }

    [UnitMeasurement("Gas_Flowrate")]
    [Description("")]
    public double MaximumTotalGasRate
    {
      get { return Impl.MaximumTotalGasRate; }
      set { Util.WriteAccess(this); Impl.MaximumTotalGasRate = value; }
    }

    [UnitMeasurement("Gas_To_Liquid_Ratio")]
    [Description("")]
    public double MaximumTotalGOR
    {
      get { return Impl.MaximumTotalGOR; }
      set { Util.WriteAccess(this); Impl.MaximumTotalGOR = value; }
    }

    [UnitMeasurement("Liquid_Flowrate")]
    [Description("")]
    public double MaximumWaterRate
    {
      get { return Impl.MaximumWaterRate; }
      set { Util.WriteAccess(this); Impl.MaximumWaterRate = value; }
    }

    [Description("")]
    public int MaxIterationsConstraint
    {
      get { return Impl.MaxIterationsConstraint; }
      set { Util.WriteAccess(this); Impl.MaxIterationsConstraint = value; }
    }

    [Description("")]
    public int MaxIterationsPressure
    {
      get { return Impl.MaxIterationsPressure; }
      set { Util.WriteAccess(this); Impl.MaxIterationsPressure = value; }
    }

    [UnitMeasurement("Motor_Speed")]
    [Description("")]
    public double MaxSpeedPerWell
    {
      get { return Impl.MaxSpeedPerWell; }
      set { Util.WriteAccess(this); Impl.MaxSpeedPerWell = value; }
    }

    [UnitMeasurement("Choke_Size")]
    [Description("")]
    public double MinBeanSizePerWell
    {
      get { return Impl.MinBeanSizePerWell; }
      set { Util.WriteAccess(this); Impl.MinBeanSizePerWell = value; }
    }

    [UnitMeasurement("Frequency")]
    [Description("")]
    public double MinFrequencyPerWell
    {
      get { return Impl.MinFrequencyPerWell; }
      set { Util.WriteAccess(this); Impl.MinFrequencyPerWell = value; }
    }

    [UnitMeasurement("Gas_Flowrate")]
    [Description("")]
    public double MinGasliftPerWell
    {
      get { return Impl.MinGasliftPerWell; }
      set { Util.WriteAccess(this); Impl.MinGasliftPerWell = value; }
    }

    [UnitMeasurement("Gas_Flowrate")]
    [Description("")]
    public double MinimumTotalGasRate
    {
      get { return Impl.MinimumTotalGasRate; }
      set { Util.WriteAccess(this); Impl.MinimumTotalGasRate = value; }
    }

    [UnitMeasurement("Motor_Speed")]
    [Description("")]
    public double MinSpeedPerWell
    {
      get { return Impl.MinSpeedPerWell; }
      set { Util.WriteAccess(this); Impl.MinSpeedPerWell = value; }
    }

    [Description("")]
    public bool NetworkSolveOnly
    {
      get { return Impl.NetworkSolveOnly; }
      set { Util.WriteAccess(this); Impl.NetworkSolveOnly = value; }
    }

    /// <summary>
    /// Asks the host admin for a facade wrapping a null implementation.
    /// </summary>
    public virtual WellOptimizerOperation NullObject =>
      base.FacadeAccessor.Host.Admin.ToFacade<WellOptimizerOperation>((IDomainObjectImpl)null);

    [Description("")]
    public OptimizerObjectiveFunction ObjectiveFunction
    {
      get { return Impl.ObjectiveFunction; }
      set { Util.WriteAccess(this); Impl.ObjectiveFunction = value; }
    }

    [Description("")]
    public int OptimizerMaxFunction
    {
      get { return Impl.OptimizerMaxFunction; }
      set { Util.WriteAccess(this); Impl.OptimizerMaxFunction = value; }
    }

    [Description("")]
    public int OptimizerMaxIterations
    {
      get { return Impl.OptimizerMaxIterations; }
      set { Util.WriteAccess(this); Impl.OptimizerMaxIterations = value; }
    }

    [Description("")]
    public int OptimizerMaxNoProgress
    {
      get { return Impl.OptimizerMaxNoProgress; }
      set { Util.WriteAccess(this); Impl.OptimizerMaxNoProgress = value; }
    }

    [Description("")]
    public bool PCPSpeed
    {
      get { return Impl.PCPSpeed; }
      set { Util.WriteAccess(this); Impl.PCPSpeed = value; }
    }

    [UnitMeasurement("Power")]
    [Description("")]
    public double Power
    {
      get { return Impl.Power; }
      set { Util.WriteAccess(this); Impl.Power = value; }
    }

    [Description("")]
    public OptimizerPowerTypes PowerType
    {
      get { return Impl.PowerType; }
      set { Util.WriteAccess(this); Impl.PowerType = value; }
    }

    [Description("")]
    public int PressureValuesPerWell
    {
      get { return Impl.PressureValuesPerWell; }
      set { Util.WriteAccess(this); Impl.PressureValuesPerWell = value; }
    }

    [Description("")]
    public OptimizerRateTypes RateType
    {
      get { return Impl.RateType; }
      set { Util.WriteAccess(this); Impl.RateType = value; }
    }

    [UnitMeasurement("Percent")]
    [Description("")]
    public double SearchConverganceTolerance
    {
      get { return Impl.SearchConverganceTolerance; }
      set { Util.WriteAccess(this); Impl.SearchConverganceTolerance = value; }
    }

    [UnitMeasurement("Liquid_To_Gas_Ratio")]
    [Description("")]
    public double SearchMarginGradient
    {
      get { return Impl.SearchMarginGradient; }
      set { Util.WriteAccess(this); Impl.SearchMarginGradient = value; }
    }

    [UnitMeasurement("Gas_Flowrate")]
    [Description("")]
    public double SearchMinGasRate
    {
      get { return Impl.SearchMinGasRate; }
      set { Util.WriteAccess(this); Impl.SearchMinGasRate = value; }
    }

    [UnitMeasurement("Power")]
    [Description("")]
    public double SearchMinPower
    {
      get { return Impl.SearchMinPower; }
      set { Util.WriteAccess(this); Impl.SearchMinPower = value; }
    }

    [UnitMeasurement("Power")]
    [Description("")]
    public double SearchPowerMarginGradient
    {
      get { return Impl.SearchPowerMarginGradient; }
      set { Util.WriteAccess(this); Impl.SearchPowerMarginGradient = value; }
    }

    [UnitMeasurement("Percent")]
    [Description("")]
    public double SolverTolerance
    {
      get { return Impl.SolverTolerance; }
      set { Util.WriteAccess(this); Impl.SolverTolerance = value; }
    }

    [UnitMeasurement("Percent")]
    [Description("")]
    public double StableFlowMargin
    {
      get { return Impl.StableFlowMargin; }
      set { Util.WriteAccess(this); Impl.StableFlowMargin = value; }
    }

    [UnitMeasurement("Percent")]
    [Description("")]
    public double ToleranceConstraint
    {
      get { return Impl.ToleranceConstraint; }
      set { Util.WriteAccess(this); Impl.ToleranceConstraint = value; }
    }

    [UnitMeasurement("Percent")]
    [Description("")]
    public double TolerancePressure
    {
      get { return Impl.TolerancePressure; }
      set { Util.WriteAccess(this); Impl.TolerancePressure = value; }
    }

    [Description("")]
    public bool UseCurrentControlParameters
    {
      get { return Impl.UseCurrentControlParameters; }
      set { Util.WriteAccess(this); Impl.UseCurrentControlParameters = value; }
    }

    [Description("")]
    public bool UseLastKnownWellheadPressures
    {
      get { return Impl.UseLastKnownWellheadPressures; }
      set { Util.WriteAccess(this); Impl.UseLastKnownWellheadPressures = value; }
    }

    [Description("")]
    public bool UseRestartFiles
    {
      get { return Impl.UseRestartFiles; }
      set { Util.WriteAccess(this); Impl.UseRestartFiles = value; }
    }

    [Description("")]
    public bool VerboseMessages
    {
      get { return Impl.VerboseMessages; }
      set { Util.WriteAccess(this); Impl.VerboseMessages = value; }
    }

    public static bool operator !=(WellOptimizerOperation wellOptimizerOperation1, WellOptimizerOperation wellOptimizerOperation2)
    {
      // Defined as the negation of ==, so both operators always agree.
      return !(wellOptimizerOperation1 == wellOptimizerOperation2);
    }

    public static bool operator ==(WellOptimizerOperation wellOptimizerOperation1, WellOptimizerOperation wellOptimizerOperation2)
    {
      // Equality is delegated to OdtDomainObjectBase.OperatorEqualEqualHelper.
      return OdtDomainObjectBase.OperatorEqualEqualHelper(wellOptimizerOperation1, wellOptimizerOperation2);
    }

    /// <summary>
    /// Any non-null object of another type gives false right away; everything else, including null,
    /// goes through == and so through the helper.
    /// </summary>
    public override bool Equals(object o)
    {
      WellOptimizerOperation other = o as WellOptimizerOperation;
      if (o != null && (object)other == null)
      {
        return false;
      }

      return this == other;
    }

    public override int GetHashCode()
    {
      // Hashes by DurableId, the identity also used to link task executions to this operation.
      return DurableId.GetHashCode();
    }

    /// <summary>
    /// Registers a getter delegate per property name for generic attribute reads. Each delegate
    /// casts with as, so calling one with an object of another type throws NullReferenceException.
    /// With a standard Dictionary, Add throws on a key that is already there, which is why
    /// DurableId is added only when missing.
    /// </summary>
    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
      dict.Add(nameof(ObjectiveFunction), me => (me as WellOptimizerOperation).ObjectiveFunction);
      dict.Add(nameof(ChokeBeanSize), me => (me as WellOptimizerOperation).ChokeBeanSize);
      dict.Add(nameof(GasliftRate), me => (me as WellOptimizerOperation).GasliftRate);
      dict.Add(nameof(ESPFrequency), me => (me as WellOptimizerOperation).ESPFrequency);
      dict.Add(nameof(PCPSpeed), me => (me as WellOptimizerOperation).PCPSpeed);
      dict.Add(nameof(UseLastKnownWellheadPressures), me => (me as WellOptimizerOperation).UseLastKnownWellheadPressures);
      dict.Add(nameof(InitialWellheadPressure), me => (me as WellOptimizerOperation).InitialWellheadPressure);
      dict.Add(nameof(UseCurrentControlParameters), me => (me as WellOptimizerOperation).UseCurrentControlParameters);
      dict.Add(nameof(IgnoreLocalConstrains), me => (me as WellOptimizerOperation).IgnoreLocalConstrains);
      dict.Add(nameof(IgnoreGlobalConstrains), me => (me as WellOptimizerOperation).IgnoreGlobalConstrains);
      dict.Add(nameof(CompareToOriginalSettings), me => (me as WellOptimizerOperation).CompareToOriginalSettings);
      dict.Add(nameof(NetworkSolveOnly), me => (me as WellOptimizerOperation).NetworkSolveOnly);
      dict.Add(nameof(ToleranceConstraint), me => (me as WellOptimizerOperation).ToleranceConstraint);
      dict.Add(nameof(TolerancePressure), me => (me as WellOptimizerOperation).TolerancePressure);
      dict.Add(nameof(MaxIterationsConstraint), me => (me as WellOptimizerOperation).MaxIterationsConstraint);
      dict.Add(nameof(MaxIterationsPressure), me => (me as WellOptimizerOperation).MaxIterationsPressure);
      dict.Add(nameof(DampingThreshold), me => (me as WellOptimizerOperation).DampingThreshold);
      dict.Add(nameof(DampingFactor), me => (me as WellOptimizerOperation).DampingFactor);
      dict.Add(nameof(StableFlowMargin), me => (me as WellOptimizerOperation).StableFlowMargin);
      dict.Add(nameof(AccelerateBranchConstraints), me => (me as WellOptimizerOperation).AccelerateBranchConstraints);
      dict.Add(nameof(MaximumRestarts), me => (me as WellOptimizerOperation).MaximumRestarts);
      dict.Add(nameof(VerboseMessages), me => (me as WellOptimizerOperation).VerboseMessages);
      dict.Add(nameof(OptimizerMaxIterations), me => (me as WellOptimizerOperation).OptimizerMaxIterations);
      dict.Add(nameof(OptimizerMaxFunction), me => (me as WellOptimizerOperation).OptimizerMaxFunction);
      dict.Add(nameof(OptimizerMaxNoProgress), me => (me as WellOptimizerOperation).OptimizerMaxNoProgress);
      dict.Add(nameof(SolverTolerance), me => (me as WellOptimizerOperation).SolverTolerance);
      dict.Add(nameof(LinkToTolerance), me => (me as WellOptimizerOperation).LinkToTolerance);
      dict.Add(nameof(FailureTolerance), me => (me as WellOptimizerOperation).FailureTolerance);
      dict.Add(nameof(UseRestartFiles), me => (me as WellOptimizerOperation).UseRestartFiles);
      dict.Add(nameof(FullTraverse), me => (me as WellOptimizerOperation).FullTraverse);
      dict.Add(nameof(SearchConverganceTolerance), me => (me as WellOptimizerOperation).SearchConverganceTolerance);
      dict.Add(nameof(SearchMinGasRate), me => (me as WellOptimizerOperation).SearchMinGasRate);
      dict.Add(nameof(SearchMarginGradient), me => (me as WellOptimizerOperation).SearchMarginGradient);
      dict.Add(nameof(SearchMinPower), me => (me as WellOptimizerOperation).SearchMinPower);
      dict.Add(nameof(SearchPowerMarginGradient), me => (me as WellOptimizerOperation).SearchPowerMarginGradient);
      dict.Add(nameof(ControlValuesPerCurve), me => (me as WellOptimizerOperation).ControlValuesPerCurve);
      dict.Add(nameof(PressureValuesPerWell), me => (me as WellOptimizerOperation).PressureValuesPerWell);
      dict.Add(nameof(MinBeanSizePerWell), me => (me as WellOptimizerOperation).MinBeanSizePerWell);
      dict.Add(nameof(MaxBeanSizePerWell), me => (me as WellOptimizerOperation).MaxBeanSizePerWell);
      dict.Add(nameof(MinFrequencyPerWell), me => (me as WellOptimizerOperation).MinFrequencyPerWell);
      dict.Add(nameof(MaxFrequencyPerWell), me => (me as WellOptimizerOperation).MaxFrequencyPerWell);
      dict.Add(nameof(MinSpeedPerWell), me => (me as WellOptimizerOperation).MinSpeedPerWell);
      dict.Add(nameof(MaxSpeedPerWell), me => (me as WellOptimizerOperation).MaxSpeedPerWell);
      dict.Add(nameof(MinGasliftPerWell), me => (me as WellOptimizerOperation).MinGasliftPerWell);
      dict.Add(nameof(MaxGasliftPerWell), me => (me as WellOptimizerOperation).MaxGasliftPerWell);
      dict.Add(nameof(ForceIntoLowestValve), me => (me as WellOptimizerOperation).ForceIntoLowestValve);
      dict.Add(nameof(GenerateCurvesType), me => (me as WellOptimizerOperation).GenerateCurvesType);
      dict.Add(nameof(InjectionType), me => (me as WellOptimizerOperation).InjectionType);
      dict.Add(nameof(PowerType), me => (me as WellOptimizerOperation).PowerType);
      dict.Add(nameof(RateType), me => (me as WellOptimizerOperation).RateType);
      dict.Add(nameof(InjectionGasRate), me => (me as WellOptimizerOperation).InjectionGasRate);
      dict.Add(nameof(Power), me => (me as WellOptimizerOperation).Power);
      dict.Add(nameof(LiquidRate), me => (me as WellOptimizerOperation).LiquidRate);
      dict.Add(nameof(MaximumTotalGasRate), me => (me as WellOptimizerOperation).MaximumTotalGasRate);
      dict.Add(nameof(MinimumTotalGasRate), me => (me as WellOptimizerOperation).MinimumTotalGasRate);
      dict.Add(nameof(MaximumProducedGasRate), me => (me as WellOptimizerOperation).MaximumProducedGasRate);
      dict.Add(nameof(MaximumWaterRate), me => (me as WellOptimizerOperation).MaximumWaterRate);
      dict.Add(nameof(MaximumLiquidRate), me => (me as WellOptimizerOperation).MaximumLiquidRate);
      dict.Add(nameof(MaximumOilRate), me => (me as WellOptimizerOperation).MaximumOilRate);
      dict.Add(nameof(MaximumTotalGOR), me => (me as WellOptimizerOperation).MaximumTotalGOR);
      dict.Add(nameof(MaximumCO2), me => (me as WellOptimizerOperation).MaximumCO2);
      dict.Add(nameof(MaximumH2S), me => (me as WellOptimizerOperation).MaximumH2S);
      dict.Add(nameof(LastPwiSaved), me => (me as WellOptimizerOperation).LastPwiSaved);
      // The two collections are readable by name but have no entries in SetAttributeValue, and
      // ExportOptionType appears in neither dictionary.
      dict.Add(nameof(GroupEntities), me => (me as WellOptimizerOperation).GroupEntities);
      dict.Add(nameof(LocalConstraints), me => (me as WellOptimizerOperation).LocalConstraints);
      if (!dict.ContainsKey(nameof(DurableId)))
      {
        dict.Add(nameof(DurableId), me => (me as WellOptimizerOperation).DurableId);
      }

      // Base registrations come after this class's entries.
      base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
      base.OnUncache();
      // Runs after the base uncache and drops both collection caches.
      groupEntities = null;
      localConstraints = null;
    }

    /// <summary>
    /// Registers setter delegates by name; indexer assignment replaces any earlier entry for the
    /// same key. The casts unbox, so a value must be boxed as the exact type: an int 5 passed for
    /// DampingFactor throws InvalidCastException, while 5.0 works. Each delegate assigns through
    /// the property, so Util.WriteAccess still runs.
    /// </summary>
    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
      dict[nameof(ObjectiveFunction)] = (me, value) => (me as WellOptimizerOperation).ObjectiveFunction = (OptimizerObjectiveFunction)value;
      dict[nameof(ChokeBeanSize)] = (me, value) => (me as WellOptimizerOperation).ChokeBeanSize = (bool)value;
      dict[nameof(GasliftRate)] = (me, value) => (me as WellOptimizerOperation).GasliftRate = (bool)value;
      dict[nameof(ESPFrequency)] = (me, value) => (me as WellOptimizerOperation).ESPFrequency = (bool)value;
      dict[nameof(PCPSpeed)] = (me, value) => (me as WellOptimizerOperation).PCPSpeed = (bool)value;
      dict[nameof(UseLastKnownWellheadPressures)] = (me, value) => (me as WellOptimizerOperation).UseLastKnownWellheadPressures = (bool)value;
      dict[nameof(InitialWellheadPressure)] = (me, value) => (me as WellOptimizerOperation).InitialWellheadPressure = (double)value;
      dict[nameof(UseCurrentControlParameters)] = (me, value) => (me as WellOptimizerOperation).UseCurrentControlParameters = (bool)value;
      dict[nameof(IgnoreLocalConstrains)] = (me, value) => (me as WellOptimizerOperation).IgnoreLocalConstrains = (bool)value;
      dict[nameof(IgnoreGlobalConstrains)] = (me, value) => (me as WellOptimizerOperation).IgnoreGlobalConstrains = (bool)value;
      dict[nameof(CompareToOriginalSettings)] = (me, value) => (me as WellOptimizerOperation).CompareToOriginalSettings = (bool)value;
      dict[nameof(NetworkSolveOnly)] = (me, value) => (me as WellOptimizerOperation).NetworkSolveOnly = (bool)value;
      dict[nameof(ToleranceConstraint)] = (me, value) => (me as WellOptimizerOperation).ToleranceConstraint = (double)value;
      dict[nameof(TolerancePressure)] = (me, value) => (me as WellOptimizerOperation).TolerancePressure = (double)value;
      dict[nameof(MaxIterationsConstraint)] = (me, value) => (me as WellOptimizerOperation).MaxIterationsConstraint = (int)value;
      dict[nameof(MaxIterationsPressure)] = (me, value) => (me as WellOptimizerOperation).MaxIterationsPressure = (int)value;
      dict[nameof(DampingThreshold)] = (me, value) => (me as WellOptimizerOperation).DampingThreshold = (double)value;
      dict[nameof(DampingFactor)] = (me, value) => (me as WellOptimizerOperation).DampingFactor = (double)value;
      dict[nameof(StableFlowMargin)] = (me, value) => (me as WellOptimizerOperation).StableFlowMargin = (double)value;
      dict[nameof(AccelerateBranchConstraints)] = (me, value) => (me as WellOptimizerOperation).AccelerateBranchConstraints = (bool)value;
      dict[nameof(MaximumRestarts)] = (me, value) => (me as WellOptimizerOperation).MaximumRestarts = (int)value;
      dict[nameof(VerboseMessages)] = (me, value) => (me as WellOptimizerOperation).VerboseMessages = (bool)value;
      dict[nameof(OptimizerMaxIterations)] = (me, value) => (me as WellOptimizerOperation).OptimizerMaxIterations = (int)value;
      dict[nameof(OptimizerMaxFunction)] = (me, value) => (me as WellOptimizerOperation).OptimizerMaxFunction = (int)value;
      dict[nameof(OptimizerMaxNoProgress)] = (me, value) => (me as WellOptimizerOperation).OptimizerMaxNoProgress = (int)value;
      dict[nameof(SolverTolerance)] = (me, value) => (me as WellOptimizerOperation).SolverTolerance = (double)value;
      dict[nameof(LinkToTolerance)] = (me, value) => (me as WellOptimizerOperation).LinkToTolerance = (bool)value;
      dict[nameof(FailureTolerance)] = (me, value) => (me as WellOptimizerOperation).FailureTolerance = (double)value;
      dict[nameof(UseRestartFiles)] = (me, value) => (me as WellOptimizerOperation).UseRestartFiles = (bool)value;
      dict[nameof(FullTraverse)] = (me, value) => (me as WellOptimizerOperation).FullTraverse = (bool)value;
      dict[nameof(SearchConverganceTolerance)] = (me, value) => (me as WellOptimizerOperation).SearchConverganceTolerance = (double)value;
      dict[nameof(SearchMinGasRate)] = (me, value) => (me as WellOptimizerOperation).SearchMinGasRate = (double)value;
      dict[nameof(SearchMarginGradient)] = (me, value) => (me as WellOptimizerOperation).SearchMarginGradient = (double)value;
      dict[nameof(SearchMinPower)] = (me, value) => (me as WellOptimizerOperation).SearchMinPower = (double)value;
      dict[nameof(SearchPowerMarginGradient)] = (me, value) => (me as WellOptimizerOperation).SearchPowerMarginGradient = (double)value;
      dict[nameof(ControlValuesPerCurve)] = (me, value) => (me as WellOptimizerOperation).ControlValuesPerCurve = (int)value;
      dict[nameof(PressureValuesPerWell)] = (me, value) => (me as WellOptimizerOperation).PressureValuesPerWell = (int)value;
      dict[nameof(MinBeanSizePerWell)] = (me, value) => (me as WellOptimizerOperation).MinBeanSizePerWell = (double)value;
      dict[nameof(MaxBeanSizePerWell)] = (me, value) => (me as WellOptimizerOperation).MaxBeanSizePerWell = (double)value;
      dict[nameof(MinFrequencyPerWell)] = (me, value) => (me as WellOptimizerOperation).MinFrequencyPerWell = (double)value;
      dict[nameof(MaxFrequencyPerWell)] = (me, value) => (me as WellOptimizerOperation).MaxFrequencyPerWell = (double)value;
      dict[nameof(MinSpeedPerWell)] = (me, value) => (me as WellOptimizerOperation).MinSpeedPerWell = (double)value;
      dict[nameof(MaxSpeedPerWell)] = (me, value) => (me as WellOptimizerOperation).MaxSpeedPerWell = (double)value;
      dict[nameof(MinGasliftPerWell)] = (me, value) => (me as WellOptimizerOperation).MinGasliftPerWell = (double)value;
      dict[nameof(MaxGasliftPerWell)] = (me, value) => (me as WellOptimizerOperation).MaxGasliftPerWell = (double)value;
      dict[nameof(ForceIntoLowestValve)] = (me, value) => (me as WellOptimizerOperation).ForceIntoLowestValve = (bool)value;
      dict[nameof(GenerateCurvesType)] = (me, value) => (me as WellOptimizerOperation).GenerateCurvesType = (OptimizerGenerateCurvesTypes)value;
      dict[nameof(InjectionType)] = (me, value) => (me as WellOptimizerOperation).InjectionType = (OptimizerInjectionGasrateTypes)value;
      dict[nameof(PowerType)] = (me, value) => (me as WellOptimizerOperation).PowerType = (OptimizerPowerTypes)value;
      dict[nameof(RateType)] = (me, value) => (me as WellOptimizerOperation).RateType = (OptimizerRateTypes)value;
      dict[nameof(InjectionGasRate)] = (me, value) => (me as WellOptimizerOperation).InjectionGasRate = (double)value;
      dict[nameof(Power)] = (me, value) => (me as WellOptimizerOperation).Power = (double)value;
      dict[nameof(LiquidRate)] = (me, value) => (me as WellOptimizerOperation).LiquidRate = (double)value;
      dict[nameof(MaximumTotalGasRate)] = (me, value) => (me as WellOptimizerOperation).MaximumTotalGasRate = (double)value;
      dict[nameof(MinimumTotalGasRate)] = (me, value) => (me as WellOptimizerOperation).MinimumTotalGasRate = (double)value;
      dict[nameof(MaximumProducedGasRate)] = (me, value) => (me as WellOptimizerOperation).MaximumProducedGasRate = (double)value;
      dict[nameof(MaximumWaterRate)] = (me, value) => (me as WellOptimizerOperation).MaximumWaterRate = (double)value;
      dict[nameof(MaximumLiquidRate)] = (me, value) => (me as WellOptimizerOperation).MaximumLiquidRate = (double)value;
      dict[nameof(MaximumOilRate)] = (me, value) => (me as WellOptimizerOperation).MaximumOilRate = (double)value;
      dict[nameof(MaximumTotalGOR)] = (me, value) => (me as WellOptimizerOperation).MaximumTotalGOR = (double)value;
      dict[nameof(MaximumCO2)] = (me, value) => (me as WellOptimizerOperation).MaximumCO2 = (double)value;
      dict[nameof(MaximumH2S)] = (me, value) => (me as WellOptimizerOperation).MaximumH2S = (double)value;
      dict[nameof(LastPwiSaved)] = (me, value) => (me as WellOptimizerOperation).LastPwiSaved = (DateTime)value;
      base.SetAttributeValue(dict);
    }

    private IDomainObjectCollection<IImplGroupEntity> GetImplGroupEntities()
    {
      // Returns the implementation's collection itself, not a copy or a facade.
      return Impl.GroupEntities;
    }

    private IDomainObjectCollection<IImplLocalConstraintItem> GetImplLocalConstraints()
    {
      return Impl.LocalConstraints;
    }

    /// <summary>
    /// Creation arguments carrying only a name, held in m_Name.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WellOptimizerOperationCreateArgs : ICreateArgs
    {
      private string m_Name;

      public string name
      {
        get { return m_Name; }
        set { m_Name = value; }
      }
    }

    /// <summary>
    /// Read by AddExtraKeywordsToRequestMessage: None and DataOnly leave the request unchanged,
    /// DataAndModelText embeds the model file's text and DataAndModelFileName embeds only its file
    /// name.
    /// </summary>
    public enum ExportOptionsTypes
    {
      None = 0,
      DataOnly = 1,
      DataAndModelText = 2,
      DataAndModelFileName = 3,
    }

    #endregion
  }
}
