/*
 * Returns the validation message for a custom minimum or maximum of a calculated variable, or an
 * empty string when nothing is wrong. Checks run in this order: a missing value, then minimum
 * above maximum, then a dedicated rule for HorizontalWellLength, and otherwise the validation
 * service for the variable's property. FormatCustomValuevalidationMessage turns an issue into its
 * formatted message.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public static class CustomValueValidationHelper
    {
        public static string ValidateCustomValue(IValidationService validationService, SingleBranchOperation operation,
            string propertyName)
        {
            // Any property name other than "MinValue" selects MaxValue.
            double customValue = propertyName.Equals("MinValue") ? operation.CalcVariable.MinValue : operation.CalcVariable.MaxValue;
            if (double.IsNaN(customValue))
            {
                return CoreResourceStrings.Validation_MustBeSpecified;
            }

            // Both bounds are compared whichever one is being validated. Because a comparison with
            // NaN is false, Min 10 with Max NaN passes this step.
            if (operation.CalcVariable.MinValue > operation.CalcVariable.MaxValue)
            {
                return CoreResourceStrings.Validation_PT_CalculatedVariable_CustomMinLargerThanMax;
            }

            // Validate HorizontalWellLength with rules separated from definition so we can include dynamic checking.
            if (operation.CalcVariable.PropertyName.Equals("HorizontalWellLength"))
            {
                return ValidateHorizontalWellLength(operation, customValue);
            }

            var issue = validationService.ValidateProperty(operation.CalcVariable.PropertyOwner, operation.CalcVariable.PropertyName, string.Empty, operation, true, customValue);
            return FormatCustomValuevalidationMessage(issue, operation, propertyName);
        }

        private static string ValidateHorizontalWellLength(SingleBranchOperation operation, double customValue)
        {
            // An owner that is not a DistributedCompletionModel, or one for which no rule is
            // created, produces no message.
            DistributedCompletionModel completionModel = operation.CalcVariable.PropertyOwner as DistributedCompletionModel;
            if (completionModel == null)
            {
                return string.Empty;
            }

            ValidationRule rule = SensitivityVariableValidator.CreateHorizontalWellLengthRule(completionModel);
            if (rule == null)
            {
                return string.Empty;
            }

            var issue = completionModel.ValidatePropertyWithRule(nameof(DistributedCompletionModel.HorizontalWellLength), rule, string.Empty, operation, true, customValue);
            return FormatCustomValuevalidationMessage(issue, operation);
        }

        /// <summary>
        /// A null issue gives an empty string. Only back-pressure owners get postPath as ExtraInfo,
        /// and the horizontal-well call passes no postPath.
        /// </summary>
        private static string FormatCustomValuevalidationMessage(ValidationIssue issue, SingleBranchOperation operation, string postPath = null)
        {
            if (issue == null)
            {
                return string.Empty;
            }

            if (operation.CalcVariable.PropertyOwner is BackPressureCompletionModel)
            {
                issue.ExtraInfo = postPath;
            }

            issue.FormatValidationMessage();
            return issue.Message;
        }
    }
}
