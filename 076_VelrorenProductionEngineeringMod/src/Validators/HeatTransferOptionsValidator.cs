/*
 * Validates the OverallHTC property of heat transfer options that are either the workspace model's
 * default or active. Issues go into legacyCruft.Issues, and the public Validate returns
 * ValidationIssue.None.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class HeatTransferOptionsValidator : GroupValidator<HeatTransferOptions>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            using (Toolkit.Common.FacadeAccessor.StartPriming())
            {
                items = items.ToList();
                foreach (var item in items)
                {
                    var heatTransferOptions = item.TargetObject as HeatTransferOptions;
                    Validate(heatTransferOptions, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);

                }
            }
            return ValidationIssue.None;
        }

        private void Validate(HeatTransferOptions heatTransferOptions, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string pathPrefix, ModelItem rootItem)
        {
            var model = DataHelper.GetCurrentWorkspaceModel();
            var isDefaultHTO = model.DefaultHeatTransferOptions == heatTransferOptions;

            // The default options are checked even when inactive; inactive non-default options are
            // skipped with no issue.
            if (!(isDefaultHTO || heatTransferOptions.IsActive))
            {
                return;
            }

            var propertyNames = new List<string> {"OverallHTC"};
            // The current workspace model is passed as the root item, not the rootItem argument
            // taken from the validation item.
            ValidationExtensions.ValidatePropertyList(heatTransferOptions, issues, rules, pathPrefix, model, propertyNames);
        }
    }
}
