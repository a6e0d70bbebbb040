/*
 * Validates the value a sensitivity variable would take and reports the first problem as a
 * message, with an empty string meaning no error. The checks need the variable, its owner, its
 * operation, its property name and a value that is not NaN. The property name is mapped before
 * validation. HorizontalWellLength is checked against a rule built for its distributed completion
 * model, and ConstantC is checked by the back pressure validator. Every other property goes
 * through the validation service. After the HorizontalWellLength check and the validation service
 * check, the variable's own integer, booster pump and valve position checks follow, but the
 * ConstantC check is not followed by them.
 */
using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.UI;

#nullable disable

namespace Velroren.Production.Engineering.Simulation;

/// <summary>
/// Defines the <see cref="DoubleValueViewModel" />
/// </summary>
public class DoubleValueViewModel : DomainObjectPropertyBagViewModel<DoubleValue>
{
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleValueViewModel"/> class.
        /// </summary>
        /// <param name="doubleValue">The doubleValue<see cref="DoubleValue"/></param>
        public DoubleValueViewModel(DoubleValue doubleValue)
            : base(doubleValue)
        {
        }
        
        /// <summary>
        /// Gets the property error for the given property name.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        protected override string GetPropertyError(string propertyName)
        {
            // Missing data or a NaN value shows no error rather than failing, so incomplete rows
            // stay quiet.
            if (DataHelper.IsNullObject(DataSource)
                || DataHelper.IsNullObject(DataSource.Variable)
                || DataHelper.IsNullObject(DataSource.Variable.PropertyOwner)
                || DataHelper.IsNullObject(DataSource.Variable.Operation)
                || string.IsNullOrWhiteSpace(DataSource.Variable.PropertyName)
                || double.IsNaN(DataSource.Value))
            {
                return string.Empty;
            }

            var sensVariable = DataSource.Variable;
            // Validators are called with the mapped name, not with the variable's raw
            // PropertyName.
            string propertyMapped = SensitivityVariableValidator.PropertyNameMapping(sensVariable);
            
            if (propertyMapped.Equals("HorizontalWellLength"))
            {
                return GetHorizontalWellLengthPropertyError(sensVariable);
            }
            
            if (propertyMapped.Equals("ConstantC"))
            {
                return GetConstantCPropertyError(sensVariable);
            }

            // The owner is validated against the candidate value, not against the value it holds
            // now.
            var issue = validationService.ValidateProperty(
                sensVariable.PropertyOwner, propertyMapped, string.Empty,
                sensVariable.Operation, true, DataSource.Value, true);

            return GetPropertyError(issue, sensVariable);
        }

        private string GetConstantCPropertyError(SensitivityVariable sensVariable)
        {
            // ConstantC can be checked only on a back pressure completion model, so other owners
            // get no error.
            if (DataSource.Variable.PropertyOwner is not BackPressureCompletionModel completionModel)
            {
	            return string.Empty;
            }

            var issue = BackPressureCompletionModelValidator.ValidateBackPressureConstantIssue(completionModel, string.Empty, sensVariable.Operation, completionModel, true, DataSource.Value);
            
            if (issue == null)
            {
	            return string.Empty;
            }

            // The call is made for its effect on the issue, so that Message is ready before it is
            // returned.
            ValidationIssueMessageHelper.FormatValidationMessage(issue);
            return issue.Message;
        }

        private string GetHorizontalWellLengthPropertyError(SensitivityVariable sensVariable)
        {
	        if (DataSource.Variable.PropertyOwner is not DistributedCompletionModel completionModel)
	        {
		        return string.Empty;
	        }

	        // When no rule can be built for this completion model, the length is not checked at
	        // all.
	        if (SensitivityVariableValidator.CreateHorizontalWellLengthRule(completionModel) is not { } rule)
	        {
		        return string.Empty;
	        }
            
	        var issue = completionModel.ValidatePropertyWithRule(nameof(DistributedCompletionModel.HorizontalWellLength), rule, string.Empty, sensVariable.Operation, true, DataSource.Value, false);

	        return GetPropertyError(issue, sensVariable);                
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first issue. The given issue comes
        /// first, then the integer check, then the booster pumps in parallel check, then the valve
        /// position check. For example, when the given issue is null and the integer check passes,
        /// a booster pump issue hides any valve position issue.
        /// </summary>
        private string GetPropertyError(ValidationIssue issue, SensitivityVariable sensVariable)
        {
            if (issue != null)
            {
	            ValidationIssueMessageHelper.FormatValidationMessage(issue);
	            return issue.Message;
            }
			
			issue = SensitivityVariableValidator.ValidateIntegerType(sensVariable, string.Empty, sensVariable, sensVariable.IsIntegerValue(), DataSource.Value);
            
			if (issue != null)
			{
				ValidationIssueMessageHelper.FormatValidationMessage(issue);
				return issue.Message;
			}
			
			issue = SensitivityVariableValidator.ValidateBoosterPumpsInParallel(sensVariable, "", sensVariable, DataSource.Value);
			
			if (issue != null)
			{
				ValidationIssueMessageHelper.FormatValidationMessage(issue);
				return issue.Message;
			}
			
			issue = SensitivityVariableValidator.ValidateValvePositionForFCV(sensVariable, "", sensVariable, DataSource.Value);

			if (issue == null)
			{
				return string.Empty;
			}

			ValidationIssueMessageHelper.FormatValidationMessage(issue);
			return issue.Message;
        }
    }
