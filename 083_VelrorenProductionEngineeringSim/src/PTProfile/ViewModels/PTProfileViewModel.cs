/*
 * Binds a pressure-temperature profile task to its editing screen. Each edit to the task or its
 * calculation variable runs in a data-manager transaction (lock, write, commit) and then raises
 * property-changed notifications. The constructor subscribes to task changes, registers the task
 * for validation, restores the saved flow-rate type and custom variable, and then fills default
 * pressures and flow rates through SetDefaultValues. The custom-variable choice is a chain: branch
 * terminator, then equipment list, then selected equipment, then variable list, then selected
 * variable, then min/max. Changing any link clears the links after it. The inflow sensitivity grid
 * is rebuilt when the branch end or gas-lift inputs change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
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

using Velroren.Production.Engineering.Results.PTProfile;
using Velroren.Production.Engineering.Results.ResultsViewer;

using Velroren.Production.Engineering.Simulation.Controls;

using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;


using Velroren.Production.Engineering.Common.Services;
namespace Velroren.Production.Engineering.Simulation.PTProfile.ViewModels
{
    /// <summary>
    /// View model for one pressure-temperature profile operation. It also supplies a serialized
    /// task context through GetContextStream.
    /// </summary>
    public class PTProfileViewModel : SingleBranchTaskViewModel, IContextRestorer
    {
        #region Fields
        /// <summary>
        /// Kept so DataSource_Changed can suspend this subscription while it raises its own
        /// notifications.
        /// </summary>
        private readonly ISubscription _dataSourceChangedSubscription;
        /// <summary>
        /// Fixed set of four plot types offered for the default plot, in this order.
        /// </summary>
        private readonly List<DefaultProfilePlot> _profilePlots;
        /// <summary>
        /// One instance for the view model's lifetime. The CustomVariableEquipmentList getter
        /// clears and refills it, so bound views keep the same collection object.
        /// </summary>
        private readonly ObservableCollection<NamedItem> _customVariableEquipmentList = new ObservableCollection<NamedItem>();
        private readonly PressureTempProfileOperation _task;

        /// <summary>
        /// Fill-once cache for CustomVariableList. Setting a new equipment or a new calculation
        /// variable type clears it, and the next read regenerates it.
        /// </summary>
        private ObservableCollection<SensitivityVariableDisplay> _customVariableList;
        /// <summary>
        /// Created only by FillSensitivity, and only when the task has a gas-lift sensitivity.
        /// Otherwise it stays null.
        /// </summary>
        private SensitivityGridControlViewModel _inflowSensitivity;
        private bool _isInletPressureEnabled;
        private bool _isOutletPressureEnabled;
        private SensitivityVariableDisplay _selectedCustomVariable;
        /// <summary>
        /// Mirror of the task's FlowRateType, written back through SelectedFlowRateType.
        /// </summary>
        private FlowRateType _selectedFlowRateType;
        /// <summary>
        /// Copied from StartEquipments on first read and not refreshed afterwards.
        /// </summary>
        private List<NamedItem> _sensitivityEquipments;
        #endregion

        #region Constructor
        //Currently 1 to 1 map of task to viewmodel so will not have lifetime issue passing operation
        public PTProfileViewModel(PressureTempProfileOperation operation) : base(operation)
        {
            // validationService is used below to queue the task for validation and later to check
            // MinValue/MaxValue, so construction stops when it is missing.
            if (validationService == null)
            {
                throw new ApplicationException("Validation service cannot be null");
            }

            _task = operation;
            if (_task != null)
            {
                // Routes every change notification raised by the task to DataSource_Changed.
                var domainChangedSubscription = (new DomainObjectChangedSubscription(_task, DataSource_Changed));
                _dataSourceChangedSubscription = domainChangedSubscription;
                RegisterSubscription(domainChangedSubscription);

                RegisterContent(validationService.QueueInActiveRootItemList(_task));

                _selectedFlowRateType = _task.FlowRateType;
                // Reading CustomVariableList here creates the cached list and fills it from the
                // saved equipment in CalcVariable.BaseObject. The matching display name then
                // re-selects a previously saved custom variable.
                _selectedCustomVariable = CustomVariableList?.FirstOrDefault(x => x.DisplayName == _task.CalcVariable.DisplayName);
            }

            _profilePlots = new List<DefaultProfilePlot>
            {
                DefaultProfilePlot.Temperature,
                DefaultProfilePlot.Pressure,
                DefaultProfilePlot.FlowRate,
                DefaultProfilePlot.PhaseFlowRates
            };

            // false keeps user values: only an unset (NaN) inlet pressure and unset flow rates are
            // filled, and the branch end and outlet pressure are left alone.
            SetDefaultValues(false);
        }
        #endregion

        #region Properties
        public CalcVariableType CalculationVariableParam { get; set; }

        /// <summary>
        /// Returns true if task on or after a source or junction
        /// </summary>
        public bool CanSelectStartEquipment => (_task.Context is Source) || (_task.Context is Junction);

        /// <summary>
        /// The getter asks the results provider for the plot type. The setter compares against the
        /// task's stored option and writes it only when it differs.
        /// </summary>
        public DefaultProfilePlot CurrentPlotType
        {
            get
            {
                return PTProfileResultsProvider.GetDefaultProfilePlotType(_task);
            }
            set
            {
                if (_task.DefaultProfilePlotOption != value)
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        // The task is locked before the write, as in every other setter here, and
                        // the change takes effect on Commit.
                        transaction.Lock(_task, _task.DefaultProfilePlotOption);
                        _task.DefaultProfilePlotOption = value;
                        transaction.Commit();
                    }

                    OnPropertyChanged("CurrentPlotType");
                }
            }
        }

        /// <summary>
        /// Rebuilt on every read. It takes equipment from the task context to the selected branch
        /// terminator on the first network and appends the producer when it is not the context
        /// itself. It then keeps only items that expose at least one sensitivity variable.
        /// </summary>
        public ObservableCollection<NamedItem> CustomVariableEquipmentList
        {
            get
            {
                if (_customVariableEquipmentList.Any())
                {
                    _customVariableEquipmentList.Clear();
                }

                // Only Networks[0] is searched, and the range ends at SelectedBranchTerminator, so
                // changing the terminator changes this list.
                var equipmentList = DisplaySensitivitiesHelper.GenerateTerminatedEquipmentList(_task.Model.Networks[0], _task.Context as Equipment, SelectedBranchTerminator);

                // Example: with a junction as context and a wellhead producer, the wellhead is
                // added even though it lies outside the terminated range.
                if (_task.Context != _task.Producer)
                {
                    equipmentList.Add(_task.Producer);
                }

                foreach (var item in equipmentList)
                {
                    if (DisplaySensitivitiesHelper.GenerateDisplaySensitivityList(item, SensitivityVariableType.None, _task.Model, null)
                        .Any())
                    {
                        _customVariableEquipmentList.Add(item);
                    }
                }

                return _customVariableEquipmentList;
            }
        }

        /// <summary>
        /// Returns the cached list as is when no equipment is selected or when it already has
        /// items. It generates the variables only on the first read after the cache was cleared.
        /// </summary>
        public ObservableCollection<SensitivityVariableDisplay> CustomVariableList
        {
            get
            {
                _customVariableList = _customVariableList ?? new ObservableCollection<SensitivityVariableDisplay>();

                // A null-object equipment counts as no selection, so the list stays empty rather
                // than being generated for a placeholder.
                if (SelectedCustomVariableEquipment == null || SelectedCustomVariableEquipment.IsNullObject() || _customVariableList.Any())
                {
                    return _customVariableList;
                }

                // Unlike the equipment filter above, this call passes the task, so the generated
                // variables are tied to this operation.
                var customVariableList = DisplaySensitivitiesHelper.GenerateDisplaySensitivityList(SelectedCustomVariableEquipment, SensitivityVariableType.None, _task.Model, _task).ToList();

                foreach (var item in customVariableList)
                {
                    _customVariableList.Add(item);
                }

                return _customVariableList;
            }
        }

        public override ImageSource Image => ImageKey.TaskPTProfile.ToImageSource();

        /// <summary>
        /// Built lazily on first read. It can still return null when the task has no gas-lift
        /// sensitivity.
        /// </summary>
        public SensitivityGridControlViewModel InflowSensitivity
        {
            get
            {
                if (_inflowSensitivity == null)
                {
                    FillSensitivity();
                }

                return _inflowSensitivity;
            }
        }

        public bool IsEndEquipmentSelectable => true;

        public bool IsInletPressureEnabled
        {
            get
            {
                return _isInletPressureEnabled;
            }

            set
            {
                _isInletPressureEnabled = value;
                OnPropertyChanged("IsInletPressureEnabled");
            }
        }

        public bool IsOutletPressureEnabled
        {
            get
            {
                return _isOutletPressureEnabled;
            }

            set
            {
                _isOutletPressureEnabled = value;
                OnPropertyChanged("IsOutletPressureEnabled");
            }
        }

        /// <summary>
        /// Populate-from-model is offered only while this view model is the selected content.
        /// </summary>
        public override bool IsPopulateFromModelAllowed => (SelectedContent == this);

        public override bool IsUpdateBackToModelAllowed => false;

        /// <summary>
        /// Read through the Operation base type of the task.
        /// </summary>
        public int MaxSensitivityValues => (_task as Operation).MaxSensitivityValues;

        /// <summary>
        /// Both bounds write straight to the custom calculation variable. Each setter raises both
        /// names so the pair is re-read and re-validated together through GetPropertyError.
        /// </summary>
        public double MaxValue
        {
            get { return _task.CalcVariable.MaxValue; }
            set
            {
                // AlmostEqual skips a transaction when the bound value differs only by
                // floating-point noise.
                if (!_task.CalcVariable.MaxValue.AlmostEqual(value))
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(_task.CalcVariable);
                        _task.CalcVariable.MaxValue = value;
                        transaction.Commit();
                    }

                    OnPropertyChanged("MinValue");
                    OnPropertyChanged("MaxValue");
                }
            }
        }

        public double MinValue
        {
            get { return _task.CalcVariable.MinValue; }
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

                    OnPropertyChanged("MinValue");
                    OnPropertyChanged("MaxValue");
                }
            }
        }

        public override string PopulateFromModelContent => CoreStrings.PopulateFromModelPtProfile_Label;

        public override string PopulateFromModelTooltip => CoreStrings.PopulateFromModelPtProfile_Tootip;

        public List<DefaultProfilePlot> ProfilePlots => _profilePlots;

        /// <summary>
        /// Maps the variable's boolean to the enum: true gives Direct, false gives Invert.
        /// </summary>
        public Proportionality Proportionality
        {
            get
            {
                return _task.CalcVariable.IsDirectProportionality ? Proportionality.Direct : Proportionality.Invert;
            }

            set
            {
                if (Proportionality != value)
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(_task.CalcVariable);
                        _task.CalcVariable.IsDirectProportionality = (value == Proportionality.Direct);
                        transaction.Commit();
                    }

                    OnPropertyChanged("Proportionality");
                }
            }
        }

        /// <summary>
        /// Reads and writes the task's branch end. A change triggers the whole downstream refresh:
        /// validation status, equipment list, custom-equipment reset and inflow sensitivity.
        /// </summary>
        public NamedItem SelectedBranchTerminator
        {
            get
            {
                return _task.BranchTerminator;
            }

            set
            {
                if (_task.BranchTerminator != value)
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        // SetValue writes the task property by name inside this transaction. The
                        // validation dictionary is rebuilt before commit so status matches the new
                        // branch.
                        SetValue("BranchTerminator", value as Equipment);
                        RebuildBranchItemValidationStatusDictionary();
                        transaction.Commit();
                    }

                    OnPropertyChanged("CustomVariableEquipmentList");
                    // Goes through the SelectedCustomVariableEquipment setter, which clears the
                    // calculation variable fields and the selected variable when an equipment was
                    // set.
                    SelectedCustomVariableEquipment = null;

                    // The sensitivity equipment range ends at the branch terminator, so the grid
                    // is rebuilt for the new end.
                    FillSensitivity();
                    OnPropertyChanged("InflowSensitivity");
                }
            }
        }

        /// <summary>
        /// Falls back to calcInletPressure when there is no task.
        /// </summary>
        public CalcVariableType SelectedCalculatedVariableType
        {
            get
            {
                return _task?.CalculationVariableType ?? CalcVariableType.calcInletPressure;
            }

            set
            {
                if (_task.CalculationVariableType != value)
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(_task, _task.CalcVariable);
                        _task.CalculationVariableType = value;

                        // Leaving the custom type wipes all custom-variable fields: bounds become
                        // NaN, texts become empty, and owner, base object and property name are
                        // cleared.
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

                    //Setting the calculation variable need to repopulate the default value
                    SetDefaultValues(false);

                    // The selection is dropped without the SelectedCustomVariable setter, because
                    // the task fields were already cleared above.
                    _selectedCustomVariable = null;

                    // The constructor's read of CustomVariableList created this list, so it is not
                    // null here.
                    if (_customVariableList.Any())
                    {
                        _customVariableList.Clear();
                    }

                    OnPropertyChanged("SelectedCustomVariableEquipment");
                    OnPropertyChanged("SelectedCalculatedVariableType");
                    OnPropertyChanged("SelectedCustomVariable");
                }
            }
        }

        /// <summary>
        /// A change rewrites the calculation variable in one transaction. Fields are cleared first,
        /// then copied from the chosen display item. Bounds are reset to NaN either way, so the
        /// user must enter new limits.
        /// </summary>
        public SensitivityVariableDisplay SelectedCustomVariable
        {
            get
            {
                return _selectedCustomVariable;
            }

            set
            {
                // Reference comparison: picking the same display object again does nothing.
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

                        // When value is null, PropertyOwner and BaseObject keep their earlier
                        // values, so the chosen equipment stays selected.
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

                    OnPropertyChanged("SelectedCustomVariable");
                    OnPropertyChanged("UnitMeasurementName");
                    OnPropertyChanged("MinValue");
                    OnPropertyChanged("MaxValue");
                }
            }
        }

        /// <summary>
        /// A null-object base object is reported as null so the view shows no selection.
        /// </summary>
        public NamedItem SelectedCustomVariableEquipment
        {
            get
            {
                if (_task.CalcVariable.BaseObject.IsNullObject())
                {
                    return null;
                }

                return _task.CalcVariable.BaseObject;
            }

            // A change retargets the calculation variable to the new equipment, with no property,
            // texts cleared and bounds set to NaN.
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
                        _task.CalcVariable.PropertyOwner = value;
                        transaction.Commit();
                    }

                    // Emptying the cache makes the next CustomVariableList read regenerate
                    // variables for the new equipment.
                    _customVariableList?.Clear();

                    // Runs the SelectedCustomVariable setter, which acts only if a variable was
                    // selected before.
                    SelectedCustomVariable = null;

                    OnPropertyChanged("CustomVariableList");
                    OnPropertyChanged("UnitMeasurementName");
                }

                // Raised even when the value did not change, so the binding re-reads the task's
                // current base object.
                OnPropertyChanged("SelectedCustomVariableEquipment");
            }
        }

        /// <summary>
        /// Stores the new type in both the field and the task, then copies the matching rate from
        /// an injection wellhead producer.
        /// </summary>
        public FlowRateType SelectedFlowRateType
        {
            get
            {
                return _selectedFlowRateType;
            }

            set
            {
                if (_selectedFlowRateType != value)
                {
                    _selectedFlowRateType = value;

                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(_task, _task.FlowRateType);
                        _task.FlowRateType = _selectedFlowRateType;
                        transaction.Commit();
                    }

                    PopulateWellstreamInletFlowrate();

                    OnPropertyChanged("SelectedFlowRate");
                }
            }
        }

        public List<NamedItem> SensitivityEquipments
        {
            get
            {
                // Created on first access and reused afterwards.
                if (_sensitivityEquipments == null)
                {
                    _sensitivityEquipments = new List<NamedItem>();
                    _sensitivityEquipments.AddRange(StartEquipments);
                }

                return _sensitivityEquipments;
            }
        }

        public override string Title => CoreStrings.PressureTemperatureProfile;
        /// <summary>
        /// Empty when there is no task, otherwise the unit of the custom calculation variable.
        /// </summary>
        public string UnitMeasurementName => _task != null ? _task.CalcVariable.UnitMeasurementName : string.Empty;

        /// <summary>
        /// No default result until results exist and at least one run has happened. After that it
        /// is the first profile results view model in the results.
        /// </summary>
        protected override ViewModel DefaultResult
        {
            get
            {
                if (ResultContent == null || RunCount <= 0)
                {
                    return null;
                }

                return ResultContent.OfType<ProfileResultsViewModel>().FirstOrDefault();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Serializes a context snapshot of the task, the byte form this IContextRestorer hands
        /// out.
        /// </summary>
        public byte[] GetContextStream()
        {
            return StreamSerializer.Serialize(new PTProfileModelContext(_task));
        }

        /// <summary>
        /// Before each run the task is set to retrieve partial results.
        /// </summary>
        protected override void OnOperationStarting()
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(_task);
                _task.RetrievePartialResults = true;
                transaction.Commit();
            }
        }

        #endregion //Public Methods

        #region Methods
        protected override bool CanPopulateTaskFromModel()
        {
            return true;
        }

        /// <summary>
        /// This task can be stopped but not restarted, and it never writes its values back to the
        /// model.
        /// </summary>
        protected override bool CanRestartTask()
        {
            return false;
        }

        protected override bool CanStopTask()
        {
            return true;
        }

        protected override bool CanUpdateBackFromTaskToModel()
        {
            return false;
        }

        /// <summary>
        /// Suppresses errors on the input the task calculates. Because &amp;&amp; binds tighter
        /// than ||, the last clause is Contains("FlowRate") &amp;&amp; calcFlowrate. Example: with
        /// calcOutletPressure selected, "OutletPressure" returns empty while "InletPressure" falls
        /// through to the base check. With calcFlowrate selected, any name containing "FlowRate",
        /// such as "GasFlowRate", returns empty.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            if ((propertyName.Equals("InletPressure")
                && SelectedCalculatedVariableType == CalcVariableType.calcInletPressure)
                || (propertyName.Equals("OutletPressure")
                && SelectedCalculatedVariableType == CalcVariableType.calcOutletPressure)
                || propertyName.Contains("FlowRate")
                && SelectedCalculatedVariableType == CalcVariableType.calcFlowrate)
            {
                return string.Empty;
            }

            // The custom bounds are checked by the custom-value helper against the task, not by
            // the base validation.
            if (propertyName.Equals("MinValue") || propertyName.Equals("MaxValue"))
            {
                return CustomValueValidationHelper.ValidateCustomValue(validationService, _task, propertyName);
            }

            return base.GetPropertyError(propertyName);
        }

        /// <summary>
        /// Maps MinValue/MaxValue to the custom variable's real owner and property, so validation
        /// messages attach to the model property being varied. Other names pass through unchanged
        /// with a null owner.
        /// </summary>
        protected override string GetValidationPropertyNameFromViewModelPropertyName(string propertyName, out ModelItem propertyOwner)
        {
            propertyOwner = null;
            if (propertyName.Equals("MinValue") || propertyName.Equals("MaxValue"))
            {
                propertyOwner = _task.CalcVariable.PropertyOwner;
                propertyName = _task.CalcVariable.PropertyName;
            }

            return propertyName;
        }

        /// <summary>
        /// Forced defaults reset the branch end and overwrite both pressures from the model.
        /// </summary>
        protected override void OnPopulateTaskFromModel()
        {
            StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.PopulateFromModel);
            SetDefaultValues(true);
        }

        protected override void OnUpdateBackFromTaskToModel()
        {
        }

        /// <summary>
        /// Handles changes from the task, and from a wellhead producer once SetDefaultValues
        /// subscribes to it. When the calculation variable type changes, the pressure inputs and
        /// only the flow-rate property matching the task's FlowRateType are re-announced. Gas-lift
        /// inputs rebuild the inflow grid, and diagnostics or multi-pointing changes reset the
        /// gas-lift sensitivity.
        /// </summary>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("CalculationVariableType"))
            {
                // The subscription is suspended while notifications are raised, so any task change
                // they cause does not re-enter this handler.
                using (_dataSourceChangedSubscription.Suspend())
                {
                    OnPropertyChanged("RefreshSensitivityVariables");
                    OnPropertyChanged("InletPressure");
                    OnPropertyChanged("OutletPressure");

                    switch (_task.FlowRateType)
                    {
                        case FlowRateType.GasFlowRate:
                            OnPropertyChanged("GasFlowRate");
                            break;
                        case FlowRateType.LiquidFlowRate:
                            OnPropertyChanged("LiquidFlowRate");
                            break;
                        case FlowRateType.MassFlowRate:
                            OnPropertyChanged("MassFlowRate");
                            break;
                    }
                }
            }

            foreach (string propertyName in e.PropertyNames)
            {
                switch (propertyName)
                {
                    case "UseGasliftValve":
                    case "AlhanatiCheck":
                    case "GasLiftInputOption":
                        FillSensitivity();
                        OnPropertyChanged("InflowSensitivity");
                        break;
                    case "DiagnosticsType":
                    case "IsMultiPointing":
                        _task.ResetSensitivityIfIsGaslift(SensitivityVariableType.GasLiftFlow);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns without change when the task has no producer. For an injection wellhead the
        /// range runs from the well outlet equipment to the wellhead. Otherwise it runs from the
        /// producer to the branch terminator. The grid is built only when a gas-lift sensitivity
        /// exists.
        /// </summary>
        private void FillSensitivity()
        {
            if (_task.Producer == null)
            {
                return;
            }

            var isProducerIsInjection = (_task.Producer is WellHead) && (_task.Producer as WellHead).IsInjection;
            var startTerminatedEquipment = isProducerIsInjection ? (_task.Producer as WellHead).WellOutletEquipment : _task.Producer;
            var endTerminatedEquipment = isProducerIsInjection ? _task.Producer : _task.BranchTerminator;

            // Standard sensitivities on the first network, with the inflow-system and gas-lift
            // special objects included in the candidate list.
            var equipmentList = DisplaySensitivitiesHelper.GenerateTerminatedEquipmentList(_task, _task.Model.Networks[0], SensitivityVariableType.Standard, startTerminatedEquipment, endTerminatedEquipment,
                false, new SpecialSensObject[] { _task.InflowSystemSensitivity, _task.GasliftSensitivity });

            var sensitivityVariableGasLift = _task.SensitivityList.FirstOrDefault(x => x.VariableType == SensitivityVariableType.GasLiftFlow);

            if (sensitivityVariableGasLift != null)
            {
                // The gas-lift sensitivity is marked active through SetChildValue before the grid
                // is built on it.
                SetChildValue(sensitivityVariableGasLift, "IsActive", () => sensitivityVariableGasLift.IsActive = true);

                //Need to register content always as the default value will be populated through the context restoration
                if (_inflowSensitivity != null)
                {
                    // The old grid is unregistered before the new one is registered, so only one
                    // inflow grid is registered at a time.
                    UnregisterContent(_inflowSensitivity);
                }

                _inflowSensitivity = RegisterContent(new SensitivityGridControlViewModel(equipmentList, sensitivityVariableGasLift, CoreStrings.SensitivityData, _task.Model));
            }
        }

        /// <summary>
        /// Acts only when the producer is an injection wellhead. It copies from that wellhead's
        /// outlet stream the one rate that matches the task's FlowRateType and leaves the other
        /// rates untouched.
        /// </summary>
        private void PopulateWellstreamInletFlowrate()
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                if (_task.Producer is WellHead)
                {
                    var producer = _task.Producer as WellHead;
                    if (producer.IsInjection)
                    {
                        transaction.Lock(_task);

                        if (_task.FlowRateType == FlowRateType.LiquidFlowRate)
                        {
                            _task.LiquidFlowRate = producer.WellStreamOutlet.LiquidFlowRate;
                        }
                        else if (_task.FlowRateType == FlowRateType.GasFlowRate)
                        {
                            _task.GasFlowRate = producer.WellStreamOutlet.GasFlowRate;
                        }
                        else if (_task.FlowRateType == FlowRateType.MassFlowRate)
                        {
                            _task.MassFlowRate = producer.WellStreamOutlet.MassFlowRate;
                        }

                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Works out default pressures and flow rates and writes them to the task in one
        /// transaction. With forceDefault true, the branch end is reset, inlet pressure is
        /// overwritten when a value is known, and outlet pressure is always overwritten. With
        /// false, only an unset inlet pressure and unset flow rates are filled. The enabled flags
        /// are set last from the task's state.
        /// </summary>
        private void SetDefaultValues(bool forceDefault)
        {
            // Starting candidates come from the task helpers. The wellhead cases below may replace
            // them.
            var taskInletPressure = _task.GetTaskInletPressure(_task);
            var taskOutletPressure = _task.GetTaskOutletPressure(_task);
            var liquidFlowRate = double.NaN;
            var gasFlowRate = double.NaN;
            var massFlowRate = double.NaN;

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                if (_task.Producer is WellHead)
                {
                    var producer = _task.Producer as WellHead;
                    // A wellhead producer is subscribed to as well, so its changes also reach
                    // DataSource_Changed.
                    RegisterSubscription(new DomainObjectChangedSubscription(producer, DataSource_Changed));

                    // Flow rates are taken only from an injection wellhead. Otherwise they stay
                    // NaN, and the task's rates are left as they are.
                    if (producer.IsInjection)
                    {
                        liquidFlowRate = producer.WellStreamOutlet.LiquidFlowRate;
                        gasFlowRate = producer.WellStreamOutlet.GasFlowRate;
                        massFlowRate = producer.WellStreamOutlet.MassFlowRate;
                    }
                }

                transaction.Lock(_task);
                // Clearing the terminator first lets GetBranchEnd compute a fresh end. Assigning
                // the property runs its side effects: validation rebuild, list refresh and
                // sensitivity rebuild.
                if (forceDefault && _task.CanResetBranchEnd())
                {
                    _task.BranchTerminator = null;
                    SelectedBranchTerminator = _task.GetBranchEnd();
                    OnPropertyChanged("SelectedBranchTerminator");
                }

                // With an injection-wellhead terminator, its pressure becomes the outlet value. If
                // the producer is also a wellhead, inlet keeps the task value, or falls back to
                // the terminator's outlet stream pressure. With a non-wellhead terminator and a
                // non-wellhead producer, the task's outlet is kept. With no terminator, the last
                // injection wellhead among the end equipments supplies the outlet pressure.
                if (!_task.BranchTerminator.IsNullObject())
                {
                    if (_task.BranchTerminator is WellHead branchTerminator)
                    {
                        if (branchTerminator.IsInjection)
                        {
                            taskOutletPressure = branchTerminator.GetPressure();
                            IsOutletPressureEnabled = false;

                            if (_task.Producer is WellHead)
                            {
                                taskInletPressure = _task.InletPressure.IsNotNaN() ? _task.InletPressure : branchTerminator.WellStreamOutlet.Pressure;
                            }
                        }
                    }
                    else
                    {
                        if (!(_task.Producer is WellHead))
                        {
                            taskOutletPressure = _task.OutletPressure;
                        }
                    }
                }
                else
                {
                    var equipment = EndEquipments.OfType<WellHead>().LastOrDefault(x => x.IsInjection);
                    if (equipment != null)
                    {
                        taskOutletPressure = equipment.GetPressure();
                    }
                }

                // Inlet pressure is never overwritten with NaN: a NaN candidate leaves the task
                // value as it was.
                if (forceDefault || double.IsNaN(_task.InletPressure))
                {
                    if (!double.IsNaN(taskInletPressure))
                    {
                        _task.InletPressure = taskInletPressure;
                    }
                }

                // Outlet pressure is written only when forced, and then even when the candidate is
                // NaN.
                if (forceDefault)
                {
                    _task.OutletPressure = taskOutletPressure;
                }

                // Each flow rate is filled only when the task's value is unset and an injection
                // wellhead supplied one, so user-entered rates survive.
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

            // Set after commit from the task's final state. The inlet input is disabled when inlet
            // pressure is the calculated variable.
            IsOutletPressureEnabled = _task.NeedOutletPressure();
            IsInletPressureEnabled = _task.CalculationVariableType != CalcVariableType.calcInletPressure;
        }
        #endregion
    }
}
