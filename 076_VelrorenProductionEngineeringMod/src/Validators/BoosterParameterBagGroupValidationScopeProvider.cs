using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// This Validation scope provider computes the Proper BoosterParamterBag that must be
    /// added in a validation scope.
    ///
    /// Currently the system does not have an efficient discovery mechanism to find all the
    /// other connecting/relationship bag on the other side of the reset bag. So as a work
    /// around we are modifying the validation scope provider for MultiphaseBooster to accommodate
    /// all the other ParameterBags for validation
    ///
    /// The method will return all the valid BoosterParameter bags that are defined for given
    /// booster except for the one for which the validation scope is being calculated because
    /// that will be already included at the beginning.
    ///
    /// Eg. Suppose you wish to compute the validation scope for parameter bag P1 then proper
    /// tri of item will be "Root Object": P1 and target to resolve is BoosteParamterBag1 and
    /// BoosterParameterBag's booster.
    ///
    /// The function is written and custom handling is added to work properly with facade because
    /// the validation framework works on final objects only, ideally standard domain objects
    /// should work only with the abstracted objects and validation framework should work against
    /// facades only.
    ///
    /// Please also see OpenEnded Validation for more information as this is a culprit. Since
    /// a parameter bag may not have a direct parent so as part of the domain (legacy) all
    /// the parameter bag connected to same root of parent (eg. BoosterParameterBag connected
    /// to PipelineElement) are picked as its sibling are treated as part of One Group
    /// </summary>
    public class BoosterParameterBagGroupValidationScopeProvider : IGroupValidationScopeProvider
    {
        /// <summary>
        /// With a booster named P1 the name is Validation_MultiphaseBooster, then Validation_Colon,
        /// then P1; with a null or empty name only Validation_MultiphaseBooster is used.
        /// </summary>
        internal static string GetRootObjectName(BoosterParameterBag boosterParameterBag)
            => CoreResourceStrings.Validation_MultiphaseBooster + (string.IsNullOrEmpty(boosterParameterBag.Booster.Name)
                   ? string.Empty
                   : CoreResourceStrings.Validation_Colon + boosterParameterBag.Booster.Name);


        /// <summary>
        /// Returns the Validation items for the BoosterParameterBag and all the other
        /// BoosterParameterBag connected to the same Booster.
        /// </summary>
        /// <param name="activeRootObjects">A collection of the active roots.</param>
        /// <param name="rootObjects">A collection of all roots.</param>
        /// <param name="itemsOutOfScope"/>
        /// <param name="deletedItems">List of deleted items that would progagate to ValidationScopeFinder,
        /// also consisting of the cascade delete caused by deleting a Group-Domain-object </param>
        /// <param name="finder">A ValidationScopeFinder.</param>
        /// <param name="pathToTarget">A path to target.</param>
        /// <returns>A list of validation items</returns>
        /// <remarks>
        /// Check if an item is out of scope with ValidationScopeResolver.IsValidationSourceOutOfScope
        /// Do not ask directly your dependents (this will be done by the framework)
        /// </remarks>
        public IEnumerable<ValidationItem> GetValidationScope(
            IEnumerable<IValidation> activeRootObjects,
            IEnumerable<IFullyQualifiedObject> rootObjects,
            List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            string pathToTarget)
        {
            // Cast throws InvalidCastException if any root's Final is not a BoosterParameterBag,
            // so every root passed here must resolve to that type.
            var finalRootObjects = rootObjects.Select(x => x.Final).Cast<BoosterParameterBag>().ToList();
            // Properties are primed for the whole batch before the loop reads IsGood, Booster and
            // DefinedParameterBags; the priming scope ends when this method returns.
            using (FacadeAccessor.PrimeProperties(finalRootObjects))
            {
                var showItems = new List<ValidationItem>();
                // Each root is handled on its own, so two roots on the same booster each add the
                // other to itemsOutOfScope, and the list may then hold duplicates.
                foreach (BoosterParameterBag boosterParameterBag in finalRootObjects)
                {
                    if (boosterParameterBag.IsGood)
                    {
                        showItems.AddRange(GetValidationScope(activeRootObjects, boosterParameterBag,
                                                              itemsOutOfScope,
                                                              pathToTarget));
                    }
                    else
                    {
                        // A bag that is not IsGood is reported through the caller's deletedItems
                        // list and contributes no validation item, so a call whose roots are all
                        // not good returns an empty list.
                        deletedItems.Add(boosterParameterBag);
                    }
                }

                // The list is fully built before it is returned, so the caller enumerates nothing
                // after the priming scope has been disposed.
                return showItems;
            }
        }

        /// <summary>
        /// Returns the Validation items for the BoosterParameterBag and all the other
        /// BoosterParameterBag connected to the same Booster.
        /// </summary>
        /// <param name="activeRootObjects">A collection of the active roots.</param>
        /// <param name="rootObject">The root.</param>
        /// <param name="itemsOutOfScope">Items out of scope (boosterParameters other than root) (see remarks).</param>
        /// <param name="pathToTarget">A path to target.</param>
        /// <returns>
        /// A list of validation items
        /// </returns>
        /// <remarks>
        /// Check if an item is out of scope with ValidationScopeResolver.IsValidationSourceOutOfScope
        /// Do not ask directly your dependents (this will be done by the framework)
        /// </remarks>
        private IEnumerable<ValidationItem> GetValidationScope(
            IEnumerable<IValidation> activeRootObjects,
            IValidation rootObject,
            List<ValidationItem> itemsOutOfScope,
            string pathToTarget)
        {
            // A root that is not a BoosterParameterBag yields no items and adds nothing to
            // itemsOutOfScope.
            var boosterParameterBag = rootObject as BoosterParameterBag;
            if (boosterParameterBag == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // The bag is the validated object and its booster is the target; the caller's
            // pathToTarget wins over the generated root name.
            var validationItem = new ValidationItem(boosterParameterBag,
                                                    boosterParameterBag.Booster,
                                                    pathToTarget ?? GetRootObjectName(boosterParameterBag));

            foreach (var reverseSideOfAssociation in boosterParameterBag.Booster.DefinedParameterBags)
            {
                // Reference comparison against the bag being scoped, so the root is reported once
                // as the returned item and never again as out of scope; every other defined bag of
                // the same booster goes to itemsOutOfScope.
                if (reverseSideOfAssociation != boosterParameterBag)
                {
                    // Sibling items share the root's booster and path, so a caller passing null
                    // for pathToTarget gets the same root name on the returned item and on every
                    // sibling.
                    itemsOutOfScope.Add(new ValidationItem(reverseSideOfAssociation,
                                                           boosterParameterBag.Booster,
                                                           pathToTarget ?? GetRootObjectName(boosterParameterBag)));
                }
            }

            return new[] { validationItem };
        }

        /// <summary>
        /// Returns the type of the object associated with the source.
        /// </summary>
        public Type GetSourcedObject() => typeof(BoosterParameterBag);
    }
}
