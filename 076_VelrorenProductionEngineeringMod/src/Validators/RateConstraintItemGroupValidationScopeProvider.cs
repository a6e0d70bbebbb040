/*
 * Selects which rate constraint items a validation run will check. It filters the root objects
 * down to those whose final object is a RateConstraintItem and primes their properties. Items that
 * are not IsGood go to deletedItems, and the others go to the private overload, which decides by
 * the root object. A NetworkSimOperation root gives a direct validation item, a validation-context
 * target gives a legacy scoping item, and in any other case the legacy item is queued in
 * itemsOutOfScope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// An implementation of IGroupValidationScopeProvider that extracts from the RootObjects collection
    /// all objects that are of type RateConstraintItem and returns the validation items for them.
    /// </summary>
    public class RateConstraintItemGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type>
    {
        /// <summary>
        /// Identifies RateConstraintItem as the type this provider handles.
        /// </summary>
        public Type GetSourcedObject()
        {
            return typeof(RateConstraintItem);
        }

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects,
            IEnumerable<IFullyQualifiedObject> rootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            string pathToTarget)
        {
            // The qualified objects are kept as well as the bare items, because the scoping step
            // needs each object's root.
            var qualifiedObjects = rootObjects.Where(x => x.Final is RateConstraintItem).ToList();
            var rateConstraintItems = qualifiedObjects.Select(x => x.Final).Cast<RateConstraintItem>().ToList();

            // Only the properties of the matched items are primed, and IsGood is read inside this
            // scope.
            using (FacadeAccessor.PrimeProperties(rateConstraintItems))
            {
                List<ValidationItem> validationItems = new List<ValidationItem>();

                foreach (IFullyQualifiedObject qualifiedObject in qualifiedObjects)
                {
                    var rci = qualifiedObject.Final as RateConstraintItem;

                    if (rci.IsGood)
                    {
                        validationItems.AddRange(this.GetValidationScope(itemsOutOfScope, qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(rci);
                    }
                }

                return validationItems;
            }
        }

        /// <summary>
        /// Returns at most one item. An empty result means the object was rejected or was only
        /// queued as out of scope.
        /// </summary>
        private IEnumerable<ValidationItem> GetValidationScope(List<ValidationItem> itemsOutOfScope, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var target = qualifiedObject.Last() as RateConstraintItem;
            if (target == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var root = qualifiedObject.Root as IValidation;
            if (root == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // Items under a NetworkSimOperation get a plain ValidationItem and skip legacy scoping
            // entirely.
            var caller = root as NetworkSimOperation;
            if (caller != null)
            {
                var localValidationItem = new ValidationItem(target, root, pathToTarget);
                return new List<ValidationItem>
                        {
                            localValidationItem
                        };
            }

            var outOfScopeValidationItem = ValidationItem.CreateLegacyScopingValidationItem(target, root, pathToTarget);

            // Context items are validated now using the legacy scoping item.
            if (target.IsValidationContextItem())
            {
                return new[]
                {
                    outOfScopeValidationItem
                };
            }

            // Any other item is handed to the caller through itemsOutOfScope instead of being
            // returned.
            itemsOutOfScope.Add(outOfScopeValidationItem);
            return Enumerable.Empty<ValidationItem>();
        }
    }
}
