/*
 * Decides which heat transfer options take part in group validation. The public method keeps
 * objects whose final element is HeatTransferOptions and moves those that are not IsGood to
 * deletedItems. The rest go to the private overload, which validates them against the current
 * workspace model. Once the earlier checks pass, the default options are in scope. Other options
 * are in scope only when they are active and the model does not allow several active options;
 * otherwise they go to itemsOutOfScope.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class HeatTransferGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<System.Type>
    {
        public System.Type GetSourcedObject()
        {
            return typeof(HeatTransferOptions);
        }

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects,
            IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            var objectToValidate =
                rootObjects.Where(x => x.Final is HeatTransferOptions).ToList();

            var items = new List<ValidationItem>();
            foreach (var qualifiedObject in objectToValidate)
            {
                var heatTransferOptions = qualifiedObject.Final as HeatTransferOptions;
                if (heatTransferOptions.IsGood)
                {
                    items.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
                }
                else
                {
                    deletedItems.Add(heatTransferOptions);
                }
            }

            return items;
        }

        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects,
            IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject,
            string pathToTarget)
        {
            // The element read here is Last(); if the last element is not HeatTransferOptions, no
            // item is produced.
            var heatTransferOptions = qualifiedObject.Last() as HeatTransferOptions;
            if (heatTransferOptions == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // Options that are themselves the root produce no item at all, neither in scope nor
            // out of scope.
            if (qualifiedObject.Root is HeatTransferOptions)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // The root object is the current workspace model, not the qualified object's root.
            var model = DataHelper.GetCurrentWorkspaceModel();
            
            var rootObject = model as IValidation;
            if (rootObject == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // A null path yields no item, and the options are not added to itemsOutOfScope either.
            if(pathToTarget == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var validationItem = new ValidationItem(heatTransferOptions, rootObject, pathToTarget);
            
            var isDefaultHTO = model.DefaultHeatTransferOptions == heatTransferOptions;
            if (isDefaultHTO)
            {
                return new[] { validationItem };
            }

            var allowMultipleActiveHTOs = model.GetBoolOption(StandardDomainResourceStrings.allowMultipleActiveHTOsOptionKey);
            // A missing option value counts as false, so only an explicit true allows several
            // active options. Example: with the option unset, active options get an in-scope item.
            // With the option true, non-default options go out of scope whether active or not.
            var singleHtoOption = !allowMultipleActiveHTOs.HasValue || !allowMultipleActiveHTOs.Value;
            if (singleHtoOption && heatTransferOptions.IsActive)
            {
                return new[] {validationItem};
            }
            
            itemsOutOfScope.Add(validationItem);
            return Enumerable.Empty<ValidationItem>();
        }
    }
}
