using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators {
    public class HydraulicFractureCompletionModelValidator : CompletionModelValidatorBase<HydraulicFractureCompletionModel> {
        protected override void Validate(HydraulicFractureCompletionModel hydraulicFractureCompletionModel, System.Collections.Concurrent.ConcurrentDictionary<Velroren.Production.Engineering.Model.StandardDomain.ValidationIssueKey, ValidationIssue> issues, System.Collections.Generic.Dictionary<Velroren.Production.Engineering.Model.StandardDomain.ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem) {
            System.Collections.Generic.List<string> propertyList = new System.Collections.Generic.List<string>();
            propertyList.Add(nameof(HydraulicFractureCompletionModel.FracReference));
            propertyList.Add(nameof(HydraulicFractureCompletionModel.TreatmentType));
            propertyList.Add(nameof(HydraulicFractureCompletionModel.RockType));
            propertyList.Add(nameof(HydraulicFractureCompletionModel.BoreholeDiameter));
            propertyList.Add(nameof(HydraulicFractureCompletionModel.PumpingTime));
            propertyList.Add(nameof(HydraulicFractureCompletionModel.ProppantDensity));
            propertyList.Add(nameof(HydraulicFractureCompletionModel.UseTransientModel));
            if (hydraulicFractureCompletionModel.UseTransientModel) {
                propertyList.Add(nameof(HydraulicFractureCompletionModel.InitialReservoirPressure));
                propertyList.Add(nameof(HydraulicFractureCompletionModel.WellToFractureDistance));
                propertyList.Add(nameof(HydraulicFractureCompletionModel.OilRate));
            }

            EquipmentLocation orificeLocation = hydraulicFractureCompletionModel.FluidLink.Location;
            ValidateBoreholeDiameter(hydraulicFractureCompletionModel, CoreResourceStrings.BoreholeDiameter, nameof(HydraulicFractureCompletionModel.BoreholeDiameter), hydraulicFractureCompletionModel.FluidLink.WellString.GetOuterCasingAtDepth(((DownholeLocation)orificeLocation).TopMeasuredDepth, false), issues, rootItem);

            ValidateProperties(hydraulicFractureCompletionModel, issues, rules, rootItem, propertyList);
        }
    }
}
