/*
 * Validates the MAOP ratio inputs of each scoped item: it checks the three counts when the ratio
 * is calculated, and the user ratio otherwise. Issues go into the shared dictionary from
 * legacyCruft rather than into the return value, which is always None. Each issue the property
 * check returns is redirected to the current model.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Model validator for MAOP model
    /// </summary>
    public class MAOPModelValidator : GroupValidator<MAOPModel>
    {
        /// <summary>
        /// Validation MAOP model
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                // Materialized once so the priming query and the loop enumerate the same item
                // list.
                items = items.ToList();
                // Primes the accessor with the MAOP models found among the item roots before the
                // per-item loop runs.
                MAOPModelAccessor.Prime(items.Select(x => x.RootObject).OfType<MAOPModel>());
                foreach (var item in items)
                {
                    var maopModel = (item.TargetObject as MAOPModel);
                    Validate(maopModel, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
                return ValidationIssue.None;
            }            
        }
        
        /// <summary>
        /// Validate MAOP
        /// </summary>
        /// <param name="maopModel">Value to be validated.</param>
        /// <param name="issues">dictionary used to track issues.</param>
        /// <param name="rules">validation rules used.</param>
        /// <param name="path">root object reference path.</param>
        /// <param name="rootItem">root object.</param>
        private static void Validate(MAOPModel maopModel, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var propertyNames = new List<string>();
            // Only the inputs that feed the chosen ratio mode are checked; the other mode's
            // properties are not looked at, even if they are invalid.
            if (maopModel.CalculateRatio)
            {
                propertyNames.Add("HithertoDefectCount");
                propertyNames.Add("HithertoCorrosionCount");
                propertyNames.Add("HithertoCrackCount");
            }
            else
            {
                propertyNames.Add("UserRatio");
            }

            var validationIssues = ValidationExtensions.GetPropertyListIssues(maopModel, issues, rules, path, rootItem, propertyNames);
            var model = Model.GetCurrentModel();
            // Redirecting points each reported issue at the current model instead of at the MAOP
            // object itself.
            foreach (var validationIssue in validationIssues)
            {
                validationIssue.RedirectTo = model;
            }
        }
    }
}
