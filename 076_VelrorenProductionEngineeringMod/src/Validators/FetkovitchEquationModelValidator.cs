/*
 * Validates a Fetkovitch completion by running the base class's rule check on its two fields,
 * "_fr" and "_FRExponent".
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class FetkovitchEquationModelValidator : CompletionModelValidatorBase<FetkovitchEquationModel>
    {
        #region Overrides

        protected override void Validate(FetkovitchEquationModel fetkovichCompletion, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // The path argument is not passed on; only the owner, rules, root item and these two
            // names reach ValidateProperties.
            var validationPropertiesList = new List<string> { "_fr", "_FRExponent" };
            ValidateProperties(fetkovichCompletion, issues, rules, rootItem, validationPropertiesList);            
        }

        #endregion Overrides
    }
}
