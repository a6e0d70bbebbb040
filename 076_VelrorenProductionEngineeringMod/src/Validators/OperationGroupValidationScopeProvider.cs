using System;
using JetBrains.Annotations;
using System.Linq;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// The purpose of this is to ensure that inactive operations are waiting in the wings, so that if you turn them on
    /// later on and validate it will take at that point.  It will also ensure that if the operation is inactive that validation
    /// doesn't run it.
    /// </summary>
    public class OperationGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type>
    {
        public Type GetSourcedObject() => typeof(Operation);

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            List<IFullyQualifiedObject> operationObjects = rootObjects.Where(x => x.Final is Operation).ToList();
            List<Operation> operations = operationObjects.Select(x => x.Final).Cast<Operation>().ToList();
            using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.PrimeProperties(operations))
            {
                List<ValidationItem> scope = new();

                foreach (IFullyQualifiedObject operationObject in operationObjects)
                {
                    var operation = operationObject.Final as Operation;
                    if (operation.IsGood)
                    {
                        scope.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, operationObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(operation);
                    }
                }

                return scope;
            }
        }

        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            Operation item = qualifiedObject.Last() as Operation;
            if (item == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // what owns the operation?
            var owner = qualifiedObject.Root as IValidation;
            if (owner == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // create the validation item
            var scopingValidationItem = ValidationItem.CreateLegacyScopingValidationItem(item, owner, pathToTarget ?? item.GetValidationPath());

            // check if the operation is not running.  If this is the case then just wait in the wings, so that 
            // if someone wanders in later on and runs validation it gets it included then.
            bool operationIsActive = activeRootObjects.Contains(item);

            if (item.IsValidationContextItem() && operationIsActive)
            {
                return new[] { scopingValidationItem };
            }

            itemsOutOfScope.Add(scopingValidationItem);
            return Enumerable.Empty<ValidationItem>();
        }
    }
}
