/*
 * Validates a Jones completion model by rule-checking one pair of coefficients, chosen by whether
 * the completion is for gas, through the base class's property check.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators {
    public class JonesCompletionModelValidator : CompletionModelValidatorBase<JonesCompletionModel> {
        protected override void Validate(JonesCompletionModel jonesCompletionModel, System.Collections.Concurrent.ConcurrentDictionary<Velroren.Production.Engineering.Model.StandardDomain.ValidationIssueKey, ValidationIssue> issues, System.Collections.Generic.Dictionary<Velroren.Production.Engineering.Model.StandardDomain.ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem) {
            List<String> propertyList = new List<String>();

            // Gas completions check C1 and C2, and all others check C4 and C5. C3 is in neither
            // list.
            if (jonesCompletionModel.IsGasCompletion) {
                propertyList.Add(nameof(JonesCompletionModel.C1));
                propertyList.Add(nameof(JonesCompletionModel.C2));
            }
            else {
                propertyList.Add(nameof(JonesCompletionModel.C4));
                propertyList.Add(nameof(JonesCompletionModel.C5));
            }
            ValidateProperties(jonesCompletionModel, issues, rules, rootItem, propertyList);
        }
    }
}
