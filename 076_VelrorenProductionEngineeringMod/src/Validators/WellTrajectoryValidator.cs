/*
 * Checks every well trajectory handed to the group validator and records at most one issue per
 * trajectory, about its measurement list. Issues go into the shared legacyCruft.Issues dictionary,
 * and the method itself returns ValidationIssue.None. ValidateMeasurements is public and does not
 * touch the dictionary.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class WellTrajectoryValidator : GroupValidator<WellTrajectory>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items,
            ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                using (Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    // The input sequence is evaluated inside the timing and priming scopes before
                    // the loop runs.
                    items = items.ToList();
                    foreach (var item in items) Validate(item.TargetObject as WellTrajectory, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            // Callers find the results in legacyCruft.Issues, not in this return value.
            return ValidationIssue.None;
        }

        private static void Validate(WellTrajectory wt, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var measurementsIssue = ValidateMeasurements(wt, path, rootItem);
            if (measurementsIssue == null) return;
            var measurementIssueKey = new ValidationIssueKey(measurementsIssue.RootItem, measurementsIssue.PropertyOwner, measurementsIssue.Property);
            // TryAdd keeps an issue already stored under the same root, owner and property key, so
            // an existing entry is not replaced.
            issues.TryAdd(measurementIssueKey, measurementsIssue);
        }

        public static ValidationIssue ValidateMeasurements(WellTrajectory wt, string path, ModelItem rootItem)
        {
            ValidationIssue measurementsIssue = null;
            // Surveys of type VerticalDeviation are never checked.
            if (wt.SurveyType != DeviationSurveyType.VerticalDeviation)
            {
                // A missing list or one with more than 200 points is flagged; exactly 200 points
                // pass.
                if (wt.Measurements == null || wt.Measurements.Count > 200)
                {
                    var fullPath = string.Format("{0}/{1}", path, CoreResourceStrings.Validation_WellTrajectory_Measurements);
                    measurementsIssue = new ValidationIssue(fullPath, rootItem,
                        "Measurements", wt, null, ValidationMessageType.Others,
                        CoreResourceStrings.Validation_WellTrajectory_MeasurementsLimitExceeded);
                }
            }
            return measurementsIssue;
        }
    }
}
