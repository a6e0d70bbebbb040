/*
 * Provides the shared validation for pump types. Validate currently runs only the generic
 * requirement that a pump has curves or at least one of its numeric drive values.
 * ValidatePerformaceCurveTableColumn checks one column of a curve table row by row against a
 * single rule, and GetCalculatedValue is the hook that supplies each row's input value.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using Velroren.Production.Engineering.Model.Infrastructure;

    /// <summary>
    /// The pump validator.
    /// </summary>
    public abstract class PumpValidator<T> : GroupValidator<T>
        where T : Pump
    {
        /// <summary>
        /// The overload
        /// </summary>
        protected virtual void Validate(Pump pump, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // Derived validators can override this to add checks, but the generic property check
            // still runs here.
            ValidateRequiredPumpGenericProperties(pump, issues, rules, path, rootItem);
        }

        /// <summary>
        /// An issue is raised only when curves are off and Power, Pressure, PressureDifferential
        /// and PressureRatio are all NaN; any single non-NaN value or UseCurves avoids it.
        /// </summary>
        protected virtual void ValidateRequiredPumpGenericProperties(Pump pump, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem = null)
        {
            // at least on of four properties should exist otherwise we can't calculate anything
            if (!pump.UseCurves && double.IsNaN(pump.Power) && double.IsNaN(pump.Pressure) &&
                double.IsNaN(pump.PressureDifferential) && double.IsNaN(pump.PressureRatio))
            {
                // none of the properties is selected
                string mainPath = path;
                var issue = new ValidationIssue(mainPath,
                    rootItem,
                    CoreResourceStrings.Validation_AtLeast_OnePropertyNeeded,
                    pump,
                    null, ValidationMessageType.Others,
                    CoreResourceStrings.Validation_Pump_OneOfFourRequired);
                // The key is built from the issue's own root, owner and property, so a second
                // identical issue does not replace the first.
                issues.TryAdd(new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property), issue);
            }
        }

        /// <summary>
        /// The base version returns NaN for every property and row; overrides supply the value that
        /// is passed to the rule check.
        /// </summary>
        protected virtual double GetCalculatedValue(string propertyName, ModelItem collectionItem, BaseCatalogPumpData catalogData)
        {
            return double.NaN;
        }

        protected void ValidatePerformaceCurveTableColumn(ModelItem cmp, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules,
            List<ModelItem> collection, BaseCatalogPumpData catalogData, string propertyName, string path)
        {
            if (collection != null && collection.Any())
            {
                ValidationRule validationRule;
                // The rule is looked up once, using the first row, and then applied to every row.
                // If no rule is found, validationRule stays null and no row is checked.
                collection[0].HasValidationRule(propertyName, rules, out validationRule);
                foreach (var modelItem in collection)
                {
                    if (validationRule != null)
                    {
                        double inputValue = GetCalculatedValue(propertyName, modelItem, catalogData);
                        ValidationIssue issue = modelItem.ValidatePropertyWithRule(propertyName, validationRule, path, cmp, true, inputValue);

                        if (issue != null)
                        {
                            ValidationIssueKey key = new ValidationIssueKey(cmp, modelItem, propertyName);
                            issues.TryAdd(key, issue);
                            // Stops at the first failing row, so each column produces at most one
                            // issue.
                            return;
                        }
                    }
                }
            }
        }
    }
}
