/*
 * Validates distributed completion models for a fluid link's reservoir section and picks the
 * checks by IPR model type. DistributedPIVertical only trims the test-rate property. Every other
 * type first gets the effective horizontal well length check. It then gets type-specific checks: a
 * dedicated liquid test rate rule for DistributedPIHorizontal, and borehole diameter plus
 * geometric bounds for JoshiSS and BabuOdehPSS. Along the way each branch builds a list of
 * property names to skip. Base-class ValidateProperties then runs the generic rule checks on
 * everything not skipped. All issues go into the shared concurrent dictionary through TryAdd,
 * keyed by root item, owner and property. The first issue stored for a key therefore wins, and
 * later ones are silently dropped.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class DistributedCompletionModelValidator : CompletionModelValidatorBase<DistributedCompletionModel>
    {
        protected override void Validate(DistributedCompletionModel compModel, 
                                        ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, 
                                        Dictionary<ValidationRuleKey, ValidationRule> rules, 
                                        string path,
                                        ModelItem rootItem)
        {
            // Every issue this method raises is placed under the fluid-link reservoir breadcrumb.
            var newPath = GetPath(path, CoreResourceStrings.Validation_Fluidlink_Reservoir);
            var propsToExcludeFromValidation = new List<string>();

            IPRModelType iprModelType = compModel.FluidLink.GetIPRModelType();
            if (iprModelType == IPRModelType.DistributedPIVertical)
            {
                // Without test data, the test rate matching the completion's phase is skipped.
                // With test data, both rates stay in the generic check.
                if (!compModel.FluidLink.UseTestData)
                {
                    propsToExcludeFromValidation.Add(compModel.IsGasCompletion ? "GasTestRate" : "LiquidTestRate");
                }
            }
            else
            {
                // Runs for every non-vertical IPR type, including types with no branch below. It
                // has its own guard for links that cannot handle a horizontal length.
                ValidateEffectiveHorizontalWellLength(compModel, newPath, issues, rootItem);

                if (iprModelType == IPRModelType.DistributedPIHorizontal)
                {
                    // Gas completions skip GasTestRate. Liquid completions instead check
                    // LiquidTestRate against the TestInflowAdjacent rule.
                    if (compModel.IsGasCompletion)
                    {
                        propsToExcludeFromValidation.Add("GasTestRate");
                    }
                    else
                    {
                        ValidationRule rule;
                        compModel.HasValidationRule("TestInflowAdjacent", rules, out rule);
                        // The HasValidationRule result is ignored, and only a non-null rule is
                        // applied.
                        if (rule != null)
                        {
                            var issue = compModel.ValidatePropertyWithRule("LiquidTestRate",
                                                                    rule,
                                                                    GetPath(newPath, "LiquidTestRate"),
                                                                    rootItem);
                            // This issue is added before ValidateProperties runs, so for a shared
                            // key it takes precedence over any generic LiquidTestRate issue.
                            if (issue != null)
                            {
                                var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
                                issues.TryAdd(key, issue);
                            }

                        }
                    }
                }
                else if (iprModelType == IPRModelType.JoshiSS)
                {
                    var location = compModel.FluidLink.Location;
                    // WellRw is compared against the outer casing at the completion's top measured
                    // depth. The cast requires the fluid link's location to be a DownholeLocation.
                    ValidateBoreholeDiameter(compModel, CoreResourceStrings.Validation_DistributedCompletionModel_WellRw, nameof(DistributedCompletionModel.WellRw), compModel.FluidLink.WellString.GetOuterCasingAtDepth(((DownholeLocation)location).TopMeasuredDepth), issues, rootItem);

                    // These geometry properties and the unused ratio variant are left out of the
                    // generic checks for JoshiSS.
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.ReservoirExtent));
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.LocationEccen));
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.ReservoirThickness));
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.LocationXPos));
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.LocationYPos));
                    // The name is built from RatioType: Absolute excludes "RatioTypeAbs", and any
                    // other value excludes "RatioTypeDim".
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.RatioType) + (compModel.RatioType == CompletionRatioType.Absolute ? "Abs" : "Dim"));
                    // Requires the fluid link to be a Perforation. Single-point entry drops the
                    // entry-point count and relative-skin properties.
                    if ((compModel.FluidLink as Perforation).FluidEntryType == FluidEntryType.SinglePoint)
                    {
                        propsToExcludeFromValidation.Add("NumberOfFluidEntryPoints");
                        // The phase is read through the fluid link's completion model, not
                        // directly from compModel.
                        propsToExcludeFromValidation.Add(((compModel.FluidLink.CompModel) as DistributedCompletionModel).IsGasCompletion ? "GasRelativeSkinPoint" : "OilRelativeSkinPoint");
                        propsToExcludeFromValidation.Add("RelativeSkinPointFlow");
                        // The well must fit within twice the distance from its offset to the
                        // reservoir extent. Example: extent 500 and eccentricity 100 give a limit
                        // of 800, so a WellLength of 900 raises an issue.
                        if (compModel.WellLength > 2 * (compModel.ReservoirExtent - compModel.LocationEccen))
                        {
                            var propertyPath = GetPath(newPath, CoreResourceStrings.WellHorzLength);
                            // The issue is reported under the WellHorzLength property name and the
                            // horizontal-length breadcrumb.
                            var newIssue = new ValidationIssue(propertyPath,
                                   rootItem,
                                   "WellHorzLength",
                                   compModel,
                                   null,
                                   ValidationMessageType.Others, CoreResourceStrings.Validation_InvalidWell_Length);
                            var newKey = new ValidationIssueKey(newIssue.RootItem, newIssue.PropertyOwner, newIssue.Property);
                            issues.TryAdd(newKey, newIssue);
                        }
                    }
                }
                else if (iprModelType == IPRModelType.BabuOdehPSS)
                {
                    var location = compModel.FluidLink.Location;
                    // Same borehole diameter check as JoshiSS, against the casing at the top
                    // measured depth.
                    ValidateBoreholeDiameter(compModel, CoreResourceStrings.Validation_DistributedCompletionModel_WellRw, nameof(DistributedCompletionModel.WellRw), compModel.FluidLink.WellString.GetOuterCasingAtDepth(((DownholeLocation)location).TopMeasuredDepth), issues, rootItem);

                    // BabuOdehPSS swaps the generic checks on these reservoir and location
                    // properties for the explicit box-bound checks below.
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.ReservoirExtent));
                    propsToExcludeFromValidation.Add("ReservoirAngle");
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.LocationEccen));
                    propsToExcludeFromValidation.Add("LocationAngle");
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.ReservoirThickness));
                    propsToExcludeFromValidation.Add("ReservoirZDim");
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.ReservoirXDim));
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.ReservoirYDim));
                    propsToExcludeFromValidation.Add(nameof(DistributedCompletionModel.RatioType) + (compModel.RatioType == CompletionRatioType.Absolute ? "Abs" : "Dim"));
                    if ((compModel.FluidLink as Perforation).FluidEntryType == FluidEntryType.SinglePoint)
                    {
                        propsToExcludeFromValidation.Add("NumberOfFluidEntryPoints");
                    }
    
                    if ((compModel.FluidLink as Perforation).FluidEntryType == FluidEntryType.SinglePoint)
                    {
                        propsToExcludeFromValidation.Add(((compModel.FluidLink.CompModel) as DistributedCompletionModel).IsGasCompletion ? "GasRelativeSkinPoint" : "OilRelativeSkinPoint");
                        propsToExcludeFromValidation.Add("RelativeSkinPointFlow");
                    }
                    // X must lie within 0 to ReservoirXDim inclusive. Example: with XDim 1000, an
                    // XPos of 1000 passes and 1001 raises an issue.
                    if (compModel.LocationXPos < 0 || compModel.LocationXPos > compModel.ReservoirXDim)
                    {
                        var propertyPath = GetPath(newPath, CoreResourceStrings.WellHorzLength);
                        // The breadcrumb reuses the horizontal-length label, while the property is
                        // LocationXPos.
                        var newIssue = new ValidationIssue(propertyPath,
                               rootItem,
                               Expressions.GetPropertyName((DistributedCompletionModel model) => model.LocationXPos),
                               compModel,
                               null,
                               ValidationMessageType.Others, CoreResourceStrings.Validation_InvalidWellXLocation);
                        var newKey = new ValidationIssueKey(newIssue.RootItem, newIssue.PropertyOwner, newIssue.Property);
                        issues.TryAdd(newKey, newIssue);
                    }
                    // The Y and Z bounds are checked only for single-point fluid entry.
                    if ((compModel.FluidLink as Perforation).FluidEntryType == FluidEntryType.SinglePoint)
                    {
                        // The well extends along Y from LocationYPos. Example: YDim 2000, YPos
                        // 1500 and WellLength 600 give 2100, which raises an issue.
                        if (compModel.LocationYPos + compModel.WellLength > compModel.ReservoirYDim || compModel.LocationYPos < 0)
                        {
                            var propertyPath = GetPath(newPath, CoreResourceStrings.WellHorzLength);
                            var newIssue = new ValidationIssue(propertyPath,
                                   rootItem,
                                   Expressions.GetPropertyName((DistributedCompletionModel model) => model.LocationYPos),
                                   compModel,
                                   null,
                                   ValidationMessageType.Others, CoreResourceStrings.Validation_InvalidWellYLocation);
                            var newKey = new ValidationIssueKey(newIssue.RootItem, newIssue.PropertyOwner, newIssue.Property);
                            issues.TryAdd(newKey, newIssue);
                        }
                        // The wellbore radius must fit inside the thickness on both sides.
                        // Example: thickness 50 and Rw 0.5 flag a ZPos of 0.4 (below Rw) and a
                        // ZPos of 49.6 (49.6 + 0.5 is above 50).
                        if (compModel.LocationZPos + compModel.WellRw > compModel.ReservoirThickness || compModel.LocationZPos < compModel.WellRw)
                        {
                            var propertyPath = GetPath(newPath, CoreResourceStrings.WellHorzLength);
                            var newIssue = new ValidationIssue(propertyPath,
                                   rootItem,
                                   Expressions.GetPropertyName((DistributedCompletionModel model) => model.LocationZPos),
                                   compModel,
                                   null,
                                   ValidationMessageType.Others, CoreResourceStrings.Validation_InvalidWellZLocation);
                            var newKey = new ValidationIssueKey(newIssue.RootItem, newIssue.PropertyOwner, newIssue.Property);
                            issues.TryAdd(newKey, newIssue);
                        }
                    }
                }

            }

            // This runs last, so an issue added earlier under the same key keeps its place and the
            // generic one is dropped by TryAdd.
            ValidateProperties(compModel, issues, rules, rootItem, propsToExcludeFromValidation);
        }
        
        #region " Validate Horizontal Well Length"
        /// <summary>
        /// Checks HorizontalWellLength against the computed completion length. It returns without
        /// an issue when the link cannot handle the length, the downhole location is missing or has
        /// NaN depths, the completion length is about zero or negative, or the horizontal length is
        /// NaN.
        /// </summary>
        public static void ValidateEffectiveHorizontalWellLength(
                                                            DistributedCompletionModel completionModel,
                                                            string pathPrefix,
                                                            ConcurrentDictionary<ValidationIssueKey,
                                                            ValidationIssue> issues, 
                                                            ModelItem rootItem)
        {            
            // Effective Horizontal Well Length validation is not valid for all IPR types, return.
            if (!completionModel.FluidLink.CanHandleHorizontalWellLength())
            {
                return;
            }

            // No need to validate Effective HWL
            // magnitude if completion is not valid or outside uphole trajectory.
            var downholeLocation = completionModel.DownholeLocation;
            // A NaN top or bottom depth means the completion has no valid placement, so no
            // completion length can be trusted.
            if (downholeLocation==null ||
                double.IsNaN(downholeLocation.TopMeasuredDepth) ||
                double.IsNaN(downholeLocation.BottomMeasuredDepth))
            {
                return;
            }
            var completionLength = completionModel.CalculatedCompletionLength();
            // This guard ensures the rule's upper bound is always positive when the rule is
            // applied.
            if (DataHelper.AlmostLessThanOrEqualTo(completionLength, 0))
            {
                return;
            }
            var horizontalWellLength = completionModel.HorizontalWellLength;

            if (DataHelper.IsNaN(horizontalWellLength))
            {
                return;
            }

            var propertyPath = GetPath(pathPrefix, CoreResourceStrings.Validation_Effective_Horizontal_Well_Length);
            // The rule cannot be null here because the same capability check already passed above.
            var effectiveLengthRule = HorizontalWellLengthRule(completionModel);
            var issue = completionModel.ValidatePropertyWithRule(
                nameof(DistributedCompletionModel.HorizontalWellLength),
                effectiveLengthRule,
                propertyPath,
                rootItem);

            if (issue != null)
            {
                var issueKey = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
                issues.TryAdd(issueKey, issue);
            }
        }

        /// <summary>
        /// Returns null for links that cannot handle a horizontal length. Otherwise the rule
        /// requires a value with 0 &lt; HWL ≤ completion length, compared in Length units to 8
        /// significant digits. Example: with a completion length of 300, a value of 300 passes,
        /// while 0 and 300.5 fail.
        /// </summary>
        public static ValidationRule  HorizontalWellLengthRule(DistributedCompletionModel distributedCompletionModel)
        {
            if (!distributedCompletionModel.FluidLink.CanHandleHorizontalWellLength())
            {
                return null;
            }
            var rule = new ValidationRule()
            {
                GreaterThan = 0d,
                LessThanOrEqualTo = distributedCompletionModel.CalculatedCompletionLength(),
                UnitMeasurement = "Length",
                Required = true,
                NumberOfSignificantDigits = 8
            };
            return rule;
        }
        #endregion
    }
}
