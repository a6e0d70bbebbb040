/*
 * Validates the calculated variable of a single-branch operation in two passes: custom-variable
 * checks first, then the Min and Max inputs against the rule of the property the variable points
 * to. The first pass reports a missing object or property for custom variables, a minimum above
 * the maximum, and rule violations on the variable's own MinValue and MaxValue. Both passes write
 * into the shared issue dictionary, using the same key shape for the Min and Max fields.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Validator about MinValue and MaxValue.
    /// </summary>
    public static class MinMaxValueValidator
    {
        /// <summary>
        /// Validation calculation variable model.
        /// </summary>
        /// <param name="operation">The model to be validated.</param>
        /// <param name="issues">dictionary to be used to track found issues.</param>
        /// <param name="rules">validation rules.</param>
        /// <param name="rootItem">the item the logged model is tested with.</param>
        /// <param name="pathPrefix">root object reference path.</param>
        public static void MinMaxValueValidation(SingleBranchOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, string pathPrefix)
        {
            // Order matters here: both passes key Min and Max issues by operation, variable and
            // field name, and TryAdd does not overwrite. When those keys match, the issue from the
            // first pass is the one kept.
            ValidateCalcVariableProperty(operation, issues, rules, rootItem, pathPrefix);
            ValidateMinAndMaxValues(operation, issues, rules, pathPrefix);
        }

        private static void ValidateMinAndMaxValues(SingleBranchOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string pathPrefix)
        {
            // Without an owner object and a property name there is no target rule to check
            // against; for custom variables the first pass already reports these gaps.
            if (operation.CalcVariable == null || operation.CalcVariable.PropertyOwner == null || string.IsNullOrWhiteSpace(operation.CalcVariable.PropertyName))
            {
                return;
            }

            var propertyOwner = operation.CalcVariable.PropertyOwner;
            var propertyName = operation.CalcVariable.PropertyName;

            // The rule comes from the owner's property, so the variable's bounds are checked
            // against that property's rule, not against the variable's own.
            var propertyRule = SensitivityVariableValidator.GetRule(rules, propertyOwner, propertyName);
            if (propertyRule == null)
            {
                return;
            }

            // Watch out: Min and Max value of property calcVariable(in SingleBranchOperation) are not the same with
            // MinValue and MaxValue of property calcVariable.PropertyName(in propertyOwner).

            ValidateInputValueAgainstBoundaries(propertyRule, true);
            ValidateInputValueAgainstBoundaries(propertyRule, false);

            // A local function shared by both bounds: the flag picks the Min or Max field, value
            // and message label, and the chosen value is passed to the rule check together with
            // the field name.
            void ValidateInputValueAgainstBoundaries(ValidationRule rule, bool isMinValueBeingValidated)
            {
                var propertyForErrorMessage = isMinValueBeingValidated
                    ? CoreResourceStrings.Validation_PT_CalculatedVariable_UserVariables_MinValue
                    : CoreResourceStrings.Validation_PT_CalculatedVariable_UserVariables_MaxValue;

                // nameof yields the bare names MinValue or MaxValue, which serve as both the issue
                // key's field and ExtraInfo.
                var field = isMinValueBeingValidated ? nameof(operation.CalcVariable.MinValue) : nameof(operation.CalcVariable.MaxValue);

                var inputValue = isMinValueBeingValidated
                    ? operation.CalcVariable.MinValue
                    : operation.CalcVariable.MaxValue;

                var fileName = isMinValueBeingValidated ? propertyForErrorMessage : propertyForErrorMessage;

                var path = ValidationPathHelper.GetPath(pathPrefix, fileName);
                var unitValidationIssue = ValidationExtensions.ValidatePropertyWithRule(operation.CalcVariable, field, rule, path, operation, true, inputValue, true);

                if (unitValidationIssue == null)
                {
                    return;
                }

                // ExtraInfo records which bound failed, since both bounds share the same operation
                // and variable.
                unitValidationIssue.ExtraInfo = field;

                var key = new ValidationIssueKey(operation, operation.CalcVariable, field);
                issues.TryAdd(key, unitValidationIssue);
            }
        }

        private static void ValidateCalcVariableProperty(SingleBranchOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, string pathPrefix)
        {
           var propertyNames = new List<string>();

           // Only custom variables are checked here; for other types the property list stays empty
           // and the loop below does nothing.
           if (operation.CalculationVariableType == CalcVariableType.calcCustom)
           {
               // The checks are exclusive: a missing owner is reported alone, a blank property
               // name is reported only once an owner exists, and the bound checks run only when
               // both are present.
               if (operation.CalcVariable.PropertyOwner == null)
               {
                   var validationIssue = new ValidationIssue(
                       pathPrefix, operation,
                       CoreResourceStrings.Validation_PT_CalculatedVariable_CustomVariable,
                       operation.CalcVariable, null,
                       ValidationMessageType.Others,
                       CoreResourceStrings.Validation_PT_CalculatedVariable_NoObject);
                   validationIssue.AddNewIssue(issues);
               }
               else if (string.IsNullOrWhiteSpace(operation.CalcVariable.PropertyName))
               {
                   var validationIssue = new ValidationIssue(
                       pathPrefix, operation,
                       CoreResourceStrings.Validation_PT_CalculatedVariable_CustomProperty,
                       operation.CalcVariable, null,
                       ValidationMessageType.Others,
                       CoreResourceStrings.Validation_PT_CalculatedVariable_NoVariable);
                   validationIssue.AddNewIssue(issues);
               }
               else
               {
                   propertyNames.Add(nameof(CalculationVariable.MinValue));
                   propertyNames.Add(nameof(CalculationVariable.MaxValue));

                   // Example: MinValue 10 and MaxValue 5 add an issue; equal bounds such as 5 and
                   // 5 pass.
                   if (operation.CalcVariable.MinValue > operation.CalcVariable.MaxValue)
                   {
                       var validationIssue = new ValidationIssue(
                           pathPrefix, operation,
                           CoreResourceStrings.Validation_PT_CalculatedVariable_CustomMinLargerThanMax,
                           operation, null,
                           ValidationMessageType.Others,
                           CoreResourceStrings.Validation_PT_CalculatedVariable_CustomMinLargerThanMax);

                       validationIssue.AddNewIssue(issues);
                   }
               }
           }

            foreach (var propertyName in propertyNames)
            {
                if (operation.CalcVariable.HasValidationRule(propertyName, rules, out var rule))
                {
                    // The path is built from the prefix, the rule and the property name; rules are
                    // looked up on the variable itself rather than on the owner's property.
                    var path = ValidationPathHelper.GetPath(pathPrefix, rule, propertyName);
                    var issue = ValidationExtensions.ValidatePropertyWithRule(operation.CalcVariable, propertyName, rule, path, rootItem);

                    if (issue != null)
                    {
                        var key = new ValidationIssueKey(operation, operation.CalcVariable, propertyName);
                        // Keyed by operation, variable and property name, the same shape the
                        // second pass later uses for Min and Max.
                        issues.TryAdd(key, issue);
                    }
                }
            }
        }
    }
}
