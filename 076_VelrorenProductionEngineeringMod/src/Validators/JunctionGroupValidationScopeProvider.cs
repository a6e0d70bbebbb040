/*
 * Builds the validation scope for junctions. It keeps the qualified root objects whose final
 * element is a Junction and primes their properties for the whole pass. Good junctions are turned
 * into validation items, and bad ones are added to the caller's deletedItems list. Each junction's
 * SimpleSource is expanded by whatever provider the finder returns for the source's type. IsActive
 * and TreatAsSource then decide whether the junction and source items are returned or moved into
 * the caller's itemsOutOfScope list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators {
    public class JunctionGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type> {
        /// <summary>
        /// For example, a junction named "J1" gives the junction label, a colon and "J1". An empty
        /// or null name gives the junction label alone.
        /// </summary>
        internal static string GetDefaultPath(Junction junction) {
            return CoreResourceStrings.Validation_Junction + (String.IsNullOrEmpty(junction.Name) ? String.Empty : CoreResourceStrings.Validation_Colon + junction.Name);
        }

        #region IObjectSource<IGroupValidationScopeProvider> Members

        /// <summary>
        /// Reports Junction as the object type this provider is sourced for.
        /// </summary>
        public Type GetSourcedObject() {
            return typeof(Junction);
        }

        #endregion

        #region IGroupValidationScopeProvider Members

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, String pathToTarget) {
            List<IFullyQualifiedObject> qualifiedObjects = rootObjects.Where(x => { return (x.Final is Junction); }).ToList();
            List<Junction> junctions = qualifiedObjects.Select(x => x.Final).Cast<Junction>().ToList();
            // All child expansion happens inside this priming scope. This holds because AddRange
            // drains each lazily concatenated result before the scope is disposed.
            using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.PrimeProperties<Junction>(junctions)) {
                List<ValidationItem> validationItems = new List<ValidationItem>();
                foreach (IFullyQualifiedObject qualifiedObject in qualifiedObjects) {
                    Junction junction = qualifiedObject.Final as Junction;
                    // Junctions that are not good are not validated at all. They are reported to
                    // the caller through deletedItems instead.
                    if (junction.IsGood) {
                        validationItems.AddRange(GetValidationScope(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
                    }
                    else {
                        deletedItems.Add(junction);
                    }
                }

                return validationItems;
            }
        }

        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, String pathToTarget) {
            Junction junction = qualifiedObject.Last() as Junction;
            if (junction == null) {
                return Enumerable.Empty<ValidationItem>();
            }

            IValidation rootObject = qualifiedObject.Root as IValidation;
            if (rootObject == null) {
                return Enumerable.Empty<ValidationItem>();
            }

            // A caller-supplied path wins, and the default junction path is used only when
            // pathToTarget is null.
            ValidationItem item = new ValidationItem(junction, rootObject, pathToTarget ?? GetDefaultPath(junction));

            List<ValidationItem> validationItems = new List<ValidationItem>();

            if (junction.SimpleSource != null) {
                // The child path is the junction's path, then the separator, then "SimpleSource",
                // so source issues nest under their junction.
                String path = item.PathToTargetObject + CoreResourceStrings.Validation_PathSeparator + nameof(Junction.SimpleSource);
                IGroupValidationScopeProvider provider = finder.Find(junction.SimpleSource.GetType());

                IFullyQualifiedObject childQO = qualifiedObject.Append(junction.SimpleSource);
                // The source provider may itself add to itemsOutOfScope or deletedItems, because
                // the same caller-owned lists are passed down.
                validationItems.AddRange(provider.GetValidationScope(activeRootObjects, new IFullyQualifiedObject[] { childQO }, itemsOutOfScope, deletedItems, finder, path));
            }

            // Active and treated as source: the junction and its source items are returned. Active
            // otherwise: only the junction is returned, and the source items go out of scope.
            // Inactive: both go out of scope, and nothing is returned.
            if (junction.IsActive) {
                if (junction.TreatAsSource) {
                    return new ValidationItem[] { item }.Concat(validationItems);
                } else {
                    itemsOutOfScope.AddRange(validationItems);
                    return new ValidationItem[] { item };
                }
            } else {
                itemsOutOfScope.Add(item);
                itemsOutOfScope.AddRange(validationItems);
                return Enumerable.Empty<ValidationItem>();
            }
        }
        #endregion
    }
}
