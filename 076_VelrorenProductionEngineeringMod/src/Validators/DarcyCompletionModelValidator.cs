/*
 * Chooses which Darcy completion properties to validate. Drainage radius is checked when it is
 * used; otherwise Kh and reservoir pressure are checked. Transient models add three properties
 * about the preceding sub-operation. The borehole diameter is checked against the outer casing at
 * the completion's top measured depth before the property list is validated.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure;

    public class DarcyCompletionModelValidator : CompletionModelValidatorBase<DarcyCompletionModel>
    {
        protected override void Validate(DarcyCompletionModel darcyCompletionModel, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            List<string> properties = new List<string>
            {
                nameof(ModelItem.Label),
                "Skin"
            };

            if (darcyCompletionModel.UseDrainageRadius)
            {
                properties.Add(nameof(DarcyCompletionModel.DrainageRadius));
            }
            else
            {
                properties.Add("Kh");
                properties.Add("ReservoirPressure");
            }

            if (darcyCompletionModel.IsTransient)
            {
                properties.Add("ElapsedTimeInSubOperation");
                properties.Add("PrecedingSubOperationBhp");
                properties.Add("InfluenceOfPriorSteadyState");
            }

            // The fluid link's location must be a DownholeLocation; the direct cast throws
            // otherwise.
            var downholeLocation = (DownholeLocation)darcyCompletionModel.FluidLink.Location;

            ValidateBoreholeDiameter(darcyCompletionModel, 
                CoreResourceStrings.BoreholeDiameter,
                "BoreholeDiameter",
                darcyCompletionModel.FluidLink.WellString.GetOuterCasingAtDepth(downholeLocation.TopMeasuredDepth), 
                issues,
                rootItem);
            ValidateProperties(darcyCompletionModel, issues, rules, rootItem, properties);
        }
    }
}
