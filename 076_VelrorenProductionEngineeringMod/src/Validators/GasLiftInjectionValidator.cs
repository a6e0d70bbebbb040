/*
 * Validates gas lift injections one at a time, writing issues straight into the shared legacy
 * issue dictionary and returning none. For each injection, the private Validate chooses which
 * property names to check from the well head's valve setting, the VPC flag, the valve type and the
 * gas lift type. It then runs the depth checks and last of all validates the collected names
 * against the rules. The depth checks compare the injection's top measured depth with the
 * shallowest active packer. When gas is injected through the outer tubing of concentric tubing,
 * they compare it with the shallowest outer-string tubing plug instead. All helpers add issues
 * with TryAdd, so an issue already stored under the same key is kept.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class GasLiftInjectionValidator : GroupValidator<GasLiftInjection>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                using (FacadeAccessor.StartPriming())
                {
                    items = items.ToList();
                    foreach (var validationItem in items)
                    {
                        var gasLiftInjection = validationItem.TargetObject as GasLiftInjection;
                        Validate(gasLiftInjection, legacyCruft.Issues, legacyCruft.Rules, validationItem.PathToTargetObject, (ModelItem)validationItem.RootObject);
                    }
             
                    // Issues travel through legacyCruft.Issues, so the return value carries
                    // nothing.
                    return ValidationIssue.None;
                }
            }
        }

        private static void Validate(GasLiftInjection gasLiftInjection, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // An injection that is itself the root item is left unchecked.
            if (gasLiftInjection == rootItem)
            {
                return;
            }
            // The anonymous-object label replaces a null path only for the property-list and depth
            // issues; the Alhanati check below still receives the raw path.
            string validationItemName = path ?? CoreResourceStrings.Validation_AnonymousObject;
            List<string> properties = new List<string>();
            if (gasLiftInjection.ParentWellHead.UseGasliftValve)
            {
                if (!VpcFlag.IsVpcActive())
                {
                    properties.Add("ETRO");
                    properties.Add("Tthro");
                    // With no valve type chosen, every valve property is listed, so each one is
                    // checked against its rule.
                    if (String.IsNullOrEmpty(gasLiftInjection.ValveType))
                    {
                        properties.Add(NameOf.PropertyGet(() => gasLiftInjection.ValveType));
                        properties.Add("Size");
                        properties.Add(NameOf.PropertyGet(() => gasLiftInjection.IsPPOS));
                        properties.Add("IsGasLiftValveOpen");
                        properties.Add(NameOf.PropertyGet(() => gasLiftInjection.SpringPressure));
                        properties.Add("VSC");
                    }
                    else
                    {
                        properties.Add(NameOf.PropertyGet(() => gasLiftInjection.ValveType));
                        // For a typed valve, IsGasLiftValveOpen is checked only on advanced well
                        // heads.
                        if (gasLiftInjection.ParentWellHead.IsAdvancedType())
                        {
                            properties.Add("IsGasLiftValveOpen");
                        }
                        // Both sides are lower-cased, so the comparisons ignore case. A VGLV adds
                        // nothing beyond ValveType, and a spill valve adds Size. Any other valve
                        // adds Size, IsPPOS, and then SpringPressure when IsPPOS is true or Ptro
                        // when it is false.
                        if (gasLiftInjection.ValveType.ToLower() != PlantElementType.VGLV.ToLower())
                        {
                            if (gasLiftInjection.ValveType.ToLower() == PlantElementType.SpillValve.ToLower())
                            {
                                properties.Add("Size");
                            }
                            else
                            {
                                properties.Add("Size");
                                properties.Add(NameOf.PropertyGet(() => gasLiftInjection.IsPPOS));
                                var propName = gasLiftInjection.IsPPOS
                                    ? Expressions.GetPropertyName(() => gasLiftInjection.SpringPressure)
                                    : Expressions.GetPropertyName(() => gasLiftInjection.Ptro);
                                properties.Add(propName);
                            }
                        }
                    }
                }
                else
                {
                    // Under VPC, the valve's own properties are validated on the VpcGasLiftValve
                    // object, with Ptro included only when VpcPtroRequired is set. Nothing is
                    // added to properties in this branch, so the final list check for the
                    // injection gets an empty list.
                    List<string> vpcProps = new List<string>
                        {
                            Expressions.GetPropertyName(() => gasLiftInjection.VpcGasLiftValve.Manufacturer),
                            Expressions.GetPropertyName(() => gasLiftInjection.VpcGasLiftValve.Series),
                            Expressions.GetPropertyName(() => gasLiftInjection.VpcGasLiftValve.ValveType),
                            Expressions.GetPropertyName(() => gasLiftInjection.VpcGasLiftValve.PortSize)
                        };
                    if (gasLiftInjection.VpcPtroRequired)
                    {
                        vpcProps.Add(Expressions.GetPropertyName(() => gasLiftInjection.VpcGasLiftValve.Ptro));
                    }
                    ValidationExtensions.ValidatePropertyList(gasLiftInjection.VpcGasLiftValve, issues, rules, validationItemName, rootItem, vpcProps);
                }
            }
            else
            {
                // Without a gas lift valve, the Alhanati-related property is handled first. Then
                // exactly one rate property is picked from GasLiftType, and any type other than
                // GLR and GLRIncrease needs LiquidProductionRate.
                Validate(gasLiftInjection, issues, rules, path, rootItem, properties);
                switch (gasLiftInjection.GasLiftType)
                {
                    case GasLiftType.GLR:
                        properties.Add("GasInjectionRate");
                        break;
                    case GasLiftType.GLRIncrease:
                        properties.Add("IncreaseInGasInjectionRate");
                        break;
                    default:
                        properties.Add("LiquidProductionRate");
                        break;
                }
            }

            var downholeLocation = gasLiftInjection.Location as DownholeLocation;
            // Packer depths are compared only when gas is not injected through the outer tubing
            // and the injection lies within the deepest section.
            bool isValidationForInnerTubingRequired = IsValidationForInnerTubingRequired(gasLiftInjection, downholeLocation);

            // Only packers placed at a DownholeLocation count, and an empty list skips the check.
            var listOfPackerDepths = gasLiftInjection.ParentWellHead.ActivePackers.Select(p => p.Location).OfType<DownholeLocation>().Select(d => d.TopMeasuredDepth).ToList();
            if (listOfPackerDepths.Any() && isValidationForInnerTubingRequired)
            {
                ValidateGasLiftInjectionDepth(gasLiftInjection, issues, rootItem, listOfPackerDepths, downholeLocation, validationItemName, CoreResourceStrings.Validation_GasliftDepth);
            }

            bool isValidationForOuterTubingRequired = isValidationRequiredOuterTubing(gasLiftInjection, downholeLocation);
            // The plug check needs an outer well string on the default borehole and is skipped
            // without one.
            if (isValidationForOuterTubingRequired && gasLiftInjection.ParentWellHead.DefaultBorehole.OuterWellString != null)
            {
                var listOfTubingPlugDepths = gasLiftInjection.ParentWellHead.DefaultBorehole.OuterWellString.ActiveTubingPlugs.Select(p => p.Location).OfType<DownholeLocation>().Select(d => d.TopMeasuredDepth).ToList();
                if (listOfTubingPlugDepths.Any())
                {
                    ValidateGasLiftInjectionDepth(gasLiftInjection, issues, rootItem, listOfTubingPlugDepths, downholeLocation, validationItemName, CoreResourceStrings.Validation_GasliftDepthForOuterTubing);
                }
            }
            // This runs last and uses the list built by whichever branch ran above.
            ValidationExtensions.ValidatePropertyList(gasLiftInjection, issues, rules, validationItemName, rootItem, properties);
        }

        private static void ValidateGasLiftInjectionDepth(GasLiftInjection gasLiftInjection, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem, List<double> listOfTubingPlugDepths, DownholeLocation downholeLocation, string path, string message)
        {
            // For example, depths 2000 and 2500 give a minimum of 2000, and an injection top at
            // 2100 is almost greater, so one issue on TopMeasuredDepth is added. Min throws on an
            // empty list, and both callers check Any first.
            var minimumDepth = listOfTubingPlugDepths.Min();
            if (downholeLocation != null && DataHelper.AlmostGreaterThan(downholeLocation.TopMeasuredDepth, minimumDepth))
            {
                var issue = new ValidationIssue(path, rootItem, NameOf.PropertyGet(() => downholeLocation.TopMeasuredDepth), gasLiftInjection, null,
                    ValidationMessageType.Others, message);
                var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
                issues.TryAdd(key, issue);
            }
        }

        private static void Validate(GasLiftInjection gasLiftInjection, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem, List<string> properties)
        {
            // When AlhanatiCheck is off, HholdpAlhazami is checked right away against a new rule
            // built from the stored one with Required turned off, so it is checked without being
            // required. When AlhanatiCheck is on, the name joins the normal property list.
            if (!gasLiftInjection.ParentWellHead.AlhanatiCheck)
            {
                var propertyName = "HholdpAlhazami";
                ValidationRule validationRule;
                if (gasLiftInjection.HasValidationRule(propertyName, rules, out validationRule) && validationRule != null)
                {
                    var modifiedRule = new ValidationRule(validationRule);
                    modifiedRule.Required = false;
                    // The issue path joins the given path and the rule's display name with a dot.
                    var propertyOwnerPath = path + "." + modifiedRule.DisplayPropertyName;
                    var issue = gasLiftInjection.ValidatePropertyWithRule(propertyName, modifiedRule, propertyOwnerPath, rootItem);
                    if (issue != null)
                    {
                        var key = new ValidationIssueKey(rootItem, gasLiftInjection, propertyName);
                        issues.TryAdd(key, issue);
                    }
                }
            }
            else
            {
                properties.Add("HholdpAlhazami");
            }
        }

        /// <summary>
        /// These two predicates split on IsInjectionThroughOuterTubingInConcentricTubing, so at
        /// most one of them is true for an injection.
        /// </summary>
        private static bool IsValidationForInnerTubingRequired(GasLiftInjection gasLiftInjection, DownholeLocation downholeLocation)
        {
            return !gasLiftInjection.ParentWellHead.IsInjectionThroughOuterTubingInConcentricTubing &&
                   CheckForInnerTubingSectionValidity(gasLiftInjection, downholeLocation);
        }
        private static bool isValidationRequiredOuterTubing(GasLiftInjection gasLiftInjection, DownholeLocation downholeLocation)
        {
            return gasLiftInjection.ParentWellHead.IsInjectionThroughOuterTubingInConcentricTubing &&
                   CheckForInnerTubingSectionValidity(gasLiftInjection, downholeLocation);
        }
        private static bool CheckForInnerTubingSectionValidity(GasLiftInjection gliCandidate, DownholeLocation downholeLocation)
        {
            bool validationRequired = false;
            // Sorting by bottom depth in descending order puts the deepest section first. For
            // example, with the deepest bottom at 3000, an injection top at 2999 gives -1, which
            // is within 0.01, so validation is required; at 3000.5 the difference of 0.5 is too
            // large. No sections, or no downhole location, gives false.
            var sections = gliCandidate.WellString.GetSections().OrderByDescending(x => x.BottomMeasuredDepth);
            var lastSection = sections.FirstOrDefault();
            if (lastSection != null && downholeLocation != null)
            {
                validationRequired = DataHelper.AlmostLessThanOrEqualTo(downholeLocation.TopMeasuredDepth - lastSection.BottomMeasuredDepth, HIGH_ZERO);
            }
            return validationRequired;
        }


        private static double HIGH_ZERO
        {
            get { return 0.01; }
        }
    }
}
