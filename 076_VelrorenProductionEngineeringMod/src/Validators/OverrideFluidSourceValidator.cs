/*
 * Checks the fluid override ratios of each validated item and records any problems in the shared
 * issue dictionary of the legacy validation state. Validate filters the items, clears earlier
 * wellhead issues that this validator stored, and runs each selected ratio property through its
 * configured rule. It then calls every ValidateCase method. Each case method tests one pairing of
 * gas-ratio type and water-ratio type, so only the ones matching the item's pairing can add
 * anything. The case methods can also be called alone with addToIssues false; they then only
 * return the message, or an empty string when the pairing is acceptable.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Group validator for IOverrideFluidSource items. Its static case methods share one shape:
    /// test the ratio-type pairing and the values, optionally store an issue through AddIssue, and
    /// return the resource message.
    /// </summary>
    public class OverrideFluidSourceValidator : GroupValidator<IOverrideFluidSource>
    {
        /// <summary>
        /// Runs two checks in order, both only when the gas ratio is GLR, the water ratio is GWR
        /// and both values pass DataHelper.HasValue. First, GLR above GWR gives Case1234: glr 500
        /// with gwr 300 fires. Otherwise, GLR at or below zero with a nonzero GWR gives Case10.
        /// With glr 0 and gwr 0 neither check fires. A stored issue sits on the GLR property.
        /// </summary>
        public static string ValidateCaseGLR_GWR(GasOilRatioType useGasRatio, GasWaterRatioType useWaterRatio, double glr, double gwr, ModelItem propertyOwner,
                                                 bool addToIssues = false, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null, string path = null, ModelItem rootItem = null)
        {
            if (useGasRatio == GasOilRatioType.GLR && useWaterRatio == GasWaterRatioType.GWR && DataHelper.HasValue(glr) && DataHelper.HasValue(gwr)
                && (glr > gwr))
            {
                var validationMessageType = CoreResourceStrings.Validation_Fluid_IPR_Case1234;
                if (addToIssues)
                {
                    AddIssue(propertyOwner, issues, path, ModelItem.Property<IOverrideFluidSource>(p => p.GLR), validationMessageType, rootItem, ValidationIssueLevel.ValidationError);
                }
                return validationMessageType;
            }
            // This check is reached only when GLR is not above GWR. For example, glr -1 with gwr
            // -5 already fired the first check (-1 > -5), while glr -1 with gwr 300 fails the
            // first test and lands here.
            if (useGasRatio == GasOilRatioType.GLR && useWaterRatio == GasWaterRatioType.GWR && DataHelper.HasValue(glr) && glr <= 0.0 && DataHelper.HasValue(gwr) && gwr != 0)
            {
                var validationMessageType = CoreResourceStrings.Validation_Fluid_IPR_Case10;
                if (addToIssues)
                {
                    AddIssue(propertyOwner, issues, path, ModelItem.Property<IOverrideFluidSource>(p => p.GLR), validationMessageType, rootItem, ValidationIssueLevel.ValidationError);
                }
                return validationMessageType;
            }
            return string.Empty;
        }

        /// <summary>
        /// Flags the LGR/GWR pairing when the product of the two values is below one. For example,
        /// lgr 0.002 with gwr 300 gives 0.6, so Case1234 is returned, while lgr 0.01 with gwr 300
        /// gives 3 and passes. A zero in either value makes the product 0, which also fires. The
        /// stored issue is keyed on GLR even though LGR is the selected ratio.
        /// </summary>
        public static string ValidateCaseLGR_GWR(GasOilRatioType useGasRatio, GasWaterRatioType useWaterRatio, double lgr, double gwr, ModelItem propertyOwner,
                                                 bool addToIssues = false, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null, string path = null, ModelItem rootItem = null)
        {
            if (useGasRatio == GasOilRatioType.LGR && useWaterRatio == GasWaterRatioType.GWR && DataHelper.HasValue(lgr) && DataHelper.HasValue(gwr)
                && (1.0 > gwr * lgr))
            {
                var validationMessageType = CoreResourceStrings.Validation_Fluid_IPR_Case1234;
                if (addToIssues)
                {
                    AddIssue(propertyOwner, issues, path, ModelItem.Property<IOverrideFluidSource>(p => p.GLR), validationMessageType, rootItem, ValidationIssueLevel.ValidationError);
                }
                return validationMessageType;
            }
            return string.Empty;
        }

        /// <summary>
        /// The product check runs first: glr 500 with wgr 0.01 gives 5, which is above one, so
        /// Case1234 is returned. Only when the product is at most one does the sign check run,
        /// returning Case6 for a GLR at or below zero, such as glr 0 with any present wgr. Two
        /// negative values whose product is above one take the first branch, not Case6.
        /// </summary>
        public static string ValidateCaseGLR_WGR(GasOilRatioType useGasRatio, GasWaterRatioType useWaterRatio, double glr, double wgr, ModelItem propertyOwner,
                                                 bool addToIssues = false, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null, string path = null, ModelItem rootItem = null)
        {
            if (useGasRatio == GasOilRatioType.GLR && useWaterRatio == GasWaterRatioType.WGR && DataHelper.HasValue(glr) && DataHelper.HasValue(wgr)
                && glr * wgr > 1)
            {
                var validationMessageType = CoreResourceStrings.Validation_Fluid_IPR_Case1234;
                if (addToIssues)
                {
                    AddIssue(propertyOwner, issues, path, ModelItem.Property<IOverrideFluidSource>(p => p.GLR), validationMessageType, rootItem, ValidationIssueLevel.ValidationError);
                }
                return validationMessageType;
            }

            if (useGasRatio == GasOilRatioType.GLR && useWaterRatio == GasWaterRatioType.WGR && DataHelper.HasValue(glr) && DataHelper.HasValue(wgr)
                && glr <= 0)
            {
                var validationMessageType = CoreResourceStrings.Validation_Fluid_IPR_Case6;
                if (addToIssues)
                {
                    AddIssue(propertyOwner, issues, path, ModelItem.Property<IOverrideFluidSource>(p => p.GLR), validationMessageType, rootItem, ValidationIssueLevel.ValidationError);
                }
                return validationMessageType;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns Case1234 when WGR exceeds LGR, for example wgr 0.02 against lgr 0.01. Equal
        /// values pass.
        /// </summary>
        public static string ValidateCaseLGR_WGR(GasOilRatioType useGasRatio, GasWaterRatioType useWaterRatio, double lgr, double wgr, ModelItem propertyOwner,
                                                 bool addToIssues = false, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null, string path = null, ModelItem rootItem = null)
        {
            if (useGasRatio == GasOilRatioType.LGR && useWaterRatio == GasWaterRatioType.WGR && DataHelper.HasValue(lgr) && DataHelper.HasValue(wgr)
                && (wgr > lgr))
            {
                var validationMessageType = CoreResourceStrings.Validation_Fluid_IPR_Case1234;
                if (addToIssues)
                {
                    AddIssue(propertyOwner, issues, path, ModelItem.Property<IOverrideFluidSource>(p => p.GLR), validationMessageType, rootItem, ValidationIssueLevel.ValidationError);
                }
                return validationMessageType;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns Case5 when GOR is at or below zero. WGR only has to be present; its value is
        /// never compared. So gor 0 with a present wgr fires, while gor 0 with no wgr value passes.
        /// </summary>
        public static string ValidateCaseGOR_WGR(GasOilRatioType useGasRatio, GasWaterRatioType useWaterRatio, double gor, double wgr, ModelItem propertyOwner,
                                                 bool addToIssues = false, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null, string path = null, ModelItem rootItem = null)
        {
            if (useGasRatio == GasOilRatioType.GOR && useWaterRatio == GasWaterRatioType.WGR && DataHelper.HasValue(gor) && DataHelper.HasValue(wgr)
                && (gor <= 0 && useWaterRatio == GasWaterRatioType.WGR))
            {
                var validationMessageType = CoreResourceStrings.Validation_Fluid_IPR_Case5;
                if (addToIssues)
                {
                    AddIssue(propertyOwner, issues, path, ModelItem.Property<IOverrideFluidSource>(p => p.GLR), validationMessageType, rootItem, ValidationIssueLevel.ValidationError);
                }
                return validationMessageType;
            }
            return string.Empty;
        }

        /// <summary>
        /// Flags a water cut of exactly 1.0 with Case8. The comparison is exact and there is no
        /// HasValue check, so 0.9999 passes.
        /// </summary>
        public static string ValidateCaseGOR_WaterCut(GasOilRatioType useGasRatio, GasWaterRatioType useWaterRatio, double waterCut, ModelItem propertyOwner,
                                                      bool addToIssues = false, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null, string path = null, ModelItem rootItem = null)
        {
            if (useGasRatio == GasOilRatioType.GOR && useWaterRatio == GasWaterRatioType.WaterCut
                && (waterCut == 1.0))
            {
                var validationMessageType = CoreResourceStrings.Validation_Fluid_IPR_Case8;
                if (addToIssues)
                {
                    AddIssue(propertyOwner, issues, path, ModelItem.Property<IOverrideFluidSource>(p => p.GLR), validationMessageType, rootItem, ValidationIssueLevel.ValidationError);
                }
                return validationMessageType;
            }
            return string.Empty;
        }

        /// <summary>
        /// Same test as the GOR water-cut case but for the OGR pairing, returning Case9 for a water
        /// cut of exactly 1.0.
        /// </summary>
        public static string ValidateCaseOGR_WaterCut(GasOilRatioType useGasRatio, GasWaterRatioType useWaterRatio, double waterCut, ModelItem propertyOwner,
                                                      bool addToIssues = false, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null, string path = null, ModelItem rootItem = null)
        {
            if (useGasRatio == GasOilRatioType.OGR && useWaterRatio == GasWaterRatioType.WaterCut
                && (waterCut == 1.0))
            {
                var validationMessageType = CoreResourceStrings.Validation_Fluid_IPR_Case9;
                if (addToIssues)
                {
                    AddIssue(propertyOwner, issues, path, ModelItem.Property<IOverrideFluidSource>(p => p.GLR), validationMessageType, rootItem, ValidationIssueLevel.ValidationError);
                }
                return validationMessageType;
            }
            return string.Empty;
        }

        /// <summary>
        /// Unlike the other cases, this one uses DataHelper's Almost comparisons and puts each
        /// issue on the property at fault. A GOR at or about zero with a GWR not about zero gives
        /// Case11 on GOR. Otherwise, a GWR at or about zero with a GOR not about zero gives Case12
        /// on GWR. When both are about zero, neither check fires.
        /// </summary>
        public static string ValidateCaseGOR_GWR(GasOilRatioType useGasRatio, GasWaterRatioType useWaterRatio, double gor, double gwr, ModelItem propertyOwner,
                                                 bool addToIssues = false, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null, string path = null, ModelItem rootItem = null)
        {
            if (useGasRatio == GasOilRatioType.GOR && useWaterRatio == GasWaterRatioType.GWR)
            {
                if (DataHelper.HasValue(gor) && DataHelper.AlmostLessThanOrEqualTo(gor, 0)
                                             && DataHelper.HasValue(gwr) && !DataHelper.AlmostEqual(gwr, 0))
                {
                    var validationMessageType = CoreResourceStrings.Validation_Fluid_IPR_Case11;
                    if (addToIssues)
                    {
                        AddIssue(propertyOwner, issues, path, ModelItem.Property<IOverrideFluidSource>(p => p.GOR), validationMessageType, rootItem, ValidationIssueLevel.ValidationError);
                    }
                    return validationMessageType;
                }

                if (DataHelper.HasValue(gwr) && DataHelper.AlmostLessThanOrEqualTo(gwr, 0)
                    && DataHelper.HasValue(gor) && !DataHelper.AlmostEqual(gor, 0))
                {
                    var validationMessageType = CoreResourceStrings.Validation_Fluid_IPR_Case12;
                    if (addToIssues)
                    {
                        AddIssue(propertyOwner, issues, path, ModelItem.Property<IOverrideFluidSource>(p => p.GWR), validationMessageType, rootItem, ValidationIssueLevel.ValidationError);
                    }
                    return validationMessageType;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Stores an issue at ValidationError level, keyed by root, owner and property. It does
        /// nothing when the root, owner or property name is null, so a caller passing addToIssues
        /// true still gets the message back but nothing is stored. TryAdd leaves any existing entry
        /// for the same key in place, so the first issue for a property is the one kept.
        /// </summary>
        private static void AddIssue(ModelItem propertyOwner, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, string propertyName, string validationMessageType, ModelItem rootItem, ValidationIssueLevel validationIssueLevel)
        {
            if (rootItem == null || propertyName == null || propertyOwner == null)
                return;
            var validationFinding = new ValidationIssue(path, rootItem, propertyName, propertyOwner, null, ValidationMessageType.Others, validationMessageType);
            var key = new ValidationIssueKey(rootItem, propertyOwner, propertyName);
            validationFinding.setValidationIssueLevel(validationIssueLevel);
            issues.TryAdd(key, validationFinding);
        }

        /// <summary>
        /// Joins the item's path to the rule's display name, or to the property name when the
        /// display name is empty. It returns an empty string when the target has no rule for the
        /// property, so the case issues then carry an empty path.
        /// </summary>
        private string GetParentPath(ValidationItem x, Dictionary<ValidationRuleKey, ValidationRule> rules, string propertyName)
        {
            ValidationRule rule;
            var result = string.Empty;
            if (x.TargetObject.HasValidationRule(propertyName, rules, out rule))
            {
                result = $"{x.PathToTargetObject}{CoreResourceStrings.Validation_PathSeparator}{(string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName)}";
            }
            return result;
        }

        /// <summary>
        /// Works directly on legacyCruft.Issues and returns ValidationIssue.None on every path.
        /// Callers read the results from that dictionary, not from the return value.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // Snapshot of the keys this validator stored earlier, taken once before the loop.
            // Later removals and additions are not reflected in this list.
            var issues = legacyCruft.Issues.Keys.Where(x => x.Validator is OverrideFluidSourceValidator).ToList();
            var previousIssues = new List<ValidationIssueKey>();
            foreach (var item in items)
            {
                // Cleared for each item so that only this item's wellhead keys are removed below.
                previousIssues.Clear();
                // The target must be both an IOverrideFluidSource and a ModelItem (it is cast
                // again below), and each cast throws InvalidCastException if it fails.
                var targetObject = (IOverrideFluidSource)item.TargetObject;
                var rootObject = (ModelItem)item.RootObject;
                var fluidMode = ModelItem.GetFluidModeFromContext(rootObject);
                // In PVT fluid mode the whole method returns at once, so this item and every later
                // one are left unchecked and no earlier issues are removed.
                if (fluidMode.HasValue && fluidMode.Value == FluidMode.fluidPVT)
                    return ValidationIssue.None;

                // Items with no fluid associated in the current mode are skipped, as are items
                // whose overrides are switched off.
                if (ModelItem.GetAssociatedFluidBasedOnModeFromContext(item.RootObject, targetObject) == null)
                    continue;

                if (!targetObject.UseFluidOverrides)
                    continue;

                // Source targets under a SystemPerformanceOperation root are skipped.
                if (item.TargetObject is Source && item.RootObject is SystemPerformanceOperation)
                    continue;

                // Old keys owned by this item's root are collected only when that root is a
                // WellHead, then removed from the shared dictionary before the new checks run. For
                // any other root, nothing is cleared here.
                foreach (var issue in issues.Where(x => x.PropertyOwner == rootObject))
                {
                    if (issue.PropertyOwner is WellHead)
                        previousIssues.Add(issue);
                }

                foreach (var issue in previousIssues)
                {
                    legacyCruft.Issues.TryRemove(issue, out _);
                }
                // One property name is taken for each selected ratio type, the chosen gas ratio
                // and the chosen water ratio, so there are at most two candidates. A type not
                // listed in a switch adds none.
                var candidates = new List<string>();
                switch (targetObject.UseGasRatio)
                {
                    case GasOilRatioType.GLR:
                        candidates.Add(ModelItem.Property<IOverrideFluidSource>(f => f.GLR));
                        break;
                    case GasOilRatioType.GOR:
                        candidates.Add(ModelItem.Property<IOverrideFluidSource>(f => f.GOR));
                        break;
                    case GasOilRatioType.LGR:
                        candidates.Add(ModelItem.Property<IOverrideFluidSource>(f => f.LGR));
                        break;
                    case GasOilRatioType.OGR:
                        candidates.Add(ModelItem.Property<IOverrideFluidSource>(f => f.OGR));
                        break;
                }

                switch (targetObject.UseWaterRatio)
                {
                    case GasWaterRatioType.GWR:
                        candidates.Add(ModelItem.Property<IOverrideFluidSource>(f => f.GWR));
                        break;
                    case GasWaterRatioType.WaterCut:
                        candidates.Add(ModelItem.Property<IOverrideFluidSource>(f => f.WaterCut));
                        break;
                    case GasWaterRatioType.WGR:
                        candidates.Add(ModelItem.Property<IOverrideFluidSource>(f => f.WGR));
                        break;
                }

                var targetObj = (ModelItem)item.TargetObject;

                // Each candidate is checked against its configured rule, if it has one. The path
                // is the item path joined with the rule's display name, or with the property name
                // when that is empty. Issues found are keyed on root, target and property, and
                // TryAdd keeps any entry already there.
                foreach (var property in candidates)
                {
                    ValidationRule rule;
                    if (targetObj.HasValidationRule(property, legacyCruft.Rules, out rule))
                    {
                        var path = string.Join(CoreResourceStrings.Validation_PathSeparator, new[]
                        {
                            item.PathToTargetObject,
                            string.IsNullOrEmpty(rule.DisplayPropertyName) ? property : rule.DisplayPropertyName
                        });
                        var validationIssue = targetObj.ValidatePropertyWithRule(property, rule, path, rootObject);
                        if (validationIssue != null)
                        {
                            var key = new ValidationIssueKey(rootObject, targetObj, property);
                            legacyCruft.Issues.TryAdd(key, validationIssue);
                        }
                    }
                }

                // The case checks run after the rule checks. If a rule issue already sits at the
                // GLR key for this target, the case issue keyed on GLR is dropped by TryAdd. The
                // GLR- and LGR-based cases share the path built from GLR's rule.
                var currentModelItemPath = GetParentPath(item, legacyCruft.Rules, ModelItem.Property<IOverrideFluidSource>(f => f.GLR));
                ValidateCaseGLR_GWR(targetObject.UseGasRatio, targetObject.UseWaterRatio, targetObject.GLR, targetObject.GWR, targetObj, true, legacyCruft.Issues, currentModelItemPath, rootObject);
                ValidateCaseLGR_GWR(targetObject.UseGasRatio, targetObject.UseWaterRatio, targetObject.LGR, targetObject.GWR, targetObj, true, legacyCruft.Issues, currentModelItemPath, rootObject);
                ValidateCaseGLR_WGR(targetObject.UseGasRatio, targetObject.UseWaterRatio, targetObject.GLR, targetObject.WGR, targetObj, true, legacyCruft.Issues, currentModelItemPath, rootObject);
                ValidateCaseLGR_WGR(targetObject.UseGasRatio, targetObject.UseWaterRatio, targetObject.LGR, targetObject.WGR, targetObj, true, legacyCruft.Issues, currentModelItemPath, rootObject);

                // The GOR-based cases use the path from the GOR rule. ValidateCaseGOR_GWR may key
                // its issue on GWR but still carries this GOR path.
                currentModelItemPath = GetParentPath(item, legacyCruft.Rules, ModelItem.Property<IOverrideFluidSource>(f => f.GOR));
                ValidateCaseGOR_WGR(targetObject.UseGasRatio, targetObject.UseWaterRatio, targetObject.GOR, targetObject.WGR, targetObj, true, legacyCruft.Issues, currentModelItemPath, rootObject);
                ValidateCaseGOR_WaterCut(targetObject.UseGasRatio, targetObject.UseWaterRatio, targetObject.WaterCut, targetObj, true, legacyCruft.Issues, currentModelItemPath, rootObject);
                ValidateCaseGOR_GWR(targetObject.UseGasRatio, targetObject.UseWaterRatio, targetObject.GOR, targetObject.GWR, targetObj, true, legacyCruft.Issues, currentModelItemPath, rootObject);
                // The OGR water-cut case gets its path from the OGR rule.
                currentModelItemPath = GetParentPath(item, legacyCruft.Rules, ModelItem.Property<IOverrideFluidSource>(f => f.OGR));

                ValidateCaseOGR_WaterCut(targetObject.UseGasRatio, targetObject.UseWaterRatio, targetObject.WaterCut, targetObj, true, legacyCruft.Issues, currentModelItemPath, rootObject);
            }
            return ValidationIssue.None;
        }
    }
}
