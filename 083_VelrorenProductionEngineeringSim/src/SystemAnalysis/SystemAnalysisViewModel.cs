/*
 * Edits a system analysis task through a view model bound to its UI. Each setter writes into the
 * wrapped SystemAnalysisOperation (_task) the same way: open a NuDataManager transaction, lock the
 * objects it changes, assign, commit, then raise property-change notifications. The constructor
 * subscribes to changes on the task and calls SetDefaultValues. SetDefaultValues works out default
 * inlet pressure, outlet pressure and flow rates from the producer and the branch terminator.
 * Eleven sensitivity grid view models are created lazily for SensitivityList entries 0 to 10, and
 * each gets a change subscription that bumps HasErrorsCount. Changing the branch terminator resets
 * the custom calculated variable and re-checks every grid against the equipment on the new branch.
 */
#region uses

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Ribbon;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.Simulation.Controls;

using Velroren.Production.Engineering.Common.Services;
#endregion

namespace Velroren.Production.Engineering.Simulation.SystemAnalysis
{
   /// <summary>
   /// A single-branch task view model for a SystemAnalysisOperation. It meets IContextRestorer
   /// through GetContextStream.
   /// </summary>
   public class SystemAnalysisViewModel : SingleBranchTaskViewModel, IContextRestorer
   {
      #region Fields

      /// <summary>
      /// One instance is reused for the life of the view model. The CustomVariableEquipmentList
      /// getter clears and refills it on every read, so bindings keep the same collection
      /// reference.
      /// </summary>
      readonly ObservableCollection<NamedItem> _customVariableEquipmentList = new ObservableCollection<NamedItem>();
      private readonly ISubscription _dataSourceChangedSubscription;
      /// <summary>
      /// Holds one change subscription per sensitivity variable. It is replaced whenever a grid
      /// view model is built again for the same variable.
      /// </summary>
      private readonly Dictionary<SensitivityVariable, ISubscription> _sensitivityChangedSubscriptions = new Dictionary<SensitivityVariable, ISubscription>();
      /// <summary>
      /// Cached choices of custom variables for the selected equipment. It is filled lazily by
      /// CustomVariableList and cleared when the equipment changes.
      /// </summary>
      private ObservableCollection<SensitivityVariableDisplay> _customVariableList;
      /// <summary>
      /// Built on the first call to GetSensitivityGridControlViewModel and then shared by every
      /// grid created afterwards.
      /// </summary>
      private List<NamedItem> _equipmentList;
      /// <summary>
      /// Incremented by SensitivityChanged each time a watched sensitivity variable changes.
      /// </summary>
      private int _hasErrorsCount;
      private bool _isDisposed;
      private bool _isInletPressureEnabled;
      private bool _isOutletPressureEnabled;
      /// <summary>
      /// Replaced on each SetDefaultValues call whose producer is a WellHead, so only the latest
      /// wellhead subscription stays live.
      /// </summary>
      private ISubscription _wellheadChangedSubscription;
      private SensitivityVariableDisplay _selectedCustomVariable;
      /// <summary>
      /// Local copy of _task.FlowRateType. SetDefaultValues can change it without going through the
      /// SelectedFlowRateType setter.
      /// </summary>
      private FlowRateType _selectedFlowRateType;
      private List<NamedItem> _sensitivityEquipments;
      /// <summary>
      /// Each grid field stays null until its property is first read.
      /// </summary>
      private SensitivityGridControlViewModel _sensitivityVar1;
      private SensitivityGridControlViewModel _sensitivityVar10;
      private SensitivityGridControlViewModel _sensitivityVar2;
      private SensitivityGridControlViewModel _sensitivityVar3;
      private SensitivityGridControlViewModel _sensitivityVar4;
      private SensitivityGridControlViewModel _sensitivityVar5;
      private SensitivityGridControlViewModel _sensitivityVar6;
      private SensitivityGridControlViewModel _sensitivityVar7;
      private SensitivityGridControlViewModel _sensitivityVar8;
      private SensitivityGridControlViewModel _sensitivityVar9;
      private SensitivityGridControlViewModel _sensitivityXAxis;
      private readonly SystemAnalysisOperation _task;

      #endregion Fields

      #region Constructor

      /// <summary>
      /// The calculated-variable selection comes from state already stored on the task. The
      /// equipment comes from CalcVariable.BaseObject, and the variable is matched by its display
      /// name.
      /// </summary>
      public SystemAnalysisViewModel(SystemAnalysisOperation operation) : base(operation)
      {
         _task = operation;
         if (_task != null)
         {
            _dataSourceChangedSubscription = new DomainObjectChangedSubscription(_task, DataSource_Changed);
            RegisterSubscription(_dataSourceChangedSubscription);

            // Registers the task for validation only when a validation service is available.
            if (validationService != null)
            {
               RegisterContent(validationService.QueueInActiveRootItemList(_task));
            }

            _selectedFlowRateType = _task.FlowRateType;
            // CustomVariableList builds from SelectedCustomVariableEquipment, which is
            // CalcVariable.BaseObject. The matching entry is therefore found only when a base
            // object is stored, and the result is null when no display name matches.
            _selectedCustomVariable = CustomVariableList?.FirstOrDefault(x => x.DisplayName == _task.CalcVariable.DisplayName);
         }

         // With forceDefault false, existing values are kept. Inlet pressure and flow rates are
         // filled only where the task holds NaN, and outlet pressure is left alone.
         SetDefaultValues(false);
      }

