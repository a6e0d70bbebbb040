/*
 * Validates a hydraulic fracture completion model by building a list of property names to check
 * against the supplied rules. Seven properties are always listed, and three more are added only
 * when the transient model is switched on. The borehole diameter is checked separately against the
 * outer casing found at the fluid link's location. After that, the whole list goes to the base
 * class's rule-driven property check.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators {
    public class HydraulicFractureCompletionModelValidator : CompletionModelValidatorBase<HydraulicFractureCompletionModel> {
        protected override void Validate(HydraulicFractureCompletionModel hydraulicFractureCompletionModel, System.Collections.Concurrent.ConcurrentDictionary<Velroren.Production.Engineering.Model.StandardDomain.ValidationIssueKey, ValidationIssue> issues, System.Collections.Generic.Dictionary<Velroren.Production.Engineering.Model.StandardDomain.ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem) {
            System.Collections.Generic.List<string> propertyList = new System.Collections.Generic.List<string>();
            propertyList.Add("FracReference");
            propertyList.Add("TreatmentType");
            propertyList.Add("RockType");
            propertyList.Add("BoreholeDiameter");
            propertyList.Add("PumpingTime");
            propertyList.Add("ProppantDensity");
            propertyList.Add(nameof(HydraulicFractureCompletionModel.UseTransientModel));
            // Reservoir pressure, well-to-fracture distance and oil rate are only rule-checked
            // when the transient model is in use, so switching it off silently drops their issues
            // from this pass.
            if (hydraulicFractureCompletionModel.UseTransientModel) {
                propertyList.Add("InitialReservoirPressure");
                propertyList.Add("WellToFractureDistance");
                propertyList.Add("OilRate");
            }

            EquipmentLocation orificeLocation = hydraulicFractureCompletionModel.FluidLink.Location;
            // The fluid link's location is cast to DownholeLocation, so this path needs a downhole
            // location. Its top measured depth selects the outer casing that the borehole diameter
            // is compared against.
            ValidateBoreholeDiameter(hydraulicFractureCompletionModel, CoreResourceStrings.BoreholeDiameter, "BoreholeDiameter", hydraulicFractureCompletionModel.FluidLink.WellString.GetOuterCasingAtDepth(((DownholeLocation)orificeLocation).TopMeasuredDepth, false), issues, rootItem);

            ValidateProperties(hydraulicFractureCompletionModel, issues, rules, rootItem, propertyList);
        }
    }
}
