/*
 * Builds the validation scope for local constraint items. It keeps the qualified root objects
 * whose final element is a LocalConstraintItem and primes their properties. Good items are
 * expanded, and the rest are added to the caller's deletedItems list. An item only yields
 * validation items when its root is a WellOptimizerOperation. In that case it yields one item for
 * itself and, when its boundary node is a WellHead, a second item for that well head.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators {
    public class LocalConstraintItemValidationScopeProvider : DefaultGroupValidationScopeProvider<LocalConstraintItem> {
        #region IObjectSource<IGroupValidationScopeProvider> Members

        public override Type GetSourcedObject() {
            return typeof(LocalConstraintItem);
        }
        #endregion

        #region IGroupValidationScopeProvider Members

        public override IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, String pathToTarget) {
            List<IFullyQualifiedObject> qualifiedObjects = rootObjects.Where(x => { return (x.Final is LocalConstraintItem); }).ToList();
            List<LocalConstraintItem> localConstraintItems = qualifiedObjects.Select(x => x.Final).Cast<LocalConstraintItem>().ToList();
            using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.PrimeProperties<LocalConstraintItem>(localConstraintItems, null)) {
                List<ValidationItem> validationItems = new List<ValidationItem>();
                foreach (IFullyQualifiedObject qualifiedObject in qualifiedObjects) {
                    LocalConstraintItem localConstraintItem = qualifiedObject.Final as LocalConstraintItem;
                    // Items that are not good are never expanded. They are handed back only
                    // through deletedItems.
                    if (localConstraintItem.IsGood) {
                        validationItems.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
                    }
                    else {
                        deletedItems.Add(localConstraintItem);
                    }
                }

                return validationItems;
            }
        }

        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, String pathToTarget) {
            LocalConstraintItem localConstraintItem = qualifiedObject.Final as LocalConstraintItem;
            if (localConstraintItem == null) {
                return Enumerable.Empty<ValidationItem>();
            }

            IValidation rootObject = qualifiedObject.Root as IValidation;
            if (rootObject == null) {
                return Enumerable.Empty<ValidationItem>();
            }

            // A good item whose root is not a well optimizer operation produces nothing. It is
            // neither deleted nor moved out of scope.
            if (!(rootObject is WellOptimizerOperation wellOptimizerOperation)) {
                return Enumerable.Empty<ValidationItem>();
            }

            // pathToTarget is used unchanged and may be null, since this provider supplies no
            // default path.
            var result = new List<ValidationItem> { new ValidationItem(localConstraintItem, rootObject, pathToTarget) };

            if (!(localConstraintItem.BoundaryNode is WellHead wellHead)) {
                return result;
            }

            // The well head shares the constraint item's root and path, so its issues are reported
            // under the same path as the constraint.
            var wellHeadItem = new ValidationItem(wellHead, rootObject, pathToTarget);

            result.Add(wellHeadItem);

            return result;
        }
        #endregion
    }
}
