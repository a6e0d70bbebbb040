/*
 * Decides which MFL fluids, and which of their emulsion points, enter a validation run. The public
 * GetValidationScope primes the properties of every matched fluid, moves fluids that fail IsGood
 * to deletedItems and hands the rest to the private overload. That overload puts a fluid in scope
 * only when its model is in MFL fluid mode and the fluid is not a template. Emulsion points are
 * then resolved through the finder's providers for their own types. They land in scope for the
 * user-table viscosity method and out of scope otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Implement validation scope of MFLFluid by IValidationScopeProvider
    /// </summary>
    public class MFLFluidGroupValidationScopeProvider : IGroupValidationScopeProvider
    {
        /// <summary>
        /// Gets the default validation path of an MFLFluid.
        /// </summary>
        internal static string GetFluidValidationPath(MFLFluid mflFluid)
        {
            // Example: a fluid named Crude gives the MFLFluid label, the colon string and Crude
            // joined together; a null or empty name gives the bare label.
            return CoreResourceStrings.Validation_MFLFluid + (string.IsNullOrEmpty(mflFluid.Name) ? string.Empty : CoreResourceStrings.Validation_Colon + mflFluid.Name);
        }

        /// <summary>
        /// Gets MFLFluid model's type.
        /// </summary>
        public System.Type GetSourcedObject()
        {
            return typeof(MFLFluid);
        }

        /// <summary>
        /// Return MFLFluid group validation range.
        /// </summary>
        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            var fqoList = rootObjects.Where(x => x.Final is MFLFluid).ToList();
            var fluidList = fqoList.Select(x => x.Final).Cast<MFLFluid>().ToList();

            // The priming scope stays open for the whole loop and is disposed when the method
            // returns.
            using (FacadeAccessor.PrimeProperties(fluidList))
            {
                var validationItem = new List<ValidationItem>();
                foreach (var fqo in fqoList)
                {
                    var mflFluid = fqo.Final as MFLFluid;
                    if (mflFluid.IsGood)
                    {
                        validationItem.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, fqo, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(mflFluid);
                    }
                }

                return validationItem;
            }
        }

        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var mflFluid = qualifiedObject.Last() as MFLFluid;
            if (mflFluid == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // Items need an IValidation root as their owner; without one the fluid is skipped and
            // no out-of-scope record is made.
            if (!(qualifiedObject.Root is IValidation validation))
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // A passed-in pathToTarget takes precedence over the name-based default path.
            var legacyVI = new ValidationItem(mflFluid, validation, pathToTarget ?? GetFluidValidationPath(mflFluid));

            if (mflFluid.Model.FluidType == FluidMode.fluidMFL && !mflFluid.IsTemplate)
            {
                var validationItems = new List<ValidationItem> { legacyVI };

                if (mflFluid.LiquidViscosityCalc == EmulsionViscosityMethod.UserTable)
                {
                    validationItems.AddRange(GetEmulsionValidation(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, mflFluid, qualifiedObject, pathToTarget));
                }
                else
                {
                    // The points are still resolved here so that they are reported as out of scope
                    // instead of vanishing from the run.
                    itemsOutOfScope.AddRange(GetEmulsionValidation(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, mflFluid, qualifiedObject, pathToTarget));
                }

                return validationItems;
            }

            // Templates and fluids outside MFL mode are recorded as out of scope, and their
            // emulsion points are not visited at all.
            itemsOutOfScope.Add(legacyVI);
            return Enumerable.Empty<ValidationItem>();
        }

        private static IEnumerable<ValidationItem> GetEmulsionValidation(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, MFLFluid mflFluid, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var validationItems = new List<ValidationItem>();
            // With no emulsion table, no point list or no finder there is nothing to delegate, so
            // the empty list is returned.
            if (mflFluid.EmulsionData == null || mflFluid.EmulsionData.Points == null || finder == null)
            {
                return validationItems;
            }

            foreach (var emulsionPt in mflFluid.EmulsionData.Points)
            {
                var scopeProvider = finder.Find(emulsionPt.GetType());
                // Points whose type has no provider from the finder are skipped.
                if (scopeProvider != null)
                {
                    // Each point is scoped as a one-element root list whose path is the fluid's
                    // qualified path with the point appended; the delegate also receives
                    // itemsOutOfScope and deletedItems and can add to them directly.
                    validationItems.AddRange(scopeProvider.GetValidationScope(activeRootObjects, new[] { qualifiedObject.Append(emulsionPt) }, itemsOutOfScope, deletedItems, finder, pathToTarget));
                }
            }
            return validationItems;
        }
    }
}
