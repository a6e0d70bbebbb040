/*
 * Validates DefaultOption values for the simulation settings. The group Validate sends each item's
 * option to the static Validate, which chooses a sub-header by matching the option's name against
 * five resource strings and ignores any other name. ValidateDefaultOption builds the
 * advanced-options path, looks up a rule keyed by the option's name and, when the rule check
 * returns an issue, attaches the current model as ExtraInfo. It then stores the issue in the
 * shared dictionary, where an existing key is left unchanged.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    ///<summary>
    /// Validates DefaultOption
    /// </summary>
    public class DefaultOptionValidator : GroupValidator<DefaultOption>
    {
        
        ///<summary>
        /// Validate the complete model
        ///</summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // The loop runs inside a DurationLogger scope, and the ToList call means the input is
            // enumerated once.
            using (new DurationLogger(true))
            {
                foreach (var item in items.ToList())
                {
                    var defaultOption = item.TargetObject as DefaultOption;

                    Validate(defaultOption, legacyCruft.Issues,legacyCruft.Rules);
                }
            }

            // Issues go into legacyCruft.Issues, so the return value is always the empty None
            // result.
            return ValidationIssue.None;
        }
        
        public static void Validate(DefaultOption defaultOption, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules)
        {
            var name = defaultOption.Name;
            // Names are compared exactly, and each option name maps to the sub-header used as the
            // last segment of the issue path.
            if (name == CoreResourceStrings.Default_ESPSlippageFactor)
            {
                ValidateDefaultOption(defaultOption, issues, rules, CoreResourceStrings.Validation_ESP_Slippage_Factor);
            }
            else if (name == CoreResourceStrings.Default_WaterCutForInversionPEF)
            {
                ValidateDefaultOption(defaultOption, issues, rules, CoreResourceStrings.Validation_Max_Inversion_Watercut);
            }
            else if (name == CoreResourceStrings.Default_ReportIntervalLength)
            {
                ValidateDefaultOption(defaultOption, issues, rules, CoreResourceStrings.Validation_MaxReportIntervalLength);
            }
            else if (name == CoreResourceStrings.Default_NumberOfSegmentsPerReportInterval)
            {
                ValidateDefaultOption(defaultOption, issues, rules, CoreResourceStrings.Validation_ComputationSegmentsPerReportInterval);
            }
            else if (name == CoreResourceStrings.Default_ComputationSegmentLength)
            {
                ValidateDefaultOption(defaultOption, issues, rules, CoreResourceStrings.Validation_MaxComputationSegmentLength);
            }
        }


        private static void ValidateDefaultOption(DefaultOption defaultOption, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string subHeader)
        {
            string name = defaultOption.Name;
            double value = defaultOption.Value;
            // Each path is simulation settings, then advanced options, then the sub-header,
            // regardless of which item or root the option came from.
            var path = GetPath(new List<string>(){CoreResourceStrings.Validation_SimulationSettings, CoreResourceStrings.Validation_SimulationSettings_AdvancedOptions, subHeader});
            ValidationRule rule;
            // An option with no rule registered under its name produces no issue.
            if (!defaultOption.HasValidationRule(name, rules, out rule)) return;
            // The option is passed as both owner and root, and its current Value is supplied
            // directly to the rule check.
            var issue = defaultOption.ValidatePropertyWithRule(name, rule, path, defaultOption, true, value);

            if (issue == null) return;
            issue.ExtraInfo = Model.GetCurrentModel();
            // The key comes from the issue's own root, owner and property, and TryAdd keeps any
            // issue already stored under that key.
            var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
            issues.TryAdd(key, issue);
        }

    }
}
