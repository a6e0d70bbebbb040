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
                nameof(CompletionModel.Skin)
            };

            if (darcyCompletionModel.UseDrainageRadius)
            {
                properties.Add(nameof(DarcyCompletionModel.DrainageRadius));
            }
            else
            {
                properties.Add(nameof(DarcyCompletionModel.Kh));
                properties.Add(nameof(DarcyCompletionModel.ReservoirPressure));
            }

            if (darcyCompletionModel.IsTransient)
            {
                properties.Add(nameof(DarcyCompletionModel.ElapsedTimeInSubOperation));
                properties.Add(nameof(DarcyCompletionModel.PrecedingSubOperationBhp));
                properties.Add(nameof(DarcyCompletionModel.InfluenceOfPriorSteadyState));
            }

            var downholeLocation = (DownholeLocation)darcyCompletionModel.FluidLink.Location;

            ValidateBoreholeDiameter(darcyCompletionModel, 
                CoreResourceStrings.BoreholeDiameter,
                nameof(DarcyCompletionModel.BoreholeDiameter),
                darcyCompletionModel.FluidLink.WellString.GetOuterCasingAtDepth(downholeLocation.TopMeasuredDepth), 
                issues,
                rootItem);
            ValidateProperties(darcyCompletionModel, issues, rules, rootItem, properties);
        }
    }
}
