/*
 * Checks the Temperature and Pressure properties of each zone against the rules in
 * legacyCruft.Rules. It also flags a zone that has no associated fluid when the fluid mode is
 * something other than PVT. All issues it records are stored in the shared legacyCruft.Issues
 * dictionary at warning level, and the method returns ValidationIssue.None.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class ZoneValidator : GroupValidator<Zone>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items,
            ILegacyValidationCruft legacyCruft)
        {
            using (new Infrastructure.DurationLogger(true))
            {
                using (Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    items = items.ToList();
                    foreach (var item in items) Validate(item.TargetObject as Zone, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            return ValidationIssue.None;
        }

        public static void Validate(Zone zone, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            ValidationIssue issue;

            var rulesToValidate = new List<string>
            {
                "Temperature", "Pressure"
            };

            // A null path is replaced by the anonymous-object text, so each issue path has a base.
            var basePath = GetPath(new List<string> { path ?? CoreResourceStrings.Validation_AnonymousObject });
            foreach (var ruleName in rulesToValidate)
            {
                ValidationRule rule;
                // A property without a matching rule is skipped, not flagged.
                if (!zone.HasValidationRule(ruleName, rules, out rule))
                    continue;
                issue = zone.ValidatePropertyWithRule(ruleName, rule, GetPath(basePath, rule, ruleName), rootItem);
                if (issue != null)
                {
                    var key = new ValidationIssueKey(rootItem, zone, ruleName);
                    issues.TryAdd(key, issue);
                    // The level is set after TryAdd, so the warning level applies to the same
                    // object the dictionary now holds.
                    issue.setValidationIssueLevel(ValidationIssueLevel.ValidationWarning);
                }
            }
            rulesToValidate.Clear();

            var adb = ModelItem.GetFluidModeFromContext(rootItem);
            // No known fluid mode, or PVT mode, ends the check without any fluid warning.
            if (!adb.HasValue || adb == FluidMode.fluidPVT)
                return;

            // A zone that already has an associated fluid in its context passes.
            if (ModelItem.GetAssociatedFluidBasedOnModeFromContext(rootItem, zone) != null)  // There is an associated fluid
                return;

            // The remaining case, a non-PVT mode with no associated fluid, gets its own issue
            // under the AssociatedFluid property.
            issue = new ValidationIssue(GetPath(basePath, CoreResourceStrings.Validation_AssociatedFLuid), rootItem, "AssociatedFluid", zone, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NoAssociatedFluid);
            var noFluidKey = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
            issues.TryAdd(noFluidKey, issue);
            issue.setValidationIssueLevel(ValidationIssueLevel.ValidationWarning);
        }
    }
}
