/*
 * Decides which valid DeWaard corrosion models go forward for validation. The public method keeps
 * root objects whose final element is a DeWaardCorrosionModel, sends good ones to the private
 * method and adds the others to deletedItems. The private method builds a legacy scoping item for
 * a model that has a non-DeWaard IValidation root and a current model. It returns that item only
 * when the current corrosion model is deWaard1995 and the item is a validation context item;
 * otherwise the item is placed in itemsOutOfScope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;


namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class DeWaardCorrosionValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type>
    {
        public System.Type GetSourcedObject()
        {
            // Reports the DeWaard corrosion model type as the type this provider sources.
            return typeof (DeWaardCorrosionModel);
        }

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            var groupObjects = rootObjects.Where(x => x.Final is DeWaardCorrosionModel).ToList();
            var validationItems = new List<ValidationItem>();
            foreach (var groupObject in groupObjects)
            {
                var typedObject = groupObject.Final as DeWaardCorrosionModel;
                // Models that are not IsGood are not validated; they are passed back through
                // deletedItems instead.
                if (typedObject.IsGood)
                {
                    validationItems.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, 
                                                                finder, groupObject, pathToTarget));
                }
                else
                {
                    deletedItems.Add(typedObject);
                }
            }
            return validationItems;
        }

        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var deWaardCorrosionModel = qualifiedObject.Last() as DeWaardCorrosionModel;
            if (deWaardCorrosionModel == null)
                return Enumerable.Empty<ValidationItem>();

            var rootItem = qualifiedObject.Root as DeWaardCorrosionModel;
            // A DeWaard model that is itself the root of its qualified path gets no scope item at
            // all, not even one placed out of scope.
            if (rootItem != null)
                return Enumerable.Empty<ValidationItem>();

            var model = Model.GetCurrentModel();
            // Without a current model the corrosion setting cannot be read, so nothing is scoped.
            if ((model) == null)
                return Enumerable.Empty<ValidationItem>();

            var modelParentItem = qualifiedObject.Root as IValidation;
            if (modelParentItem == null)
                return Enumerable.Empty<ValidationItem>();

            // These are legacy validation items queued by a subset of validators that already relied upon external scoping
            var scopedValidatorItem = ValidationItem.CreateLegacyScopingValidationItem(deWaardCorrosionModel, modelParentItem, pathToTarget ?? DeWaardTpaGroupValidatorHelper.ValidationPath);

            if (model.CorrosionModel == CorrosionModel.deWaard1995 && deWaardCorrosionModel.IsValidationContextItem())
                return new[] { scopedValidatorItem };
                
            // Items that fail the corrosion-model or context test still go into itemsOutOfScope,
            // so the caller can tell them apart from items dropped earlier.
            itemsOutOfScope.Add(scopedValidatorItem);
            return Enumerable.Empty<ValidationItem>();            
        }

    }
}
