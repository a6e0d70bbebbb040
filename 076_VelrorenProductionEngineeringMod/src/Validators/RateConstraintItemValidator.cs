/*
 * Checks rate constraint items only when their root is a NetworkSimOperation, and it does so by
 * rule-checking the flow-rate properties that hold a value. GetValidConstraints decides which
 * constraint kinds are set, and the private methods turn these into property names and pass them
 * to ValidationExtensions.ValidatePropertyList. Any issues go into the shared dictionary from the
 * legacy validation object, so Validate returns ValidationIssue.None.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class RateConstraintItemValidator : GroupValidator<RateConstraintItem>
    {
        /// <summary>
        /// Yields lazily in the fixed order Oil, Gas, Water, Mass, Liquid, and only for rates where
        /// HasValue is true. For example, an item with only oil and liquid rates set yields [Oil,
        /// Liquid], and an item with no rates yields nothing.
        /// </summary>
        public static IEnumerable<RateConstraintItem.RateConstraintType> GetValidConstraints(RateConstraintItem rateConstraintItemValidator)
        {
            if (RateConstraintItem.HasValue(rateConstraintItemValidator.OilFlowRate))
            {
                yield return RateConstraintItem.RateConstraintType.Oil;
            }

            if (RateConstraintItem.HasValue(rateConstraintItemValidator.GasFlowRate))
            {
                yield return RateConstraintItem.RateConstraintType.Gas;
            }

            if (RateConstraintItem.HasValue(rateConstraintItemValidator.WaterFlowRate))
            {
                yield return RateConstraintItem.RateConstraintType.Water;
            }

            if (RateConstraintItem.HasValue(rateConstraintItemValidator.MassFlowRate))
            {
                yield return RateConstraintItem.RateConstraintType.Mass;
            }

            if (RateConstraintItem.HasValue(rateConstraintItemValidator.LiquidFlowRate))
            {
                yield return RateConstraintItem.RateConstraintType.Liquid;
            }
        }

        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                using (FacadeAccessor.StartPriming())
                {
                    // Turns the sequence into a list so it is enumerated once, inside the priming
                    // scope.
                    items = items.ToList();

                    foreach (ValidationItem item in items)
                    {
                        var rateConstraintItem = item.TargetObject as RateConstraintItem;

                        Validate(rateConstraintItem, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }
            }

            // Issues are collected in legacyCruft.Issues, not returned.
            return ValidationIssue.None;
        }

        private static void Validate(RateConstraintItem rateConstraintItem, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // Items whose root is not a NetworkSimOperation produce no issues at all.
            var netOp = rootItem as NetworkSimOperation;
            if (netOp != null)
            {
                ValidateWithNetworkSimOperation(rateConstraintItem, issues, rules, path, netOp);
            }
        }

        private static void ValidateWithNetworkSimOperation(RateConstraintItem rateConstraintItem, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, NetworkSimOperation networkSimOperation)
        {
            var constraints = GetValidConstraints(rateConstraintItem);
            // The lazy constraint sequence is evaluated here. Each constraint kind becomes its
            // property name, and if the item has no rates set the list is empty.
            var properties = constraints.Select(t => RateConstraintItem.PropertyName(t)).ToList();
            ValidationExtensions.ValidatePropertyList(rateConstraintItem, issues, rules, path, networkSimOperation, properties);
        }
    }
}
