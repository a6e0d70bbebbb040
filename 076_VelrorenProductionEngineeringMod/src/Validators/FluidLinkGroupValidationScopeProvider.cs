/*
 * Expands fully qualified objects that end in a fluid link into validation items, calling other
 * scope providers that the finder looks up by type. Under a property-priming scope, good links go
 * to the private expansion and all other links go to deletedItems. A link that is itself the root
 * hands off to the well head provider. An active perforation at a downhole location also pulls in
 * its inflow models, its test data and its location, while any other active link yields a single
 * item and an inactive one goes to itemsOutOfScope. The finder and the out-of-scope and deleted
 * lists are passed down through every nested call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class FluidLinkGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type>
    {
        public Type GetSourcedObject()
        {
            return typeof(FluidLink);
        }

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            var qualifiedObjects = rootObjects.Where(x => x.Final is FluidLink).ToList();
            var objects = qualifiedObjects.Select(x => x.Final).Cast<FluidLink>().ToList();

            // The handle is disposed only after the loop, so the priming covers every IsGood check
            // and every nested provider call.
            using (Infrastructure.Toolkit.Common.FacadeAccessor.PrimeProperties(objects))
            {
                var items = new List<ValidationItem>();

                foreach (var qualifiedObject in qualifiedObjects)
                {
                    var valPtr = qualifiedObject.Final as FluidLink;
                    // A link that is not good is collected in deletedItems and adds no item.
                    if ((valPtr?.IsGood ?? false))
                    {
                        items.AddRange(GetValidationScope(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(valPtr);
                    }
                }

                return items;
            }
        }

        private static IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var finalNode = qualifiedObject.Final as FluidLink;
            if (finalNode is null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var root = qualifiedObject.Root as IValidation;
            if (root == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // When the link is the root, no item is made for the link itself. The scope comes
            // instead from the WellHead provider, which starts a fresh qualified chain at the well
            // head reached through WellString and Borehole.
            if (finalNode.Equals(root))
            {
                return finder.Find(typeof(WellHead)).GetValidationScope(activeRootObjects, new[]
                    {
                        FullyQualifiedObject.Empty.Append(finalNode.WellString.Borehole.WellHead)
                    }, itemsOutOfScope, deletedItems, finder, pathToTarget);
            }

            // Here a null path becomes an empty string, whereas the fraction provider passes the
            // path through unchanged.
            var validationItem = new ValidationItem(finalNode, root, pathToTarget ?? string.Empty);

            if (finalNode.IsActive)
            {
                // Only a Perforation whose Location is a DownholeLocation is expanded further.
                // Every other active link returns just its own item.
                if (!(finalNode is Perforation perforation) || !(perforation.Location is DownholeLocation))
                {
                    return new[]
                    {
                        validationItem
                    };
                }

                var completionModels = perforation.InflowModels;

                var validationItems = new List<ValidationItem>();
                // Each inflow model is appended to this link's chain and passed to the provider
                // for the model's runtime type. Models with no registered provider are skipped.
                foreach (var model in completionModels)
                {
                    var scopeProvider = finder.Find((model).GetType());
                    if (scopeProvider != null)
                    {
                        validationItems.AddRange(scopeProvider.GetValidationScope(activeRootObjects, new[]
                        {
                            qualifiedObject.Append(model)
                        }, itemsOutOfScope, deletedItems, finder, pathToTarget));
                    }
                }

                AddTestModels(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget, finalNode, validationItems);

                var location = perforation.Location as DownholeLocation;
                // The downhole path extends the item's own path with the separator and the
                // Downhole resource string, so a path P becomes P, separator, Downhole.
                var downHolePath = validationItem.PathToTargetObject +
                                   CoreResourceStrings.Validation_PathSeparator +
                                   CoreResourceStrings.Validation_Downhole;

                var downholeScopeProvider = finder.Find(location.GetType());

                if (downholeScopeProvider != null)
                {
                    var downHoleValidationItems = downholeScopeProvider.GetValidationScope(activeRootObjects, new[]
                    {
                        qualifiedObject.Append(location)
                    }, itemsOutOfScope, deletedItems, finder, downHolePath);

                    // The result comes in this order: the link item, then the inflow and test data
                    // items, then the downhole items. Without a downhole provider, the last group
                    // is left out.
                    return new[]
                    {
                        validationItem
                    }.Concat(validationItems).Concat(downHoleValidationItems);
                }

                return new[]
                {
                    validationItem
                }.Concat(validationItems);
            }

            // An inactive link is recorded in itemsOutOfScope and returns nothing.
            itemsOutOfScope.Add(validationItem);
            return Enumerable.Empty<ValidationItem>();
        }

        private static void AddTestModels(IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget, FluidLink finalNode, List<ValidationItem> validationItems)
        {
            // Copies TestData into a list. If the list is empty, the method returns without
            // changing validationItems.
            var testData = new List<ModelItem>(finalNode.TestData);

            if (!testData.Any())
            {
                return;
            }

            // One provider is looked up from the first test model's type and used for every model,
            // whatever that model's own type is.
            var scopeProvider = finder.Find(testData.First().GetType());

            if (scopeProvider == null)
            {
                return;
            }

            foreach (var model in testData)
            {
                validationItems.AddRange(scopeProvider.GetValidationScope(activeRootObjects, new[]
                {
                    qualifiedObject.Append(model)
                }, itemsOutOfScope, deletedItems, finder, pathToTarget));
            }
        }
    }
}
