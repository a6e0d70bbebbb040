/*
 * Checks the two thickness properties of each ZoneLink against the rules in legacyCruft.Rules
 * through ValidatePropertyList. Any issues go into the shared legacyCruft.Issues dictionary, and
 * the method itself returns ValidationIssue.None.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class ZoneLinkValidator : GroupValidator<ZoneLink>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items,
            ILegacyValidationCruft legacyCruft)
        {
            using (new Infrastructure.DurationLogger(true))
            {
                using (Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    items = items.ToList();
                    foreach (var item in items) Validate(item.TargetObject as ZoneLink, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            // Callers find the results in legacyCruft.Issues, not in this return value.
            return ValidationIssue.None;
        }

        private void Validate(ZoneLink zone, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // The list names only these two properties; other ZoneLink properties are not checked
            // here.
            var rulesToValidate = new List<string>{
                ZoneLink.s_xName_Geometry_TotalThickness,
                ZoneLink.s_xName_Geometry_TotalProdThickness,
            };

            ValidationExtensions.ValidatePropertyList(zone, issues, rules, path, rootItem, rulesToValidate);
        }
    }
}
