/*
 * Validates de Waard corrosion models property by property and points every resulting issue at the
 * current model. The public Validate primes the model accessor with the de Waard root objects in
 * the batch, then runs the private helper once per item. The helper writes its findings into the
 * shared legacyCruft.Issues dictionary. The returned ValidationIssue.None therefore carries
 * nothing, and the real output is the side effect on that dictionary.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class DeWaardValidator : GroupValidator<DeWaardCorrosionModel>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items,
            ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                // The items are materialized once because they are enumerated twice, for priming
                // and for the loop.
                items = items.ToList();
                DeWaardCorrosionModelAccessor.Prime(items.Select(x => x.RootObject).OfType<DeWaardCorrosionModel>());
                foreach (var item in items)
                {
                    var deWaardModel = item.TargetObject as DeWaardCorrosionModel;
                    Validate(deWaardModel, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            return ValidationIssue.None;
        }

        private static void Validate(DeWaardCorrosionModel deWaardModel,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules,
            string path,
            ModelItem rootItem)
        {
            // CorrosionMixType is never validated here, and Ph is checked only when the model
            // calculates pH.
            List<string> excludedProperties = new List<string>
            {
                "CorrosionMixType"
            };
            if (!deWaardModel.CalculatePH)
            {
                excludedProperties.Add("Ph");
            }
            var validationIssues = ValidationExtensions.GetPropertyListIssues(deWaardModel, issues, rules, path, rootItem, excludedProperties);

            // Set Redirection Model
            var model = Model.GetCurrentModel();
            // Only the issues returned by this call are redirected to the current model. Issues
            // already in the dictionary keep their target.
            foreach (var issue in validationIssues)
            {
                issue.RedirectTo = model;
            }
        }
    }
}
