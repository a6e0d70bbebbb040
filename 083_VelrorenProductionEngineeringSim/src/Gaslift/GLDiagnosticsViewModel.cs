/*
 * Wraps a GLDiagnosticsOperation whose producer must be a WellHead, and presents it as the
 * gas-lift diagnostics task. Change notifications from the well head, the operation's model and
 * DataSource all go to DataSource_Changed. That handler re-raises each changed name and, for
 * certain inputs, rebuilds or resets the gas-lift injection-rate sensitivity grid. Validation
 * results owned by DataSource are cached per property, served through GetPropertyError, and pushed
 * to bindings by a background pass. Publishing copies the tuning factor chosen in the plots result
 * into the well head inside a transaction, and is allowed only when that plots view is selected
 * and a tuning factor is picked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.Results.Gaslift;
using Velroren.Production.Engineering.Simulation.Controls;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Simulation.Gaslift
{
    public class GLDiagnosticsViewModel : GaslifOperationViewModelBase<GLDiagnosticsOperation>, IContextRestorer
    {
        /// <summary>
        /// Names of every public property this class exposes, inherited ones included, collected
        /// once in the static constructor.
        /// </summary>
        protected static HashSet<string> _viewModelProperties;

        //Hash table for caching PropertyInfo, for performance purposes
        private static readonly Dictionary<string, PropertyInfo> _boundaryPairProperties;

        /// <summary>
        /// Runs once before the type is first used, so the reflection over both types costs nothing
        /// per instance.
        /// </summary>
        static GLDiagnosticsViewModel()
        {
            _boundaryPairProperties = new Dictionary<string, PropertyInfo>();
            PropertyInfo[] properties = typeof(GLDiagnosticsOperation).GetProperties();
            foreach (var property in properties)
            {
                // The indexer overwrites a repeated name instead of throwing as Add would.
                _boundaryPairProperties[property.Name] = property;
            }

            _viewModelProperties = new HashSet<string>(typeof(GLDiagnosticsViewModel).GetProperties().Select(p => p.Name));
        }
        /// <summary>
        /// The same instance that was passed to the base constructor, kept here with its concrete
        /// type.
        /// </summary>
        private readonly GLDiagnosticsOperation _operation;

        /// <summary>
        /// Built lazily by the InflowSensitivity getter or by FillSensitivity, and replaced on each
        /// rebuild.
        /// </summary>
        private SensitivityGridControlViewModel _inflowSensitivity;
        private List<NamedItem> _sensitivityEquipments;
        /// <summary>
        /// Maps a property name to one validation message; it is cleared and refilled on every
        /// completed validation and read by GetPropertyError and OnValidate.
        /// </summary>
        protected readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// Create an artificial lift diagnostics simulation wrapper around a given PM model.
        /// </summary>
        /// <param name="task">The task to create the model for.</param>
        public GLDiagnosticsViewModel(GLDiagnosticsOperation task)
            : base(task)
        {
            _operation = task;

            // Any producer that is not a WellHead casts to null here.
            _wellHead = _operation.Producer as WellHead;

            // Construction stops for a non-WellHead producer, so later members use _wellHead
            // without a null check.
            if (_wellHead == null)
            {
                throw new Exception();
            }

            // All three change subscriptions share one handler, so a property name is re-raised
            // whichever object changed it.
            RegisterSubscription(new DomainObjectChangedSubscription(_wellHead, DataSource_Changed, false));
            RegisterSubscription(new DomainObjectChangedSubscription(_operation.Model, DataSource_Changed, false));
            RegisterContent(validationService.QueueInActiveRootItemList(task));
            RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed, false));
            Description = CoreStrings.GasliftDiagnosticsTask_Label;

            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted, false));
        }
        #endregion

        #region Public Members
        public SolutionPointType SolutionPointType => SolutionPointType.Final;

        public string Description { get; set; }

        public override ImageSource Image => ImageKey.TaskGasliftDiagnostics.ToImageSource();

        /// <summary>
        /// The sensitivity object for this simulation.
        /// </summary>
        public SensitivityGridControlViewModel InflowSensitivity
        {
            get
            {
                // FillSensitivity leaves the field null when there is no producer or no
                // GasLiftInjectionRate variable, so this getter can return null and will try again
                // on the next read.
                if (_inflowSensitivity == null)
                {
                    FillSensitivity();
                }

                return _inflowSensitivity;
            }
        }

        /// <summary>
        /// Populating is allowed only while the task itself, not one of its results, is the
        /// selected content.
        /// </summary>
        public override bool IsPopulateFromModelAllowed => ReferenceEquals(SelectedContent, this);

        /// <summary>
        /// The exact type is compared, so a subclass of the plots view model would not enable
        /// publishing.
        /// </summary>
        public override bool IsUpdateBackToModelAllowed => SelectedContent != null && SelectedContent.GetType() == typeof(GLDiagnosticsPlotsViewModel);

        /// <summary>
        /// The constant that represents the maximum quantity of sensitivity values in the array.
        /// </summary>
        public int MaxSensitivityValues => _operation.MaxSensitivityValues;

        /// <summary>
        /// The equipments list to show.
        /// </summary>
        public List<NamedItem> SensitivityEquipments
        {
            get
            {
                // Filled once from StartEquipments; later changes to that source are not picked
                // up.
                if (_sensitivityEquipments == null)
                {
                    _sensitivityEquipments = new List<NamedItem>();
                    _sensitivityEquipments.AddRange(StartEquipments);
                }

                return _sensitivityEquipments;
            }
        }

        /// <summary>
        /// The SlipFlatGasfield type shows both the surface gas rate and the surface pressure
        /// inputs.
        /// </summary>
        public bool SurfaceGasRateVisible => _operation.DiagnosticsType == GLDiagnosticType.HagedornMultiPhaseLimit ||
                                                 _operation.DiagnosticsType == GLDiagnosticType.SlipFlatGasfield;

        public bool SurfacePressureVisible => _operation.DiagnosticsType == GLDiagnosticType.HagedornBrownSlipLimit ||
                                                 _operation.DiagnosticsType == GLDiagnosticType.SlipFlatGasfield;

        /// <summary>
        /// Re-raised when UseVPCForGasLift, UseGasliftValve, AlhanatiCheck or GasLiftInputOption
        /// change.
        /// </summary>
        public bool ThrottlingVisible => !VpcFlag.IsVpcActive();

        public override string Title => CoreStrings.GasliftDiagnosticsTask_Label;

        public override string UpdateBackToModelContent => CoreStrings.PublishDiagnostics_Label;

        public override string UpdateBackToModelTooltip => CoreStrings.UpdateBackToModelDiagnostics_Tooltip;
        protected override ViewModel DefaultResult
        {
            get
            {
                // While a run is in progress or about to start, the logs view is preferred over
                // the plots.
                if (StaticContent.OfType<TaskLogsViewModel>().Any() && (IsRunning || AboutToStartRun))
                {
                    return StaticContent.OfType<TaskLogsViewModel>().First();
                }

                // With no result content, or no completed run yet, there is no default result and
                // null is returned.
                return ResultContent == null || RunCount <= 0 ? null : ResultContent.OfType<GLDiagnosticsPlotsViewModel>().FirstOrDefault();
            }
        }
        #endregion

        public byte[] GetContextStream()
        {
            // The context is built from the current operation state at call time.
            return StreamSerializer.Serialize(new GLDiagnosticsModelContext(_operation));
        }

        protected override bool CanPopulateTaskFromModel()
        {
            return true;
        }

        protected override bool CanUpdateBackFromTaskToModel()
        {
            // Publishing needs an idle task, some results and a selection.
            if (IsRunning || ResultContent == null || SelectedContent == null)
            {
                return false;
            }

            GLDiagnosticsPlotsViewModel contentViewModel = ResultContent.OfType<GLDiagnosticsPlotsViewModel>().FirstOrDefault();
            if (contentViewModel == null)
            {
                return false;
            }

            // Both the selection and at least one chosen tuning factor are required, which matches
            // the check in OnUpdateBackFromTaskToModel.
            return SelectedContent.GetType() == typeof(GLDiagnosticsPlotsViewModel) && contentViewModel.AnyTuningFactorSelected;
        }

        /// <summary>
        /// Initializes and describe the sensitivities.
        /// </summary>
        protected override void FillSensitivity()
        {
            // Without a producer the grid is left as it was and no change is raised.
            if (_operation.Producer == null)
            {
                return;
            }

            // if producer is a WH, just copy its contents, otherwise native stuff
            bool isInjection = _operation.Producer is WellHead && (_operation.Producer as WellHead).IsInjection;
            Equipment equipmentStart = isInjection
                                                          ? (_operation.Producer as WellHead).WellOutletEquipment
                                                          : _operation.Producer;
            Equipment equipmentEnd = isInjection
                                                        ? _operation.Producer
                                                        : _operation.BranchTerminator;

            // Only the first network of the model is used to build the equipment list.
            List<NamedItem> startEquipmentToShow = DisplaySensitivitiesHelper.GenerateTerminatedEquipmentList(_operation, _operation.Model.Networks[0],
                    SensitivityVariableType.PressureLossOverride, equipmentStart, equipmentEnd, false, _operation.InflowSystemSensitivity, _operation.GasliftSensitivity);

            SensitivityVariable firstVariable = _operation.SensitivityList.FirstOrDefault(x => x.VariableType == SensitivityVariableType.GasLiftInjectionRate);
            if (firstVariable != null)
            {
                // The injection-rate variable is forced active so that the grid built below has a
                // live variable.
                SetChildValue(firstVariable, "IsActive", () => firstVariable.IsActive = true);

                // The previous grid is unregistered before it is replaced, so the content list
                // never holds two grids.
                if (_inflowSensitivity != null)
                {
                    UnregisterContent(_inflowSensitivity);
                }

                // Initialize the sensitivity data viewmodel with firstVariable and startEquipmentToShow
                _inflowSensitivity = RegisterContent(new SensitivityGridControlViewModel(startEquipmentToShow, firstVariable, CoreStrings.SensitivityData, _operation.Model));
            }

            // Raised even when no variable was found, letting bindings see that the grid may still
            // be missing.
            OnPropertyChanged("InflowSensitivity");
        }

        protected override string GetPropertyError(string propertyName)
        {
            // Properties with no cached issue report an empty string, which means no error.
            return !_propertyErrors.ContainsKey(propertyName) ? string.Empty : _propertyErrors[propertyName];
        }

        protected override void OnUpdateBackFromTaskToModel()
        {
            GLDiagnosticsPlotsViewModel contentViewModel = ResultContent.OfType<GLDiagnosticsPlotsViewModel>().FirstOrDefault();
            if (contentViewModel == null)
            {
                return;
            }

            // A NaN tuning factor writes nothing, so the well head keeps its current value.
            double tuningFactorFromContent = contentViewModel.GetTuningFactor();

            if (DataHelper.IsNotNaN(tuningFactorFromContent))
            {
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    // The well head is locked in the transaction before its tuning factor is set
                    // and committed.
                    transaction.Lock(_wellHead);
                    _wellHead.TuningFactor = tuningFactorFromContent;
                    transaction.Commit();
                }
            }
        }

        protected override bool OnValidate()
        {
            // Any cached DataSource issue makes the task invalid, even if base validation passes.
            return base.OnValidate() && _propertyErrors.Count == 0;
        }

        protected override void OperationService_OperationFinished(object sender, OperationStatusEventArgs e)
        {
            base.OperationService_OperationFinished(sender, e);
            // After a run finishes the selection moves to the plots result, or to null when there
            // are no results or runs.
            SelectedContent = DefaultResult;
        }

        protected override void SetOperationDefaultValues(WellHead wellHead, bool forceIt)
        {
            // The arguments are ignored; defaults are always forced using the operation's own
            // producer.
            _operation.SetOperationDefaultValues(_operation.Producer as WellHead, true);
        }

        protected void TriggerValidationErrors()
        {
            // Raising every operation property name makes bindings query GetPropertyError again
            // and pick up new or cleared messages.
            foreach (string property in _boundaryPairProperties.Keys)
            {
                OnPropertyChanged(property);
            }
        }

        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // The cache is cleared first; when Issues is null it stays empty and no refresh is
            // queued.
            _propertyErrors.Clear();
            if (e.Issues == null)
            {
                return;
            }

            var request =
                from ValidationIssue v in e.Issues
                where ReferenceEquals(v.PropertyOwner, DataSource)
                select v;

            foreach (ValidationIssue result in request)
            {
                string propName = result.Property;

                // A later issue for the same property replaces the earlier message.
                _propertyErrors[propName] = result.Message;
            }

            // Force errors refresh
            BeginInvoke(TriggerValidationErrors, DispatcherPriority.Background);
        }

        private void DataSource_Changed(object sender, Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
        {
            foreach (string name in e.PropertyNames)
            {
                // Each changed name is re-raised before its dependent properties are raised.
                OnPropertyChanged(name);
                switch (name)
                {
                    case "UseGasliftValve":
                    case "AlhanatiCheck":
                    case "GasLiftInputOption":
                        // These inputs change the equipment range and the variable, so the grid is
                        // rebuilt from scratch.
                        FillSensitivity();
                        OnPropertyChanged("InflowSensitivity");
                        OnPropertyChanged("CanShowGasGravity");
                        OnPropertyChanged("ThrottlingVisible");
                        break;

                    case "DiagnosticsType":
                        OnPropertyChanged("SurfacePressureVisible");
                        OnPropertyChanged("SurfaceGasRateVisible");
                        // The variable is cleared before the grid is reset. The grid is reset only
                        // when the InflowSensitivity getter or an earlier FillSensitivity call has
                        // built it.
                        ResetSensitivityVariable();
                        _inflowSensitivity?.Reset();
                        OnPropertyChanged("InflowSensitivity");
                        break;

                    // Only the gas gravity visibility depends on the fluid type.
                    case "FluidType":
                        OnPropertyChanged("CanShowGasGravity");
                        break;
                    case "UseVPCForGasLift":
                        OnPropertyChanged("ThrottlingVisible");
                        break;
                }
            }
        }

        /// <summary>
        /// When diagnostics type is changed, the sensitivity variable should be cleaned up
        /// </summary>
        private void ResetSensitivityVariable()
        {
            // Only the first GasLiftInjectionRate variable is cleared; if there is none, nothing
            // happens.
            SensitivityVariable variable = _operation.SensitivityList.FirstOrDefault(x => x.VariableType == SensitivityVariableType.GasLiftInjectionRate);
            if (variable == null)
            {
                return;
            }

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // Both the operation and the variable are locked, so every field change below
                // lands in one commit.
                transaction.Lock(_operation, variable);
                variable.DisplayName = string.Empty;
                variable.UnitMeasurementName = string.Empty;

                variable.PropertyOwner = ModelItemAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>()).NullObject;
                variable.PropertyOwner = null;
                variable.PropertyName = null;
                transaction.Commit();
            }
        }
    }
}
