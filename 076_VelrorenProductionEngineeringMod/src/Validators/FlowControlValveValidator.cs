/*
 * Checks flow control valves against validation rules, picking which properties to check from how
 * each valve is set up. The group Validate override walks the items and hands each valve to the
 * static Validate, together with the shared issue dictionary and rule table taken from
 * legacyCruft. Issues are written into that dictionary rather than returned. The static Validate
 * builds a list of property names from the valve's generic flag, its generic option, its critical
 * pressure ratio setting and its maximum flow rate type. For non-generic valves it also checks the
 * valve's catalog data through ValidateValveCatalogData.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Validates FlowControlValves.
    /// </summary>
    public class FlowControlValveValidator : GroupValidator<FlowControlValve>
    {
        /// <summary>
        /// Validate all the given FlowControlValve items and return a list of ValidationItems that demonstrates any issues found.
        /// If an element is validated and no issues found, no issue will be generated.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // The duration logger and the priming scope both stay open for the whole loop and are
            // disposed in reverse order once it ends.
            using (new DurationLogger(true))
            using (FacadeAccessor.StartPriming())
            {
                // Materializes the sequence so that it is enumerated only once.
                items = items.ToList();

                foreach (ValidationItem item in items)
                {
                    var valve = item.TargetObject as FlowControlValve;
                    // The root object is cast to ModelItem, so this cast throws if the root is
                    // some other type.
                    Validate(valve, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            // Every finding has already been stored in legacyCruft.Issues, so nothing is returned
            // here.
            return ValidationIssue.None;
        }

        public static void Validate(FlowControlValve flowControlValve, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var propertiesToValidate = new List<string>();

            // A generic valve's own properties are checked; a non-generic valve has its catalog
            // data checked instead.
            if (flowControlValve.IsGeneric)
            {
                // With no generic option, only Cd is checked; any other option switches the check
                // to OpeningArea and FlowCoefficient.
                if (flowControlValve.GenericValveOption == GenericValveOptions.None)
                {
                    propertiesToValidate.Add("Cd");
                }
                else
                {
                    propertiesToValidate.Add("OpeningArea");
                    propertiesToValidate.Add("FlowCoefficient");
                }
                propertiesToValidate.Add("OpenCondition");
                propertiesToValidate.Add("CalculateCriticalPressureRatio");
            }
            else
            {
                var propertiesToCheckInCatalogData = new List<string>
                        {
                            "CriticalPressureRatio", 
                            "SizeClass", 
                            "SizeClassUnit", 
                            "SizeStdUnit",
                            "ValveType", 
                            "OpeningArea", 
                            "LiquidFlowCoefficientFromCatalog", 
                            "GasFlowCoefficientFromCatalog",
                        };

                // Issues found here are keyed to the catalog data object, not to the valve.
                ValidateValveCatalogData(flowControlValve.ValveCatalogData, issues, rules, path, rootItem, propertiesToCheckInCatalogData);
            }

            // This applies to generic and non-generic valves alike. For example, a generic valve
            // with option None and calculation off collects Cd, OpenCondition,
            // CalculateCriticalPressureRatio and CriticalPressureRatio, plus one maximum rate
            // property.
            if (!flowControlValve.CalculateCriticalPressureRatio)
            {
                propertiesToValidate.Add("CriticalPressureRatio");
            }

            // At most one maximum rate property is added; an enum value not listed here adds
            // nothing.
            switch (flowControlValve.MaxFlowRateType)
            {
                case MaximumFcvFlowRateType.LiquidFlowRate:
                    propertiesToValidate.Add("MaxLiquidFlowRate");
                    break;
                case MaximumFcvFlowRateType.WaterFlowRate:
                    propertiesToValidate.Add("MaxWaterFlowRate");
                    break;
                case MaximumFcvFlowRateType.GasFlowRate:
                    propertiesToValidate.Add("MaxGasFlowRate");
                    break;
                case MaximumFcvFlowRateType.MassFlowRate:
                    propertiesToValidate.Add("MaxMassFlowRate");
                    break;
            }

            // All collected names are checked against the valve itself in one call.
            ValidationExtensions.ValidatePropertyList(flowControlValve, issues, rules, path, rootItem, propertiesToValidate);
        }

        private static void ValidateValveCatalogData(IValidation rootObject, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, IValidation rootItem, IEnumerable<string> propertiesToValidate)
        {
            foreach (var property in propertiesToValidate)
            {
                ValidationRule rule;
                // A property with no matching rule is skipped and produces no issue.
                if (rootObject.HasValidationRule(property, rules, out rule))
                {
                    var childPath = GetPath(path, rule, property);

                    ValidationIssue issue;
                    // The three numeric catalog properties pass true together with their current
                    // value. Every other property passes false and NaN instead.
                    if (property == "OpeningArea")
                    {
                        // The cast to ValveCatalogData holds because Validate only calls this
                        // method with the valve's ValveCatalogData.
                        issue = rootObject.ValidatePropertyWithRule(property, rule, childPath, rootItem, true, ((ValveCatalogData)rootObject).OpeningArea, false);
                    }
                    else if (property == "LiquidFlowCoefficientFromCatalog")
                    {
                        issue = rootObject.ValidatePropertyWithRule(property, rule, childPath, rootItem, true, ((ValveCatalogData)rootObject).LiquidFlowCoefficientFromCatalog, false);
                    }
                    else if (property == "GasFlowCoefficientFromCatalog")
                    {
                        issue = rootObject.ValidatePropertyWithRule(property, rule, childPath, rootItem, true, ((ValveCatalogData)rootObject).GasFlowCoefficientFromCatalog, false);
                    }
                    else
                    {
                        issue = rootObject.ValidatePropertyWithRule(property, rule, childPath, rootItem, false, double.NaN, false);
                    }

                    // A null issue means the property passed its rule.
                    if (issue != null)
                    {
                        // The issue is rebuilt against the child path, the root item and the
                        // catalog object, keeping only the message type and text of the returned
                        // issue.
                        var validIssue = new ValidationIssue(childPath, rootItem, property, rootObject, rule, issue.MessageType, issue.Message);
                        var key = new ValidationIssueKey(rootItem, rootObject, property);
                        // TryAdd keeps the first issue for a given root, object and property; a
                        // later duplicate is dropped.
                        issues.TryAdd(key, validIssue);
                    }
                }
            }
        }
    }
}
