/*
 * Validates PCP pumps into the shared issue dictionary and supplies path helpers that name where
 * an issue sits. For each item, the private Validate runs the configured rules for the torque and
 * viscosity properties. It then runs three built-in checks: pump diameter against the casing at
 * the pump's top depth, rod diameter for top-drive pumps, and gas separator efficiency when a
 * separator is fitted. Each check returns an issue or null, and issues are added with TryAdd, so
 * an entry already present for the same key stays.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    // The validators' path of an issue (its elements joined by the separator); they call it also as
    // an extension of the path so far, or of the list of elements.
    public static class ValidationPathHelper
    {
        /// <summary>
        /// Joins the elements with the separator, then collapses each doubled separator into one,
        /// so a prefix that already ends with the separator does not produce two in a row. Null or
        /// empty elements join as empty text, so a null prefix leaves the path starting with a
        /// separator. Replace works in a single pass, so three separators in a row shrink to two,
        /// not one.
        /// </summary>
        public static string GetPath(this IEnumerable<string> elements)
        {
            return string.Join(CoreResourceStrings.Validation_PathSeparator, elements).Replace(CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_PathSeparator, CoreResourceStrings.Validation_PathSeparator);
        }

        /// <summary>
        /// Two-element form of GetPath, used to append one label to a path.
        /// </summary>
        public static string GetPath(this string prefixPath, string lastElement)
        {
            var newPath = new List<string>() { prefixPath, lastElement };
            return GetPath(newPath);
        }

        /// <summary>
        /// Appends the rule's display name, or the property name when the display name is empty.
        /// </summary>
        public static string GetPath(this string prefixPath, ValidationRule rule, string propertyName)
        {
            var path = string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName;
            return GetPath(prefixPath, path);
        }
    }
    public class PCPValidator : GroupValidator<PCP>
    {

        /// <summary>
        /// Materializes the items once, then validates each one inside the DurationLogger and
        /// FacadeAccessor.StartPriming scopes, which are disposed after the loop. Issues go into
        /// legacyCruft.Issues, and the method returns ValidationIssue.None in every case.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                using (FacadeAccessor.StartPriming())
                {
                    items = items.ToList();
                    foreach (var item in items)
                    {
                        // The as-cast yields null for a target that is not a PCP, and that null is
                        // passed on unchanged.
                        var pcp = item.TargetObject as PCP;
                        Validate(pcp, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }
            }

            return ValidationIssue.None;
        }

        private static void Validate(PCP pcp, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // A PCP that is itself the validation root is not checked.
            if (rootItem == pcp)
                return;

            ValidationExtensions.ValidateByRule(pcp, issues, rules, path, rootItem, new string[]
                                                                     {
                                                                         "ViscosityCorrectionFactor",
                                                                         "PumpingTorqueMax",
                                                                     });

            ValidationIssue diameterIssue = ValidateDiameter(pcp, path, rootItem);

            if (diameterIssue != null)
            {
                var key = new ValidationIssueKey(diameterIssue.RootItem, diameterIssue.PropertyOwner,
                                                 diameterIssue.Property);
                issues.TryAdd(key, diameterIssue);
            }

            // When PowerCorrection is set, the same two properties run once more through
            // ValidateByList. A null path becomes the anonymous-object marker so that
            // ValidateByList does not return early. Its TryAdd keeps any entry already stored
            // under the same root, pcp and property.
            if (pcp.PowerCorrection)
            {
                var candidates = new List<string>();
                string p = path ?? CoreResourceStrings.Validation_AnonymousObject;
                candidates.Add("ViscosityCorrectionFactor");
                candidates.Add("PumpingTorqueMax");
                ValidateByList(pcp, issues, rules, p, rootItem, candidates);
            }

            // Rod diameter and gas separator efficiency each yield at most one issue, stored under
            // that issue's own root, owner and property.
            ValidationIssue rodDiameterIssue = ValidateRodDiameter(pcp, path, rootItem);
            if (rodDiameterIssue != null)
            {
                var key = new ValidationIssueKey(rodDiameterIssue.RootItem, rodDiameterIssue.PropertyOwner,
                    rodDiameterIssue.Property);
                issues.TryAdd(key, rodDiameterIssue);
            }

            ValidationIssue gasSeparatorEfficiencyIssue = ValidateGasSeparatorEfficiency(pcp, path, rootItem);
            if (gasSeparatorEfficiencyIssue != null)
            {
                var key = new ValidationIssueKey(gasSeparatorEfficiencyIssue.RootItem, gasSeparatorEfficiencyIssue.PropertyOwner,
                    gasSeparatorEfficiencyIssue.Property);
                issues.TryAdd(key, gasSeparatorEfficiencyIssue);
            }
        }

        /// <summary>
        /// Returns without doing anything when there are no candidates or the path is null. Each
        /// candidate with a configured rule gets the path prefix plus its display or property name;
        /// for example, path Well gives Well, then the separator, then PumpingTorqueMax. A prefix
        /// ending in the anonymous-object marker gets no separator, so the name is appended
        /// directly to it.
        /// </summary>
        private static void ValidateByList(PCP injectedItem, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem, List<string> candidates)
        {
            if (candidates == null || candidates.Count == 0 || path == null)
                return;
            ValidationRule rule;
            ValidationIssue issue;

            var prefix = String.IsNullOrEmpty(path) ? CoreResourceStrings.Validation_AnonymousObject : path;
            var currentPath = prefix.EndsWith(CoreResourceStrings.Validation_AnonymousObject) ? prefix : $"{prefix}{CoreResourceStrings.Validation_PathSeparator}";

            foreach (var property in candidates)
            {
                if (injectedItem.HasValidationRule(property, rules, out rule))
                {
                    path = $"{currentPath}{(string.IsNullOrEmpty(rule.DisplayPropertyName) ? property : rule.DisplayPropertyName)}";
                    issue = ValidationExtensions.ValidatePropertyWithRule(injectedItem, property, rule, path, rootItem);
                    if (issue != null)
                    {
                        var key = new ValidationIssueKey(rootItem, injectedItem, property);
                        issues.TryAdd(key, issue);
                    }
                }
            }
        }

        /// <summary>
        /// Skipped when Diameter is NaN. Otherwise it looks up the casing at the pump's top
        /// measured depth (Location must be a DownholeLocation, or the cast throws) and flags a
        /// diameter larger than that casing's inner diameter. No casing at that depth means no
        /// issue. The issue's path text comes from string.Format applied to a resource string with
        /// the path and the diameter label.
        /// </summary>
        public static ValidationIssue ValidateDiameter(PCP pcp, string path, ModelItem rootItem)
        {
            ValidationIssue validationIssue = null;
            if (!double.IsNaN(pcp.Diameter))
            {
                var tubing = pcp.WellString.GetCasingAtDepth(((DownholeLocation)pcp.Location).TopMeasuredDepth);
                if (tubing != null && pcp.Diameter > tubing.InnerDiameter)
                {
                    var target = string.Format(CoreResourceStrings.Validation_Fluid_IPR_Case11, path, CoreResourceStrings.Validation_PCP_Diameter);
                    validationIssue = new ValidationIssue(target, rootItem,
                                                          ModelItem.Property<PCP>(p => p.Diameter),
                                                          pcp,
                                                          null,
                                                          ValidationMessageType.Others,
                                                          CoreResourceStrings.Validation_PCP_DiameterTooLarge);
                }
            }
            return validationIssue;
        }

        /// <summary>
        /// Applies only to top-drive pumps. The rod diameter must first pass an inline rule:
        /// required, above 0 and at most 25.4 in the Length unit; a failure there is returned as
        /// is. Only when the rule passes is the rod compared with the tubing inner diameter at the
        /// pump's top depth. For example, rod 1.0 against a tubing inner diameter of 0.8 gives the
        /// too-large issue.
        /// </summary>
        public static ValidationIssue ValidateRodDiameter(PCP pcp, string path, ModelItem rootItem)
        {
            ValidationIssue validationIssue = null;
            if (pcp.IsTopDrive)
            {
                var target = ValidationPathHelper.GetPath(path, CoreResourceStrings.Validation_PCP_RodDiameter);
                var rule = new ValidationRule
                {
                    UnitMeasurement = RadixUnitsOfMeasurement.Length,
                    GreaterThan = 0,
                    LessThanOrEqualTo = 25.4,
                    Required = true,
                    NumberOfSignificantDigits = 10,
                };

                validationIssue = ValidationExtensions.ValidatePropertyWithRule(pcp,ModelItem.Property<PCP>(p => p.RodDiameter), rule, target, rootItem, true, pcp.RodDiameter);

                if (validationIssue == null)
                {
                    var tubing = pcp.WellString.GetTubingAtDepth(((DownholeLocation)pcp.Location).TopMeasuredDepth);
                    if (tubing != null && pcp.RodDiameter > tubing.InnerDiameter)
                    {
                        validationIssue = new ValidationIssue(target, rootItem,
                                                              ModelItem.Property<PCP>(p => p.RodDiameter),
                                                              pcp,
                                                              null,
                                                              ValidationMessageType.Others,
                                                              CoreResourceStrings.Validation_PCP_RodDiameterTooLarge);

                    }
                }
            }

            return validationIssue;
        }

        /// <summary>
        /// Applies only when a gas separator is fitted. The efficiency is required and must lie
        /// between 0 and 1 inclusive as a fraction, so 1.2 yields an issue.
        /// </summary>
        public static ValidationIssue ValidateGasSeparatorEfficiency(PCP pcp, string path, ModelItem rootItem)
        {
            ValidationIssue validationIssue = null;
            if (pcp.HasGasSeparator)
            {

                var rule = new ValidationRule
                {
                    UnitMeasurement = RadixUnitsOfMeasurement.Fraction,
                    GreaterThanOrEqualTo = 0,
                    LessThanOrEqualTo = 1,
                    Required = true,
                    NumberOfSignificantDigits = 10,
                };

                var target = ValidationPathHelper.GetPath(path, CoreResourceStrings.Validation_RodPump_GasSeparatorEfficiency);
                validationIssue = ValidationExtensions.ValidatePropertyWithRule(pcp,ModelItem.Property<PCP>(p => p.GasSeparatorEfficiency), rule, target, rootItem, true, pcp.GasSeparatorEfficiency);
            }

            return validationIssue;
        }
    }
}
