/*
 * Validates completion test points against property rules and against a pressure check. The group
 * entry point runs the static Validate for each item inside a duration logger and a facade priming
 * scope. Issues are written into the dictionary held by legacyCruft, which all items share, so
 * nothing is returned. Each point gets one flow rate rule check: liquid for non-gas completions,
 * gas for gas completions. It then gets the bottom-hole flowing pressure rule, a check that
 * flowing pressure is below reservoir pressure, and, for isochronal tests only, the static
 * reservoir pressure rule.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class CompletionTestPointValidator : GroupValidator<CompletionTestPoint>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger())
            {
                using (Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    // Materialises the incoming sequence into a list before it is iterated inside
                    // the priming scope.
                    items = items.ToList();
                    foreach (var item in items)
                    {
                        // The as-cast yields null when the target object is not a
                        // CompletionTestPoint.
                        var completionTestPoint = item.TargetObject as CompletionTestPoint;

                        // Issues and rules come from legacyCruft, so every item reads the same
                        // rules and adds to the same issue dictionary.
                        Validate(completionTestPoint, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }

                // Results travel through legacyCruft.Issues, so the return value carries no
                // issues.
                return ValidationIssue.None;
            }
        }

        public static void Validate(CompletionTestPoint completionTestPoint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string pathToTargetObject, ModelItem rootItem)
        {
            // A point with no fluid link is skipped without any issue being added.
            var fluidLink = completionTestPoint.FluidLink;
            if (fluidLink == null)
            {
                return;
            }

            // Reference comparison: a point that is itself the root being validated is skipped.
            if (rootItem == completionTestPoint)
            {
                return;
            }

            // The base path joins the target path (or the anonymous-object label when it is null)
            // with the reservoir and test-data-grid labels; every property path below extends it.
            var basePath = GetPath(new List<string>() { pathToTargetObject ?? CoreResourceStrings.Validation_AnonymousObject, CoreResourceStrings.Validation_Fluidlink_Reservoir, CoreResourceStrings.Validation_Fluidlink_TestDataGrid });

            if (!fluidLink.CompModel.IsGasCompletion)
            {
                ValidateAndAddClientSideValidationIssue(completionTestPoint, issues, rules, rootItem, "TestLiquidFlowRate", GetPath(basePath, CoreResourceStrings.Validation_CompletionModel_TestData_LiquidFlowRate));
            }
            else
            {
                ValidateAndAddClientSideValidationIssue(completionTestPoint, issues, rules, rootItem, "TestGasFlowRate", GetPath(basePath, CoreResourceStrings.Validation_CompletionModel_TestData_GasFlowRate));
            }

            ValidateAndAddClientSideValidationIssue(completionTestPoint, issues, rules, rootItem, "TestWellFlowingBHP", GetPath(basePath, CoreResourceStrings.Validation_CompletionModel_TestData_BottomHoleFlowingPressure));

            // This comparison is not looked up in rules, so it runs whether or not any rule exists
            // for these properties.
            var issuePwfVersusPws = ValidatePwfVersusPws(completionTestPoint, rootItem, basePath);
            if (issuePwfVersusPws != null)
            {
                issuePwfVersusPws.AddNewIssue(issues);
            }

            // Non-isochronal tests, transient included, stop here without the static reservoir
            // pressure check.
            if (fluidLink.CompletionTestType != CompletionTestType.Isochronal)
            {
                return;
            }

            ValidateAndAddClientSideValidationIssue(completionTestPoint, issues, rules, rootItem, "TestStaticReservoirPressures", GetPath(basePath, CoreResourceStrings.Validation_CompletionModel_TestData_StaticReservoirPressures));
        }

        /// <summary>
        /// Returns an error-level issue when flowing BHP is greater than or equal to the effective
        /// reservoir pressure, otherwise null; NaN on either side also gives null. With a reservoir
        /// pressure of 2500, a BHP of 3000 or 2500 gives an issue, and 2000 gives null.
        /// </summary>
        public static ValidationIssue ValidatePwfVersusPws(CompletionTestPoint completionTestPoint, ModelItem rootItem, string path)
        {
            var formationPressure = completionTestPoint.FluidLink.CompModel.GetFormationPressure();
            var reservoirPressure = completionTestPoint.GetEffectiveReservoirPressure(completionTestPoint.FluidLink, formationPressure);
            if (DataHelper.IsNaN(completionTestPoint.BottomHoleFlowingPressure)||
                DataHelper.IsNaN(reservoirPressure))
            { return null; }
            if (completionTestPoint.BottomHoleFlowingPressure >= reservoirPressure)
            {
                var reservoirPressureType = CoreStrings.ReservoirPressureStatic_Abbreviation;
                // For transient tests the message names the reservoir pressure label instead of
                // the static abbreviation.
                if (completionTestPoint.FluidLink.CompletionTestType == CompletionTestType.Transient)
                {
                    reservoirPressureType = CoreStrings.ReservoirPressure_Label;
                }
                var tooltipMessage = CoreResourceStrings.Validation_CompletionModel_TestData_BottomHoleFlowingPressure + " must be less than " + reservoirPressureType;
                // Extends the caller's base path with the WellFlowingBHP label, not with the
                // bottom-hole-pressure rule path.
                var pwfPath = GetPath(new List<string>() { path, CoreStrings.WellFlowingBHP });

                ValidationIssue validationIssue = new ValidationIssue(pwfPath, rootItem, "TestWellFlowingBHP", completionTestPoint, null, ValidationMessageType.Others, tooltipMessage);
                validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                return validationIssue;
            }

            return null;
        }

        /// <summary>
        /// Properties with no entry in rules produce nothing. TryAdd keeps the first issue for a
        /// given root, point and property, and a later one for the same key is dropped.
        /// </summary>
        private static void ValidateAndAddClientSideValidationIssue(CompletionTestPoint completionTestPoint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, string property, string path)
        {
            ValidationRule rule;
            if (completionTestPoint.HasValidationRule(property, rules, out rule))
            {
                var validationIssue = completionTestPoint.ValidatePropertyWithRule(property, rule, path, rootItem);
                if (validationIssue != null)
                {
                    var key = new ValidationIssueKey(rootItem, completionTestPoint, property);
                    issues.TryAdd(key, validationIssue);
                }
            }
        }
    }
}