      #endregion Constructor

      #region Properties

      public CalcVariableType CalculationVariableParam { get; set; }

      /// <summary>
      /// Lists equipment that can own a custom calculated variable. It takes the items from the
      /// first network between the task context and SelectedBranchTerminator, appends the producer
      /// if it is not the context, and keeps only items that have at least one sensitivity entry.
      /// Example: context W gives [W, P, S]; producer X is appended; if P has no entries, the
      /// result is [W, S, X].
      /// </summary>
      public ObservableCollection<NamedItem> CustomVariableEquipmentList
      {
         get
         {
            if (_customVariableEquipmentList.Any())
            {
               _customVariableEquipmentList.Clear();
            }

            List<NamedItem> equipmentList = DisplaySensitivitiesHelper.GenerateTerminatedEquipmentList(_task.Model.Networks[0],
                                                                                                       _task.Context as Equipment,
                                                                                                       SelectedBranchTerminator);
            if (_task.Context != _task.Producer)
            {
               equipmentList.Add(_task.Producer);
            }

            foreach (NamedItem item in equipmentList)
            {
               if (DisplaySensitivitiesHelper.GenerateDisplaySensitivityList(item, SensitivityVariableType.None, _task.Model).Any())
               {
                  _customVariableEquipmentList.Add(item);
               }
            }

            return _customVariableEquipmentList;
         }
      }

      /// <summary>
      /// Fills the cache only when it is empty and real equipment is selected; otherwise it returns
      /// the cache as it is. Switching equipment must therefore clear the cache first, which the
      /// SelectedCustomVariableEquipment setter does.
      /// </summary>
      public ObservableCollection<SensitivityVariableDisplay> CustomVariableList
      {
         get
         {
            _customVariableList = _customVariableList ?? new ObservableCollection<SensitivityVariableDisplay>();
            if (SelectedCustomVariableEquipment == null || SelectedCustomVariableEquipment.IsNullObject() || _customVariableList.Any())
            {
               return _customVariableList;
            }

            List<SensitivityVariableDisplay> equipmentList = DisplaySensitivitiesHelper.GenerateDisplaySensitivityList(SelectedCustomVariableEquipment, SensitivityVariableType.None, _task.Model, _task).ToList();
            foreach (SensitivityVariableDisplay item in equipmentList)
            {
               _customVariableList.Add(item);
            }

            return _customVariableList;
         }
      }

      public override ImageSource Image => ImageKey.TaskSystemAnalysis.ToImageSource();

      public bool IsEndEquipmentSelectable => true;

      /// <summary>
      /// Set only by SetDefaultValues, from the calculated variable type.
      /// </summary>
      public bool IsInletPressureEnabled
      {
         get => _isInletPressureEnabled;
         private set
         {
            _isInletPressureEnabled = value;
            OnPropertyChanged(nameof(IsInletPressureEnabled));
         }
      }

      public bool IsOutletPressureEnabled
      {
         get => _isOutletPressureEnabled;
         private set
         {
            _isOutletPressureEnabled = value;
            OnPropertyChanged(nameof(IsOutletPressureEnabled));
         }
      }

      /// <summary>
      /// Populate-from-model is offered only while this view model is the selected content.
      /// </summary>
      public override bool IsPopulateFromModelAllowed => SelectedContent == this;

      public override bool IsUpdateBackToModelAllowed => false;

      public int MaxSensitivityValues => _task.MaxSensitivityValues;

      /// <summary>
      /// Upper bound of the custom calculated variable.
      /// </summary>
      public double MaxValue
      {
         get => _task.CalcVariable.MaxValue;
         set
         {
            // AlmostEqual skips the transaction and notifications when the new value differs only
            // by rounding noise.
            if (!_task.CalcVariable.MaxValue.AlmostEqual(value))
            {
               using (INuTransaction transaction = NuDataManager.NewTransaction())
               {
                  transaction.Lock(_task.CalcVariable);
                  _task.CalcVariable.MaxValue = value;
                  transaction.Commit();
               }

               // Both bounds are raised so the view re-reads the pair and their error text
               // together.
               OnPropertyChanged(nameof(MinValue));
               OnPropertyChanged(nameof(MaxValue));
            }
         }
      }

