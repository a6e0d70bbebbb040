/*
 * Builds the validation scope for model items of type T. Root objects whose final element is a T
 * are collected, and their properties are primed in one batch for the whole loop. Each good item
 * then goes to the shared static helper, and items that are not good go into deletedItems. The
 * helper returns a legacy scoping item when the item is a validation context item, adds it to
 * itemsOutOfScope otherwise, and returns nothing in the early-exit cases.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class DefaultGroupValidationScopeProvider<T> : IGroupValidationScopeProvider, IObjectSource<System.Type>
        where T : ModelItem
    {
        public virtual System.Type GetSourcedObject()
        {
            // Returns typeof(ModelItem) whatever T is; the method is virtual, so subclasses can
            // report a narrower type.
            return typeof (ModelItem);
        }

        public virtual IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects,
                                                              IEnumerable<IFullyQualifiedObject> rootObjects,
                                                              List<ValidationItem> itemsOutOfScope,
                                                              List<IValidation> deletedItems,
                                                              IValidationScopeFinder finder, string pathToTarget)
        {
            var groupObjects = rootObjects.Where(x => x.Final is T).ToList();
            var typedObjects = groupObjects.Select(x => x.Final).Cast<T>().ToList();
            // Priming covers every typed object at once, and the result list is fully built inside
            // the using block, so all the scope calls below run while the priming scope is still
            // open.
            using (FacadeAccessor.PrimeProperties(typedObjects))
            {
                var validationItems = new List<ValidationItem>();
                foreach (var groupObject in groupObjects)
                {
                    var typedObject = groupObject.Final as T;
                    if (typedObject.IsGood)
                    {
                        validationItems.AddRange(GetValidationScope(itemsOutOfScope, groupObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(typedObject);
                    }
                }
                return validationItems;
            }
        }

        protected static IEnumerable<ValidationItem> GetValidationScope(List<ValidationItem> itemsOutOfScope, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var validationScopeItem = qualifiedObject.Last() as ModelItem;
            if (validationScopeItem == null)
                return Enumerable.Empty<ValidationItem>();

            var rootItem = qualifiedObject.Root as IValidation;
            if (rootItem == null)
                return Enumerable.Empty<ValidationItem>();

            // An item that is its own root is skipped unless it can validate itself.
            if (!validationScopeItem.CanValidateItself && rootItem as ModelItem == validationScopeItem)
                return Enumerable.Empty<ValidationItem>();

            // These are legacy validation items queued by a subset of validators that already relied upon external scoping
            var scopedValidatorItem = ValidationItem.CreateLegacyScopingValidationItem(validationScopeItem, rootItem, pathToTarget ?? validationScopeItem.GetValidationPath());

            if (validationScopeItem.IsValidationContextItem())
                return new[] { scopedValidatorItem };

            // Items outside the validation context are still recorded in itemsOutOfScope, with
            // nothing returned for them.
            itemsOutOfScope.Add(scopedValidatorItem);
            return Enumerable.Empty<ValidationItem>();
        }

    }
}
