/*
 * Builds the validation items for network simulation operations. The public scope method filters
 * the qualified roots down to NetworkSimOperation instances and primes their properties, boundary
 * nodes and well stream outlets in bulk. It then hands each good operation to the per-operation
 * overload. That overload creates an item for the operation and asks the finder for the provider
 * matching each boundary pair and rate constraint, appending those children to the operation's
 * qualified path. Items of operations missing from the active set go into itemsOutOfScope instead
 * of the return value. Operations that are not good are added to deletedItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class NetworkSimOperationGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type>
    {
        /// <summary>
        /// Label for the operation's own validation item; when Name is null or empty it falls back
        /// to a shared resource string, so every unnamed operation gets the same label.
        /// </summary>
        internal static string GetNetworkOperationName(NetworkSimOperation i)
        {
            if (!string.IsNullOrEmpty(i.Name)) return i.Name;
            return CoreResourceStrings.Validation_NetworkSimulation;
        }

        public Type GetSourcedObject()
        {
            return typeof(NetworkSimOperation);
        }

        /// <inheritdoc/>
        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            // The qualified wrappers are kept alongside the bare operations because the
            // per-operation overload needs the wrapper to append boundary pairs and rate
            // constraints to it.
            var networkSimOperations = rootObjects.Where(x => x.Final is NetworkSimOperation).ToList();
            var operations = networkSimOperations.Select(x => x.Final).Cast<NetworkSimOperation>().ToList();

            // This priming scope stays open across the whole loop so the per-operation calls read
            // preloaded data; items is a fully built list, so returning it from inside the using
            // is unaffected by the disposal.
            using (FacadeAccessor.PrimeProperties(operations))
            {
                // For performance and avoid n+1 database roundtirp issues
                IEnumerable<ModelItem> boundaryNodes = OperationAccessor.PrimeBoundaryConditions(operations).Select(i => i.BoundaryNode).ToList();

                // The priming handle for boundary nodes is disposed at once, unlike the
                // operations' handle, which spans the loop.
                FacadeAccessor.PrimeProperties(boundaryNodes).Dispose();

                // prime well head also because in NetworkSimOperation validation, it will be accessed.
                WellHeadAccessor.PrimeWellStreamOutlets(boundaryNodes.OfType<WellHead>(), null);

                List<ValidationItem> items = [];
                foreach (IFullyQualifiedObject networkSimOperation in networkSimOperations)
                {
                    var o = networkSimOperation.Final as NetworkSimOperation;
                    // Only good operations are scoped; the others are reported back through
                    // deletedItems and contribute no items.
                    if (o.IsGood)
                    {
                        items.AddRange(GetValidationScope(activeRootObjects, o, itemsOutOfScope, deletedItems, networkSimOperation, finder));
                    }
                    else
                    {
                        deletedItems.Add(o);
                    }
                }

                return items;
            }
        }

        /// <summary>
        /// Decides whether a boundary pair gets its own scope. Null equipment returns true, so
        /// anonymous pairs are still scoped and are later labelled with the anonymous-node string.
        /// Equipment in a network needs at least one connection of its own. Equipment outside a
        /// network but under a well head is judged by the well head's connections instead. Anything
        /// else passes. Example: network equipment with zero connections returns false, and its
        /// pair is skipped.
        /// </summary>
        public static bool CanIncludeEquipmentInNetworkSimulation(Equipment equipment)
        {
            if (equipment == null)
            {
                return true;
            }

            if (equipment.Network != null)
            {
                // rule#1: Equipment must be connected.
                if (!equipment.GetConnections().Any()) return false;
            }

            // rule#2: Boundary Node must be connected, for well head give 
            // preference to well head connections.
            else if (equipment.WellString?.Borehole?.WellHead != null)
            {
                // The null-conditional chain above guarantees that every link down to the well
                // head is non-null here.
                var h = equipment.WellString.Borehole.WellHead;

                // it must be connected with network through valve or junction.
                if (!h.GetConnections().Any()) return false;
            }

            return true;
        }

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IValidation rootObject, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IFullyQualifiedObject qualifiedObject, IValidationScopeFinder finder)
        {
            var operation = rootObject as NetworkSimOperation;
            if (operation == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // The self item is built first because its PathToTargetObject is the prefix of every
            // child path below.
            ValidationItem selfItem = new(operation, rootObject, GetNetworkOperationName(operation));
            var boundaryConditionValidationItems = new List<ValidationItem>();
            foreach (BoundaryPair boundaryPair in operation.BoundaryConditions)
            {
                var bn = boundaryPair.BoundaryNode as Equipment;

                // We are making sure that User can validate an affected equipment by executing
                // select dependants operation on that equipment.

                if (CanIncludeEquipmentInNetworkSimulation(bn))
                {
                    // The path is composed as operation path, separator, boundary-conditions
                    // label, separator, node name, or the anonymous label when the pair has no
                    // node.
                    var pathToBoundaryOp = selfItem.PathToTargetObject +
                                           CoreResourceStrings.Validation_PathSeparator +
                                           CoreResourceStrings.Validation_BoundaryConditions +
                                           CoreResourceStrings.Validation_PathSeparator +
                                           (boundaryPair.BoundaryNode != null
                                                ? boundaryPair.BoundaryNode.Name
                                                : CoreResourceStrings.Validation_NA_BC_AnonymousBoundaryNode);
                    // The provider is looked up by the runtime type of the pair, so the result of
                    // Find is used without a null check and must exist for each pair type.
                    IGroupValidationScopeProvider boundaryConditionScopeProvider = finder.Find(boundaryPair.GetType());
                    // The child gets a single qualified object, this operation's path with the
                    // pair appended, and the same itemsOutOfScope and deletedItems lists, which it
                    // may add to itself.
                    boundaryConditionValidationItems.AddRange(boundaryConditionScopeProvider.GetValidationScope(activeRootObjects, [qualifiedObject.Append(boundaryPair)], itemsOutOfScope, deletedItems, finder, pathToBoundaryOp));
                }
            }


            var rateConstraints = new List<ValidationItem>();
            // Unlike boundary pairs, rate constraints are not filtered by connectivity, and
            // BoundaryNode.Name is read directly to build the Choke path, so each constraint here
            // must have a non-null BoundaryNode.
            foreach (RateConstraintItem rateContraint in operation.RateConstraints)
            {
                //We removed the prefix RateRestrictions and instead have Choke prefix to not break the backward compatibility
                //between the way validation extra data serializes and deserializes the string based on their path separator.
                var pathToRateConstraint = selfItem.PathToTargetObject +
                                           CoreResourceStrings.Validation_PathSeparator +
                                           CoreResourceStrings.Validation_Choke +
                                           CoreResourceStrings.Validation_PathSeparator +
                                           rateContraint.BoundaryNode.Name;
                IGroupValidationScopeProvider rateConstraintScopeProvider = finder.Find(rateContraint.GetType());
                rateConstraints.AddRange(rateConstraintScopeProvider.GetValidationScope(activeRootObjects, [qualifiedObject.Append(rateContraint)], itemsOutOfScope, deletedItems, finder, pathToRateConstraint));
            }

            // Children are gathered even for an inactive operation. The outcome is all-or-nothing:
            // either self, boundary-condition items and rate-constraint items are returned in that
            // order, or all of them are recorded as out of scope and nothing is returned.
            var isRootObjectActive = activeRootObjects.Contains(operation);
            if (isRootObjectActive)
            {
                return [selfItem, ..boundaryConditionValidationItems, ..rateConstraints];
            }

            itemsOutOfScope.Add(selfItem);
            itemsOutOfScope.AddRange(boundaryConditionValidationItems);
            itemsOutOfScope.AddRange(rateConstraints);

            return Enumerable.Empty<ValidationItem>();
        }
    }
}
