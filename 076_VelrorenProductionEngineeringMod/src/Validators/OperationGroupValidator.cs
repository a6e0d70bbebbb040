/*
 * Base class for operation validators that record problems in a shared ConcurrentDictionary of
 * issues, keyed by ValidationIssueKey. The static checks look for a blank operation name, for
 * sensitivity variables that repeat the same owner and property, and for sensitivity variables
 * holding more values than the operation allows. Each check builds a ValidationIssue with a
 * display path and adds it to the shared dictionary, so any number of checks can report into one
 * collection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Base group validator for operations.
    /// </summary>
    public abstract class OperationGroupValidator<T> : GroupValidator<T> where T : Operation
    {
        /// <summary>
        /// Validate if name is null or empty.
        /// </summary>
        protected static void ValidateNameIsNotEmpty(Operation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string pathPrefix)
        {
            // A name counts as missing when it is null, empty or only whitespace. Any other name
            // leaves the dictionary untouched.
            if (!string.IsNullOrWhiteSpace(operation.Name) && !operation.Name.Equals(string.Empty))
            {
                return;
            }

            var path = GetPath(pathPrefix, CoreResourceStrings.Validation_Name);

            var validationIssue = new ValidationIssue(path, operation, string.Empty, operation, null, ValidationMessageType.MustBeSpecified);
            // The key is built from the issue's root item, owner and property. Because TryAdd is
            // used, running the check again keeps the first recorded issue and does not throw.
            var key = new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property);
            issues.TryAdd(key, validationIssue);
        }

        /// <summary>
        /// Validate duplicate sensitivities
        /// </summary>
        /// <returns> property names list with duplicates </returns>
        public static IEnumerable<string> ValidateSensitivityDuplicates(T operation)
        {
            var duplicatesList = new List<string>();
            // Only sensitivities that pass OwnerPropertyAndValueSpecified are compared, so
            // half-filled rows never count as duplicates.
            var sensitivities = operation.SensitivityVariables.Where(s => s.OwnerPropertyAndValueSpecified()).ToList();
            foreach (var sensitivity in sensitivities)
            {
                // Two entries are duplicates when they have the same property name and the same
                // PropertyOwner reference. For example, two rows on one owner's Pressure give a
                // count of 2 here.
                var count = sensitivities.Count(s => s.PropertyName.Equals(sensitivity.PropertyName) && (s.PropertyOwner == sensitivity.PropertyOwner));
                // Checking duplicatesList stops a name from being listed once for each of its
                // copies: three Pressure rows still yield "Pressure" a single time.
                if (count > 1 && !duplicatesList.Contains(sensitivity.PropertyName))
                {
                    duplicatesList.Add(sensitivity.PropertyName);
                }
            }

            return duplicatesList;
        }

        /// <summary>
        /// Validate duplicate sensitivities
        /// </summary>
        public static void ValidateSensitivityDuplicates(T operation, string path, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            foreach (var propName in ValidateSensitivityDuplicates(operation))
            {
                var message = CoreResourceStrings.Validation_DuplicateSensitivities + " : " + propName;

                var issue = new ValidationIssue(path, operation, CoreResourceStrings.Validation_DuplicateSensitivities, operation, null,
                    ValidationMessageType.Others, message);
                // The key includes the property name, so each duplicated name becomes its own
                // entry instead of overwriting an earlier one.
                var issueKey = new ValidationIssueKey(operation, operation, propName);
                issues.TryAdd(issueKey, issue);
            }
        }

        /// <summary>
        /// Validates the sensitivity count.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="sensVarCount">The sensitivity variable count.</param>
        /// <param name="path"> path to operation </param>
        public static void ValidateSensitivityCount(Operation operation, int sensVarCount, string path, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            // Only the first sensVarCount variables are examined. A count of zero or less checks
            // nothing, and a count above the list length checks the whole list.
            foreach (var variable in operation.SensitivityList.Take(sensVarCount).Where(variable => variable.OwnerAndPropertySpecified()))
            {
                // NaN entries are treated as empty slots and do not count toward
                // MaxSensitivityValues.
                if (variable.ValuesList.Count(x => !double.IsNaN(x.Value)) > operation.MaxSensitivityValues)
                {
                    // The position shown is 1-based and found in the full SensitivityList, so the
                    // third variable is labelled with 3.
                    int sensitivityNumber = operation.SensitivityList.ToList().IndexOf(variable) + 1;
                    string displayName = string.Format(CoreResourceStrings.Variable_Number_sensitivity, sensitivityNumber);
                    string pathName = GetPath(path, displayName);
                    var issue = new ValidationIssue(pathName, operation, displayName, operation, null,
                        ValidationMessageType.Others, operation.MaxSensitivityValuesValidationMessage);
                    issue.AddNewIssue(issues);
                }
            }
        }

        protected virtual string SensitivityContext(int counter)
        {
            // The counter is zero-based, so a counter of 0 formats as sensitivity 1.
            return string.Format(CoreResourceStrings.Variable_Number_sensitivity, (counter + 1));
        }

        protected static string OperationPath(string path, string defaultPath)
        {
            // A null, empty or whitespace path falls back to defaultPath.
            if (string.IsNullOrWhiteSpace(path) || path.Equals(string.Empty))
            {
                return defaultPath;
            }

            return path;
        }
    }
}
