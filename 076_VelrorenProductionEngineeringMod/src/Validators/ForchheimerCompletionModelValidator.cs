/*
 * Checks the Inertial and Viscous properties of a Forchheimer completion model through the base
 * class helper ValidateProperties, passing on the issue dictionary, rules and root item it
 * receives; the path argument is not used.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class ForchheimerCompletionModelValidator : CompletionModelValidatorBase<ForchheimerCompletionModel> 
    {
        protected override void Validate(ForchheimerCompletionModel forchheimerCompletionModel,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var properties = new List<string>
            {
                "Inertial",
                "Viscous"
            };
            ValidateProperties(forchheimerCompletionModel, issues, rules, rootItem, properties);
        }
    }
}
