/*
 * Links the local constraints of a well optimizer operation in pairs by setting their
 * SiblingWellId to each other's well head id, and clears such links for chosen wells or for all
 * wells, with -1 as the cleared value. Each public method first checks that the operation is a
 * well optimizer operation. Pairing and unpairing then validate the request and resolve its ids to
 * well heads through PairUnpairRequestHasError and GetModelItems. They select the constraints
 * whose boundary node is a well head, and a private worker locks and edits those constraints
 * inside one transaction that it commits at the end. Validation failures come back as failed
 * options holding an HttpResponseException; failures found while resolving ids or while pairing
 * are thrown instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// DualStringEncoder
    /// </summary>
    public class DualStringEncoder : IDualStringEncoder
    {
        /// <summary>
        /// Pairs the wells.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="op">Operation object.</param>
        /// <param name="idTypePairs">collection of well ID and type.</param>
        /// <param name="modelItemProvider">The model item provider.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="status">The status.</param>
        /// <returns>result of pair operation</returns>
        /// <exception cref="System.Web.Http.HttpResponseException"></exception>
        public IFallibleOption<DualStringResource> PairWells(HttpContent content, IOperation op, IEnumerable<IdTypePair> idTypePairs, IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // Any other IOperation, null included, gets a BadRequest failure before the content or
            // the ids are looked at.
            var well2TerOp = op as IWellOptimizerOperation;
            if (well2TerOp == null)
            {
                status.SignalError("Only WellOptimizerOperation is supported");
                return FallibleOption.Failed<DualStringResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            List<WellHead> wells;
            IFallibleOption<DualStringResource> result;
            // On a validation error the helper has already put the failure to return in result, so
            // it is passed straight back. On success, wells holds the resolved well heads in
            // request order with no duplicates.
            if (PairUnpairRequestHasError(content, op, idTypePairs, modelItemProvider, provider, status, out wells, out result))
                return result;

            // This runs after resolution and the duplicate check, so three distinct wells fail
            // here while four become two pairs.
            if (wells.Count % 2 != 0)
            {
                status.SignalError("Wells must be listed in pairs");
                return FallibleOption.Failed<DualStringResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // Only gas lift constraints on well heads take part in pairing. The query is deferred,
            // so it is evaluated again each time it is enumerated: once by Any here and again
            // inside PairStrings.
            var gasLiftConstraints = well2TerOp.LocalConstraints.Where(c => c.ConstraintType == OptimizerConstraintTypes.Gaslift &&
                                                                            c.BoundaryNode is WellHead);
            // This fails only when there is no such constraint at all. Whether each listed well
            // has one is checked later, inside PairStrings, which throws instead of returning a
            // failure.
            if (!gasLiftConstraints.Any())
            {
                status.SignalError("Minimum two items with gas lift type are needed");
                return FallibleOption.Failed<DualStringResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            PairStrings(wells, gasLiftConstraints, status);

            var pairWells = new DualStringResource(HttpStatusCode.OK);
            return FallibleOption.Some(pairWells);
        }

        /// <summary>
        /// Unpairs the wells.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="op">Operation object.</param>
        /// <param name="idTypePairs">collection of well ID and type.</param>
        /// <param name="modelItemProvider">The model item provider.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="status">The status.</param>
        /// <returns>result of unpair operation</returns>
        /// <exception cref="System.Web.Http.HttpResponseException"></exception>
        public IFallibleOption<DualStringResource> UnPairWells(HttpContent content, IOperation op, IEnumerable<IdTypePair> idTypePairs, IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider provider, IStatus status)
        {
            var well2TerOp = op as IWellOptimizerOperation;
            if (well2TerOp == null)
            {
                status.SignalError("Only WellOptimizerOperation is supported");
                return FallibleOption.Failed<DualStringResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            List<WellHead> wells;
            IFallibleOption<DualStringResource> result;
            if (PairUnpairRequestHasError(content, op, idTypePairs, modelItemProvider, provider, status, out wells, out result))
                return result;

            // Unlike pairing, this filter does not restrict the constraint type, so constraints of
            // any type on the listed well heads are cleared.
            var gasLiftConstraints = well2TerOp.LocalConstraints.Where(c => c.BoundaryNode is WellHead);
            if (!gasLiftConstraints.Any())
            {
                status.SignalError("Minimum two items with gas lift type are needed");
                return FallibleOption.Failed<DualStringResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            UnPairStrings(wells, gasLiftConstraints, status);

            var pairWells = new DualStringResource(HttpStatusCode.OK);
            return FallibleOption.Some(pairWells);
        }

        /// <summary>
        /// Resets all.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="op">Operation object.</param>
        /// <param name="modelItemProvider">The model item provider.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="status">The status.</param>
        /// <returns>result of reset operation</returns>
        public IFallibleOption<DualStringResource> ResetAll(HttpContent content, IOperation op, IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider provider, IStatus status)
        {
            var well2TerOp = op as IWellOptimizerOperation;
            if (well2TerOp == null)
            {
                status.SignalError("Only WellOptimizerOperation is supported");
                return FallibleOption.Failed<DualStringResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // Neither the content nor a well list is read here. Every well head constraint of the
            // operation is reset, and an empty set still returns OK.
            var gasLiftConstraints = well2TerOp.LocalConstraints.Where(c => c.BoundaryNode is WellHead);

            ResetAll(gasLiftConstraints);

            var pairWells = new DualStringResource(HttpStatusCode.OK);
            return FallibleOption.Some(pairWells);
        }

        /// <summary>
        /// Both maps are keyed by the well head id of each constraint. The sibling map keeps the
        /// sibling ids as they were before this call, so former partners can still be found after
        /// the listed wells have been cleared.
        /// </summary>
        private void PairStrings(IList<WellHead> wells, IEnumerable<LocalConstraintItem> constraints, IStatus status)
        {
            var boundaryNodeMap = new Dictionary<int, LocalConstraintItem>();
            var boundaryNodeSiblingIdMap = new Dictionary<int, int>();
            var boundaryNodeIds = wells.Select(w => w.Id);

            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (var gLiftConstraint in constraints)
                {
                    transaction.Lock(gLiftConstraint);

                    var bNode = (WellHead)gLiftConstraint.BoundaryNode;
                    // If two constraints share a well head, the later one overwrites the earlier
                    // in both maps, although both are locked and may be cleared.
                    boundaryNodeMap[bNode.Id] = gLiftConstraint;
                    boundaryNodeSiblingIdMap[bNode.Id] = gLiftConstraint.SiblingWellId;

                    // Example: wells A(10) and B(11) are listed, and A was paired with C(20),
                    // which points back to 10. This loop sets A and B to -1, while C keeps 10
                    // until the next loop.
                    if (boundaryNodeIds.Contains(((ModelItem)gLiftConstraint.BoundaryNode).Id))
                    {
                        gLiftConstraint.SiblingWellId = -1;
                    }
                }

                foreach (var bNodeId in boundaryNodeIds)
                {
                    int siblingId;
                    // Continuing the example, A's former sibling 20 is positive and has a
                    // constraint, so C is cleared too and no one-sided link to A remains. Sibling
                    // ids of 0 or less are treated as having no partner.
                    if (boundaryNodeSiblingIdMap.TryGetValue(bNodeId, out siblingId) && (siblingId > 0) && boundaryNodeMap.ContainsKey(siblingId))
                    {
                        var boundaryNode = boundaryNodeMap[siblingId];
                        boundaryNode.SiblingWellId = -1;
                    }
                }
                // Wells are paired in request order: 0 with 1, 2 with 3, and so on. PairWells
                // rejects an odd count before this point.
                for (int i = 0; i < wells.Count; i += 2)
                {
                    var wellHead1 = wells[i];
                    var wellHead2 = wells[i + 1];

                    LocalConstraintItem gLiftConstraint1;
                    if (!boundaryNodeMap.TryGetValue(wellHead1.Id, out gLiftConstraint1))
                    {
                        status.SignalError("No LocalConstraintItem with Gaslift type found for the well : " + wellHead1.Name);
                        // Throwing here leaves the using block before Commit, so the edits made
                        // earlier in this transaction are not committed by this method.
                        throw new HttpResponseException(HttpStatusCode.BadRequest);
                    }

                    LocalConstraintItem gLiftConstraint2;
                    if (!boundaryNodeMap.TryGetValue(wellHead2.Id, out gLiftConstraint2))
                    {
                        status.SignalError("No LocalConstraintItem with Gaslift type found for the well : " + wellHead2.Name);
                        throw new HttpResponseException(HttpStatusCode.BadRequest);
                    }

                    // Each pair is linked both ways: in the example A gets 11 and B gets 10.
                    gLiftConstraint1.SiblingWellId = wellHead2.Id;
                    gLiftConstraint2.SiblingWellId = wellHead1.Id;
                }

                transaction.Commit();
            }
        }

        private void UnPairStrings(IList<WellHead> wells, IEnumerable<LocalConstraintItem> constraints, IStatus status)
        {
            var boundaryNodeIds = wells.Select(w => w.Id);

            using (var transaction = NuDataManager.NewTransaction())
            {
                // Former sibling ids are recorded before each listed well is cleared, so the
                // second loop knows which partners to clear.
                var formerSiblingIds = new List<int>();
                foreach (var bNode in constraints)
                {
                    transaction.Lock(bNode);

                    // The listed wells are unpaired, and their former partners are cleared in the
                    // next loop, as in PairStrings, which clears both sides.
                    if (boundaryNodeIds.Contains(((ModelItem)bNode.BoundaryNode).Id))
                    {
                        formerSiblingIds.Add(bNode.SiblingWellId);
                        bNode.SiblingWellId = -1;
                    }
                }

                foreach (var bNode in constraints)
                {
                    // Example: to unpair A(10), which is linked to B(11), the first loop records
                    // 11 and clears A, and this loop clears B. If B was also listed, it is cleared
                    // in both loops with the same result.
                    if (formerSiblingIds.Contains(((ModelItem)bNode.BoundaryNode).Id))
                    {
                        bNode.SiblingWellId = -1;
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Every constraint passed in is locked and set to -1, and the changes are committed
        /// together.
        /// </summary>
        private void ResetAll(IEnumerable<LocalConstraintItem> constraints)
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (var bNode in constraints)
                {
                    transaction.Lock(bNode);
                    bNode.SiblingWellId = -1;
                }

                transaction.Commit();
            }
        }
        /// <summary>
        /// Items are resolved lazily, one per pair. An id that cannot be resolved throws NotFound
        /// at the point of enumeration. An item that is not a WellHead throws BadRequest.
        /// </summary>
        private IEnumerable<WellHead> GetModelItems(IStatus status, IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider domainObjectMetadataProvider, IEnumerable<IdTypePair> domainObjects)
        {
            // Because this is an iterator, no id is resolved until the caller enumerates. The
            // ToList in PairUnpairRequestHasError resolves them all at once, so the first bad id
            // throws from that call.
            foreach (var idAndType in domainObjects)
            {
                var modelResolutionResult = idAndType.ResolveModelItem(status, modelItemProvider, domainObjectMetadataProvider);
                if (modelResolutionResult.IsNone)
                {
                    status.SignalError("id cannot be resolved: " + idAndType.Id);
                    throw new HttpResponseException(HttpStatusCode.NotFound);
                }
                var wellHead = modelResolutionResult.Value as WellHead;
                if (wellHead == null)
                {
                    status.SignalError("id is not a well head: " + idAndType.Id);
                    throw new HttpResponseException(HttpStatusCode.BadRequest);
                }
                yield return wellHead;
            }
        }

        /// <summary>
        /// Returns true with pairWells set to a failed option when the request must stop. Otherwise
        /// it returns false, with modelItems filled and pairWells left null.
        /// </summary>
        private bool PairUnpairRequestHasError(
            HttpContent content, IOperation op, IEnumerable<IdTypePair> idTypePairs,
            IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider provider, IStatus status,
            out List<WellHead> modelItems, out IFallibleOption<DualStringResource> pairWells)
        {
            // Both out values are assigned before any check, so every early return leaves them
            // set.
            modelItems = new List<WellHead>();
            pairWells = null;
            if (content == null)
            {
                status.SignalError("Request content is null(DualStringEncoder)");
                pairWells = FallibleOption.Failed<DualStringResource>(new HttpResponseException(HttpStatusCode.BadRequest));
                return true;
            }

            // idTypePairs is enumerated here and again in GetModelItems.
            if (!idTypePairs.Any())
            {
                status.SignalError("Request content is null(DualStringEncoder)");
                pairWells = FallibleOption.Failed<DualStringResource>(new HttpResponseException(HttpStatusCode.BadRequest));
                return true;
            }

            modelItems = GetModelItems(status, modelItemProvider, provider, idTypePairs).ToList();
            if (!modelItems.Any())
            {
                // No message is signalled on the status for this NotFound.
                pairWells = FallibleOption.Failed<DualStringResource>(new HttpResponseException(HttpStatusCode.NotFound));
                return true;
            }

            // Example: ids 10, 11, 10 give two distinct ids against three items, so the request is
            // rejected before any constraint is touched.
            var uniqItemIds = modelItems.Select(m => m.Id).Distinct();
            if (uniqItemIds.Count() != modelItems.Count)
            {
                status.SignalError("Duplicate wells in the list of pairs");
                pairWells = FallibleOption.Failed<DualStringResource>(new HttpResponseException(HttpStatusCode.BadRequest));
                return true;
            }
            return false;
        }
    }
}