      /// <summary>
      /// Lower bound of the custom calculated variable. It is written with the same pattern as
      /// MaxValue.
      /// </summary>
      public double MinValue
      {
         get => _task.CalcVariable.MinValue;
         set
         {
            if (!_task.CalcVariable.MinValue.AlmostEqual(value))
            {
               using (INuTransaction transaction = NuDataManager.NewTransaction())
               {
                  transaction.Lock(_task.CalcVariable);
                  _task.CalcVariable.MinValue = value;
                  transaction.Commit();
               }

               OnPropertyChanged(nameof(MinValue));
               OnPropertyChanged(nameof(MaxValue));
            }
         }
      }

      public override string PopulateFromModelContent => CoreStrings.PopulateFromModelSystemAnalysis_Label;

      public override string PopulateFromModelTooltip => CoreStrings.PopulateFromModelSystemAnalysis_Tooltip;

      /// <summary>
      /// Maps the IsDirectProportionality flag to the enum: true gives Direct, false gives Inverse.
      /// The setter stores the result of value == Proportionality.Direct.
      /// </summary>
      public Proportionality Proportionality
      {
         get => _task.CalcVariable.IsDirectProportionality ? Proportionality.Direct : Proportionality.Inverse;
         set
         {
            if (Proportionality != value)
            {
               using (INuTransaction transaction = NuDataManager.NewTransaction())
               {
                  transaction.Lock(_task.CalcVariable);
                  _task.CalcVariable.IsDirectProportionality = value == Proportionality.Direct;
                  transaction.Commit();
               }

               OnPropertyChanged(nameof(Proportionality));
            }
         }
      }

      /// <summary>
      /// Set to true in DataSource_Changed. Nothing in this class sets it back to false.
      /// </summary>
      public bool RefreshSensitivityVariables { get; set; }

      /// <summary>
      /// Changing the terminator changes the branch. That changes the equipment that can own a
      /// custom variable and the equipment the sensitivity grids may reference.
      /// </summary>
      public NamedItem SelectedBranchTerminator
      {
         get => _task.BranchTerminator;
         set
         {
            if (_task.BranchTerminator != value)
            {
               using(INuTransaction transaction = NuDataManager.NewTransaction())
               {
                  SetValue(nameof(_task.BranchTerminator), value as Equipment); // This way we keep the is rebuilding state correctly even in RebuidBranch
                  // Runs inside the same transaction as the terminator write, so the validation
                  // state is rebuilt against the new branch before the commit.
                  RebuildBranchItemValidationStatusDictionary();
                  transaction.Commit();
               }              

               OnPropertyChanged(nameof(CustomVariableEquipmentList));
               // Goes through the SelectedCustomVariableEquipment setter. That clears the custom
               // variable's fields on CalcVariable and empties the cached variable list.
               SelectedCustomVariableEquipment = null;

               // Each grid whose variable no longer exists on the new branch gets its objects
               // refreshed.
               RefreshSensitivityControlValues();
            }
         }
      }

      /// <summary>
      /// Returns calcInletPressure when there is no task.
      /// </summary>
      public CalcVariableType SelectedCalculatedVariableType
      {
         get => _task?.CalculationVariableType ?? CalcVariableType.calcInletPressure;
         set
         {
            if (_task.CalculationVariableType != value)
            {
               using (INuTransaction transaction = NuDataManager.NewTransaction())
               {
                  // Both objects are locked because both are written below.
                  transaction.Lock(_task, _task.CalcVariable);
                  _task.CalculationVariableType = value;

                  // Any non-custom type wipes the custom variable description: NaN bounds, empty
                  // names and no base object or property, so stale custom data is not kept.
                  if (value != CalcVariableType.calcCustom)
                  {
                     _task.CalcVariable.MinValue = double.NaN;
                     _task.CalcVariable.MaxValue = double.NaN;
                     _task.CalcVariable.DisplayName = string.Empty;
                     _task.CalcVariable.UnitMeasurementName = string.Empty;
                     _task.CalcVariable.PropertyOwner = ModelItemAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>()).NullObject;
                     _task.CalcVariable.BaseObject = null;
                     _task.CalcVariable.PropertyOwner = null;
                     _task.CalcVariable.PropertyName = null;
                  }

                  transaction.Commit();
               }

               // Re-runs defaults after the commit. This recomputes IsInletPressureEnabled from
               // the new type; for example, choosing calcInletPressure disables the inlet pressure
               // input.
               SetDefaultValues(false);

               // Writes the field directly, avoiding the setter's second transaction on
               // CalcVariable.
               _selectedCustomVariable = null;
               OnPropertyChanged(nameof(SelectedCustomVariableEquipment));
               OnPropertyChanged(nameof(SelectedCalculatedVariableType));
               OnPropertyChanged(nameof(SelectedCustomVariable));
            }
         }
      }

