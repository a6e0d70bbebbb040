/*
 * Builds the list of validation items for boundary pairs among a set of root objects. The public
 * method keeps only roots whose final object is a BoundaryPair and primes their properties as one
 * batch. Pairs that are not IsGood go into the caller's deletedItems list; the rest go to the
 * private overload. That overload yields the pair, then its well head, then its wellstream outlet,
 * depending on what kind of operation hosts it. An outlet that is left out goes into the caller's
 * itemsOutOfScope list instead.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class BoundaryPairGroupValidationScopeProvider: DefaultGroupValidationScopeProvider<BoundaryPair>
    {
        public override Type GetSourcedObject()
        {
            return typeof(BoundaryPair);
        }

        public override IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            // The proxies are kept, not just the pairs, because the private overload needs each
            // proxy's Root to find the host operation.
            var boundaryPairProxies = rootObjects.Where(x => x.Final is BoundaryPair).ToList();
            var objs = boundaryPairProxies.Select(x => x.Final).Cast<BoundaryPair>().ToList();
            // Priming covers the whole loop, and the items are returned inside the using block, so
            // the scope ends only after every pair has been processed.
            using (FacadeAccessor.PrimeProperties(objs))
            {
                var itemsInScope = new List<ValidationItem>();
                foreach (var bp in boundaryPairProxies)
                {
                    var kb = bp.Final as BoundaryPair;
                    if (kb.IsGood)
                    {
                        itemsInScope.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, bp, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(kb);
                    }
                }
                return itemsInScope;
            }
        }

        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var kb = qualifiedObject.Final as BoundaryPair;
            if (kb == null) return Enumerable.Empty<ValidationItem>();

            // An item needs a host that is both an IValidation and an INetworkOperation; a pair
            // without such a host yields no items, not even itself.
            var boundaryPairHost = qualifiedObject.Root as IValidation;
            if (boundaryPairHost == null) return Enumerable.Empty<ValidationItem>();

            var simOperation = boundaryPairHost as NetworkSimOperation;
            bool isNetworkType = boundaryPairHost is INetworkOperation;

            if (!isNetworkType) return Enumerable.Empty<ValidationItem>();

            var boundaryPairVi = new ValidationItem(kb, boundaryPairHost, pathToTarget);
            var result = new List<ValidationItem> { boundaryPairVi };

            // With a SystemPerformanceOperation host, the result holds only the pair's own item.
            if (boundaryPairHost is SystemPerformanceOperation)
            {
                return result; //boundary nodes are not WellHeads in legacy cases
            }

            var wellHead = GetWellHead(kb);
            if (wellHead == null) return result;

            var boundaryPairVi_Well = new ValidationItem(wellHead, boundaryPairHost, pathToTarget);
            result.Add(boundaryPairVi_Well);

            var wellstreamOutlet = wellHead.WellStreamOutlet;
            // The outlet's path extends the pair item's path, for example "P" becomes "P", then
            // the separator, then the outlet segment.
            var pathToWellStreamOutlet = boundaryPairVi.PathToTargetObject + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_Well_SurfaceEquipment_WellstreamOutlet;
            var wellStreamOutletVi = new ValidationItem(wellstreamOutlet, boundaryPairHost, pathToWellStreamOutlet);

            if (simOperation == null) return result;

            // This flag decides whether the outlet is validated or only listed as out of scope.
            if (simOperation.UseSurfaceBoundaryConditions)
            {
                result.Add(wellStreamOutletVi);
            }
            else
            {
                itemsOutOfScope.Add(wellStreamOutletVi);
            }

            return result;
        }

        /// <summary>
        /// The well head comes from the pair's own SystemPerformanceOperation if it has one.
        /// Otherwise it is the boundary node when that node is a WellHead, and null in every other
        /// case.
        /// </summary>
        private static WellHead GetWellHead(BoundaryPair kb)
        {
            var operation = kb.Operation as SystemPerformanceOperation;
            if (operation != null)
            {
                return operation.WellHead; //production gathering legacy
            }

            return kb.BoundaryNode as WellHead;
        }
    }
}
