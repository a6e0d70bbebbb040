/*
 * Validates batches of Flowline objects, each of which is treated as a flowline or as a riser, and
 * records every problem it finds in a shared issue dictionary. The public Validate casts the
 * batch, runs all the Prime calls once for the whole batch inside a disposable scope, and then
 * validates each item on its own. For each item, the private Validate picks one of four paths from
 * ShowAsRiser and DetailedModel. Each path runs its own direct checks and also collects property
 * names. A generic rule pass then checks those names against the shared rules dictionary. Issues
 * go into a ConcurrentDictionary through TryAdd or AddNewIssue, so results arrive as side effects
 * and not through the return value.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Group validator for Flowline targets. All the logic is static and the class keeps no fields,
    /// so every call depends only on its arguments.
    /// </summary>
    public class FlowlineValidator : GroupValidator<Flowline>
    {
        /// <summary>
        /// Overrides the base class's batch size limit with a fixed value of 250.
        /// </summary>
        public override int MaximumBatchSize
        {
            get { return 250; }
        }

        /// <summary>
        /// Entry point for a batch. Issues are written into legacyCruft.Issues, and the method
        /// always returns ValidationIssue.None, so callers must read the dictionary rather than the
        /// return value.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // Enumerable.Cast throws InvalidCastException if any target is not a Flowline. ToList
            // runs the projection once, so every Prime call below receives the same materialized
            // list.
            IEnumerable<Flowline> selectRange = (from x in items select x.TargetObject).Cast<Flowline>().ToList();

            // The using block disposes the scope returned by PrimeProperties when the loop ends,
            // including when a validation throws. Every per-item check therefore runs while that
            // scope is open.
            using (FacadeAccessor.PrimeProperties(selectRange))
            {
                // The Prime calls run over the whole batch before any item is validated. Moving
                // per-item validation above them would change the state the checks run against.
                FlowlineAccessor.PrimeDeviationSurveys(selectRange);
                FlowlineAccessor.PrimeSimpleGeographicSurveys(selectRange);
                FlowlineAccessor.PrimeGeoSurveys(selectRange);
                FlowlineAccessor.PrimeOverrideTransferOptions(selectRange);
                // PrimeSection returns the pipe sections of the batch. These are passed straight
                // on to PrimeHeatTransfer, so the section call must come first.
                var pipes = FlowlineAccessor.PrimeSection(selectRange);
                PipeBaseAccessor.PrimeHeatTransfer(pipes);

                // This enumerates items a second time. The cast list above is used only for
                // priming, while each ValidationItem still supplies its own path and root object.
                foreach (var item in items)
                {
                    var flowline = (Flowline)item.TargetObject;
                    // The root object is cast to ModelItem, which throws if the root is some other
                    // type. The shared issues and rules collections from legacyCruft are handed to
                    // every item.
                    Validate(flowline, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            return ValidationIssue.None;
        }

        /// <summary>
        /// Validates the flowline or riser.
        /// </summary>
        /// <param name="flowline"></param>
        /// <param name="issues"></param>
        /// <param name="rules"></param>
        /// <param name="path"></param>
        /// <param name="rootItem"></param>
        private static void Validate(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // This builder is used only for the generic rule pass at the end of the method. The
            // branch helpers build their own paths.
            var sbPropPath = new StringBuilder();
            // When the item has no path, an anonymous-object label stands in for it, so every
            // issue path built below starts with a non-null prefix.
            var tempPath = path ?? CoreResourceStrings.Validation_AnonymousObject;

            // The branch helpers fill these two lists with property names. Their rules are checked
            // only after the branch returns, against the flowline and against Section.HeatTransfer
            // respectively.
            var rulesToValidateFromFlowline = new List<string>();
            var rulesToValidateFromHeatTransfer = new List<string>();

            // This is a four-way dispatch. For example, a riser with DetailedModel false goes to
            // VerifyRiserSimpleValidation, and a plain flowline with DetailedModel true goes to
            // VerifyFlowlineDetailedModelValidation. Exactly one helper runs for each flowline.
            if (flowline.ShowAsRiser)
            {
                if (!flowline.DetailedModel)
                {
                    VerifyRiserSimpleValidation(flowline, issues, rules, rootItem, rulesToValidateFromFlowline, tempPath);
                }
                else
                {
                    VerifyRiserDetailedModelValidation(flowline, issues, rules, rootItem, rulesToValidateFromFlowline, rulesToValidateFromHeatTransfer, tempPath);
                }
            }
            else
            {
                if (!flowline.DetailedModel)
                {
                    VerifyFlowlineSimpleValidation(flowline, issues, rules, rulesToValidateFromFlowline, tempPath);
                }
                else
                {
                    VerifyFlowlineDetailedModelValidation(flowline, issues, rules, rootItem, rulesToValidateFromFlowline, rulesToValidateFromHeatTransfer, tempPath);
                }
            }

            // Now check rules established by attributes.
            sbPropPath.Clear();
            // The prefix is path plus separator, built once and shared by both loops below. Each
            // issue path then ends with the rule's display name or the property name.
            sbPropPath.Append(tempPath);
            sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
            var localPath = sbPropPath.ToString();
            ValidationRule rule;

            foreach (var propertyName in rulesToValidateFromFlowline)
            {
                // A name with no matching rule in the rules dictionary is skipped silently. A name
                // added twice by a branch is validated twice, but TryAdd keeps only the first
                // issue for the same key.
                if (flowline.HasValidationRule(propertyName, rules, out rule))
                {
                    // When the rule has a display name it is used in the path. Otherwise the raw
                    // property name is used, so an empty DisplayPropertyName falls back rather
                    // than leaving a trailing separator.
                    var fullPath = localPath + (string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName);
                    var issue = flowline.ValidatePropertyWithRule(propertyName, rule, fullPath, rootItem);
                    if (issue != null)
                    {
                        // The key is made of the root item, the flowline and the property name. If
                        // an issue is already stored under that key, TryAdd returns false and the
                        // new issue is dropped.
                        var key = new ValidationIssueKey(rootItem, flowline, propertyName);
                        issues.TryAdd(key, issue);
                    }
                }
            }

            // Only the detailed-model branches add names to this list. Both of them read
            // Section.HeatTransfer before adding, so whenever this loop has entries the section
            // and its heat transfer model have already been dereferenced.
            foreach (var propertyName in rulesToValidateFromHeatTransfer)
            {
                // The rule is looked up on the heat transfer object, so names such as the
                // geothermal gradient are resolved against that object even though their constant
                // belongs to Flowline_.
                if (flowline.Section.HeatTransfer.HasValidationRule(propertyName, rules, out rule))
                {
                    var fullPath = localPath + (string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName);
                    var issue = flowline.Section.HeatTransfer.ValidatePropertyWithRule(propertyName, rule, fullPath, rootItem);
                    if (issue != null)
                    {
                        // The key uses the heat transfer object and not the flowline, so the same
                        // property name on the flowline and on its heat transfer produces two
                        // separate keys.
                        var key = new ValidationIssueKey(rootItem, flowline.Section.HeatTransfer, propertyName);
                        issues.TryAdd(key, issue);
                    }
                }
            }

            // This runs for all four branches. The method itself returns without doing anything
            // unless the model is detailed and the heat transfer U value is calculated.
            ValidateColumnCoatingDetails(flowline, issues, rules, tempPath);
        }

        /// <summary>
        /// Validate simple model flowline
        /// </summary>
        /// <param name="flowline"></param>
        /// <param name="issues"></param>
        /// <param name="rules"></param>
        /// <param name="rulesToValidateFromFlowline"></param>
        /// <param name="tempPath"></param>
        private static void VerifyFlowlineSimpleValidation(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, List<string> rulesToValidateFromFlowline, string tempPath)
        {
            // The measured depth rule is deferred to the generic pass in Validate. The measured
            // length and TVDSS checks run immediately below.
            rulesToValidateFromFlowline.Add(Flowline_.SectionMeasuredDepthPropertyName);
            // VerifyMeasuredLength writes its issues directly. It does not use or change the
            // deferred name list.
            VerifyMeasuredLength(flowline, issues, rules, tempPath);

            // A subsea flowline always defers the seawater temperature rule. It defers the
            // environmental temperature rule only when global settings are used. A non-subsea
            // flowline defers the air temperature rule instead.
            if (flowline.IsSubseaFlowline)
            {
                if (flowline.UseGlobalSettings)
                {
                    rulesToValidateFromFlowline.Add(Flowline_.GeothermalEnvironmentalTemperaturePropertyName);
                }
                rulesToValidateFromFlowline.Add(Flowline_.GeothermalSeawaterTemperaturePropertyName);
                // These apply to flow lines only, despite being in the section head transfer model.
                if (flowline.Section.HeatTransfer.UTypeWater == PipeSurrounding.UserSupplied)
                {
                    // The water-side U coefficient is checked only when it is user supplied. A
                    // calculated or other surrounding type skips this check.
                    ValidateColumnUCoefficient(flowline, issues, rules, tempPath, Flowline_.FlowlineHeatTransferSeawaterOverallCoefficientUserSuppliedWaterPath);
                }
            }
            else
            {
                rulesToValidateFromFlowline.Add(Flowline_.GeothermalAirTemperaturePropertyName);

                // These apply to flow lines only, despite being in the section head transfer model.
                if (flowline.Section.HeatTransfer.UTypeAir == PipeSurrounding.UserSupplied)
                {
                    // This mirrors the subsea case for the air side. A non-subsea flowline checks
                    // only the air U coefficient, never the water one.
                    ValidateColumnUCoefficient(flowline, issues, rules, tempPath, Flowline_.FlowlineHeatTransferAirOverallCoefficientUserSuppliedAirPath);
                }
            }
        }

        /// <summary>
        /// Validate detailed model flowline
        /// </summary>
        /// <param name="flowline"></param>
        /// <param name="issues"></param>
        /// <param name="rules"></param>
        /// <param name="rootItem"></param>
        /// <param name="rulesToValidateFromFlowline"></param>
        /// <param name="rulesToValidateFromHeatTransfer"></param>
        /// <param name="tempPath"></param>
        private static void VerifyFlowlineDetailedModelValidation(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, List<string> rulesToValidateFromFlowline, List<string> rulesToValidateFromHeatTransfer, string tempPath)
        {
            // Column checks on the deviation survey rows run before the relation check for the
            // same table. Both write into the same issues dictionary.
            ValidateColumnDeviationSurvey(flowline, issues, rules, tempPath);
            // The returned list is ignored here. The relation check reports through AddNewIssue on
            // the shared dictionary, and the rootItem argument becomes the issue's root.
            ValidateRelationForDeviationSurvey(flowline, issues, tempPath, rootItem);

            // The environmental temperature rule applies only to subsea flowlines that use global
            // settings and not depth. Any other combination leaves it out.
            if (flowline.IsSubseaFlowline && flowline.UseGlobalSettings && !flowline.UseDepth)
            {
                rulesToValidateFromFlowline.Add(Flowline_.GeothermalEnvironmentalTemperaturePropertyName);
            }

            // With a calculated U, the pipe-inside, water-side and air-side coefficients and the
            // geothermal gradient are all deferred to the heat transfer pass. A non-calculated U
            // adds none of them here.
            if (flowline.Section.HeatTransfer.IsUCalculated)
            {
                rulesToValidateFromHeatTransfer.Add(PipeHeatTransfer_.PipeConductionModelpipeInsideHeatTransferCoefficientPropertyName);
                rulesToValidateFromHeatTransfer.Add(PipeHeatTransfer_.AmbientConductionModelWaterSideHeatTransferCoefficientPropertyName);
                rulesToValidateFromHeatTransfer.Add(PipeHeatTransfer_.AmbientConductionModelAirSideHeatTransferCoefficientPropertyName);
                rulesToValidateFromHeatTransfer.Add(Flowline_.GeothermalGradientPropertyName);
            }

            // The geothermal survey column and relation checks run after the deviation survey
            // checks. The relation check reads the sorted deviation survey again for its row
            // count.
            ValidateColumnGeothermalSurvey(flowline, issues, rules, tempPath);
            ValidateRelationForGeothermalSurvey(flowline, issues, tempPath, rootItem);
        }

        /// <summary>
        /// Validate simple model riser
        /// </summary>
        /// <param name="flowline"></param>
        /// <param name="issues"></param>
        /// <param name="rules"></param>
        /// <param name="rootItem"></param>
        /// <param name="rulesToValidateFromFlowline"></param>
        /// <param name="tempPath"></param>
        private static void VerifyRiserSimpleValidation(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, List<string> rulesToValidateFromFlowline, string tempPath)
        {
            // A simple riser checks measured or horizontal distance, TVDSS and section measured
            // depth directly, followed by its platform and seabed geometry checks.
            VerifyMeasuredLengthAndTVDSS(flowline, issues, rules, tempPath);

            // Both conditions below can be true at once. For example, a riser with a platform
            // height of 20 and a seabed depth of 300 defers both the air and the seawater
            // temperature rules and makes two VerifyWaterDepth calls.
            if (flowline.PlatformHeight > 0)
            {
                rulesToValidateFromFlowline.Add(Flowline_.GeothermalAirTemperaturePropertyName);
                // VerifyWaterDepth validates the named property immediately with a copy of its
                // rule set to non-required. The other temperature name goes to the deferred list.
                VerifyWaterDepth(flowline, issues, rules, rootItem, Flowline_.GeothermalSeawaterTemperaturePropertyName, tempPath);
            }

            if (flowline.SeabedDepth > 0)
            {
                rulesToValidateFromFlowline.Add(Flowline_.GeothermalSeawaterTemperaturePropertyName);
                VerifyWaterDepth(flowline, issues, rules, rootItem, Flowline_.GeothermalAirTemperaturePropertyName, tempPath);
            }

            // Unlike a simple flowline, a simple riser checks the air and water user-supplied U
            // coefficients independently, so a riser can get issues for both sides.
            if (flowline.Section.HeatTransfer.UTypeAir == PipeSurrounding.UserSupplied)
            {
                ValidateColumnUCoefficient(flowline, issues, rules, tempPath, Flowline_.FlowlineHeatTransferAirOverallCoefficientUserSuppliedAirPath);
            }

            if (flowline.Section.HeatTransfer.UTypeWater == PipeSurrounding.UserSupplied)
            {
                ValidateColumnUCoefficient(flowline, issues, rules, tempPath, Flowline_.FlowlineHeatTransferSeawaterOverallCoefficientUserSuppliedWaterPath);
            }
        }

        /// <summary>
        /// Validate detailed model riser
        /// </summary>
        /// <param name="flowline"></param>
        /// <param name="issues"></param>
        /// <param name="rules"></param>
        /// <param name="rootItem"></param>
        /// <param name="rulesToValidateFromFlowline"></param>
        /// <param name="rulesToValidateFromHeatTransfer"></param>
        /// <param name="tempPath"></param>
        private static void VerifyRiserDetailedModelValidation(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, List<string> rulesToValidateFromFlowline, List<string> rulesToValidateFromHeatTransfer, string tempPath)
        {
            // Section measured depth is deferred here, and the deviation survey column and
            // relation checks run before any heat transfer decisions.
            rulesToValidateFromFlowline.Add(Flowline_.SectionMeasuredDepthPropertyName);
            ValidateColumnDeviationSurvey(flowline, issues, rules, tempPath);
            ValidateRelationForDeviationSurvey(flowline, issues, tempPath, rootItem);

            // In a detailed riser, the pipe-inside coefficient and the geothermal gradient are
            // deferred when U is calculated. The user-supplied U coefficients are checked only
            // when U is not calculated, which is different from the simple riser path.
            if (flowline.Section.HeatTransfer.IsUCalculated)
            {
                rulesToValidateFromHeatTransfer.Add(PipeHeatTransfer_.PipeConductionModelpipeInsideHeatTransferCoefficientPropertyName);
                rulesToValidateFromHeatTransfer.Add(Flowline_.GeothermalGradientPropertyName);
            }
            else
            {
                if (flowline.Section.HeatTransfer.UTypeAir == PipeSurrounding.UserSupplied)
                {
                    ValidateColumnUCoefficient(flowline, issues, rules, tempPath, Flowline_.FlowlineHeatTransferAirOverallCoefficientUserSuppliedAirPath);
                }

                if (flowline.Section.HeatTransfer.UTypeWater == PipeSurrounding.UserSupplied)
                {
                    ValidateColumnUCoefficient(flowline, issues, rules, tempPath, Flowline_.FlowlineHeatTransferSeawaterOverallCoefficientUserSuppliedWaterPath);
                }
            }

            // The air temperature rule is deferred only when the platform height is positive.
            // Here, unlike the simple riser path, no seawater counterpart is added from the seabed
            // depth.
            if (flowline.PlatformHeight > 0)
            {
                rulesToValidateFromFlowline.Add(Flowline_.GeothermalAirTemperaturePropertyName);
            }

            // Geothermal checks run last. For a riser, ValidateColumnGeothermalSurvey takes its
            // riser branch and builds the column rules from the first row's rules.
            ValidateColumnGeothermalSurvey(flowline, issues, rules, tempPath);
            ValidateRelationForGeothermalSurvey(flowline, issues, tempPath, rootItem);
        }

        /// <summary>
        /// Verifies the measured length.
        /// </summary>
        /// <param name="flowline">The flowline.</param>
        /// <param name="issues">The issues.</param>
        /// <param name="rules">The rules.</param>
        /// <param name="path">The path.</param>
        private static void VerifyMeasuredLength(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules,
                                                 string path)
        {
            // Builds the prefix as path plus separator. Each per-property issue path then appends
            // either the rule's display name or the property name.
            var sbPropPath = new StringBuilder();
            sbPropPath.Clear();
            sbPropPath.Append(path);
            sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
            var localPath = sbPropPath.ToString();
            // This flag records whether any per-property rule failed. When one did, the geometric
            // check below is skipped, so it never runs on values that already failed their own
            // rule.
            var innerIssueFound = false;

            // EnterSurveyLength chooses which distance property is checked, measured distance when
            // true and horizontal distance when false. TVDSS is always checked as the second name.
            var innerRulesToValidateFromFlowline = new List<string>
            {flowline.EnterSurveyLength ? Flowline_.ProfileDataProfileMeasuredDistancePropertyName : Flowline_.ProfileDataProfileHorizontalDistancePropertyName, Flowline_.ProfileDataProfileTVDSSPropertyName};

            foreach (var propertyName in innerRulesToValidateFromFlowline)
            {
                ValidationRule innerRule;

                if (flowline.HasValidationRule(propertyName, rules, out innerRule))
                {
                    var fullPath = localPath + (string.IsNullOrEmpty(innerRule.DisplayPropertyName) ? propertyName : innerRule.DisplayPropertyName);
                    // The flowline itself is passed as the root item here, not the rootItem used
                    // by the generic pass.
                    var innerIssue = flowline.ValidatePropertyWithRule(propertyName, innerRule, fullPath, flowline);

                    if (innerIssue != null)
                    {
                        // The key pairs the flowline with Section.HeatTransfer and the flowline
                        // property name, so it differs from the keys built in the generic pass for
                        // the same property.
                        var key = new ValidationIssueKey(flowline, flowline.Section.HeatTransfer, propertyName);
                        issues.TryAdd(key, innerIssue);
                        innerIssueFound = true;
                    }
                }
            }

            if (!innerIssueFound)
            {
                // This runs only when survey length is entered. For example, a measured distance
                // of 100 and an elevation difference of -120 compare 100 against 120, so an issue
                // is stored under the TVDSS property.
                if (flowline.EnterSurveyLength && DataHelper.AlmostLessThan(flowline.MeasuredDistance, Math.Abs(flowline.ElevationDifference), 8))
                {
                    var issue = new ValidationIssue(path, flowline, Flowline_.ProfileDataProfileTVDSSPropertyName, flowline, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Flowline_Triangle);

                    // Both the root and the object in this key are the flowline, and TryAdd drops
                    // the triangle issue if an issue is already stored under the same key.
                    var key = new ValidationIssueKey(flowline, flowline, Flowline_.ProfileDataProfileTVDSSPropertyName);
                    issues.TryAdd(key, issue);
                }
            }
        }

        /// <summary>
        /// Verifies the measured length, the platform height and the seabed depth.
        /// </summary>
        /// <param name="flowline">The flowline.</param>
        /// <param name="issues">The issues.</param>
        /// <param name="rules">The rules.</param>
        /// <param name="path">The path.</param>
        private static void VerifyMeasuredLengthAndTVDSS(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules,
                                                         string path)
        {
            // Builds the same path-plus-separator prefix as VerifyMeasuredLength, but for a riser.
            var sbPropPath = new StringBuilder();
            sbPropPath.Clear();
            sbPropPath.Append(path);
            sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
            var localPath = sbPropPath.ToString();
            var innerIssueFound = false;

            // The list holds three names. The distance property still follows EnterSurveyLength,
            // and section measured depth is checked here directly instead of being deferred.
            var innerRulesToValidateFromFlowline = new List<string>
            {
                flowline.EnterSurveyLength ? Flowline_.ProfileDataProfileMeasuredDistancePropertyName : Flowline_.ProfileDataProfileHorizontalDistancePropertyName,
                Flowline_.ProfileDataProfileTVDSSPropertyName,
                Flowline_.SectionMeasuredDepthPropertyName
            };

            foreach (var propertyName in innerRulesToValidateFromFlowline)
            {
                ValidationRule innerRule;

                if (flowline.HasValidationRule(propertyName, rules, out innerRule))
                {
                    var fullPath = localPath + (string.IsNullOrEmpty(innerRule.DisplayPropertyName) ? propertyName : innerRule.DisplayPropertyName);
                    var innerIssue = flowline.ValidatePropertyWithRule(propertyName, innerRule, fullPath, flowline);

                    if (innerIssue != null)
                    {
                        var key = new ValidationIssueKey(flowline, flowline.Section.HeatTransfer, propertyName);
                        issues.TryAdd(key, innerIssue);
                        innerIssueFound = true;
                    }
                }
            }

            // The two geometry checks below run only when none of the three per-property rules
            // produced an issue. They are independent of each other, so both can be reported.
            if (!innerIssueFound)
            {
                // The sum of seabed depth and platform height must be positive. For example,
                // values of 0 and 0 give a sum of 0, and an issue is stored under TVDSS.
                if (DataHelper.AlmostLessThanOrEqualTo((flowline.SeabedDepth + flowline.PlatformHeight), 0, 5))
                {
                    var issue = new ValidationIssue(path, flowline, Flowline_.ProfileDataProfileTVDSSPropertyName, flowline, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Riser_PlatformAndSeabed);
                    var key = new ValidationIssueKey(flowline, flowline, Flowline_.ProfileDataProfileTVDSSPropertyName);
                    issues.TryAdd(key, issue);
                }

                // With survey length entered, the measured distance must reach the full vertical
                // span. For example, a seabed depth of 300 and a platform height of 20 give 320,
                // so a measured distance of 310 is reported.
                if (flowline.EnterSurveyLength && DataHelper.AlmostLessThan(flowline.MeasuredDistance, flowline.SeabedDepth + flowline.PlatformHeight, 8))
                {
                    var issue = new ValidationIssue(path, flowline, Riser_.ProfileDataPropertyName, flowline, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Riser_Triangle);
                    // The key uses the riser profile-data property, so this issue does not collide
                    // with the platform-and-seabed issue keyed on TVDSS.
                    var key = new ValidationIssueKey(flowline, flowline, Riser_.ProfileDataPropertyName);
                    issues.TryAdd(key, issue);
                }
            }
        }

        /// <summary>
        /// Validate this relation deviation survey.
        /// </summary>
        /// <returns>List of validation issue</returns>
        public static List<ValidationIssue> ValidateRelationForDeviationSurvey(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null, string path = null,
                                                                               ModelItem rootItem = null)
        {
            // The method collects its issues in this list as well as passing each one to
            // AddNewIssue. The callers in this class discard the list.
            var result = new List<ValidationIssue>();

            // The sorted survey is read only for the null check and the row-count check. The
            // mode-specific checks below read the rows through a separate call.
            var deviationSurveys = flowline.GetSortedDeviationSurvey();

            // A null survey produces one issue on the profile data property and stops, so neither
            // the count check nor the monotonicity checks run.
            if (deviationSurveys == null)
            {
                var vi = new ValidationIssue(path, rootItem, Flowline_.ProfileDataPropertyName, flowline, null, ValidationMessageType.Others, CoreResourceStrings.Validation_DeviationSurvey_Null);

                vi.AddNewIssue(issues);
                result.Add(vi);
                return result;
            }

            // Flowlines, and risers whose platform height is NaN or almost zero, need at least two
            // survey rows. A riser with a real platform height skips this count check and goes
            // straight to the mode checks.
            if (!flowline.ShowAsRiser || (flowline.ShowAsRiser && flowline.PlatformHeight.IsNaNOrAlmostZero()))
            {
                if (deviationSurveys.Count <= 1)
                {
                    var resource = CoreResourceStrings.Validation_Flowline_DeviationSurvey_DeviationSurveyTableAtLeastTwoRows;
                    // The issue path is the caller's path followed directly by the profile data
                    // property name. No separator is inserted between them, unlike the paths built
                    // by StringBuilder elsewhere.
                    var localPath = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_ProfileData;
                    var vi = new ValidationIssue(localPath, rootItem, Flowline_.DeviationSurveyPropertyName, flowline, null, ValidationMessageType.Others, resource);

                    vi.AddNewIssue(issues);
                    result.Add(vi);
                    return result;
                }
            }

            // Verify validation cases when DeviationSurveyCalc is in MD (Measured depth - Inclination) mode.
            if (flowline.DeviationSurveyCalc == DistanceType.measuredDistance)
            {
                VerifyValidationCasesForMDMode(flowline, issues, path, rootItem, result);
            }
            else
            {
                // Any DeviationSurveyCalc value other than measured distance, not just horizontal
                // distance, is routed to the HD checks.
                VerifyValidationCasesForHDMode(flowline, issues, path, rootItem, result);
            }

            return result;
        }

        /// <summary>
        /// Verify validation cases for HD mode.
        /// </summary>
        /// <param name="flowline"></param>
        /// <param name="issues"></param>
        /// <param name="path"></param>
        /// <param name="rootItem"></param>
        /// <param name="result"></param>
        private static void VerifyValidationCasesForHDMode(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem,
                                                           List<ValidationIssue> result)
        {
            // The rows are read again with GetDeviationSurvey(false, false). This is a separate
            // call from the sorted list that ValidateRelationForDeviationSurvey counted.
            var deviationSurveys = flowline.GetDeviationSurvey(false, false);
            var deviationSurveysCount = deviationSurveys.Count;

            // Only detailed models with more than two rows are checked, so a two-row table never
            // produces a monotonicity issue in HD mode.
            if (flowline.DetailedModel && deviationSurveysCount > 2)
            {
                var prev = deviationSurveys[0].HorizontalDistance;
                var cur = deviationSurveys[1].HorizontalDistance;

                //-1 is decreasing, 0 is equal, 1 is increasing.
                //This way when it goes from ? to equal no issue, and when it goes from equal to less in the future no issue
                //only issue raised if increasing to decreasing or the opposite.
                var state = prev < cur ? 1 : prev == cur ? 0 : -1;

                // A state of 0 adopts the direction of the first unequal pair. For example,
                // distances 0, 0, 5, 3 set the state to 1 at i = 2, and then at i = 3 the drop
                // from 5 to 3 reports rows 3 and 4.
                for (int i = 2; i < deviationSurveysCount; i++)
                {
                    prev = deviationSurveys[i - 1].HorizontalDistance;
                    cur = deviationSurveys[i].HorizontalDistance;

                    if (state == 0)
                    {
                        state = prev < cur ? 1 : prev == cur ? 0 : -1;
                    }

                    // Equal neighbours never raise an issue here. For example, 0, 5, 5, 8 passes,
                    // because only a pair that runs against the established direction fails.
                    if ((prev < cur && state == -1) || (prev > cur && state == 1))
                    {
                        // The message arguments i and i + 1 are one-based row numbers for the
                        // zero-based pair at indices i - 1 and i.
                        var resource = string.Format(CoreResourceStrings.Validation_DeviationSurvey_ShouldBeMonotonic, i, i + 1);
                        var localPath = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_DeviationSurvey;
                        var vi = new ValidationIssue(localPath, rootItem, DeviationSurvey_.HorizontalDistancePropertyName, flowline, null, ValidationMessageType.Others, resource);

                        vi.AddNewIssue(issues);
                        result.Add(vi);
                        // Only the first reversal is reported. The break leaves any later
                        // violations in the table unreported.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Verify validation cases for MD mode.
        /// </summary>
        /// <param name="flowline"></param>
        /// <param name="issues"></param>
        /// <param name="path"></param>
        /// <param name="rootItem"></param>
        /// <param name="result"></param>
        private static void VerifyValidationCasesForMDMode(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, List<ValidationIssue> result)
        {
            var deviationSurveys = flowline.GetDeviationSurvey(false, false);
            var deviationSurveysCount = deviationSurveys.Count;

            // MD mode starts checking at two rows, unlike HD mode which needs three. This lets a
            // two-row table with equal measured distances be flagged.
            if (flowline.DetailedModel && deviationSurveysCount > 1)
            {
                var prev = deviationSurveys[0].MeasuredDistance;
                var cur = deviationSurveys[1].MeasuredDistance;

                //-1 is decreasing, 0 is equal, 1 is increasing.
                //This way when it goes from ? to equal no issue, and when it goes from equal to less in the futur no issue
                //only issue raised if increasing to decreasing or the opposite.
                var state = prev < cur ? 1 : prev == cur ? 0 : -1;

                // Equal first values are reported at once as rows 1 and 2, and the method returns.
                // The state can therefore only be 1 or -1 once the loop starts.
                if (state == 0)
                {
                    var resource = string.Format(CoreResourceStrings.Validation_DeviationSurvey_ShouldBeStrictlyMonotonic,
                                                 1, 2);
                    var localPath = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_DeviationSurvey;
                    var vi = new ValidationIssue(localPath, rootItem, DeviationSurvey_.MeasuredDistancePropertyName, flowline, null, ValidationMessageType.Others, resource);

                    vi.AddNewIssue(issues);
                    result.Add(vi);
                    return;
                }

                // The direction is strict in both senses. For example, 30, 20, 10 passes as
                // decreasing, while 0, 10, 10 fails at i = 2 with rows 2 and 3.
                for (int i = 2; i < deviationSurveysCount; i++)
                {
                    prev = deviationSurveys[i - 1].MeasuredDistance;
                    cur = deviationSurveys[i].MeasuredDistance;

                    if ((prev < cur && state == -1) || (prev > cur && state == 1) || prev == cur)
                    {
                        var resource = string.Format(CoreResourceStrings.Validation_DeviationSurvey_ShouldBeStrictlyMonotonic, i, i + 1);
                        var localPath = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_DeviationSurvey;
                        var vi = new ValidationIssue(localPath, rootItem, DeviationSurvey_.MeasuredDistancePropertyName, flowline, null, ValidationMessageType.Others, resource);

                        vi.AddNewIssue(issues);
                        result.Add(vi);

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Validate this relation Geothermal survey.
        /// </summary>
        /// <returns>The validation.</returns>
        public static List<ValidationIssue> ValidateRelationForGeothermalSurvey(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null, string path = null,
                                                                                ModelItem rootItem = null)
        {
            var result = new List<ValidationIssue>();
            // Both lists are read before the null check. The deviation list is used only for its
            // count in the empty-table test below.
            var geoSurveys = flowline.GetGeoSurveys();
            var decSurveys = flowline.GetSortedDeviationSurvey();

            // A null geothermal survey produces one issue and returns before any count or value
            // checks.
            if (geoSurveys == null)
            {
                var rnd = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_GeothermalSurvey;
                var vi = new ValidationIssue(rnd, rootItem, Flowline_.SectionGeothermalSurveyPropertyName, flowline, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Flowline_GeothermalSurvey_Null);

                vi.AddNewIssue(issues);
                result.Add(vi);
                return result;
            }

            var geoSurveysCount = geoSurveys.Count;
            var deviationSurveysCount = decSurveys.Count;

            // An empty geothermal table is reported only when deviation rows exist and global
            // settings are off. With global settings on, the method carries on with zero rows.
            if (geoSurveysCount <= 0 && deviationSurveysCount > 0)
            {
                if (!flowline.UseGlobalSettings)
                {
                    var rnd = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_GeothermalSurvey;
                    var vi = new ValidationIssue(rnd, rootItem, Flowline_.SectionGeothermalSurveyPropertyName, flowline, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Flowline_GeothermalSurvey_DeviationSurveyTableAtLeastOneRow);

                    vi.AddNewIssue(issues);
                    result.Add(vi);
                    return result;
                }
            }

            // All the remaining checks apply only to detailed models. A simple model returns an
            // empty list once the null and empty-table checks have passed.
            if (flowline.DetailedModel)
            {
                // NaN counts as a missing value. The first and last rows must both have a
                // temperature, and they must also have a current velocity when the flowline is a
                // riser with a calculated U.
                if (geoSurveysCount >= 2)
                {
                    // These four checks do not return early, so a table can produce up to four
                    // endpoint issues in a single call.
                    if (double.IsNaN(geoSurveys[0].Temperature))
                    {
                        var rnd = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_GeothermalSurvey;
                        var vi = new ValidationIssue(rnd, rootItem, Flowline_.SectionGeothermalSurveyPropertyName, flowline, null, ValidationMessageType.Others, 
                            string.Format(CoreResourceStrings.Validation_Flowline_GeothermalSurvey_FirstNodeNeedsValue, CoreResourceStrings.Temperature));

                        vi.AddNewIssue(issues);
                        result.Add(vi);
                    }

                    if (flowline.Section.HeatTransfer.IsUCalculated && flowline.ShowAsRiser && double.IsNaN(geoSurveys[0].CurrentVelocity))
                    {
                        var rnd = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_GeothermalSurvey;
                        var vi = new ValidationIssue(rnd, rootItem, Flowline_.SectionGeothermalSurveyPropertyName, flowline, null, ValidationMessageType.Others,
                            string.Format(CoreResourceStrings.Validation_Flowline_GeothermalSurvey_FirstNodeNeedsValue, CoreResourceStrings.CurrentVelocity));

                        vi.AddNewIssue(issues);
                        result.Add(vi);
                    }

                    if (double.IsNaN(geoSurveys[geoSurveysCount - 1].Temperature))
                    {
                        var rnd = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_GeothermalSurvey;
                        var vi = new ValidationIssue(rnd, rootItem, Flowline_.SectionGeothermalSurveyPropertyName, flowline, null, ValidationMessageType.Others,
                            string.Format(CoreResourceStrings.Validation_Flowline_GeothermalSurvey_LastNodeNeedsValue, CoreResourceStrings.Temperature));
                       
                        vi.AddNewIssue(issues);
                        result.Add(vi);
                    }

                    if (flowline.Section.HeatTransfer.IsUCalculated && flowline.ShowAsRiser && double.IsNaN(geoSurveys[geoSurveysCount - 1].CurrentVelocity))
                    {
                        var rnd = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_GeothermalSurvey;
                        var vi = new ValidationIssue(rnd, rootItem, Flowline_.SectionGeothermalSurveyPropertyName, flowline, null, ValidationMessageType.Others,
                            string.Format(CoreResourceStrings.Validation_Flowline_GeothermalSurvey_LastNodeNeedsValue, CoreResourceStrings.CurrentVelocity));
                       
                        vi.AddNewIssue(issues);
                        result.Add(vi);
                    }
                }

                // This holds the same count as geoSurveysCount and is read from the same list.
                var geothermalCount = geoSurveys.Count;

                // The horizontal distance order is checked only when global settings are off. With
                // global settings on, any order is accepted.
                if (!flowline.UseGlobalSettings)
                {
                    if (geothermalCount >= 2)
                    {
                        // Increasing and decreasing are decided with plain comparisons, while
                        // equality uses DataHelper.AlmostEqual. For example, 0 and 10 give state
                        // 1, and 5 and 5 give state 0.
                        var state = geoSurveys[0].HorizontalDistance < geoSurveys[1].HorizontalDistance ? 1 : DataHelper.AlmostEqual(geoSurveys[0].HorizontalDistance, geoSurveys[1].HorizontalDistance) ? 0 : -1;
                        // A first pair with equal distances is accepted only when the temperatures
                        // also match. For example, distances 0 and 0 with temperatures 4 and 6
                        // report rows 1 and 2.
                        if (state == 0 && !IsStrictlyEquals(geoSurveys, 0, 1))
                        {
                            var resource = string.Format(CoreResourceStrings.Validation_GeothermalSurvey_ShouldBeStrictlyMonotonic, 1, 2);
                            var localPath = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_GeothermalSurvey;
                            var vi = new ValidationIssue(localPath, rootItem, FlowlineGeothermalSurvey_.HorizontalDistancePropertyName, flowline, null, ValidationMessageType.Others, resource);

                            vi.AddNewIssue(issues);
                            result.Add(vi);
                        }
                        else
                        {
                            for (int i = 2; i < geothermalCount; i++)
                            {
                                // With state 1, the distances 0, 10, 20, 15 fail at i = 3 and
                                // report rows 3 and 4. An almost-equal pair fails only when its
                                // temperatures differ.
                                if ((geoSurveys[i - 1].HorizontalDistance < geoSurveys[i].HorizontalDistance && state == -1) 
                                    || (geoSurveys[i - 1].HorizontalDistance > geoSurveys[i].HorizontalDistance && state == 1) 
                                    || (DataHelper.AlmostEqual(geoSurveys[i - 1].HorizontalDistance, geoSurveys[i].HorizontalDistance) && !IsStrictlyEquals(geoSurveys, i - 1, i)))
                                {
                                    var resource = string.Format(CoreResourceStrings.Validation_GeothermalSurvey_ShouldBeStrictlyMonotonic, i, i + 1);
                                    var localPath = path + Flowline_.ProfileDataPropertyName + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_GeothermalSurvey;
                                    var vi = new ValidationIssue(localPath, rootItem, FlowlineGeothermalSurvey_.HorizontalDistancePropertyName, flowline, null, ValidationMessageType.Others, resource);

                                    vi.AddNewIssue(issues);
                                    result.Add(vi);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when two geothermal rows match, within DataHelper.AlmostEqual, in both
        /// horizontal distance and temperature. Duplicated rows of this kind are accepted by the
        /// monotonicity checks above.
        /// </summary>
        private static bool IsStrictlyEquals(List<FlowlineGeothermalSurvey> list, int i, int j)
        {
            return DataHelper.AlmostEqual(list[i].HorizontalDistance, list[j].HorizontalDistance)
                && DataHelper.AlmostEqual(list[i].Temperature, list[j].Temperature);
        }

        /// <summary>
        /// Validates the column U coefficient.
        /// </summary>
        /// <param name="flowline">The flowline.</param>
        /// <param name="issues">The issues.</param>
        /// <param name="rules">The rules.</param>
        /// <param name="path">The path.</param>
        /// <param name="coefficientName">Name of the coefficient.</param>
        private static void ValidateColumnUCoefficient(Flowline flowline,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, string coefficientName)
        {
            // A missing section or heat transfer model ends the check silently, so no issue is
            // recorded for the coefficient.
            var pipe = flowline.Section;
            if (pipe == null)
            {
                return;
            }

            var pipeHeatTransfer = pipe.HeatTransfer;
            if (pipeHeatTransfer == null)
            {
                return;
            }

            // The coefficient value and the rule check are handled by GetDeviationSurveyIssue.
            // This method only stores a non-null result.
            var issue = GetDeviationSurveyIssue(flowline, rules, path, coefficientName, pipeHeatTransfer);

            if (issue != null)
            {
                // The key pairs the flowline with its heat transfer model and the coefficient
                // name. A repeated check of the same coefficient keeps only the first issue.
                var key = new ValidationIssueKey(flowline, pipeHeatTransfer, coefficientName);
                issues.TryAdd(key, issue);
            }
        }

        /// <summary>
        /// Builds the issue for a single user-supplied U coefficient. It selects the value by
        /// comparing the coefficient name against three known paths.
        /// </summary>
        private static ValidationIssue GetDeviationSurveyIssue(Flowline flowline, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, string coefficientName, PipeHeatTransfer pipeHeatTransfer)
        {
            // The path is the caller's path, then a separator, then the heat transfer coefficient
            // label, with no trailing separator.
            var sbPropPath = new StringBuilder();
            sbPropPath.Append(path);
            sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
            sbPropPath.Append(CoreResourceStrings.Validation_Flowline_HeatTransferCoeff);
            var localPath = sbPropPath.ToString();
            ValidationIssue issue = null;
            // The boolean result is ignored. What matters is whether the rule comes back non-null,
            // which decides if the range check below runs.
            pipeHeatTransfer.HasValidationRule(coefficientName, rules, out var rule);

            // A name that matches none of the three paths leaves the value as NaN and always
            // produces a must-be-specified issue.
            var csCoef = double.NaN;

            if (coefficientName == Flowline_.FlowlineHeatTransferOverallCoefficientUserSuppliedPath)
            {
                csCoef = pipeHeatTransfer.UCoeffUser;
            }
            else if (coefficientName == Flowline_.FlowlineHeatTransferAirOverallCoefficientUserSuppliedAirPath)
            {
                csCoef = pipeHeatTransfer.UCoeffUserAir;
            }
            else if (coefficientName == Flowline_.FlowlineHeatTransferSeawaterOverallCoefficientUserSuppliedWaterPath)
            {
                csCoef = pipeHeatTransfer.UCoeffUserWater;
            }

            // A missing value takes priority over the rule. An unset coefficient is reported as
            // must-be-specified even when no rule exists.
            if (double.IsNaN(csCoef))
            {
                issue = new ValidationIssue(localPath, flowline, coefficientName, pipeHeatTransfer, null, ValidationMessageType.MustBeSpecified, CoreResourceStrings.Validation_MustBeSpecified);
            }
            else if (rule != null)
            {
                // The selected value is passed in explicitly with specifyPropertyValue, so the
                // rule checks this number rather than whatever the property name resolves to.
                // Without a rule, a set value gives no issue.
                issue = pipeHeatTransfer.ValidatePropertyWithRule(coefficientName, rule, localPath, flowline, specifyPropertyValue: true, propertyValue: csCoef);
            }

            return issue;
        }

        /// <summary>
        /// Validates the column deviation survey.
        /// </summary>
        /// <param name="flowline">The flowline.</param>
        /// <param name="issues">The issues.</param>
        /// <param name="rules">The rules.</param>
        /// <param name="path">The path.</param>
        private static void ValidateColumnDeviationSurvey(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
        {
            // An empty survey skips every column check here, and any row-count problems are left
            // to ValidateRelationForDeviationSurvey.
            var result = flowline.GetDeviationSurvey(false, false);

            if (result.Any())
            {
                // The prefix is path, separator, deviation survey label, separator. Each column
                // then appends its own label.
                var sbPropPath = new StringBuilder();
                sbPropPath.Append(path);
                sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
                sbPropPath.Append(CoreResourceStrings.Validation_Flowline_DeviationSurvey);
                sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
                var localPath = sbPropPath.ToString();

                var deviationSurveyRulesToValidateHorizontalDistance = Flowline_.ProfileDataProfileHorizontalDistancePropertyName;
                var deviationSurveyRulesToValidateMeasuredDistance = Flowline_.ProfileDataProfileMeasuredDistancePropertyName;
                var deviationSurveyRulesToValidateElevation = Flowline_.RiserElevationDifferencePropertyName;

                ValidationRule rule;

                // Horizontal and measured distance columns are both checked whatever the survey
                // mode, and requiredPropOverride is passed on every call.
                flowline.ValidateColumn(issues, rules, result, deviationSurveyRulesToValidateHorizontalDistance, localPath + CoreResourceStrings.Validation_Flowline_DeviationSurvey_HorizontalDistance, requiredPropOverride: true);
                flowline.ValidateColumn(issues, rules, result, deviationSurveyRulesToValidateMeasuredDistance, localPath + CoreResourceStrings.Validation_Flowline_DeviationSurvey_MeasuredDistance, requiredPropOverride: true);

                if (flowline.ShowAsRiser)
                {
                    // For a riser, the elevation rule is read from the first row and copied with
                    // GreaterThanOrEqualTo set to 0. The copy is used for every row of the column.
                    result[0].HasValidationRule(deviationSurveyRulesToValidateElevation, rules, out rule);
                    var newRule = new ValidationRule(rule) { GreaterThanOrEqualTo = 0 };
                    flowline.ValidateColumn(issues, rules, result, deviationSurveyRulesToValidateElevation, localPath + CoreResourceStrings.Validation_Flowline_DeviationSurvey_Elevation, newRule, requiredPropOverride: true);
                }
                else
                {
                    // Flowlines check elevation with the stored rule, so no minimum of zero is
                    // imposed on them here.
                    flowline.ValidateColumn(issues, rules, result, deviationSurveyRulesToValidateElevation, localPath + CoreResourceStrings.Validation_Flowline_DeviationSurvey_Elevation, requiredPropOverride: true);
                }
            }
        }

        /// <summary>
        /// Validates the column geothermal survey.
        /// </summary>
        /// <param name="flowline">The flowline.</param>
        /// <param name="issues">The issues.</param>
        /// <param name="rules">The rules.</param>
        /// <param name="path">The path.</param>
        private static void ValidateColumnGeothermalSurvey(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
        {
            var sbPropPath = new StringBuilder();

            // Flowlines and risers build different column checks, and only the riser branch adds
            // the water section label to its paths.
            if (!flowline.ShowAsRiser)
            {
                // The rows are copied into a list of ModelItem to match the list that
                // ValidateColumn takes.
                var result = flowline.GetGeoSurveys().ToList<ModelItem>();

                if (result.Any())
                {
                    sbPropPath.Clear();
                    sbPropPath.Append(path);
                    sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
                    sbPropPath.Append(CoreResourceStrings.Validation_GeothermalSurvey);
                    sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);

                    var localPath = sbPropPath.ToString();

                    // The horizontal distance column is checked only when the geothermal survey is
                    // indexed by horizontal distance.
                    if (flowline.GeothermalSurveyIndex == DistanceType.horizontalDistance)
                    {
                        var fullPath = localPath + CoreResourceStrings.Validation_Flowline_DeviationSurvey_HorizontalDistance;

                        flowline.ValidateColumn(issues, rules, result, Flowline_.ProfileDataProfileHorizontalDistancePropertyName, fullPath, requiredPropOverride: true);
                    }

                    // The water heat transfer coefficient column is required only when U is not
                    // calculated.
                    if (!flowline.Section.HeatTransfer.IsUCalculated)
                    {
                        var fullPath = localPath + CoreResourceStrings.Validation_Flowline_GeothermalSurvey_HeatTransferCoefficient;
                        flowline.ValidateColumn(issues, rules, result, Flowline_.FlowlineHeatTransferWaterCoefficientPropertyName, fullPath, requiredPropOverride: true);
                    }

                    var fullPath1 = localPath + CoreResourceStrings.Validation_Flowline_GeothermalSurvey_Temperature;
                    // The temperature rule starts as the air temperature rule, and for subsea
                    // flowlines the second lookup replaces it with the seawater rule. The chosen
                    // rule is passed explicitly to ValidateColumn.
                    flowline.HasValidationRule(Flowline_.GeothermalAirTemperaturePropertyName, rules, out var rule);

                    if (flowline.IsSubseaFlowline)
                    {
                        flowline.HasValidationRule(Flowline_.GeothermalSeawaterTemperaturePropertyName, rules, out rule);
                    }

                    flowline.ValidateColumn(issues, rules, result, Flowline_.SectionGeothermalSurveyTemperaturePropertyName, fullPath1, rule, requiredPropOverride: true);

                    var fullPath2 = localPath + CoreResourceStrings.Validation_Flowline_GeothermalSurvey_Velocity;
                    var currentVelocityPropertyName = Flowline_.GeothermalProfileCurrentVelocityPropertyName;

                    flowline.HasValidationRule(currentVelocityPropertyName, rules, out rule);

                    // The velocity column is checked only for subsea flowlines that have a current
                    // velocity rule, and that rule is passed explicitly.
                    if (flowline.IsSubseaFlowline)
                    {
                        if (flowline.HasValidationRule(currentVelocityPropertyName, rules, out rule))
                        {
                            flowline.ValidateColumn(issues, rules, result, currentVelocityPropertyName, fullPath2, rule, requiredPropOverride: true);
                        }
                    }
                }
            }
            else
            {
                // The riser path is path, separator, geothermal label, separator, and then the
                // water section label with another separator.
                sbPropPath.Clear();
                sbPropPath.Append(path);
                sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
                sbPropPath.Append(CoreResourceStrings.Validation_GeothermalSurvey);
                sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
                var localPath = sbPropPath.ToString();

                // extra added to a path, for sections
                var localPathSection = localPath;
                sbPropPath.Clear();
                sbPropPath.Append(CoreResourceStrings.Validation_Riser_HeatTransfer_WaterSection);
                sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
                localPathSection += sbPropPath.ToString();

                var result = flowline.GetGeoSurveys().ToList<ModelItem>();

                if (result.Any())
                {
                    // Each column rule is read from the first row's rules and copied. The
                    // horizontal distance gets a minimum of zero, and the other three are made
                    // non-required for the columns below.
                    result[0].HasValidationRule(Flowline_.ProfileDataProfileHorizontalDistancePropertyName, rules, out ValidationRule rule);

                    var ruleHorizontal = new ValidationRule(rule) { GreaterThanOrEqualTo = 0 };

                    result[0].HasValidationRule(Flowline_.FlowlineHeatTransferWaterCoefficientPropertyName, rules, out rule);
                    var ruleHeatTransferCoef = new ValidationRule(rule) { Required = false };

                    result[0].HasValidationRule(Flowline_.SectionGeothermalSurveyTemperaturePropertyName, rules, out rule);
                    var ruleTemperature = new ValidationRule(rule) { Required = false };

                    result[0].HasValidationRule(Flowline_.GeothermalProfileCurrentVelocityPropertyName, rules, out rule);
                    var ruleCurrentVelocity = new ValidationRule(rule) { Required = false };

                    var fullPath = localPathSection + CoreResourceStrings.Validation_Flowline_DeviationSurvey_HorizontalDistance;
                    // Horizontal distance, temperature and velocity are always checked for a
                    // non-empty riser table, using the adjusted copies.
                    flowline.ValidateColumn(issues, rules, result, Flowline_.ProfileDataProfileHorizontalDistancePropertyName, fullPath, ruleHorizontal, requiredPropOverride: true);

                    fullPath = localPathSection + CoreResourceStrings.Validation_Flowline_GeothermalSurvey_Temperature;
                    flowline.ValidateColumn(issues, rules, result, Flowline_.SectionGeothermalSurveyTemperaturePropertyName, fullPath, ruleTemperature, requiredPropOverride: true);

                    fullPath = localPathSection + CoreResourceStrings.Validation_Flowline_GeothermalSurvey_Velocity;
                    flowline.ValidateColumn(issues, rules, result, Flowline_.GeothermalProfileCurrentVelocityPropertyName, fullPath, ruleCurrentVelocity, requiredPropOverride: true);

                    // With U not calculated, the water coefficient column is checked under the
                    // non-required copy. With U calculated, velocity is checked a second time with
                    // its stored rule under the air section label.
                    if (!flowline.Section.HeatTransfer.IsUCalculated)
                    {
                        fullPath = localPathSection + CoreResourceStrings.Validation_Flowline_GeothermalSurvey_HeatTransferCoefficient;
                        flowline.ValidateColumn(issues, rules, result, Flowline_.FlowlineHeatTransferWaterCoefficientPropertyName, fullPath, ruleHeatTransferCoef, requiredPropOverride: true);
                    }
                    else
                    {
                        fullPath = localPathSection + CoreResourceStrings.Validation_Riser_HeatTransfer_AirSection_CurrentVelocity;
                        flowline.ValidateColumn(issues, rules, result, Flowline_.GeothermalProfileCurrentVelocityPropertyName, fullPath, requiredPropOverride: true);
                    }
                }
            }
        }

        /// <summary>
        /// Validates the column coating details.
        /// </summary>
        /// <param name="flowline">The flowline.</param>
        /// <param name="issues">The issues.</param>
        /// <param name="rules">The rules.</param>
        /// <param name="path">The path.</param>
        private static void ValidateColumnCoatingDetails(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
                                                         Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
        {
            // Coating details are checked only for a detailed model whose section and heat
            // transfer model both exist.
            if (flowline.DetailedModel)
            {
                var pipe = flowline.Section;

                if (pipe != null)
                {
                    var pipeHt = pipe.HeatTransfer;

                    if (pipeHt != null)
                    {
                        // we want to see if we have a calculation model that requires this data
                        if (pipeHt.IsUCalculated)
                        {
                            var sbPropPath = new StringBuilder();
                            sbPropPath.Clear();
                            sbPropPath.Append(path);
                            sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
                            sbPropPath.Append(CoreResourceStrings.Validation_Flowline_HeatTransfer);
                            sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
                            sbPropPath.Append(CoreResourceStrings.Validation_Flowline_HeatTransfer_PipeCoatingDetails);
                            sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
                            // The path is path, separator, heat transfer label, separator, coating
                            // details label, separator, and each column label is appended to it.
                            var localPath = sbPropPath.ToString();

                            // A null or empty coating list produces no issues, even when U is
                            // calculated.
                            if (pipeHt.CoatingProperties != null && pipeHt.CoatingProperties.Count > 0)
                            {
                                var ccCoatings = pipeHt.CoatingProperties.ToList<ModelItem>();
                                var coatingDetailsRuleToValidateHeatTransferCoeff = PipeCoatingDetials_.HeatTransferCoeffPropertyName;
                                var coatingDetailsRuleToValidateThickness = PipeCoatingDetials_.ThicknessPropertyName;

                                var fullPath = localPath + CoreResourceStrings.Validation_Flowline_HeatTransfer_PipeCoatingDetails_HeatTransferCoefficient;
                                // The heat transfer coefficient and the thickness are each
                                // validated as a column over all coating rows.
                                flowline.ValidateColumn(issues, rules, ccCoatings, coatingDetailsRuleToValidateHeatTransferCoeff, fullPath, requiredPropOverride: true);

                                fullPath = localPath + CoreResourceStrings.Validation_Flowline_HeatTransfer_PipeCoatingDetails_Thickness;
                                flowline.ValidateColumn(issues, rules, ccCoatings, coatingDetailsRuleToValidateThickness, fullPath, requiredPropOverride: true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Verifies the water depth.
        /// </summary>
        /// <param name="flowline">The flowline.</param>
        /// <param name="issues">The issues.</param>
        /// <param name="rules">The rules.</param>
        /// <param name="rootItem">The root item.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="path">The path.</param>
        private static void VerifyWaterDepth(Flowline flowline, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules,
                                             ModelItem rootItem, string propertyName, string path)
        {
            // A property with no rule in the dictionary is skipped with no issue. Otherwise the
            // property is checked once, right away, rather than being deferred.
            var sbPropPath = new StringBuilder();
            var hasValidationRule = flowline.HasValidationRule(propertyName, rules, out var valRule);

            if (hasValidationRule)
            {
                // The check uses a new rule built from valRule with Required set to false. The
                // entry stored in rules is not modified here.
                var tempRule = new ValidationRule(valRule) { Required = false };
                sbPropPath.Clear();
                sbPropPath.Append(path);
                sbPropPath.Append(CoreResourceStrings.Validation_PathSeparator);
                var localPath = sbPropPath.ToString();
                var fullPath = localPath + (string.IsNullOrEmpty(tempRule.DisplayPropertyName) ? propertyName : tempRule.DisplayPropertyName);
                // The flowline is passed as the root item for the check itself, while the key
                // below uses rootItem.
                var issue = flowline.ValidatePropertyWithRule(propertyName, tempRule, fullPath, flowline);
                if (issue != null)
                {
                    // The key is the same one the generic pass builds for this property, so a
                    // later deferred check of the same name cannot replace this issue.
                    var key = new ValidationIssueKey(rootItem, flowline, propertyName);
                    issues.TryAdd(key, issue);
                }
            }
        }
    }
}
