/*
 * Validates MelteToBoosterParameterBag objects as a group. The input is listed once, and the root
 * objects that are parameter bags are primed with five property names. Then each item's target bag
 * is checked against the validation rules for those same five names. Findings go into the issue
 * dictionary carried by the legacy cruft object, not into the return value, which is
 * ValidationIssue.None.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class MelteToBoosterParameterBagValidator : GroupValidator<MelteToBoosterParameterBag>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                // The list is built once so the input is enumerated a single time, serving both
                // the priming call and the per-item loop.
                IList<ValidationItem> itemList = items.ToList();
                // OfType keeps only root objects that are parameter bags, so roots of other types
                // are not primed.
                MelteToBoosterParameterBagAccessor.Prime(itemList.Select(x => x.RootObject).OfType<MelteToBoosterParameterBag>(), GetPropertiesToPrime());

                foreach (ValidationItem item in itemList)
                {
                    var parameterBag = item.TargetObject as MelteToBoosterParameterBag;

                    // The cast to ModelItem throws if an item's root object is not a ModelItem.
                    Validate(parameterBag, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }

                return ValidationIssue.None;
            }
        }

        private void Validate(MelteToBoosterParameterBag parameterBag, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem = null)
        {
            // The same five names used for priming are rebuilt here for each bag, so priming and
            // checking cover the same properties.
            var propertyNames = GetPropertiesToPrime();

            ValidationExtensions.ValidatePropertyList(parameterBag, issues, rules, path, rootItem, propertyNames);
        }

        private static List<string> GetPropertiesToPrime()
        {
            var propertyNames = new List<string>();

            // Each name is taken from a lambda rather than written as a literal, and the second
            // type argument matches that property's type (double, string or int).
            propertyNames.Add(ReflectionExtensions.GetPropertyName<MelteToBoosterParameterBag, double>(parameterBag => parameterBag.TuningFactor));
          
            propertyNames.Add(ReflectionExtensions.GetPropertyName<MelteToBoosterParameterBag, string>(parameterBag => parameterBag.PumpModel));

            propertyNames.Add(ReflectionExtensions.GetPropertyName<MelteToBoosterParameterBag, int>(parameterBag => parameterBag.NumberOfBoostersInParallel));

            propertyNames.Add(ReflectionExtensions.GetPropertyName<MelteToBoosterParameterBag, double>(parameterBag => parameterBag.RecirculationFlowRate));

            propertyNames.Add(ReflectionExtensions.GetPropertyName<MelteToBoosterParameterBag, double>(parameterBag => parameterBag.SpeedLimit));

            return propertyNames;
        }
    }
}
