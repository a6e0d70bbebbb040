/*
 * Backs one editable grid row of maximum mass, oil, gas, water and liquid rates for a piece of
 * equipment on a branch line. Each rate getter reads from the backing constraint item when one
 * exists and otherwise from a local field that starts as NaN. Setting a non-NaN rate creates the
 * item through the supplied creator, and once a write leaves the item without constraints it is
 * passed to the supplied delete action and dropped. Cell errors come first from the validation
 * service for the single value, then from a row-level message built from an element validator and
 * a condition validator. When the validation service reports a finished run, the row raises change
 * notifications for all five rates on the dispatcher.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using System;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Simulation.NetworkSimulation
{
    /// <summary>
    /// View model for a row in the Engineering branch line constraints grid
    /// </summary>
    public class ConstraintRowViewModel : DomainObjectPropertyBagViewModel<RateConstraintItem>
    {
        /// <summary>
        /// Hides the base member of the same name and holds the parent node passed to the
        /// constructor.
        /// </summary>
        public new NamedItem ParentItem { get; private set; }

        // The constraint item. It will be lazily created if the user makes edits
        public RateConstraintItem ConstraintItem { get; private set; }

        /// <summary>
        /// Called with this row the first time a non-NaN rate is set while no item exists; its
        /// result becomes ConstraintItem.
        /// </summary>
        private Func<ConstraintRowViewModel, RateConstraintItem> CreateItem { get; set; }
        /// <summary>
        /// Checked last in ValidationMessage; any non-empty string it returns is shown as the row
        /// error.
        /// </summary>
        private Func<RateConstraintItem, string> ConditionValidationFunc { get; set; }

        /// <summary>
        /// Used by GetPropertyError to check single values, and subscribed to in the constructor
        /// for completed validation runs.
        /// </summary>
        private IValidationService ValidationService { get; set; }

        /// <summary>
        /// Receives the item once it reports no constraints; the row then sets its own reference to
        /// null.
        /// </summary>
        private Action<RateConstraintItem> DeleteItem { get; set; }

        /// <summary>
        /// Supplies the displayed parent name and the fallback element validator used by
        /// ValidationMethod.
        /// </summary>
        public BranchLineWriter BranchLineWriter { get; }

        /// <summary>
        /// Create a new constraint viewmodel
        /// </summary>
        public ConstraintRowViewModel(NamedItem parentNode, ConstraintItemEnumType equipmentType, RateConstraintItem dataSource,
                                      Func<ConstraintRowViewModel, RateConstraintItem> itemCreator, Action<RateConstraintItem> deleteAction,
                                      IValidationService validationService, Func<RateConstraintItem, string> condValidationFunc,
                                      BranchLineWriter branchLineWriter) : base(dataSource)
        {
            ParentItem = parentNode;
            EquipmentType = equipmentType;
            ConstraintItem = dataSource;
            CreateItem = itemCreator;
            DeleteItem = deleteAction;
            ConditionValidationFunc = condValidationFunc;
            ValidationService = validationService;
            // Lets the rate cells refresh after every validation pass, not only after edits made
            // in this row.
            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationCompleted));


            BranchLineWriter = branchLineWriter;
            // branchLineWriter must not be null, since it is dereferenced here; its DisplayName
            // wins and the node name is used only when that is null.
            ParentItemName = BranchLineWriter.DisplayName ?? parentNode.Name;
        }

        /// <summary>
        /// Get a formatted error message from the validation issue
        /// </summary>
        private static string GetErrorMessageFromIssue(ValidationIssue issue)
        {
            // A null issue, or one without a rule, counts as valid and yields an empty message.
            if (issue != null && issue.Rule != null)
            {
                return ValidationIssueMessageHelper.FormatValidationMessage(issue.Rule);
            }
            return string.Empty;
        }

        /// <summary>
        /// Force the viewmodel to update the validation errors
        /// </summary>
        private void ValidationCompleted(object sender, ValidateArgs e)
        {
            // Defers the refresh to the dispatcher at Background priority, so it runs after
            // higher-priority queued work instead of inside the validation callback.
            BeginInvoke(ForceUpdate, DispatcherPriority.Background);
        }

        private void ForceUpdate()
        {
            // Raising a change for each rate makes bindings read the value and its error again.
            OnPropertyChanged("MaxMassRate");
            OnPropertyChanged("MaxOilRate");
            OnPropertyChanged("MaxGasRate");
            OnPropertyChanged("MaxWaterRate");
            OnPropertyChanged("MaxLiquidRate");
        }

        /// <summary>
        /// If the constraint item does not have any constraints defined then delete it
        /// </summary>
        private void DeleteItemIfEmpty()
        {
            // Reached after every rate write; for example, setting the only defined rate to NaN
            // can leave HasConstraints false, and the item is then removed.
            if ((ConstraintItem != null) && (!ConstraintItem.HasConstraints))
            {
                DeleteItem(ConstraintItem);
                ConstraintItem = null;
            }
        }

        /// <summary>
        /// If there's no constraint item then create it
        /// When the user has deleted the value of the rate then no constraint item should be created.
        /// </summary>
        private void CreateOrDeleteItemIfNeeded(double d)
        {
            // NaN means the user erased the value, so no item is created for it; an existing item
            // is left for DeleteItemIfEmpty to judge.
            if (double.IsNaN(d))
            {
                return;
            }
            if (ConstraintItem == null)
            {
                // Created at most once while the reference is held; later writes reuse the same
                // item.
                ConstraintItem = CreateItem(this);
            }
        }

        /// <summary>
        /// Clear the current rate constraints
        /// </summary>
        public void Clear()
        {
            // Each assignment goes through the full setter, so once the item reports no
            // constraints it is handed to the delete action.
            MaxMassRate = Double.NaN;
            MaxOilRate = Double.NaN;
            MaxGasRate = Double.NaN;
            MaxWaterRate = Double.NaN;
            MaxLiquidRate = Double.NaN;
        }

        /// <summary>
        /// The type of the constrained equipment (short name, e.g. Well etc.)
        /// </summary>
        public string EquipmentTypeName
        {
            get { return EquipmentType.ToString(); }
        }

        /// <summary>
        /// The type of the constrained equipment
        /// </summary>
        public ConstraintItemEnumType EquipmentType { get; }

        /// <summary>
        /// Property for generating the name in the grid
        /// </summary>
        public string ParentItemName { get; }

        /// <summary>
        /// Local fallbacks read only while ConstraintItem is null; NaN means no limit entered. They
        /// are also written when an item exists, so the getters still have the last value if the
        /// item is deleted.
        /// </summary>
        private double oilFlowRate = double.NaN;
        private double gasFlowRate = double.NaN;
        private double waterFlowRate = double.NaN;
        private double liquidFlowRate = double.NaN;
        private double massFlowRate = double.NaN;


        /// <summary>
        /// Property to bind the value of the UI editor of maximum oil rate
        /// </summary>
        public double MaxOilRate
        {
            get
            {
                if (ConstraintItem != null)
                    return ConstraintItem.OilFlowRate;
                else
                    return oilFlowRate;
            }
            set
            {
                // Skips writes that match the current value, so no item is created and no change
                // is raised for them.
                if (DataHelper.AlmostEqual(value, MaxOilRate))
                {
                    return;
                }

                // Must run before the write below so that a first non-NaN value has an item to
                // land in.
                CreateOrDeleteItemIfNeeded(value);

                if (ConstraintItem != null)
                {
                    ConstraintItem.SetOilRate(value);
                }
                // Runs after the write because the write itself may clear the last constraint.
                DeleteItemIfEmpty();

                // After a deletion the getter falls back to this field, which then returns the
                // value just written, e.g. NaN.
                oilFlowRate = value;
                OnPropertyChanged("MaxOilRate");
            }
        }

        /// <summary>
        /// Property to bind the value of the UI editor of maximum gas rate
        /// </summary>
        public double MaxGasRate
        {
            get
            {
                if (ConstraintItem != null)
                    return ConstraintItem.GasFlowRate;
                else
                    return gasFlowRate;
            }
            set
            {
                if (DataHelper.AlmostEqual(value, MaxGasRate))
                {
                    return;
                }
                // Same create, write, delete-if-empty order as MaxOilRate.
                CreateOrDeleteItemIfNeeded(value);

                if (ConstraintItem != null)
                {
                    ConstraintItem.SetGasRate(value);
                }
                DeleteItemIfEmpty();

                gasFlowRate = value;
                OnPropertyChanged("MaxGasRate");
            }
        }

        /// <summary>
        /// Property to bind the value of the UI editor of maximum water rate
        /// </summary>
        public double MaxWaterRate
        {
            get
            {
                if (ConstraintItem != null)
                    return ConstraintItem.WaterFlowRate;
                else
                    return waterFlowRate;
            }

            set
            {
                if (DataHelper.AlmostEqual(value, MaxWaterRate))
                {
                    return;
                }
                // Same create, write, delete-if-empty order as MaxOilRate.
                CreateOrDeleteItemIfNeeded(value);

                if (ConstraintItem != null)
                {
                    ConstraintItem.SetWaterRate(value);
                }
                DeleteItemIfEmpty();

                waterFlowRate = value;
                OnPropertyChanged("MaxWaterRate");
            }
        }

        /// <summary>
        /// Property to bind the value of the UI editor of maximum liquid rate
        /// </summary>
        public double MaxLiquidRate
        {
            get
            {
                if (ConstraintItem != null)
                    return ConstraintItem.LiquidFlowRate;
                else
                    return liquidFlowRate;
            }
            set
            {
                if (DataHelper.AlmostEqual(value, MaxLiquidRate))
                {
                    return;
                }
                // Same create, write, delete-if-empty order as MaxOilRate.
                CreateOrDeleteItemIfNeeded(value);

                if (ConstraintItem != null)
                {
                    ConstraintItem.SetLiquidRate(value);
                }
                DeleteItemIfEmpty();

                liquidFlowRate = value;
                OnPropertyChanged("MaxLiquidRate");
            }
        }

        /// <summary>
        /// Property to bind the value of the UI editor of maximum mass rate
        /// </summary>
        public double MaxMassRate
        {
            get
            {
                if (ConstraintItem != null)
                    return ConstraintItem.MassFlowRate;
                else
                    return massFlowRate;
            }
            set
            {
                if (DataHelper.AlmostEqual(value, MaxMassRate))
                {
                    return;
                }
                // Same create, write, delete-if-empty order as MaxOilRate.
                CreateOrDeleteItemIfNeeded(value);

                if (ConstraintItem != null)
                {
                    ConstraintItem.SetMassRate(value);
                }
                DeleteItemIfEmpty();

                massFlowRate = value;
                OnPropertyChanged("MaxMassRate");
            }
        }
      
       /// <summary>
       /// Rows carry no title of their own.
       /// </summary>
       public override string Title
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Validate newly entered rate values
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            var error = string.Empty;
            ValidationIssue val;
            switch (propertyName)
            {
                // The name columns are display text and never report an error.
                case "ParentItemName":
                case "EquipmentTypeName":
                    return error;

                case "MaxMassRate":
                    // An empty cell reports nothing, not even the row-level message.
                    if (double.IsNaN(MaxMassRate))
                    {
                        return error;
                    }

                    // Checks the value against the rules for RateConstraintItem.MassFlowRate
                    // without needing an item instance.
                    val = ValidationService.ValidateProperty(typeof(RateConstraintItem), "MassFlowRate", MaxMassRate, false);
                    error = GetErrorMessageFromIssue(val);

                    break;

                case "MaxOilRate":
                    if (double.IsNaN(MaxOilRate))
                    {
                        return error;
                    }

                    // The same single-value check, against OilFlowRate.
                    val = ValidationService.ValidateProperty(typeof(RateConstraintItem), "OilFlowRate", MaxOilRate, false);
                    error = GetErrorMessageFromIssue(val);

                    break;

                case "MaxGasRate":
                    if (double.IsNaN(MaxGasRate))
                    {
                        return error;
                    }

                    // The same single-value check, against GasFlowRate.
                    val = ValidationService.ValidateProperty(typeof(RateConstraintItem), "GasFlowRate", MaxGasRate, false);
                    error = GetErrorMessageFromIssue(val);

                    break;

                case "MaxWaterRate":

                    if (double.IsNaN(MaxWaterRate))
                    {
                        return error;
                    }

                    // The same single-value check, against WaterFlowRate.
                    val = ValidationService.ValidateProperty(typeof(RateConstraintItem), "WaterFlowRate", MaxWaterRate, false);
                    error = GetErrorMessageFromIssue(val);

                    break;

                case "MaxLiquidRate":

                    if (double.IsNaN(MaxLiquidRate))
                    {
                        return error;
                    }

                    // The same single-value check, against LiquidFlowRate.
                    val = ValidationService.ValidateProperty(typeof(RateConstraintItem), "LiquidFlowRate", MaxLiquidRate, false);
                    error = GetErrorMessageFromIssue(val);

                    break;

                default:
                    {
                        break;
                    }
            }
            // A single-value error takes precedence; otherwise every non-empty rate cell, and any
            // unlisted property name, shows the same row-level message.
            if (!string.IsNullOrEmpty(error))
            {
                return error;
            }

            return ValidationMessage;
        }

        /// <summary>
        /// Prefers the item's own validator and falls back to the writer's; ConstraintItem must not
        /// be null, which ValidationMessage checks before calling.
        /// </summary>
        private Func<Equipment, bool, string> ValidationMethod()
        {
            var validationMethod = ConstraintItem.ValidationErrorsFunc ?? BranchLineWriter.ValidationErrorsFunc;
            return validationMethod;
        }

        /// <summary>
        /// The error which should be presented to the user for this row
        /// </summary>
        public string ValidationMessage
        {
            get
            {
                // Rows with no item, or an item without constraints, never show a row error.
                if ((ConstraintItem != null) && (ConstraintItem.HasConstraints))
                {
                    var validationMethod = ValidationMethod();
                    // Items whose operation is not a network operation are not checked, since the
                    // surface boundary flag comes from that operation.
                    if (!(ConstraintItem.Operation is INetworkOperation networkOperation))
                        return string.Empty;

                    // check element validation
                    var elementValidationError = validationMethod(ConstraintItem.BoundaryNode as Equipment
                        , networkOperation.UseSurfaceBoundaryConditions);
                    // Only the first error is shown: an element error hides any condition error.
                    if (!string.IsNullOrEmpty(elementValidationError))
                    {
                        return elementValidationError;
                    }

                    // check condition validation
                    var conditionValidationError = ConditionValidationFunc(ConstraintItem);
                    if (!string.IsNullOrEmpty(conditionValidationError))
                    {
                        return conditionValidationError;
                    }
                }


                return string.Empty;
            }
        }
    }
}
