/*
 * Validates single phase flow correlations by choosing, from the correlation name, the one
 * restriction-cap property that applies. It passes that one-entry or empty list to
 * ValidatePropertyList together with the shared issues and rules. Issues are written into
 * legacyCruft.Issues, so the public Validate itself always returns ValidationIssue.None.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class SinglePhaseFlowCorrelationValidator : GroupValidator<SinglePhaseFlowCorrelation>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (DurationLogger logger = new DurationLogger(true))
            {
                // The items are materialized once, and the DurationLogger times the whole loop.
                items = items.ToList();
                foreach (ValidationItem item in items)
                {
                    var fc = item.TargetObject as SinglePhaseFlowCorrelation;
                    Validate(fc, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            return ValidationIssue.None;
        }

        private void Validate(SinglePhaseFlowCorrelation fc, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // Names are compared case-insensitively and the first match wins, so the list holds at
            // most one property. A null or unrecognised correlation name leaves the list empty.
            List<string> list = new List<string>();
            string correlation = fc.Correlation;
            if (string.Compare(correlation, Strings.PaperCorrelation, StringComparison.OrdinalIgnoreCase) == 0)
            {
                list.Add(Helper.AlvarezInFlayRatioRestrictionCap);
            }
            else if (string.Compare(correlation, Strings.VelocityIndex, StringComparison.OrdinalIgnoreCase) == 0)
            {
                list.Add(Helper.VAndVInFlayRatioRestrictionCap);
            }
            else if (string.Compare(correlation, Strings.PerKunihiroVelocityIndexHCorrelation, StringComparison.OrdinalIgnoreCase) == 0)
            {
                list.Add(Helper.PerKunihiroInFlayRatioRestrictionCap);
            }
            else if (string.Compare(correlation, Strings.KumarEtal, StringComparison.OrdinalIgnoreCase) == 0)
            {
                list.Add(Helper.KumarInFlayRatioRestrictionCap);
            }
            else if (string.Compare(correlation, Strings.SPPCorrelation, StringComparison.OrdinalIgnoreCase) == 0)
            {
                list.Add(Helper.SerpenAndGomezAlvarezUpperLimitCap);
            }

            ValidationExtensions.ValidatePropertyList(fc, issues, rules, path, rootItem, list);
        }
    }
}
