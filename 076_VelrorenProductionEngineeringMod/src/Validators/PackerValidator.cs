/*
 * Validates packers by running the configured rule for InsideArea on each item and storing any
 * findings in legacyCruft.Issues. The method returns ValidationIssue.None in every case.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class PackerValidator : GroupValidator<Packer>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                items = items.ToList();
                // Primes PackerAccessor with the root objects that are Packers, not with the
                // targets.
                PackerAccessor.Prime(items.Select(x => x.RootObject).OfType<Packer>());
                foreach (var item in items)
                {
                    var packer = item.TargetObject as Packer;
                    Validate(packer, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            return ValidationIssue.None;
        }

        private void Validate(
            Packer packer,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // A packer that is its own validation root is skipped.
            if (rootItem == packer)
                return;
            var propertiesToValidate = new List<string>
            {
                "InsideArea"
            };
            ValidationExtensions.ValidatePropertyList(packer, issues, rules, path, rootItem, propertiesToValidate);
        }
    }
}
