/*
 * Validates a WPF binding group whose first item is a system performance sensitivities view model
 * by running several checks on that view model's operation and collecting their messages into one
 * string. Duplicate sensitivity entries, duplicated FCV sensitivity variables, per-variable value
 * counts and, for permuted sensitivities, the total case count are checked in turn. Messages from
 * later checks go on new lines. The result is valid only when no check produced a message. A null
 * group, an empty group, a different item type or a null operation all count as valid.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.Simulation.SystemPerformance;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Engineering.Simulation.Controls
{
    /// <seealso cref="System.Windows.Controls.ValidationRule" />
    public class SystemPerformanceSensitivityValidation : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// When overridden in a derived class, performs validation checks on a value.
        /// </summary>
        /// <param name="value">The value from the binding target to check.</param>
        /// <param name="cultureInfo">The culture to use in this rule.</param>
        /// <returns>
        /// A <see cref="T:System.Windows.Controls.ValidationResult" /> object.
        /// </returns>
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            string validation = string.Empty;

            // A direct cast throws if the value is some other type, while null passes the cast and
            // is handled just below.
            BindingGroup obj = (BindingGroup)value;
            if (obj == null)
            {
                return new ValidationResult(true, validation);
            }

            if (obj.Items.Count == 0)
            {
                return new ValidationResult(true, validation);
            }

            // Only the first item of the group is inspected, and any further items are ignored.
            if (!(obj.Items[0] is SystemPerformanceSensitivitiesViewModel sensitivityViewModel))
            {
                return new ValidationResult(true, validation);
            }

            SystemPerformanceOperation operation = sensitivityViewModel.Operation;

            if (operation == null)
            {
                return new ValidationResult(true, validation);
            }

            // This is the first check, so its comma-joined list can be assigned directly without
            // the newline helper.
            var vpAndHpValidationForResult = OperationGroupValidator<SystemPerformanceOperation>.ValidateSensitivityDuplicates(operation).ToList();
            if (vpAndHpValidationForResult.Any())
            {
                // Return duplicate list to show the result
                validation = string.Join(",", vpAndHpValidationForResult);
            }

            var isFcvSensitivityVariablesDuplictedForAWell = FcvSensitivityValidationForAdvancedWells.ValidateFCVSensitivityVariables(operation).ToList();
            if (isFcvSensitivityVariablesDuplictedForAWell.Any())
            {
                // Only the first element of each returned entry is shown, one per line.
                var messageForFcv = string.Join(Environment.NewLine, isFcvSensitivityVariablesDuplictedForAWell.Select(kvp => kvp.Item1));
                validation = AddNewValidationMessageForResult(validation, messageForFcv);
            }

            // system performance Sensitivity "Values" must not exceed the maximum number of values.
            foreach (var variable in operation.SensitivityVariables)
            {
                // A message is added for each variable over the limit, so the same text can appear
                // several times.
                if (!SensitivityGridValidationHelper.ValidateSensitivityCount(variable, operation.MaxSensitivityValues))
                {
                    string message = string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, operation.MaxSensitivityValues);
                    validation = AddNewValidationMessageForResult(validation, message);
                }
            }

            // The case-count limit applies only to permuted sensitivities.
            if (operation.IsPermutedSensitivity && !SystemPerformanceOperationValidator.ValidateSensitivityPermutationCount(operation, operation.MaxNumberOfCasesAllowed))
            {
                string errorMessage = string.Format(CoreResourceStrings.Validation_SimulationSensitivity_MaximumNumberOfCases, operation.MaxNumberOfCasesAllowed);
                validation = AddNewValidationMessageForResult(validation, errorMessage);
            }

            // An empty string means every check passed; any collected text makes the result
            // invalid and becomes its error content.
            return new ValidationResult(validation.Equals(string.Empty), validation);
        }

        /// <summary>
        /// Joins messages with a newline, skipping the separator when nothing is collected yet; for
        /// example, "A" followed by "B" gives "A", a newline, then "B".
        /// </summary>
        private static string AddNewValidationMessageForResult(string validationMessageForResult, string message)
        {
            if (validationMessageForResult.Equals(string.Empty))
            {
                validationMessageForResult = message;
            }
            else
            {
                validationMessageForResult = validationMessageForResult + Environment.NewLine + message;
            }

            return validationMessageForResult;
        }
    }
}
