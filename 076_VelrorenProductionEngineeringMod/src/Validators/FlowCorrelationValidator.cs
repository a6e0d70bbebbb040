using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Validates FlowCorrelation model items.
    /// </summary>
    public class FlowCorrelationValidator : GroupValidator<FlowCorrelation>
    {
        /// <summary>
        /// Validate all the given FlowCorrelation items and return a list of ValidationItems
        /// that demonstrates any issues found.
        /// If an element is validated and no issues found, no issue will be generated.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                items = items.ToList();

                foreach (ValidationItem item in items)
                {
                    var fc = item.TargetObject as FlowCorrelation;
                    Validate(fc, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            return ValidationIssue.None;
        }

        private void Validate(FlowCorrelation fc, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var model = DataHelper.GetCurrentWorkspaceModel();
            bool isDynamicFlowCorrelation = ((ModelItem)model.DefaultHeatTransferOptions == (ModelItem)fc);

            if (!(isDynamicFlowCorrelation || fc.IsActive)) // dynamic FC overrides active status
            {
                return;
            }

            var ignoredHtmProperties = new List<string>();
            ignoredHtmProperties.Add("SwapAngle");

            ValidationExtensions.ValidatePropertyList(fc, issues, rules, path, rootItem, ignoredHtmProperties);
        }

        /// <summary>
        /// Validates the fc's swap angle.
        /// </summary>
        /// <param name="fc">The flow correlation to validate</param>
        /// <param name="rules">The validation rules.</param>
        /// <param name="path">The validation path.</param>
        /// <param name="rootItem">The root validation item.</param>
        /// <returns>The validation message.  Can be null if valid.</returns>
        public static ValidationIssue ValidateSwapAngle(FlowCorrelation fc, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            const string SwapAngle = "SwapAngle";
            ValidationRule rule;

            if (!((ModelItem)fc).HasValidationRule(SwapAngle, rules, out rule))
            {
                return null;
            }

            ValidationIssue issue = ((IValidation)fc).ValidatePropertyWithRule(SwapAngle, rule, path, (IValidation)rootItem, false, double.NaN, false);

            return issue;
        }
    }
}
