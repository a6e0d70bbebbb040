/*
 * Turns fully qualified objects that end in a fluid component fraction into validation items. The
 * public method keeps only entries whose final node is such a fraction and primes their properties
 * while it loops. Each good entry goes to the private overload, and every other entry goes to the
 * caller's deletedItems list. The private overload returns at most one item per entry, or puts
 * that item in itemsOutOfScope instead.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class FluidComponentFractionGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<System.Type>
    {
        public System.Type GetSourcedObject()
        {
            return typeof(FluidComponentFraction);
        }

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            var qualifiedObjects = rootObjects.Where(x => x.Final is FluidComponentFraction).ToList();
            var objects = qualifiedObjects.Select(x => x.Final).Cast<FluidComponentFraction>().ToList();

            // The handle is disposed only after the loop and the return, so the priming covers
            // every IsGood check below.
            using (Infrastructure.Toolkit.Common.FacadeAccessor.PrimeProperties(objects))
            {
                var items = new List<ValidationItem>();

                foreach (var qualifiedObject in qualifiedObjects)
                {
                    var valPtr = qualifiedObject.Final as FluidComponentFraction;
                    // The filter above already rules out a null fraction, and the null-coalescing
                    // sends any fraction that is not good to deletedItems rather than to the
                    // result.
                    if ((valPtr?.IsGood ?? false))
                    {
                        items.AddRange(GetValidationScope(itemsOutOfScope, qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(valPtr);
                    }
                }

                return items;
            }
        }

        private static IEnumerable<ValidationItem> GetValidationScope(List<ValidationItem> itemsOutOfScope, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            // Returns nothing when the last node is not a fraction, when the root is not an
            // IValidation, or when the fraction is itself the root, so a top-level fraction
            // produces no item.
            var finalNode = qualifiedObject.Last() as FluidComponentFraction;
            if (finalNode is null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var root = qualifiedObject.Root as IValidation;
            if (root == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            if (finalNode.Equals(root))
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var validationItem = new ValidationItem(finalNode, root, pathToTarget);

            // An item for a fraction that is not good is stored in itemsOutOfScope instead of
            // being returned.
            if (finalNode.IsGood == false)
            {
                itemsOutOfScope.Add(validationItem);
                return Enumerable.Empty<ValidationItem>();
            }

            return new[] { validationItem };
        }
    }
}
