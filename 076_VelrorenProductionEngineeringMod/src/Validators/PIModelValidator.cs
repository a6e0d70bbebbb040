/*
 * Checks one property of a PI completion model against its rule using the base class's
 * ValidateProperties: SkinPressureDrop when the model is a gas completion, and Skin otherwise.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class PIModelValidator : CompletionModelValidatorBase<PIModel>
    {
        protected override void Validate(PIModel completionModel, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            List<string> validationProperties = new List<string> { completionModel.IsGasCompletion ? @"SkinPressureDrop" : @"Skin" };
            ValidateProperties(completionModel, issues, rules, rootItem, validationProperties);
        }
    }
}
