/*
 * Checks each pressure/temperature profile operation in a validation batch and writes any problems
 * into the shared issue dictionary carried by the legacy validation object, so the public Validate
 * always returns ValidationIssue.None. For each item, the private Validate runs the following
 * checks in order: name, producer presence and activity, TPA/flow correlation, sensitivity value
 * count, rule checks on a property list chosen from the calculation and flow-rate settings, and
 * min/max checks under the user-variables path.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Validator for PressureTempProfileOperation
    /// </summary>
    public class PressureTempProfileOperationValidator : OperationGroupValidator<PressureTempProfileOperation>
    {
        /// <summary>
        /// Main method to validate PressureTempProfileOperation
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // All items are validated inside a DurationLogger scope and a FacadeAccessor priming
            // scope, so both stay open until the last item has been checked.
            using (new DurationLogger(true))
            {
                using (FacadeAccessor.StartPriming())
                {
                    // Turns the incoming sequence into a list so it is enumerated once, inside the
                    // priming scope.
                    items = items.ToList();

                    foreach (ValidationItem item in items)
                    {
                        var pressureTempProfileOperation = item.TargetObject as PressureTempProfileOperation;

                        Validate(pressureTempProfileOperation, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }
            }

            // Results are not returned here; they were added to legacyCruft.Issues, which the
            // caller reads.
            return ValidationIssue.None;
        }

        private static void Validate(PressureTempProfileOperation pressureTempProfileOperation,
                                     ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
                                     Dictionary<ValidationRuleKey, ValidationRule> rules,
                                     string path, ModelItem rootItem)
        {
            // Every issue path for this operation starts from this prefix, and the
            // calculated-variable and user-variable paths below extend it.
            var operationPath = OperationPath(path, CoreResourceStrings.Validation_PTprofileOperation);

            ValidateNameIsNotEmpty(pressureTempProfileOperation, issues, operationPath);

            // The two producer checks exclude each other. A missing producer is reported against
            // the operation, while an inactive producer is reported against the producer object.
            if (pressureTempProfileOperation.Producer == null)
            {
                var message = CoreResourceStrings.Validation_Operation_NoProducer;
                issues.AddNewIssue(new ValidationIssue(operationPath, rootItem, message, pressureTempProfileOperation, null, ValidationMessageType.Others, message));
            }
            else if (!pressureTempProfileOperation.Producer.IsActive) // producer is inactive
            {
                var message = CoreResourceStrings.Validation_Operation_ProducerInactive;
                issues.AddNewIssue(new ValidationIssue(operationPath, rootItem, message, pressureTempProfileOperation.Producer, null, ValidationMessageType.Others, message));
            }
            OperationTpaValidator.ValidateTpaAndFlowCorrelation(pressureTempProfileOperation, issues);
            ValidateSensitivityData(pressureTempProfileOperation, operationPath, issues);

            // Rule-based property issues are grouped under the calculated-variable sub-path.
            var groupPath = GetPath(operationPath, CoreResourceStrings.Validation_PT_CalculatedVariable);

            // Collects the names of the properties to check against rules. For example, with
            // CalculationVariableType none, FlowRateType GasFlowRate and no outlet pressure
            // needed, the list is just ["GasFlowRate"].
            List<string> properties = new List<string>();

            if (pressureTempProfileOperation.CalculationVariableType != CalcVariableType.none)
            {
                properties.Add(nameof(pressureTempProfileOperation.CalculationVariableType));
            }
            if (pressureTempProfileOperation.NeedOutletPressure())
            {
                properties.Add(nameof(pressureTempProfileOperation.OutletPressure));
            }
            // When the flow rate is the calculated variable, no flow-rate property is added.
            // Otherwise only the property matching FlowRateType is added, and any other
            // FlowRateType adds nothing.
            if (pressureTempProfileOperation.CalculationVariableType != CalcVariableType.calcFlowrate)
            {
                switch (pressureTempProfileOperation.FlowRateType)
                {
                    case FlowRateType.GasFlowRate:
                        properties.Add(nameof(pressureTempProfileOperation.GasFlowRate));
                        break;
                    case FlowRateType.LiquidFlowRate:
                        properties.Add(nameof(pressureTempProfileOperation.LiquidFlowRate));
                        break;
                    case FlowRateType.MassFlowRate:
                        properties.Add(nameof(pressureTempProfileOperation.MassFlowRate));
                        break;
                    default:
                        break;
                }
            }

            foreach (string property in properties)
            {
                ValidationRule validationRule;
                // Properties that have no rule in the rules dictionary are skipped without any
                // issue.
                if (pressureTempProfileOperation.HasValidationRule(property, rules, out validationRule))
                {
                    ValidationIssue issue = pressureTempProfileOperation.ValidatePropertyWithRule(property, validationRule, GetPath(groupPath, validationRule, property), rootItem);

                    if (issue != null)
                    {
                        // The key is the operation (as both root and owner) plus the property
                        // name. TryAdd keeps an issue already stored under that key and drops the
                        // new one.
                        ValidationIssueKey key = new ValidationIssueKey(pressureTempProfileOperation, pressureTempProfileOperation, property);
                        issues.TryAdd(key, issue);
                    }
                }
            }

            // Min/max checks are reported under a separate user-variables path below the operation
            // path.
            var sensitivityPath = GetPath(operationPath, CoreResourceStrings.Validation_PT_CalculatedVariable_UserVariables);
            MinMaxValueValidator.MinMaxValueValidation(pressureTempProfileOperation, issues, rules, rootItem, sensitivityPath);
        }

        /// <summary>
        /// Validate that the number of values entered for sensitivity data is not more than the number specified in General Options
        /// </summary>
        /// <param name="ItemToValidate">The PressureTempProfileOperation the user is attempting to Validate</param>
        /// <param name="issues">List of issues Identified in Pressure Temp Profile Operation</param>
        private static void ValidateSensitivityData(PressureTempProfileOperation ItemToValidate,
            string path,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            // since only one sensitivity data can be modified - so its list should contain only 1 object
            SensitivityVariable selectedSensitivityData = ItemToValidate.SensitivityList.First() as SensitivityVariable;
            // The count check runs only for an active sensitivity variable that has a values list
            // and non-null base and owner objects; otherwise nothing is reported.
            if (selectedSensitivityData != null &&
                selectedSensitivityData.ValuesList != null &&
                selectedSensitivityData.IsActive &&
                !DataHelper.IsNullObject(selectedSensitivityData.BaseObject) &&
                !DataHelper.IsNullObject(selectedSensitivityData.PropertyOwner))
            {
                var valuesList = selectedSensitivityData.ValuesList.ToList();
                // NaN entries count as empty. For example, values [10, NaN, 20, 30] give a count
                // of 3; with MaxSensitivityValues 2 this raises an issue, while a count equal to
                // the maximum passes.
                int nonEmptyValueCount = valuesList.Count(x => !double.IsNaN(x.Value));
                if (nonEmptyValueCount > ItemToValidate.MaxSensitivityValues)
                {
                    string message = CoreResourceStrings.Validation_PT_SensitivityData;
                    // The message text itself is used as the last segment of the issue path.
                    var issuePath = GroupValidator<PressureTempProfileOperation>.GetPath(path, message);
                    issues.AddNewIssue(new ValidationIssue(issuePath, ItemToValidate, message, ItemToValidate, null, ValidationMessageType.Others,
                        string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, ItemToValidate.MaxSensitivityValues)));
                }
            }
        }
    }
}
