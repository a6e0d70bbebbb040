/*
 * Splits fully qualified objects whose final element is of model item type T into validation
 * items, deleted items and out-of-scope items. The public method keeps only objects whose final
 * element is T, primes their properties in one batch, and moves any that are not IsGood to
 * deletedItems. The rest go to the private overload. It builds an item against the object's root,
 * or, when the object is its own root, files an item against the first active root as out of
 * scope.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using System.Collections.Generic;
using System.Linq;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class GroupValidationScopeProviderBase<T> : IGroupValidationScopeProvider, IObjectSource<System.Type> where T : ModelItem
    {
        public System.Type GetSourcedObject()
        {
            return typeof(T);
        }

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, 
            IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, 
            List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            var validationItems = new List<ValidationItem>();
            
            var objectToValidate = rootObjects.Where(x => x.Final is T).ToList();
            var elementsToValidate = objectToValidate.Select(x => x.Final).Cast<T>().ToList();
            // The priming scope stays open while every IsGood check runs and every item is built,
            // and the list is returned from inside it.
            using (Toolkit.Common.FacadeAccessor.PrimeProperties<T>(elementsToValidate))
            {
                foreach (var qualifiedObject in objectToValidate)
                {
                    var downholeLocation = qualifiedObject.Final as T;

                    if (downholeLocation.IsGood)
                    {
                        validationItems.AddRange(GetValidationScope(activeRootObjects, itemsOutOfScope, qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        // deletedItems is the caller's list and is appended to, never cleared.
                        deletedItems.Add(downholeLocation);
                    }
                }
                return validationItems;
            }
            
        }

        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var component = qualifiedObject.Final as T;
            if (component == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var rootObject = qualifiedObject.Root as IValidation;
            if (rootObject == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }
            
            // With no active roots nothing is produced, not even an out-of-scope item, which also
            // keeps First below from running on an empty sequence.
            if (!activeRootObjects.Any())
            {
                return Enumerable.Empty<ValidationItem>();
            }
            
            // Example: an object whose root R differs from itself yields one item against R. An
            // object that is its own root yields no in-scope item and goes to itemsOutOfScope
            // paired with the first active root.
            if (!component.Equals(rootObject))
            {
                return new List<ValidationItem> { GetValidationItem(component, rootObject, pathToTarget) };
            }
            
            itemsOutOfScope.Add(GetValidationItem(component, activeRootObjects.First(), pathToTarget));
            return Enumerable.Empty<ValidationItem>();
        }

        private ValidationItem GetValidationItem(T downholeLocation, IValidation rootObject, string pathToTarget)
        {
            return new ValidationItem(downholeLocation, rootObject, pathToTarget);
        }
    }
}
