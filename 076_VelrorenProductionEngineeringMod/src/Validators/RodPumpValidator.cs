/*
 * Validates each rod pump target and writes its issues into the shared legacy issue dictionary,
 * returning ValidationIssue.None. For each pump it builds a property list that depends on the
 * pump's basis type and checks that list against the registered rules. It then adds two custom
 * checks: the rod diameter against the tubing's inner diameter, and the gas separator efficiency
 * range.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class RodPumpValidator : GroupValidator<RodPump>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            using (FacadeAccessor.StartPriming())
            {
                items = items.ToList();
                foreach (ValidationItem item in items)
                {
                    RodPump rodPump = item.TargetObject as RodPump;

                    // Passes the item's raw path, which may be null. The overload replaces a null
                    // path only for the property-list check.
                    Validate(rodPump, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            return ValidationIssue.None;
        }

        private static void Validate(RodPump rodPump, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // Validated at Model level
            if (rootItem == rodPump)
                return;

            string actualPath = path ?? CoreResourceStrings.Validation_AnonymousObject;
            var properties = new List<string>();
            properties.Add(NameOf.PropertyGet(() => rodPump.SlipCoefficient));
            properties.Add(NameOf.PropertyGet(() => rodPump.MaxDP));
            properties.Add(NameOf.PropertyGet(() => rodPump.MaxPower));
            properties.Add(NameOf.PropertyGet(() => rodPump.PumpEfficiency));
            properties.Add(NameOf.PropertyGet(() => rodPump.RodDiameter));

            // Five properties are always checked. NominalRate adds the nominal flow rate,
            // StrokeLengthFrequency adds the plunger diameter, strokes per minute and stroke
            // length, and any other basis type adds nothing.
            if (rodPump.BasisType == RodPumpPerformanceDataBasisType.NominalRate)
            {
                properties.Add(NameOf.PropertyGet(() => rodPump.NominalFlowRate));
            }
            if (rodPump.BasisType == RodPumpPerformanceDataBasisType.StrokeLengthFrequency)
            {
                properties.Add(NameOf.PropertyGet(() => rodPump.PlungerDiameter));
                properties.Add(NameOf.PropertyGet(() => rodPump.StrokesPerMinute));
                properties.Add(NameOf.PropertyGet(() => rodPump.StrokeLength));
            }

            ValidationExtensions.ValidatePropertyList(rodPump, issues, rules, actualPath, rootItem, properties);

            ValidationIssue rodDiameterIssue = ValidateRodDiameter(rodPump, path, rootItem);
            if (rodDiameterIssue != null)
            {
                // TryAdd keeps any issue already stored under the same root, owner and property
                // key, so an existing entry is not replaced.
                ValidationIssueKey key = new ValidationIssueKey(rodDiameterIssue.RootItem, rodDiameterIssue.PropertyOwner, rodDiameterIssue.Property);
                issues.TryAdd(key, rodDiameterIssue);
            }
            
            ValidationIssue gasSeparatorEfficiencyIssue = ValidateGasSeparatorEfficiency(rodPump, path, rootItem);
            if (gasSeparatorEfficiencyIssue != null)
            {
                ValidationIssueKey key = new ValidationIssueKey(gasSeparatorEfficiencyIssue.RootItem, gasSeparatorEfficiencyIssue.PropertyOwner, gasSeparatorEfficiencyIssue.Property);
                issues.TryAdd(key, gasSeparatorEfficiencyIssue);
            }
        }

        public static ValidationIssue ValidateRodDiameter(RodPump rodPump, string path, ModelItem rootItem)
        {
            ValidationIssue issue = null;
            // Looks up the tubing section at the top measured depth of the pump's location. The
            // cast requires that location to be a DownholeLocation.
            TubingSection tubingSection = rodPump.WellString.GetTubingAtDepth(((DownholeLocation)rodPump.Location).TopMeasuredDepth, false, false);
            // No tubing at that depth means no issue. A rod diameter of 1.0 inside tubing with an
            // inner diameter of 0.9 is flagged, while equal diameters pass.
            if (tubingSection != null && rodPump.RodDiameter > tubingSection.InnerDiameter)
            {
                string actualPath = GetPath(path, CoreResourceStrings.Validation_RodPump_RodDiameter);
                issue = new ValidationIssue(actualPath, rootItem, NameOf.PropertyGet(() => rodPump.RodDiameter), rodPump, null,
                    ValidationMessageType.Others, CoreResourceStrings.Validation_RodPump_RodDiameterTooLarge);
            }

            return issue;
        }
        public static ValidationIssue ValidateGasSeparatorEfficiency(RodPump rodPump, string path, ModelItem rootItem)
        {
            ValidationIssue issue = null;
            // Without a gas separator the efficiency is not checked and null is returned.
            if (rodPump.HasGasSeparator)
            {
                // The bounds are 0 and 1 inclusive even though the unit is "%", so efficiency is a
                // fraction here: 0.85 lies within the range, 85 does not.
                ValidationRule rule = new ValidationRule()
                {
                    UnitMeasurement = "%",
                    GreaterThanOrEqualTo = 0,
                    LessThanOrEqualTo = 1,
                    Required = true,
                    NumberOfSignificantDigits = 10
                };

                string actualPath = GetPath(path, CoreResourceStrings.Validation_RodPump_GasSeparatorEfficiency);
                issue = rodPump.ValidatePropertyWithRule(NameOf.PropertyGet(() => rodPump.GasSeparatorEfficiency),
                    rule, actualPath, rootItem, true, rodPump.GasSeparatorEfficiency);
            }

            return issue;
        }
    }
}
