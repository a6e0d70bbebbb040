/*
 * Checks the SSSV items handed to this group validator. Each item's target object is passed, with
 * the shared issue and rule dictionaries from the legacy interface, to a private check that runs a
 * standard property-list check on one property. The private check skips an SSSV that is its own
 * validation root. Issues are added to the shared dictionary, and the public method always returns
 * ValidationIssue.None.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <summary>
    /// Validates <see cref="SSSV"/> end point.
    /// </summary>
    public class SSSVValidator : GroupValidator<SSSV>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // The duration logger and the priming scope are both disposed only after every item
            // has been checked.
            using (new DurationLogger())
            {
                using (FacadeAccessor.StartPriming())
                {
                    // ToList runs any deferred work in the incoming sequence while the priming
                    // scope is open.
                    items = items.ToList();

                    foreach (var item in items)
                    {
                        var sssv = item.TargetObject as SSSV;
                        // The as-cast gives null for a target that is not an SSSV, and that null
                        // is still passed on.
                        Validate(sssv, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }
            }

            return ValidationIssue.None;
        }

        private static void Validate(SSSV sssv, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // An SSSV is checked only as part of some other root, never when it is the root
            // itself.
            if (rootItem == sssv)
            {
                return;
            }

            var list = new List<string> { VOj.C7KDG6Rz0e };
            // Any issues found go into the shared issues dictionary rather than being returned.
            ValidationExtensions.ValidatePropertyList(sssv, issues, rules, path, rootItem, list);
        }
    }
}