      /// <summary>
      /// The setter always clears display name, property name, unit and bounds first, so a null
      /// selection leaves no old values behind. A non-null selection copies owner, property, unit
      /// and base object, and leaves both bounds as NaN for the user to enter.
      /// </summary>
      public SensitivityVariableDisplay SelectedCustomVariable
      {
         get => _selectedCustomVariable;
         set
         {
            // Compared by reference, so selecting the same display object again does nothing.
            if (_selectedCustomVariable != value)
            {
               _selectedCustomVariable = value;
               using (INuTransaction transaction = NuDataManager.NewTransaction())
               {
                  transaction.Lock(_task.CalcVariable);
                  _task.CalcVariable.DisplayName = null;
                  _task.CalcVariable.PropertyName = null;
                  _task.CalcVariable.UnitMeasurementName = null;
                  _task.CalcVariable.MinValue = double.NaN;
                  _task.CalcVariable.MaxValue = double.NaN;
                  if (value != null)
                  {
                     _task.CalcVariable.DisplayName = value.DisplayName;
                     _task.CalcVariable.PropertyOwner = value.PropertyOwner;
                     _task.CalcVariable.PropertyName = value.PropertyName;
                     _task.CalcVariable.UnitMeasurementName = value.UnitMeasurementName;
                     _task.CalcVariable.MinValue = double.NaN;
                     _task.CalcVariable.MaxValue = double.NaN;
                     _task.CalcVariable.BaseObject = value.BaseObject;
                  }
                  transaction.Commit();
               }

               OnPropertyChanged(nameof(SelectedCustomVariable));
               OnPropertyChanged(nameof(UnitMeasurementName));
               OnPropertyChanged(nameof(MinValue));
               OnPropertyChanged(nameof(MaxValue));
            }
         }
      }

      /// <summary>
      /// The getter maps the model's null object to null for the view. The setter stores the
      /// equipment as both BaseObject and PropertyOwner and resets everything specific to the
      /// variable.
      /// </summary>
      public NamedItem SelectedCustomVariableEquipment
      {
         get => _task.CalcVariable.BaseObject.IsNullObject() ? null : _task.CalcVariable.BaseObject;
         set
         {
            if (_task.CalcVariable.BaseObject != value)
            {
               using (INuTransaction transaction = NuDataManager.NewTransaction())
               {
                  transaction.Lock(_task.CalcVariable);
                  _task.CalcVariable.DisplayName = null;
                  _task.CalcVariable.UnitMeasurementName = null;
                  _task.CalcVariable.BaseObject = value;
                  _task.CalcVariable.MinValue = double.NaN;
                  _task.CalcVariable.MaxValue = double.NaN;
                  _task.CalcVariable.PropertyName = null;
                  _task.CalcVariable.PropertyOwner = (ModelItem)value;
                  transaction.Commit();
               }

               // Empties the cache so the next CustomVariableList read rebuilds it for the new
               // equipment.
               if (_customVariableList != null)
               {
                  _customVariableList.Clear();
               }

               // Goes through the SelectedCustomVariable setter, which also clears the variable
               // fields on CalcVariable.
               SelectedCustomVariable = null;
               OnPropertyChanged(nameof(CustomVariableList));
               OnPropertyChanged(nameof(UnitMeasurementName));
            }

            // Raised even when the value did not change, so a binding that pushed an equal value
            // still re-reads the getter.
            OnPropertyChanged(nameof(SelectedCustomVariableEquipment));
         }
      }

      /// <summary>The task's flow rate of the selected rate type.</summary>
      public double SelectedFlowRate =>
         _selectedFlowRateType == FlowRateType.GasFlowRate ? _task.GasFlowRate
         : _selectedFlowRateType == FlowRateType.MassFlowRate ? _task.MassFlowRate : _task.LiquidFlowRate;

      /// <summary>
      /// Switching the rate type stores it on the task. For an injection well producer, it also
      /// copies the matching rate from the well stream outlet.
      /// </summary>
      public FlowRateType SelectedFlowRateType
      {
         get => _selectedFlowRateType;
         set
         {
            if (_selectedFlowRateType != value)
            {
               // The field is updated before the transaction because the write below reads it.
               _selectedFlowRateType = value;

               using (INuTransaction transaction = NuDataManager.NewTransaction())
               {
                  transaction.Lock(_task, _task.FlowRateType);
                  _task.FlowRateType = _selectedFlowRateType;
                  transaction.Commit();
               }
               // Must run after the commit because it chooses which rate to copy from
               // _task.FlowRateType.
               PopulateWellStreamInletFlowRate();

               // SelectedFlowRate depends on the type, so it is raised after the rate may have
               // been copied.
               OnPropertyChanged(nameof(SelectedFlowRate));
            }
         }
      }

      public List<NamedItem> SensitivityEquipments
      {
         get
         {
            if (_sensitivityEquipments == null)
            {
               _sensitivityEquipments = new List<NamedItem>();
            }

            _sensitivityEquipments.AddRange(StartEquipments);
            return _sensitivityEquipments;
         }
      }

