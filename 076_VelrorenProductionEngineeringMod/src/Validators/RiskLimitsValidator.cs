/*
 * Runs risk-limit validation once per item whose root object is a Model, delegating to the model's
 * AddRiskLimitsValidations. Issues are written into the shared legacy issue dictionary rather than
 * returned, so the method itself returns ValidationIssue.None.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class RiskLimitsValidator : GroupValidator<RiskIndexLimits>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                // The items sequence is materialised once, inside the timing scope, before it is
                // iterated.
                items = items.ToList();
                foreach (ValidationItem item in items)
                {
                    // The explicit cast throws if a root object is not a ModelItem. A ModelItem
                    // that is not a Model is skipped by the overload below.
                    Validate(legacyCruft.Issues, ((ModelItem)item.RootObject));
                }
            }

            return ValidationIssue.None;
        }

        private static void Validate(ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem)
        {
            Model model = rootItem as Model;
            if (model == null)
                return;

            model.AddRiskLimitsValidations(issues);
        }
    }
}
