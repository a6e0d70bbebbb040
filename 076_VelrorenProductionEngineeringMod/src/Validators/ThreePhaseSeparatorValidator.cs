/*
 * Validates three-phase separators by checking three design properties against the supplied rules.
 * Any issues go into the shared legacy dictionary, and the batch Validate always returns
 * ValidationIssue.None.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	public class ThreePhaseSeparatorValidator : GroupValidator<ThreePhaseSeparator>
	{
		public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
		{
			using (new DurationLogger(true))
			using (FacadeAccessor.StartPriming())
			{
				items = items.ToList();

				foreach (var item in items)
				{
					var threePhaseSeparator = item.TargetObject as ThreePhaseSeparator;
					Validate(threePhaseSeparator, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
				}

				return ValidationIssue.None;
			}
		}

		private static void Validate(ThreePhaseSeparator threePhaseSeparator, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
		{
            // Only these three design properties are checked. Each is validated by
            // ValidatePropertyList with the rule set, path and root item passed through unchanged,
            // so a new design check is added as another resource key in this list.
            var designValidationProperties = new List<string>
            {
                CoreResourceStrings.Validation_PT_SepGasProdRate_Designed,
                CoreResourceStrings.Validation_PT_SepFcrGasrHold_Designed,
                CoreResourceStrings.Validation_PT_SepLiqProdRate_Designed,
            };

            ValidationExtensions.ValidatePropertyList(threePhaseSeparator, issues, rules, path, rootItem, designValidationProperties);
		}
	}
}
