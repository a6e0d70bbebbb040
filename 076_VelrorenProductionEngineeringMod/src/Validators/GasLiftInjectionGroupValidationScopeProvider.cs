/*
 * Works out which validation items a batch of gas lift injections brings into scope. The public
 * GetValidationScope keeps only root paths whose final object is a GasLiftInjection, primes their
 * properties, sends injections that are not IsGood to deletedItems and scopes the rest one by one.
 * Each remaining injection either becomes a legacy scoping item or has its scope handed to the
 * WellHead provider through its parent well head. A scoping item is returned when the injection
 * belongs to the validation context and is otherwise parked in itemsOutOfScope.
 * GetPathToTargetObject builds the readable well and equipment path used when no path is passed
 * in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class GasLiftInjectionGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type>
    {
        public Type GetSourcedObject()
        {
            return typeof(GasLiftInjection);
        }

       
        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects,
            IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            // Both lists come from the same filter, so their order matches; the second one feeds
            // priming and the first one drives the loop.
            var gliFullyObjects = rootObjects.Where(x => x.Final is GasLiftInjection).ToList();
            var gliItems = gliFullyObjects.Select(x => x.Final).Cast<GasLiftInjection>().ToList();
            using (FacadeAccessor.PrimeProperties(gliItems))
            {
                var foundItems = new List<ValidationItem>();

                foreach (var gliFullyObject in gliFullyObjects)
                {
                    var gasLiftInjectionCandidate = (GasLiftInjection)gliFullyObject.Final;

                    // Injections that are not IsGood are not scoped; they are reported back
                    // through deletedItems, a list the caller owns.
                    if (gasLiftInjectionCandidate.IsGood)
                    {
                        foundItems.AddRange(GetValidationScope(activeRootObjects, itemsOutOfScope, deletedItems, finder, gliFullyObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(gasLiftInjectionCandidate);
                    }
                }

                return foundItems;
            }
        }

        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            // A path whose last object is not a GasLiftInjection, or whose root is not an
            // IValidation, yields no items.
            var gliCandidate = qualifiedObject.Last() as GasLiftInjection;
            if (gliCandidate == null)  //not a GasLiftInjection we pass over- wrong root type
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // get the root object and see if it can be validated
            var root = qualifiedObject.Root as IValidation;
            if (root == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            if (!Equals(root))
            {
                // A given pathToTarget takes priority; only when it is null is a path built from
                // the injection's well.
                var validationItem = ValidationItem.CreateLegacyScopingValidationItem(gliCandidate, root, pathToTarget ?? GetPathToTargetObject(gliCandidate));
                if (gliCandidate.IsValidationContextItem())
                {
                    return new List<ValidationItem> { validationItem };
                }
                else
                {
                    itemsOutOfScope.Add(validationItem);
                }
                return Enumerable.Empty<ValidationItem>();
            }

            var wellProvider = finder.Find(typeof(WellHead));
            // This is a one-element path holding just the parent well head, so the WellHead
            // provider receives the well as its root and decides the scope itself.
            var subPaths = FullyQualifiedObject.Empty.Append(gliCandidate.ParentWellHead);
            return wellProvider.GetValidationScope(activeRootObjects, new[] { subPaths }, itemsOutOfScope, deletedItems, finder, pathToTarget);
        }

        internal static string GetPathToTargetObject(GasLiftInjection gasLiftInjection)
        {
            if (gasLiftInjection == null)
            {
                throw new ArgumentNullException(nameof(gasLiftInjection));
            }

            var wellName = gasLiftInjection.ParentWellHead.Name;
            var pathBuilder = new StringBuilder();
            pathBuilder.Append(CoreResourceStrings.Validation_Well);
            // For example, well "W1" and injection "G1" give the Well text, Colon, W1, separator,
            // the ArtificialLiftEquipment text, separator, G1. An empty or null well name drops
            // both the colon and the name.
            if (!string.IsNullOrEmpty(wellName))
            {
                pathBuilder.Append(CoreResourceStrings.Validation_Colon);
                pathBuilder.Append(wellName);
            }
            pathBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
            pathBuilder.Append(CoreResourceStrings.Validation_ArtificialLiftEquipment);
            pathBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
            pathBuilder.Append(gasLiftInjection.Name);
            return pathBuilder.ToString();
        }
    }
}
