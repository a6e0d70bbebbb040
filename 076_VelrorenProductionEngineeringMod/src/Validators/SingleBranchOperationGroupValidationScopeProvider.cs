/*
 * Builds the validation items for single branch operations and the objects attached to them. The
 * public GetValidationScope keeps the root objects whose final element is a SingleBranchOperation
 * and primes their properties in one batch. It then sends each operation whose IsGood is false to
 * deletedItems and expands each other one through the protected overload. That overload creates
 * the operation's own item and adds items for an injection wellhead's wellstream outlet or a
 * source junction's simple source, using whatever provider the finder returns for that object's
 * type. The shared itemsOutOfScope and deletedItems lists are changed in place and passed on to
 * every nested provider.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class SingleBranchOperationGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<System.Type>
    {
        /// <summary>
        /// Returns the type of instance that this scope provider is capable of processing
        /// In this case Single Branch Operation
        /// </summary>
        public virtual System.Type GetSourcedObject()
        {
            // Names SingleBranchOperation as the type this provider handles; because the method is
            // virtual, a subclass can report a different type.
            return typeof(SingleBranchOperation);
        }

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects,
                                                              IEnumerable<IFullyQualifiedObject> rootObjects,
                                                              List<ValidationItem> itemsOutOfScope,
                                                              List<IValidation> deletedItems,
                                                              IValidationScopeFinder finder,
                                                              string pathToTarget)
        {
            // broSet keeps the full qualified paths for the loop, while bros holds only the bare
            // operations for PrimeProperties; both are materialized so the filter runs once.
            var broSet = rootObjects.Where(x => x.Final is SingleBranchOperation).ToList();
            var bros = broSet.Select(x => x.Final).Cast<SingleBranchOperation>().ToList();
            // AddRange enumerates each nested result straight away, so all scoping work, including
            // the lazy Concat from the overload, finishes before the priming scope is disposed.
            using (FacadeAccessor.PrimeProperties(bros))
            {
                var result = new List<ValidationItem>();
                foreach (IFullyQualifiedObject qualifiedBro in broSet)
                {
                    var bro = qualifiedBro.Final as SingleBranchOperation;
                    // An operation that is not IsGood produces no items and is recorded only in
                    // deletedItems.
                    if (bro.IsGood)
                        result.AddRange(GetValidationScope(activeRootObjects, rootObjects,
                                                         itemsOutOfScope, deletedItems, finder,
                                                         qualifiedBro, pathToTarget));
                    else
                        deletedItems.Add(bro);
                }
                return result;
            }
        }

        protected virtual IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects,
                                                                         IEnumerable<IFullyQualifiedObject> rootObjects,
                                                                         List<ValidationItem> itemsOutOfScope,
                                                                         List<IValidation> deletedItems,
                                                                         IValidationScopeFinder finder,
                                                                         IFullyQualifiedObject qualifiedObject,
                                                                         string pathToTarget)
        {
            // The last element of the qualified path must itself be an operation, otherwise
            // nothing is scoped.
            var bro = qualifiedObject.Last() as SingleBranchOperation;
            if (bro == null)
                return Enumerable.Empty<ValidationItem>();

            // The root must be an IValidation equal to the operation itself, so an operation
            // reached through some other root yields an empty result rather than an item.
            var root = qualifiedObject.Root as IValidation;
            if (root == null)
                return Enumerable.Empty<ValidationItem>();
            else if (!Equals(root, bro))
                return Enumerable.Empty<ValidationItem>();

            // When no path is passed in, the operation's own validation path is used, and every
            // nested path below is built from this item's path.
            var item = ValidationItem.CreateLegacyScopingValidationItem(bro, root, pathToTarget ?? bro.GetValidationPath());
            var producerItems = new List<ValidationItem>();

            // Producer items are gathered only for an active producer, and only for the two
            // producer kinds checked below; any other producer type adds nothing.
            if (bro.Producer != null && bro.Producer.IsActive)
            {
                if (bro.Producer is WellHead)
                {
                    var wellHead = (WellHead)bro.Producer;
                    // Only an injection wellhead that has a wellstream outlet contributes; a
                    // production wellhead is skipped.
                    if (wellHead.IsInjection && wellHead.WellStreamOutlet != null)
                    {
                        // The path reads item path, injector label, wellhead name (or the default
                        // well label when the name is empty) and outlet label, with the separator
                        // between each part.
                        string produParentPath =
                            item.PathToTargetObject
                            + CoreResourceStrings.Validation_PathSeparator
                            + CoreResourceStrings.Validation_Injector
                            + CoreResourceStrings.Validation_PathSeparator
                            + (string.IsNullOrEmpty(wellHead.Name) ? CoreResourceStrings.Validation_Well : wellHead.Name)
                            + CoreResourceStrings.Validation_PathSeparator
                            + CoreResourceStrings.Validation_Well_SurfaceEquipment_WellstreamOutlet;

                        // The outlet is appended to this operation's qualified path and handed
                        // over as a single-element root set, so its provider scopes it under the
                        // operation.
                        var producerSource = qualifiedObject.Append(wellHead.WellStreamOutlet);
                        var groupProvider = finder.Find(wellHead.WellStreamOutlet.GetType());
                        producerItems.AddRange(groupProvider.GetValidationScope(activeRootObjects, new[] { producerSource },
                                                                               itemsOutOfScope, deletedItems, finder, produParentPath));
                    }
                }
                else if (bro.Producer is Junction)
                {
                    var junction = (Junction)bro.Producer;
                    // A junction contributes only when it is treated as a source and has a
                    // SimpleSource; the path then ends in the junction's name, or the default
                    // junction label when the name is empty.
                    if (junction.TreatAsSource && junction.SimpleSource != null)
                    {
                        string produParentPath =
                            item.PathToTargetObject
                            + CoreResourceStrings.Validation_PathSeparator
                            + CoreResourceStrings.Validation_Operation_Producer
                            + CoreResourceStrings.Validation_PathSeparator
                            + (string.IsNullOrEmpty(junction.Name) ? CoreResourceStrings.Validation_Junction : junction.Name);

                        var producerSource = qualifiedObject.Append(junction.SimpleSource);
                        var groupProvider = finder.Find(junction.SimpleSource.GetType());
                        producerItems.AddRange(groupProvider.GetValidationScope(activeRootObjects, new[] { producerSource },
                                                                               itemsOutOfScope, deletedItems, finder, produParentPath));
                    }
                }
            }

            //If this operation is included in the activeRootObjects, i.e. part of current validation scope,
            //then Sensitivity Items must be added in the scope. Else return the same (operation only).
            bool includeSensitivityItems = activeRootObjects.Contains(bro);
            // Active operation: the result is the operation item, then the producer items, then
            // the sensitivity items, in that order.
            if (includeSensitivityItems)
            {
                var scopeEntireSeriesEdit = AddSensitivityItems(activeRootObjects, itemsOutOfScope, deletedItems, finder,
                                                        qualifiedObject, item.PathToTargetObject, GetSensVars(bro));


                // Concat is lazy, but the public caller enumerates it at once through AddRange.
                return new[] { item }.Concat(producerItems).Concat(scopeEntireSeriesEdit);
            }

            // Inactive operation: its item and producer items go to itemsOutOfScope, and
            // sensitivity variables are not visited at all.
            itemsOutOfScope.Add(item);
            itemsOutOfScope.AddRange(producerItems);
            return Enumerable.Empty<ValidationItem>();
        }

        /// <summary>
        /// Keeps active variables whose BaseObject is set, or whose PropertyOwner is a null object;
        /// for example, an active variable with a null-object BaseObject and a real PropertyOwner
        /// is dropped.
        /// </summary>
        protected virtual IEnumerable<SensitivityVariable> GetSensVars(SingleBranchOperation operation)
        {
            return operation.SensitivityVariables.Where(s => s.IsActive &&
                               (!DataHelper.IsNullObject(s.BaseObject) || DataHelper.IsNullObject(s.PropertyOwner)));
        }

        /// <summary>
        /// Scopes each sensitivity variable that has at least one value through the provider found
        /// for its runtime type; a null or empty ValuesList is skipped. All variables share one
        /// parent path under the sensitivity data label.
        /// </summary>
        public static IEnumerable<ValidationItem> AddSensitivityItems(IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget,
            IEnumerable<SensitivityVariable> sensVars)
        {
            var senSetParentPath = pathToTarget.GetPath(CoreResourceStrings.Validation_PT_SensitivityData);
            var senSetItems = new List<ValidationItem>();

            foreach (SensitivityVariable t in sensVars)
            {
                if (t.ValuesList != null && t.ValuesList.Count > 0)
                {
                    var units = qualifiedObject.Append(t);
                    var groupProvider = finder.Find(t.GetType());
                    senSetItems.AddRange(groupProvider.GetValidationScope(activeRootObjects, new[] { units },
                                                                           itemsOutOfScope, deletedItems, finder, senSetParentPath));
                }
            }

            return senSetItems;
        }
    }
}
