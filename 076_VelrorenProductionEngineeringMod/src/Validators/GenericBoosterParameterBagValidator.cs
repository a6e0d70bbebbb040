/*
 * Checks the BoosterEfficiency and Efficiency of each generic booster parameter bag in a batch
 * against the rules held in the legacy validation state, timing the run with a DurationLogger.
 * Issues go into the shared legacy issue dictionary through ValidatePropertyList, so Validate
 * returns none.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class GenericBoosterParameterBagValidator : GroupValidator<GenericBoosterParameterBag>
    {

        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                items = items.ToList();
                foreach (var item in items)
                {
                    var bag = item.TargetObject as GenericBoosterParameterBag;
                    Validate(bag, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject ,(ModelItem)item.RootObject);
                }

                return ValidationIssue.None;
            }
        }

        /// <summary>
        /// path and rootItem default to null, but the group Validate passes both from each
        /// validation item.
        /// </summary>
        private static void Validate(GenericBoosterParameterBag parameterBag, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem =null)
        {
           List<string> properties = new List<string>();
           properties.Add(Expressions.GetPropertyName(()=>parameterBag.BoosterEfficiency));
           properties.Add(Expressions.GetPropertyName(()=>parameterBag.Efficiency));
           ValidationExtensions.ValidatePropertyList(parameterBag, issues,rules,path,rootItem,properties);
        }  
    }
}
