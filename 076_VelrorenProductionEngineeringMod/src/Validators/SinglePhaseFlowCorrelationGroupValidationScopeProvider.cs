/*
 * Collects validation items for single phase flow correlations. The public method keeps the root
 * objects ending in a SinglePhaseFlowCorrelation, primes their properties and sends every
 * correlation that is not IsGood to deletedItems. The static helper turns each remaining
 * correlation into at most one item. That item is returned only when the correlation is a
 * validation context item; otherwise it is added to itemsOutOfScope.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class SinglePhaseFlowCorrelationGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<System.Type>
    {
        /// <summary>
        /// Returns the type of instance that this scope provider is capable of processing
        /// In this case Single Phase Flow Correlation
        /// </summary>
        public virtual System.Type GetSourcedObject()
        {
            return typeof(SinglePhaseFlowCorrelation);
        }

        public virtual IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects,
                                                              IEnumerable<IFullyQualifiedObject> rootObjects,
                                                              List<ValidationItem> itemsOutOfScope,
                                                              List<IValidation> deletedItems,
                                                              IValidationScopeFinder finder,
                                                              string pathToTarget)
        {
            var spfcSet = rootObjects.Where(x => x.Final is SinglePhaseFlowCorrelation).ToList();
            var spfcs = spfcSet.Select(x => x.Final).Cast<SinglePhaseFlowCorrelation>().ToList();
            // The lists are materialized before priming, and AddRange consumes each helper result
            // inside the using block.
            using (FacadeAccessor.PrimeProperties(spfcs, null))
            {
                var result = new List<ValidationItem>();
                foreach (IFullyQualifiedObject qualifiedSpfc in spfcSet)
                {
                    var spfc = qualifiedSpfc.Final as SinglePhaseFlowCorrelation;
                    if (spfc.IsGood)
                        result.AddRange(GetValidationScope(itemsOutOfScope, qualifiedSpfc, pathToTarget));
                    else
                        deletedItems.Add(spfc);
                }
                return result;
            }
        }

        /// <summary>
        /// Unlike the branch operation provider, a null path gives no item here instead of falling
        /// back to a computed path.
        /// </summary>
        protected static IEnumerable<ValidationItem> GetValidationScope(List<ValidationItem> itemsOutOfScope, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            if (pathToTarget == null)
                return Enumerable.Empty<ValidationItem>();
            var correlation = qualifiedObject.Last() as SinglePhaseFlowCorrelation;
            if (correlation == null)
                return Enumerable.Empty<ValidationItem>();

            var root = qualifiedObject.Root as IValidation;
            if (root == null)
                return Enumerable.Empty<ValidationItem>();

            // When a correlation is its own root, it is scoped only if CanValidateItself is true;
            // a correlation under a different root is not affected by this check.
            if (!correlation.CanValidateItself && root as SinglePhaseFlowCorrelation == correlation)
                return Enumerable.Empty<ValidationItem>();

            var item = new ValidationItem(correlation, root, pathToTarget);

            // Only correlations marked as validation context items are returned for validation.
            if (correlation.IsValidationContextItem())
            {
                return new[] { item };
            }
            else
            {
                itemsOutOfScope.Add(item);
                return Enumerable.Empty<ValidationItem>();
            }
        }
    }
}
