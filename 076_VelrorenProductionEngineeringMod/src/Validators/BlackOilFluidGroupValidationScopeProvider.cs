/*
 * Decides which black-oil fluids, and their single-point calibration data, take part in
 * validation. The public entry keeps only the root objects whose final object is a BlackOilFluid.
 * It primes their properties in one batch for the whole scope build. Fluids that are not IsGood go
 * into deletedItems, and the rest get a scope from the private overload. That overload builds an
 * item for the fluid and asks the finder for its calibration data's provider, which must be the
 * single-point calibration provider. Both items are returned only for learned, non-template
 * fluids; otherwise they go into itemsOutOfScope.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators {
    public class BlackOilFluidGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type> {
        /// <summary>
        /// Reports BlackOilFluid as the type this provider serves.
        /// </summary>
        public Type GetSourcedObject() => typeof(BlackOilFluid);
        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget) {
            var fqBlackOilFluidObjects = rootObjects.Where(x => x.Final is BlackOilFluid).ToList();
            var blackOilFluids = fqBlackOilFluidObjects.Select(x => x.Final).Cast<BlackOilFluid>().ToList();
            // The priming scope covers the whole loop and is disposed only after the result list
            // is returned.
            using (FacadeAccessor.PrimeProperties(blackOilFluids)) {
                var result = new List<ValidationItem>();
                foreach (var fq in fqBlackOilFluidObjects) {
                    var blackOilFluid = fq.Final as BlackOilFluid;
                    if (blackOilFluid == null) {
                        return Enumerable.Empty<ValidationItem>();
                    }

                    if (blackOilFluid.IsGood) {
                        result.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, fq, pathToTarget));
                    }
                    else {
                        // A fluid that is not IsGood is given back to the caller as deleted
                        // instead of being scoped.
                        deletedItems.Add(blackOilFluid);
                    }
                }
                return result;
            }
        }
        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget) {
            // The fluid is taken from the last element of the qualified chain; the root of the
            // same chain becomes the item's root.
            var blackOilFluid = qualifiedObject.Last() as BlackOilFluid;
            if (blackOilFluid == null) {
                return Enumerable.Empty<ValidationItem>();
            }
            var root = qualifiedObject.Root as IValidation;
            if (root == null) {
                return Enumerable.Empty<ValidationItem>();
            }
            // A supplied pathToTarget wins; otherwise the path comes from CreatePath, using the
            // fluid's name.
            var validationItemOuter = new ValidationItem(blackOilFluid, root, pathToTarget ?? CreatePath(blackOilFluid));
            // The inner path is the outer path, the separator, and the calibration-data segment.
            string path = string.Join(CoreResourceStrings.Validation_PathSeparator, validationItemOuter.PathToTargetObject, CoreResourceStrings.Validation_BOFluid_CalibrationData);
            var validatorForCalibrationType = finder.Find(blackOilFluid.CalibrationData.GetType());
            // With no provider, or a provider of any other type, nothing is scoped, not even the
            // fluid itself.
            if (validatorForCalibrationType == null || validatorForCalibrationType.GetType() != typeof(SinglePointCalibrationGroupValidationScopeProvider)) {
                return Enumerable.Empty<ValidationItem>();
            }

            // The calibration data is appended to the fluid's chain, so the inner provider sees
            // root, fluid and then calibration.
            var validationItemsInner = validatorForCalibrationType.GetValidationScope(activeRootObjects, new[] {
                qualifiedObject.Append(blackOilFluid.CalibrationData)
            }, itemsOutOfScope, deletedItems, finder, path);

            // Validate only if:
            // - We are not within a template section
            // - The fluid type is a learned fluid type
            if (blackOilFluid.Model.FluidType == FluidMode.Learned && !blackOilFluid.IsTemplate) {
                return Enumerable.Concat(new[] {
                    validationItemOuter
                }, validationItemsInner);
            }

            // The inner scope is computed before the learned/template test, so both the outer and
            // inner items can be recorded as out of scope here.
            itemsOutOfScope.Add(validationItemOuter);
            itemsOutOfScope.AddRange(validationItemsInner);
            return Enumerable.Empty<ValidationItem>();
        }
        /// <summary>
        /// For a fluid named "A" the path is the black-oil-fluid label, the colon label and then
        /// "A"; a null or empty name yields only the label.
        /// </summary>
        internal static string CreatePath(BlackOilFluid blackOilFluid) => CoreResourceStrings.Validation_BlackOilFluid + (string.IsNullOrEmpty(blackOilFluid.Name) ? "" : CoreResourceStrings.Validation_Colon + blackOilFluid.Name);
    }
}
