/*
 * Validates spot reports in three steps. First it checks, unless the root is a WellHead, that the
 * report's name is unique among the simulation-valid spot reports in the same data source. A
 * report that is its own root without a network is skipped entirely. Only for custom reports does
 * it then check the custom report name, require non-blank keywords when keywords are present, and
 * run the standard property-list check on those two properties. All issues go into the shared
 * concurrent dictionary, where TryAdd keeps the first issue stored under a key.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <summary>
    /// Validator for spot repot.
    /// </summary>
    public class SpotReportValidator : GroupValidator<SpotReport>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger())
            {
                // ToList forces the incoming sequence to be enumerated while the duration logger
                // is active.
                items = items.ToList();

                foreach (var item in items)
                {
                    var spotReport = item.TargetObject as SpotReport;
                    Validate(spotReport, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            return ValidationIssue.None;
        }

        private static void Validate(SpotReport spotReport, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            if (rootItem == spotReport && spotReport.Network == null)
            {
                return;
            }

            if (!(rootItem is WellHead))
            {
                var queryCriteria = new SpotReportAccessor.QueryCriteria();

                // GWP-62929
                // In case the policy editor modifies spot reports on already existant virtual branches, there will be 2 domain objects having the same scheme name
                // In this scenario, the name uniqueness check validation fails due to duplication.
                // Therefore, the domain object under analysis, if different from the original, should be removed before doing the check for uniqueness.
                var names = FacadeAccessor.Query<SpotReport>(spotReport.DataSource, queryCriteria).Where(s => s.IsValidForSimulation).Except(new[] { spotReport }).Select(s => s.Name);
                // Contains uses default string equality, so names that differ only in letter case
                // are not duplicates. For example, "Report1" and "report1" can both exist.
                var isDuplicate = names.Contains(spotReport.Name);

                if (isDuplicate)
                {
                    var validationIssue = new ValidationIssue(path, spotReport, VOj._1mLwxGColR, rootItem, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NameNotUnique);
                    var validationIssueKey = new ValidationIssueKey(rootItem, spotReport, VOj._1mLwxGColR);

                    // If an issue with the same root, owner and property key already exists, it is
                    // kept and this one is dropped.
                    issues.TryAdd(validationIssueKey, validationIssue);
                }
            }

            // A non-custom report has no further checks once the uniqueness check has run.
            if (!spotReport.Custom)
            {
                return;
            }
            
            var sb = new System.Text.StringBuilder();
            sb.Append(path);
            sb.Append(CoreResourceStrings.Validation_PathSeparator);

            // The path ending in a separator is used only for the invalid-name issue. The keyword
            // issue below uses the plain path.
            var subPath = sb.ToString();

            if (NameValidator.IsNameInvalid(spotReport.CustomReportName))
            {
                ValidationExtensions.AddInvalidNameValidationIssue(spotReport, issues, rules, rootItem, subPath, false, CustomReport.Ksg4KV1HHK);
            }

            // A null keyword value is not flagged here. An empty or all-whitespace value is
            // flagged.
            if (spotReport.CustomKeywords != null && IsEmptyOrWhiteSpace(spotReport.CustomKeywords))
            {
                var validationIssue = new ValidationIssue(path, spotReport, VOj.tspinUdGLS, rootItem, null, ValidationMessageType.Others, CoreResourceStrings.Validation_MustBeSpecified);
                var validationIssueKey = new ValidationIssueKey(rootItem, spotReport, VOj.tspinUdGLS);

                issues.TryAdd(validationIssueKey, validationIssue);
            }

            var propertyNames = new List<string>
            {
                CustomReport.Ksg4KV1HHK,
                VOj.tspinUdGLS,
            };

            ValidationExtensions.ValidatePropertyList(spotReport, issues, rules, path, rootItem, propertyNames);
        }

        public static bool IsEmptyOrWhiteSpace(string value)
        {
            // All returns true for an empty sequence, so "" counts as blank as well as "  ". A
            // null value would throw, which is why the caller checks for null first.
            return value.All(char.IsWhiteSpace);
        }
    }
}
