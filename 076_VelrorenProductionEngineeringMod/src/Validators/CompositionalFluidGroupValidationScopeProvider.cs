/*
 * Collects the validation items for compositional fluids. Among the root objects it keeps those
 * whose final object is a CompositionalFluid and primes their properties. Each good fluid becomes
 * a fluid item plus items from its component fractions and emulsion points, which are delegated to
 * providers found through the finder. Fluids that are not good are appended to deletedItems. A
 * fluid enters scope only when it has component fractions, a compositional fluid model and is not
 * a template; otherwise its item goes to itemsOutOfScope. Both lists are caller-owned and are
 * mutated throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class CompositionalFluidGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type>
    {
        /// <summary>
        /// Identifies CompositionalFluid as the type this provider is sourced for.
        /// </summary>
        public Type GetSourcedObject()
        {
            return typeof(CompositionalFluid);
        }

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            // The filtered list is used both to prime properties and to drive the loop below.
            var qualifiedObjects = rootObjects.Where(x => x.Final is CompositionalFluid).ToList();
            var compositionalFluids = qualifiedObjects.Select(x => x.Final).Cast<CompositionalFluid>().ToList();
            using (Toolkit.Common.FacadeAccessor.PrimeProperties(compositionalFluids))
            {
                var itemsInScope = new List<ValidationItem>();
                foreach (var qualifiedObject in qualifiedObjects)
                {
                    var compositionalFluid = qualifiedObject.Final as CompositionalFluid;
                    // After the filter above this cast does not yield null. If it did, the whole
                    // result, including items already gathered for earlier fluids, would be
                    // replaced by an empty sequence.
                    if (compositionalFluid == null)
                    {
                        return Enumerable.Empty<ValidationItem>();
                    }

                    if (compositionalFluid.IsGood)
                    {
                        // The overload reads the fluid from qualifiedObject.Last() rather than
                        // Final.
                        itemsInScope.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(compositionalFluid);
                    }
                }

                return itemsInScope;
            }
        }

        /// <summary>
        /// Returns the fluid item followed by fraction items and, with user-table viscosity,
        /// emulsion items. It returns empty when the last element is not a fluid or the root is not
        /// an IValidation.
        /// </summary>
        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var fluid = qualifiedObject.Last() as CompositionalFluid;
            if (fluid == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var rootItem = qualifiedObject.Root as IValidation;
            if (rootItem == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // An explicit pathToTarget overrides the name-based path. Fraction providers receive
            // this resolved path, while emulsion expansion receives the raw pathToTarget, which
            // may be null.
            var path = pathToTarget ?? GetPath(fluid);
            var fluidItem = new ValidationItem(fluid, rootItem, path);

            var itemsInScope = new List<ValidationItem>();

            if (fluid.ComponentFractions != null
                && fluid.Model.FluidType == FluidMode.fluidCompositional
                && !fluid.IsTemplate)
            {
                foreach (var fraction in fluid.ComponentFractions)
                {
                    // Null or not-good fractions are skipped without affecting the rest.
                    if (fraction == null || fraction.IsGood == false)
                    {
                        continue;
                    }

                    var provider = finder.Find(fraction.GetType());
                    // A fraction whose provider is missing or not exactly
                    // FluidComponentFractionGroupValidationScopeProvider abandons the whole fluid,
                    // discarding its own item and gathered items. Entries earlier fractions put in
                    // itemsOutOfScope or deletedItems stay.
                    if (provider == null || provider.GetType() != typeof(FluidComponentFractionGroupValidationScopeProvider))
                    {
                        return Enumerable.Empty<ValidationItem>();
                    }

                    // Each fraction is scoped under the fluid's qualified chain extended by that
                    // fraction.
                    itemsInScope.AddRange(provider.GetValidationScope(activeRootObjects, new[] { qualifiedObject.Append(fraction) }, itemsOutOfScope, deletedItems, finder, path));
                }

                // Emulsion points are expanded either way; their items count as in scope only for
                // user-table viscosity.
                if (fluid.LiquidViscosityCalc == EmulsionViscosityMethod.UserTable)
                {
                    itemsInScope.AddRange(ExpandEmulsion(fluid, qualifiedObject, activeRootObjects, itemsOutOfScope, deletedItems, finder, pathToTarget));
                }
                else
                {
                    itemsOutOfScope.AddRange(ExpandEmulsion(fluid, qualifiedObject, activeRootObjects, itemsOutOfScope, deletedItems, finder, pathToTarget));
                }
            }
            else
            {
                itemsOutOfScope.Add(fluidItem);
                return Enumerable.Empty<ValidationItem>();
            }

            // The fluid item comes first, then the child items.
            return new[] { fluidItem }.Concat(itemsInScope);
        }

        /// <summary>
        /// Returns an empty list when emulsion data, its points or the finder is null. Points with
        /// no provider are skipped, unlike fractions, which abandon the fluid.
        /// </summary>
        private static IEnumerable<ValidationItem> ExpandEmulsion(CompositionalFluid fluid, IFullyQualifiedObject qualifiedObject, IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string path)
        {
            var itemsInScope = new List<ValidationItem>();

            if (fluid.EmulsionData == null || fluid.EmulsionData.Points == null)
                return itemsInScope;

            if (finder == null)
                return itemsInScope;

            foreach (var emulsionPoint in fluid.EmulsionData.Points)
            {
                var emulsionPointValidationScopeProvider = finder.Find(emulsionPoint.GetType());
                if (emulsionPointValidationScopeProvider != null)
                {
                    itemsInScope.AddRange(emulsionPointValidationScopeProvider.GetValidationScope(activeRootObjects, new[] { qualifiedObject.Append(emulsionPoint) }, itemsOutOfScope, deletedItems, finder, path));
                }
            }

            return itemsInScope;
        }

        internal static string GetPath(CompositionalFluid fluid)
        {
            // A fluid named Oil1 gives the compositional-fluid label, the colon label, then Oil1;
            // a null or empty name gives the label alone.
            return CoreResourceStrings.Validation_CompositionalFluid + (string.IsNullOrEmpty(fluid.Name) ? "" : CoreResourceStrings.Validation_Colon + fluid.Name);
        }
    }
}