      /// <summary>
      /// Indices 1 to 10 of SensitivityList back SensitivityVar1 to SensitivityVar10; index 0 backs
      /// XAxisSensitivity. Each grid is created and registered as content on first read.
      /// </summary>
      public SensitivityGridControlViewModel SensitivityVar1 => _sensitivityVar1 ??
                                                               (_sensitivityVar1 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[1], CoreStrings.Variable1)));

      public SensitivityGridControlViewModel SensitivityVar10 => _sensitivityVar10 ??
                                                                (_sensitivityVar10 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[10], CoreStrings.Variable10)));

      public SensitivityGridControlViewModel SensitivityVar2 => _sensitivityVar2 ??
                                                               (_sensitivityVar2 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[2], CoreStrings.Variable2)));

      public SensitivityGridControlViewModel SensitivityVar3 => _sensitivityVar3 ??
                                                               (_sensitivityVar3 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[3], CoreStrings.Variable3)));

      public SensitivityGridControlViewModel SensitivityVar4 => _sensitivityVar4 ??
                                                               (_sensitivityVar4 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[4], CoreStrings.Variable4)));

      public SensitivityGridControlViewModel SensitivityVar5 => _sensitivityVar5 ??
                                                               (_sensitivityVar5 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[5], CoreStrings.Variable5)));

      public SensitivityGridControlViewModel SensitivityVar6 => _sensitivityVar6 ??
                                                               (_sensitivityVar6 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[6], CoreStrings.Variable6)));

      public SensitivityGridControlViewModel SensitivityVar7 => _sensitivityVar7 ??
                                                               (_sensitivityVar7 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[7], CoreStrings.Variable7)));

      public SensitivityGridControlViewModel SensitivityVar8 => _sensitivityVar8 ??
                                                               (_sensitivityVar8 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[8], CoreStrings.Variable8)));

      public SensitivityGridControlViewModel SensitivityVar9 => _sensitivityVar9 ??
                                                               (_sensitivityVar9 = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[9], CoreStrings.Variable9)));

      /// <summary>
      /// Writes the sensitivity method to the task and raises a notification only when the value
      /// changes.
      /// </summary>
      public SystemSensitivityMethod SysSensitivityMethod
      {
         get => _task.SensitivityMethod;
         set
         {
            if (_task.SensitivityMethod != value)
            {
               using (INuTransaction transaction = NuDataManager.NewTransaction())
               {
                  transaction.Lock(_task, _task.SensitivityMethod);
                  _task.SensitivityMethod = value;
                  transaction.Commit();
               }

               OnPropertyChanged(nameof(SysSensitivityMethod));
            }
         }
      }

      public override string Title => CoreStrings.SystemAnalysis;

      /// <summary>
      /// Empty when there is no task.
      /// </summary>
      public string UnitMeasurementName => _task != null ? _task.CalcVariable.UnitMeasurementName : string.Empty;

      /// <summary>
      /// The X axis grid is backed by SensitivityList entry 0.
      /// </summary>
      public SensitivityGridControlViewModel XAxisSensitivity => _sensitivityXAxis ??
                                                                 (_sensitivityXAxis = RegisterContent(GetSensitivityGridControlViewModel(_task.SensitivityList[0], CoreStrings.Variable1)));

      /// <summary>
      /// Each assignment raises a notification, so SensitivityChanged's increment reaches bindings
      /// each time.
      /// </summary>
      public int HasErrorsCount
      {
         get => _hasErrorsCount;
         set
         {
            _hasErrorsCount = value;
            OnPropertyChanged(nameof(HasErrorsCount));
         }
      }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Serializes a SystemAnalysisModelContext built from the task, for IContextRestorer.
      /// </summary>
      public byte[] GetContextStream() => StreamSerializer.Serialize(new SystemAnalysisModelContext(_task));

      /// <summary>
      /// The task can be populated from the model and stopped, but not restarted or written back to
      /// the model. This agrees with IsUpdateBackToModelAllowed and the empty
      /// OnUpdateBackFromTaskToModel.
      /// </summary>
      protected override bool CanPopulateTaskFromModel() => true;

      protected override bool CanRestartTask() => false;

      protected override bool CanStopTask() => true;
      protected override bool CanUpdateBackFromTaskToModel() => false;

      /// <summary>
      /// _isDisposed makes the cleanup in this block run once. base.Dispose runs on every call.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && !_isDisposed)
         {
            SensitivityVar1?.Dispose();
            _isDisposed = true;
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// The quantity being calculated is an output, so it gets no input error. Inlet pressure is
      /// skipped when calculating inlet pressure, outlet pressure when calculating outlet pressure,
      /// and any name containing "FlowRate" when calculating flow rate. For example, "GasFlowRate"
      /// returns empty under calcFlowrate.
      /// </summary>
      protected override string GetPropertyError(string propertyName)
      {
         if ((propertyName.Equals(nameof(_task.InletPressure)) && SelectedCalculatedVariableType == CalcVariableType.calcInletPressure) ||
             (propertyName.Equals(nameof(_task.OutletPressure)) && SelectedCalculatedVariableType == CalcVariableType.calcOutletPressure) ||
             (propertyName.Contains("FlowRate") && SelectedCalculatedVariableType == CalcVariableType.calcFlowrate))
         {
            return string.Empty;
         }

         // nameof on CalcVariable yields "MinValue" and "MaxValue", the same names as this view
         // model's bound properties. Range errors are therefore checked by the custom value
         // helper.
         if (propertyName.Equals(nameof(_task.CalcVariable.MinValue)) || propertyName.Equals(nameof(_task.CalcVariable.MaxValue)))
         {
            return CustomValueValidationHelper.ValidateCustomValue(validationService, _task, propertyName);
         }

         return base.GetPropertyError(propertyName);
      }

      /// <summary>
      /// Redirects the range properties to the custom variable's owner and model property, so
      /// validation results on that model property appear on the MinValue and MaxValue fields.
      /// Other names pass through unchanged with a null owner.
      /// </summary>
      protected override string GetValidationPropertyNameFromViewModelPropertyName(string propertyName, out ModelItem propertyOwner)
      {
         propertyOwner = null;

         if (propertyName.Equals(nameof(MinValue)) || propertyName.Equals(nameof(MaxValue)))
         {
            propertyOwner = _task.CalcVariable.PropertyOwner;
            propertyName = _task.CalcVariable.PropertyName;
         }

         return propertyName;
      }

      /// <summary>
      /// Shows a status message, then forces defaults. This overwrites both pressures and may reset
      /// the branch end.
      /// </summary>
      protected override void OnPopulateTaskFromModel()
      {
         StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.PopulateFromModel);
         SetDefaultValues(true);
      }

      protected override void OnUpdateBackFromTaskToModel()
      {
      }

      #endregion Methods

      #region Event Handlers

      /// <summary>
      /// Reacts only when CalculationVariableType is among the changed properties. It raises
      /// notifications for the pressure names and the current flow rate, because GetPropertyError
      /// suppresses errors based on that type.
      /// </summary>
      private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
      {
         if (e.PropertyNames.Contains(nameof(_task.CalculationVariableType)))
         {
            // Suspends this subscription while notifying, so changes caused by the notifications
            // do not re-enter the handler.
            using (_dataSourceChangedSubscription.Suspend())
            {
               RefreshSensitivityVariables = true;
               OnPropertyChanged(nameof(RefreshSensitivityVariables));
               OnPropertyChanged(nameof(_task.InletPressure));
               OnPropertyChanged(nameof(_task.OutletPressure));
               switch (_task.FlowRateType)
               {
                  case FlowRateType.GasFlowRate:
                     OnPropertyChanged(nameof(_task.GasFlowRate));
                     break;

                  case FlowRateType.Liquid:
                     OnPropertyChanged(nameof(_task.LiquidFlowRate));
                     break;

                  case FlowRateType.MassFlowRate:
                     OnPropertyChanged(nameof(_task.MassFlowRate));
                     break;
               }
            }
         }
      }

      /// <summary>
      /// Calls ResetSensitivityIfIsGaslift with the inflow type once for each matching property
      /// name in the change. The matching names are gas lift valve use, diagnostics type and
      /// multi-pointing.
      /// </summary>
      private void Wellhead_Changed(object sender, DomainObjectChangeEventArgs e)
      {
         foreach (string propertyName in e.PropertyNames)
         {
            if (propertyName == nameof(WellHead.UseGasliftValve) || propertyName == nameof(WellHead.DiagnosticsType) || propertyName == nameof(WellHead.IsMultiPointing))
            {
               _task.ResetSensitivityIfIsGaslift(SensitivityVariableType.varInflow);
            }
         }
      }

      /// <summary>
      /// The shared equipment list runs from producer to branch terminator. For an injection well
      /// producer the direction flips: it starts at the well's outlet equipment and ends at the
      /// well itself. The list is built only once, so later grids reuse it;
      /// RefreshSensitivityControlValues builds a fresh list of its own.
      /// </summary>
      private SensitivityGridControlViewModel GetSensitivityGridControlViewModel(SensitivityVariable sensitivityVariable, string sensitivityVariableName)
      {
         if (_equipmentList == null)
         {
            bool isInjection = (_task.Producer as WellHead)?.IsInjection == true;
            Equipment startNode = isInjection ? (_task.Producer as WellHead)?.WellOutletEquipment : _task.Producer;
            Equipment endNode = isInjection ? _task.Producer : _task.BranchTerminator;
            _equipmentList = DisplaySensitivitiesHelper.GenerateTerminatedEquipmentList(_task,
                                                                                        _task.Model.Networks[0],
                                                                                        SensitivityVariableType.Operation,
                                                                                        startNode,
                                                                                        endNode,
                                                                                        false,
         new[] { _task.InflowSystemSensitivity, _task.GasliftSensitivity });
     }

         //Create the view model
         SensitivityGridControlViewModel sensitivityGridcontrolViewModel = new SensitivityGridControlViewModel(_equipmentList, sensitivityVariable, sensitivityVariableName, _task.Model);
         // Disposes the previous subscription for this variable first, so it stops bumping
         // HasErrorsCount before the new one takes its place.
         if (_sensitivityChangedSubscriptions.ContainsKey(sensitivityVariable))
         {
            _sensitivityChangedSubscriptions[sensitivityVariable].Dispose();
            _sensitivityChangedSubscriptions.Remove(sensitivityVariable);
         }

         // Keeps the registered subscription so a later rebuild for the same variable can dispose
         // it.
         _sensitivityChangedSubscriptions[sensitivityVariable] = RegisterSubscription(new DomainObjectChangedSubscription(sensitivityVariable, SensitivityChanged));
         return sensitivityGridcontrolViewModel;
      }

      /// <summary>
      /// Every change to a watched variable increments the count by one, whatever the change is.
      /// </summary>
      private void SensitivityChanged(object sender, DomainObjectChangeEventArgs e)
      {
         HasErrorsCount++;
      }

      /// <summary>
      /// Acts only when the producer is an injection WellHead. It copies into the task just the
      /// rate that matches the task's current flow rate type.
      /// </summary>
      private void PopulateWellStreamInletFlowRate()
      {
         if ((_task.Producer as WellHead) is WellHead producer &&
             producer.IsInjection)
         {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
               transaction.Lock(_task);
               switch (_task.FlowRateType)
               {
                  case FlowRateType.Liquid:
                     _task.LiquidFlowRate = producer.WellStreamOutlet.LiquidFlowRate;
                     break;

                  case FlowRateType.GasFlowRate:
                     _task.GasFlowRate = producer.WellStreamOutlet.GasFlowRate;
                     break;

                  case FlowRateType.MassFlowRate:
                     _task.MassFlowRate = producer.WellStreamOutlet.MassFlowRate;
                     break;
               }

               transaction.Commit();
            }
         }
      }

      /// <summary>
      /// Leaves the grid untouched while its current variable still exists in the new equipment
      /// list. Otherwise it refreshes the grid's objects from that list.
      /// </summary>
      private void RefreshAllSensitivityVariables(List<NamedItem> equipmentList, SensitivityVariable sensitivityVariable, SensitivityGridControlViewModel sensitivityControlViewModel)
      {
         if (!sensitivityControlViewModel.CheckSensitivityVariableExists(equipmentList, sensitivityVariable))
         {
            sensitivityControlViewModel.RefreshSensitivityObjects(equipmentList, sensitivityVariable);
         }
      }

      /// <summary>
      /// Rebuilds the equipment list with the same start and end rule as
      /// GetSensitivityGridControlViewModel, but does not update the _equipmentList cache. Reading
      /// each grid property creates any grid not yet built.
      /// </summary>
      private void RefreshSensitivityControlValues()
      {
         bool isInjection = (_task.Producer as WellHead)?.IsInjection == true;
         Equipment startNode = isInjection ? (_task.Producer as WellHead)?.WellOutletEquipment : _task.Producer;
         Equipment endNode = isInjection ? _task.Producer : _task.BranchTerminator;
         List<NamedItem> equipmentList = DisplaySensitivitiesHelper.GenerateTerminatedEquipmentList(_task,
                                                                                                     _task.Model.Networks[0],
                                                                                                     SensitivityVariableType.Operation,
                                                                                                     startNode,
                                                                                                     endNode,
                                                                                                     false,
                                                                                                     new[] { _task.InflowSystemSensitivity, _task.GasliftSensitivity });

         RefreshAllSensitivityVariables(equipmentList, _task.SensitivityList[0], XAxisSensitivity);
         RefreshAllSensitivityVariables(equipmentList, _task.SensitivityList[1], SensitivityVar1);
         RefreshAllSensitivityVariables(equipmentList, _task.SensitivityList[2], SensitivityVar2);
         RefreshAllSensitivityVariables(equipmentList, _task.SensitivityList[3], SensitivityVar3);
         RefreshAllSensitivityVariables(equipmentList, _task.SensitivityList[4], SensitivityVar4);
         RefreshAllSensitivityVariables(equipmentList, _task.SensitivityList[5], SensitivityVar5);
         RefreshAllSensitivityVariables(equipmentList, _task.SensitivityList[6], SensitivityVar6);
         RefreshAllSensitivityVariables(equipmentList, _task.SensitivityList[7], SensitivityVar7);
         RefreshAllSensitivityVariables(equipmentList, _task.SensitivityList[8], SensitivityVar8);
         RefreshAllSensitivityVariables(equipmentList, _task.SensitivityList[9], SensitivityVar9);
         RefreshAllSensitivityVariables(equipmentList, _task.SensitivityList[10], SensitivityVar10);
      }

      /// <summary>
      /// Pressures start from the task's own helpers, and flow rates start as NaN. Only a forced
      /// default on an injection producer supplies a flow rate, taken from the well stream outlet's
      /// selected rate type. Example with forceDefault false: task inlet NaN and computed inlet 50
      /// gives task inlet 50, while task outlet stays as it was.
      /// </summary>
      private void SetDefaultValues(bool forceDefault)
      {
         bool flowRateUpdated = false;
         double inletPressure = _task.GetTaskInletPressure(_task);
         double outletPressure = _task.GetTaskOutletPressure(_task);
         double liquidFlowRate = double.NaN;
         double gasFlowRate = double.NaN;
         double massFlowRate = double.NaN;

         using (INuTransaction transaction = NuDataManager.NewTransaction())
         {
            if (_task.Producer is WellHead producer)
            {
               // Re-subscribes to the current producer so Wellhead_Changed follows the wellhead
               // the task now uses.
               _wellheadChangedSubscription?.Dispose();
               _wellheadChangedSubscription = RegisterSubscription(new DomainObjectChangedSubscription(producer, Wellhead_Changed));
               if (producer.IsInjection && forceDefault)
               {
                  switch (producer.WellStreamOutlet.SelectedRateType)
                  {
                     case FlowRateType.Liquid:
                        _selectedFlowRateType = FlowRateType.Liquid;
                        flowRateUpdated = true;
                        liquidFlowRate = producer.WellStreamOutlet.LiquidFlowRate;
                        break;

                     case FlowRateType.GasFlowRate:
                        _selectedFlowRateType = FlowRateType.GasFlowRate;
                        flowRateUpdated = true;
                        gasFlowRate = producer.WellStreamOutlet.GasFlowRate;
                        break;

                     case FlowRateType.MassFlowRate:
                        _selectedFlowRateType = FlowRateType.MassFlowRate;
                        flowRateUpdated = true;
                        massFlowRate = producer.WellStreamOutlet.MassFlowRate;
                        break;
                  }
               }
            }
            transaction.Lock(_task);

            if (forceDefault && _task.CanResetBranchEnd())
            {
               // Clearing the terminator first makes the setter below see a change even when
               // GetBranchEnd returns the previous terminator. The setter then refreshes the
               // equipment list, the custom variable and the grids.
               _task.BranchTerminator = null;
               SelectedBranchTerminator = _task.GetBranchEnd();
               OnPropertyChanged(nameof(SelectedBranchTerminator));
            }

            if (_task.BranchTerminator.IsNullObject())
            {
               // With no terminator, outlet pressure comes from an injection wellhead among the
               // end equipment. If there are several, the last one wins.
               foreach (NamedItem item in EndEquipments)
               {
                  if (item is WellHead wellHeadBranchEnd && wellHeadBranchEnd.IsInjection)
                  {
                     outletPressure = wellHeadBranchEnd.GetPressure();
                  }
               }
            }
            else if(_task.BranchTerminator is WellHead wellHead)
            {
               // An injection wellhead at the branch end sets the outlet pressure. When the
               // producer is also a wellhead, it sets the inlet pressure from its well stream
               // outlet.
               if (wellHead.IsInjection)
               {
                  outletPressure = wellHead.GetPressure();
                  IsOutletPressureEnabled = false;
                  if (_task.Producer is WellHead)
                  {
                     inletPressure = wellHead.WellStreamOutlet.Pressure;
                  }
               }
            }
            else if (_task.Producer is WellHead == false)
            {
              // For a producer that is not a wellhead and a terminator that is not a wellhead, the
              // task's current outlet pressure is kept as the default.
              outletPressure = _task.OutletPressure;
            }

            // Stores the rate type chosen from the well stream outlet on the task and tells the
            // view.
            if (flowRateUpdated)
            {
               _task.FlowRateType = _selectedFlowRateType;
               OnPropertyChanged(nameof(SelectedFlowRateType));
            }

            // Inlet pressure is overwritten when forced, or filled when the task has none. It is
            // never replaced with NaN.
            if (forceDefault || double.IsNaN(_task.InletPressure))
            {
               if (!double.IsNaN(inletPressure))
               {
                  _task.InletPressure = inletPressure;
               }
            }

            // Outlet pressure is written only on a forced default, and may be NaN.
            if (forceDefault)
            {
               _task.OutletPressure = outletPressure;
            }

            // Each flow rate fills only a NaN task value, so a rate the user entered survives even
            // a forced default.
            if (double.IsNaN(_task.LiquidFlowRate) && !double.IsNaN(liquidFlowRate))
            {
               _task.LiquidFlowRate = liquidFlowRate;
            }

            if (double.IsNaN(_task.GasFlowRate) && !double.IsNaN(gasFlowRate))
            {
               _task.GasFlowRate = gasFlowRate;
            }

            if (double.IsNaN(_task.MassFlowRate) && !double.IsNaN(massFlowRate))
            {
               _task.MassFlowRate = massFlowRate;
            }

            transaction.Commit();
         }

         // Computed after the commit from the saved state. Outlet pressure is enabled when the
         // task needs it, and inlet pressure unless it is the calculated variable.
         IsOutletPressureEnabled = _task.NeedOutletPressure();
         IsInletPressureEnabled = _task.CalculationVariableType != CalcVariableType.calcInletPressure;
      }

      #endregion Event Handlers
   }
}
