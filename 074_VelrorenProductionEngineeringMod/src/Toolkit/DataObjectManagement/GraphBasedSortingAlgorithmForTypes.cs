using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    internal static class GraphBasedSortingAlgorithmForTypes
    {
        /// <summary>
        /// This class sorts the created and deleted DataObjects based on the type dependencies.
        /// (Ignore the update items without given set)
        /// Each group contains all the instances of that type.
        /// First it builds the graph from create items, which is a reverse graph of relationship.
        /// Then it topological sorts the graph, if the graph has no cycle, the result is sorted.
        /// Otherwise, it breaks the cycle by removing item(s) and mark it(them) as to be updated.
        /// After fixed the cycle, repeat the step of topological sorting.
        /// If the graph still has cycle but all the edges left are mandatory edges, return false.
        /// The delete items are sorted in the similar way.
        /// </summary>
        /// <param name="transactionState">OdtTransactionState</param>
        /// <param name="model"></param>
        /// <param name="removeCascadeDelete"></param>
        /// <param name="createdItems"></param>
        /// <param name="updatedItems"></param>
        /// <param name="deletedItems"></param>
        /// <param name="sortedCreatedItems"></param>
        /// <param name="sortedUpdatedItems"></param>
        /// <param name="sortedDeletedItems"></param>
        /// <returns></returns>
        public static bool Sort(
            OdtTransactionState transactionState,
            IModel model,
            bool removeCascadeDelete,
            ICollection<OdtTransactionItem> createdItems,
            ICollection<OdtTransactionItem> updatedItems,
            ICollection<OdtTransactionItem> deletedItems,
            out ICollection<GroupedItems<string, OdtTransactionItem>> sortedCreatedItems,
            out ICollection<GroupedItems<string, OdtTransactionItem>> sortedUpdatedItems,
            out ICollection<GroupedItems<string, OdtTransactionItem>> sortedDeletedItems)
        {
            sortedCreatedItems = null;
            sortedUpdatedItems = null;
            sortedDeletedItems = null;

            // if sort create item failed, it's a mandatory cycle
            Dictionary<string, Dictionary<DurableId, OdtTransactionItem>> updatedSet = null;
            if (createdItems != null && createdItems.Count > 0)
            {
                // Creates are sorted first, and any updates they need are put into updatedSet.
                // SortDelete then extends that same set, so all cleared links end up in one update
                // group per type.
                if (!SortCreate(
                    model,
                    createdItems,
                    updatedItems,
                    ref updatedSet,
                    out sortedCreatedItems))
                {
                    return false;
                }
            }

            // if sort delete item failed, it's a mandatory cycle
            if (deletedItems != null && deletedItems.Count > 0)
            {
                if (!SortDelete(
                    model,
                    removeCascadeDelete,
                    deletedItems,
                    updatedItems,
                    ref updatedSet,
                    out sortedDeletedItems))
                {
                    return false;
                }
            }

            // set sorted updated items
            if (updatedSet == null)
            {
                if (updatedItems != null && updatedItems.Count > 0)
                {
                    var groupedItems = new Dictionary<string, GroupedItems<string, OdtTransactionItem>>();
                    foreach (OdtTransactionItem item in updatedItems)
                    {
                        // Items whose Type is not a StringDataModelType give a null here and
                        // throw. Every item must carry a string type name.
                        string type = (item.Obj.Type as StringDataModelType).Type;
                        GroupedItems<string, OdtTransactionItem> gitems = null;
                        if (!groupedItems.TryGetValue(type, out gitems))
                        {
                            gitems = new GroupedItems<string, OdtTransactionItem>(type, new List<OdtTransactionItem>());
                            groupedItems.Add(type, gitems);
                        }
                        gitems.Items.Add(item);
                    }
                    sortedUpdatedItems = groupedItems.Values;
                }
            }
            else
            {
                if (updatedSet.Count > 0)
                {
                    sortedUpdatedItems = new List<GroupedItems<string, OdtTransactionItem>>(updatedSet.Count);
                    foreach (KeyValuePair<string, Dictionary<DurableId, OdtTransactionItem>> entry in updatedSet)
                    {
                        sortedUpdatedItems.Add(new GroupedItems<string, OdtTransactionItem>(entry.Key, entry.Value.Values));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sorts created items so that the types they reference come first. It returns false when a
        /// cycle is left that only mandatory links form, and sortedCreatedItems is then null.
        /// </summary>
        private static bool SortCreate(
            IModel model,
            ICollection<OdtTransactionItem> createdItems,
            ICollection<OdtTransactionItem> updatedItems,
            ref Dictionary<string, Dictionary<DurableId, OdtTransactionItem>> updatedSet,
            out ICollection<GroupedItems<string, OdtTransactionItem>> sortedCreatedItems)
        {
            // construct graph
            Graph<string> typeGraph = BuildTypeGraphForCreate(model, createdItems);

            // topological sorting
            var vertices = new List<string>();
            var cycles = new List<List<string>>();
            // Each pass breaks at least one cycle or stops. The loop ends when the sort succeeds
            // or a mandatory cycle remains.
            while (!typeGraph.TopologicalSort(vertices, cycles)) // graph has cycle(s)
            {
                // check update set, most items have been populated in the BuildTypeGraphForCreate
                if (updatedSet == null)
                {
                    // Built lazily from the caller's updates, so later cycle breaks can merge
                    // extra cleared fields into existing per-object updates.
                    updatedSet = BuildUpdatedSet(updatedItems);
                }

                // break cycle
                if (!BreakCyclesForCreate(typeGraph, updatedSet, cycles)) // mandatory cycle found
                {
                    break;
                }
            }

            // A break leaves the unresolved cycles in the list. A non-empty list is what signals
            // failure to the caller.
            if (cycles.Count > 0) // mandatory cycle found
            {
                sortedCreatedItems = null;
                return false;
            }

            // set sorted items
            sortedCreatedItems = new List<GroupedItems<string, OdtTransactionItem>>(vertices.Count);
            foreach (string vertex in vertices)
            {
                var annotation = typeGraph.GetVertexAnnotation(vertex) as GroupedItems<IEntityDefinition, OdtTransactionItem>;
                sortedCreatedItems.Add(new GroupedItems<string, OdtTransactionItem>(vertex, annotation.Items));
            }

            return true;
        }

        /// <summary>
        /// Sorts deleted items so that referencing types are deleted before the types they
        /// reference. When removeCascadeDelete is set, control relationships are inverted and
        /// cascade-handled items are taken out of the explicit delete list.
        /// </summary>
        private static bool SortDelete(
            IModel model,
            bool removeCascadeDelete,
            ICollection<OdtTransactionItem> deletedItems,
            ICollection<OdtTransactionItem> updatedItems,
            ref Dictionary<string, Dictionary<DurableId, OdtTransactionItem>> updatedSet,
            out ICollection<GroupedItems<string, OdtTransactionItem>> sortedDeletedItems)
        {
            // Only filled when cascade handling is on. The keys are the types whose items may be
            // deleted by cascade, each paired with the relationship and the other type.
            Dictionary<string, List<KeyValuePair<IRelationship, string>>> cascadeControlItems = removeCascadeDelete
                ? new Dictionary<string, List<KeyValuePair<IRelationship, string>>>()
                : null;

            // construct graph
            Graph<string> typeGraph = BuildTypeGraphForDelete(
                model,
                deletedItems,
                cascadeControlItems);

            // topological sorting
            var vertices = new List<string>();
            var cycles = new List<List<string>>();
            while (!typeGraph.TopologicalSort(vertices, cycles)) // graph has cycle(s)
            {
                // check update set, all items have been populated in the BuildTypeGraph
                if (updatedSet == null)
                {
                    updatedSet = BuildUpdatedSet(updatedItems);
                }

                // break cycle
                if (!BreakCyclesForDelete(typeGraph, updatedSet, cycles, removeCascadeDelete)) // mandatory cycle found
                {
                    break;
                }
            }

            if (cycles.Count > 0) // mandatory cycle found
            {
                sortedDeletedItems = null;
                return false;
            }

            // remove the cascade delete items but the ref count reaches zero throughout the sort, then re-sort the items,
            // this is to fix the cycles caused by those to be cascade deleted.
            // for example: column created in curve, curve created in column.
            if (cascadeControlItems != null && cascadeControlItems.Count > 0)
            {
                // Walks the delete order from the end, which is the order the reversed graph
                // deletes in. Each group with cascade or control edges is taken out of the graph
                // before the graph is sorted again.
                for (int i = vertices.Count - 1; i >= 0; --i)
                {
                    string source = vertices[i];

                    // if the item is doomed
                    List<KeyValuePair<IRelationship, string>> outgoing = null;
                    if (cascadeControlItems.TryGetValue(source, out outgoing)
                        && typeGraph.HasVertex(source))
                    {
                        foreach (KeyValuePair<IRelationship, string> edge in outgoing)
                        {
                            string target = edge.Value;

                            // if the target item has not been removed before
                            if (!typeGraph.HasVertex(target))
                            {
                                continue;
                            }

                            string sourceToBeDeleted = null;
                            string targetToBeDeleted = null;
                            var mostLeftRelationship = edge.Key;

                            // if the doomed item exists, remove it along with the cascade relationship
                            var sourceGroup = typeGraph.GetVertexAnnotation(source) as GroupedItems<IEntityDefinition, OdtTransactionItem>;
                            if (sourceGroup != null)
                            {
                                var edgeAnnotations = typeGraph.GetEdgeAnnotation(source, target) as Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>;
                                if (edgeAnnotations != null)
                                {
                                    IList<OdtTransactionItem> list = sourceGroup.Items as IList<OdtTransactionItem>;
                                    if (list == null)
                                    {
                                        list = new List<OdtTransactionItem>(sourceGroup.Items);
                                        sourceGroup.Items = list;
                                    }
                                    Dictionary<OdtTransactionItem, OdtTransactionItem> sourceAndTargets = edgeAnnotations[mostLeftRelationship];
                                    // Runs backwards so that RemoveAt does not shift the items
                                    // still to be visited.
                                    for (int j = list.Count - 1; j >= 0; --j)
                                    {
                                        OdtTransactionItem sourceItem = list[j];
                                        // Only items that reference a target in this group through
                                        // this relationship are dropped from the explicit delete
                                        // list. Their deletion is left to the store's cascade.
                                        if (sourceAndTargets.ContainsKey(sourceItem))
                                        {
                                            list.RemoveAt(j);

                                            // remove it from store
                                            DataObjectStates state = sourceItem.Obj.State;
                                            var odo = sourceItem.Obj as DataObject;
                                            // Marks the object as deleted in the store and clears
                                            // any pending update flag, so no update is written for
                                            // a row the cascade removes.
                                            odo.SetState((state | DataObjectStates.DataStoreDeleted) & (~DataObjectStates.UpdatePending));
                                        }
                                    }
                                    // When every item of the source group cascades away, the
                                    // source vertex goes. Its neighbours are re-linked to the
                                    // target, so ordering through it is kept.
                                    if (list.Count <= 0)
                                    {
                                        // cascade delete the source item to prepare update the target item later
                                        sourceToBeDeleted = source;
                                        targetToBeDeleted = target;
                                    }

                                    // if need check cycles
                                    if (sourceToBeDeleted != null)
                                    {
                                        // propagate source's incoming edges to the target and ignore the edges that form a cycle
                                        var incoming = typeGraph.GetIncomingVertices(sourceToBeDeleted);
                                        foreach (var v in incoming)
                                        {
                                            // An edge between the target and itself would make a
                                            // new self cycle, so it is skipped. String annotations
                                            // mark these as bridging edges with no item map.
                                            if (v != targetToBeDeleted)
                                            {
                                                typeGraph.AddEdge(v, targetToBeDeleted, string.Empty);
                                            }
                                        }

                                        // propagate source's outgoing edges to the target and ignore the edges that form a cycle
                                        var outgoing2 = typeGraph.GetOutgoingVertices(sourceToBeDeleted);
                                        foreach (var v in outgoing2)
                                        {
                                            if (targetToBeDeleted != v)
                                            {
                                                typeGraph.AddEdge(targetToBeDeleted, v, string.Empty);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // process next group or re-sort directly
                        var remainingGroup = typeGraph.GetVertexAnnotation(source) as GroupedItems<IEntityDefinition, OdtTransactionItem>;
                        if (remainingGroup == null || remainingGroup.Items.Count <= 0)
                        {
                            typeGraph.RemoveVertex(source);
                        }
                    }
                }

                // repeat the step of topological sorting
                while (!typeGraph.TopologicalSort(vertices, cycles)) // graph has cycle(s)
                {
                    // check update set
                    if (updatedSet == null)
                    {
                        updatedSet = BuildUpdatedSet(updatedItems);
                    }

                    // break cycle
                    if (!BreakCyclesForDelete(typeGraph, updatedSet, cycles, removeCascadeDelete)) // mandatory cycle found
                    {
                        break;
                    }
                }

                if (cycles.Count > 0) // mandatory cycle found
                {
                    sortedDeletedItems = null;
                    return false;
                }
            }

            // the graph is reversed, so reverse the sorted vertices for deleting
            vertices.Reverse();

            // set sorted items
            sortedDeletedItems = new List<GroupedItems<string, OdtTransactionItem>>(vertices.Count);
            foreach (string vertex in vertices)
            {
                var annotation = typeGraph.GetVertexAnnotation(vertex) as GroupedItems<IEntityDefinition, OdtTransactionItem>;
                sortedDeletedItems.Add(new GroupedItems<string, OdtTransactionItem>(vertex, annotation.Items));
            }

            return true;
        }

        /// <summary>
        /// For create items, build a reverse graph based on the relationship metadata and created items.
        /// For example, if A[1,2,3,4], B[1,2,5,6,7], C[1,2,5,6,8] in DB,
        /// and create A[5], B[9,10], C[9] after A is not parent of any entity.
        /// The type graph will be:
        /// A -> B -> A
        /// A -> C -> A
        /// </summary>
        /// <param name="model"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        private static Graph<string> BuildTypeGraphForCreate(
            IModel model,
            ICollection<OdtTransactionItem> items)
        {
            // construct reverse graph
            var typeGraph = new Graph<string>();

            // Maps each type, and every ancestor type, from primary key to created item. A
            // reference to a base type can then resolve to a created subtype instance.
            var typesToItems = new Dictionary<string, Dictionary<object, OdtTransactionItem>>();
            foreach (OdtTransactionItem item in items)
            {
                // vertex
                string type = (item.Obj.Type as StringDataModelType).Type;
                Dictionary<object, OdtTransactionItem> sources = null;
                var group = typeGraph.GetVertexAnnotation(type) as GroupedItems<IEntityDefinition, OdtTransactionItem>;
                if (group != null)
                {
                    sources = typesToItems[type];
                }
                else
                {
                    group = new GroupedItems<IEntityDefinition, OdtTransactionItem>(model.GetEntity(type), new List<OdtTransactionItem>());
                    typeGraph.AddVertex(type, group);

                    sources = new Dictionary<object, OdtTransactionItem>();
                    typesToItems.Add(type, sources);
                }
                group.Items.Add(item);

                // set key to item mapping for relationship navigation
                object key = GraphBasedSortingAlgorithmUtility.GetKey(group.Type.PrimaryKey, item);
                // Dictionary.Add throws on a duplicate key. Two created items of one type, or of
                // types sharing an ancestor, must not have the same key.
                sources.Add(key, item);

                // Each item is also registered under every ancestor type name, so lookups through
                // inherited relationships find it.
                for (IEntityDefinition parent = group.Type.Parent; parent != null; parent = parent.Parent)
                {
                    if (!typesToItems.TryGetValue(parent.Name, out sources))
                    {
                        sources = new Dictionary<object, OdtTransactionItem>();
                        typesToItems.Add(parent.Name, sources);
                    }
                    sources.Add(key, item);
                }
            }

            // edge
            foreach (string source in typeGraph.Vertices)
            {
                var sourceVertex = typeGraph.GetVertexAnnotation(source) as GroupedItems<IEntityDefinition, OdtTransactionItem>;

                // get the non-assoc relationships in the source type
                var sourceNonAssocRelationships = sourceVertex.Type.NonAssocOutgoingRelationships;

                // create edge with edge annotation
                foreach (OdtTransactionItem sourceItem in sourceVertex.Items)
                {
                    foreach (IRelationship relationship in sourceNonAssocRelationships)
                    {
                        // find the target item that the source item references to in the created items
                        OdtTransactionItem targetItem = GraphBasedSortingAlgorithmUtility.GetTargetEntity(
                            model,
                            typesToItems,
                            relationship,
                            sourceItem);
                        // References to rows that are not being created put no order between
                        // inserts, so they add no edge.
                        if (targetItem != null) // it references to one of the created items
                        {
                            // add an edge from source item's type to the target type with an edge annotation
                            //
                            // edge annotation:
                            // key: relationship
                            // value: map of source item to target item
                            string target = (targetItem.Obj.Type as StringDataModelType).Type;
                            var sourceAndTargets = typeGraph.GetEdgeAnnotation(source, target)
                                as Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>;
                            if (sourceAndTargets == null)
                            {
                                sourceAndTargets = new Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>();
                                typeGraph.AddEdge(source, target, sourceAndTargets);
                            }
                            Dictionary<OdtTransactionItem, OdtTransactionItem> itemMap = null;
                            if (!sourceAndTargets.TryGetValue(relationship, out itemMap))
                            {
                                itemMap = new Dictionary<OdtTransactionItem, OdtTransactionItem>();
                                sourceAndTargets.Add(relationship, itemMap);
                            }
                            // The per-relationship map records exactly which items link, so cycle
                            // breaking can clear fields on those items only.
                            itemMap.Add(sourceItem, targetItem);
                        }
                    }
                }
            }

            return typeGraph;
        }

        private static Graph<string> BuildTypeGraphForDelete(
            IModel model,
            ICollection<OdtTransactionItem> items,
            Dictionary<string, List<KeyValuePair<IRelationship, string>>> cascadeControlItems)
        {
            // construct reverse graph
            var typeGraph = new Graph<string>();

            var typesToItems = new Dictionary<string, Dictionary<object, OdtTransactionItem>>();
            foreach (OdtTransactionItem item in items)
            {
                // vertex
                string type = (item.Obj.Type as StringDataModelType).Type;
                Dictionary<object, OdtTransactionItem> sources = null;
                var group = typeGraph.GetVertexAnnotation(type) as GroupedItems<IEntityDefinition, OdtTransactionItem>;
                if (group != null)
                {
                    sources = typesToItems[type];
                }
                else
                {
                    group = new GroupedItems<IEntityDefinition, OdtTransactionItem>(model.GetEntity(type), new List<OdtTransactionItem>());
                    typeGraph.AddVertex(type, group);

                    sources = new Dictionary<object, OdtTransactionItem>();
                    typesToItems.Add(type, sources);
                }
                group.Items.Add(item);

                // set key to item mapping for relationship navigation
                object key = GraphBasedSortingAlgorithmUtility.GetKey(group.Type.PrimaryKey, item);
                sources.Add(key, item);

                for (IEntityDefinition parent = group.Type.Parent; parent != null; parent = parent.Parent)
                {
                    if (!typesToItems.TryGetValue(parent.Name, out sources))
                    {
                        sources = new Dictionary<object, OdtTransactionItem>();
                        typesToItems.Add(parent.Name, sources);
                    }
                    sources.Add(key, item);
                }
            }

            // edge
            foreach (string source in typeGraph.Vertices)
            {
                var sourceVertex = typeGraph.GetVertexAnnotation(source) as GroupedItems<IEntityDefinition, OdtTransactionItem>;

                // get the non-assoc relationships in the source type
                var sourceNonAssocRelationships = sourceVertex.Type.NonAssocOutgoingRelationships;

                // create edge with edge annotation
                foreach (OdtTransactionItem sourceItem in sourceVertex.Items)
                {
                    foreach (IRelationship relationship in sourceNonAssocRelationships)
                    {
                        // find the target item that the source item references to in the deleted items
                        OdtTransactionItem targetItem = GraphBasedSortingAlgorithmUtility.GetTargetEntity(
                            model,
                            typesToItems,
                            relationship,
                            sourceItem);

                        // Control relationships are inverted when cascade handling is on. The edge
                        // then runs from target type to source type, so the controlled child is
                        // deleted before its parent.
                        ISeabedRelationship seabedRel = relationship as ISeabedRelationship;
                        if (targetItem != null) // it references to one of the deleted items
                        {
                            if (cascadeControlItems != null)
                            {
                                // the instead of adding edge from source to target with cascade relationship, we need to add edge from target to source with cascade relationship in the deleting operation.
                                // this is because we need the child deleted before parent deleted. Since we are using a reverse graph, we need to do this.
                                if (seabedRel != null && seabedRel.IsControl)
                                {
                                    string targetType = (targetItem.Obj.Type as StringDataModelType).Type;
                                    var sourceAndTargets = typeGraph.GetEdgeAnnotation(targetType, source)
                                    as Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>;
                                    if (sourceAndTargets == null)
                                    {
                                        sourceAndTargets = new Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>();
                                        typeGraph.AddEdge(targetType, source, sourceAndTargets);
                                    }
                                    Dictionary<OdtTransactionItem, OdtTransactionItem> itemMap = null;
                                    if (!sourceAndTargets.TryGetValue(relationship, out itemMap))
                                    {
                                        itemMap = new Dictionary<OdtTransactionItem, OdtTransactionItem>();
                                        sourceAndTargets.Add(relationship, itemMap);
                                    }
                                    // The map is stored target-to-source here. RemoveEdgeForDelete
                                    // reads its values as the referencing items for inverted
                                    // control edges.
                                    itemMap.Add(targetItem, sourceItem);

                                    List<KeyValuePair<IRelationship, string>> relationships = null;
                                    if (!cascadeControlItems.TryGetValue(targetType, out relationships))
                                    {
                                        relationships = new List<KeyValuePair<IRelationship, string>>(1);
                                        cascadeControlItems.Add(targetType, relationships);
                                    }
                                    // Records the controlling type as a cascade candidate that
                                    // SortDelete may drop from the explicit deletes.
                                    relationships.Add(new KeyValuePair<IRelationship, string>(relationship, source));
                                }
                                else
                                {
                                    // add an edge from source item's type to the target type with an edge annotation
                                    //
                                    // edge annotation:
                                    // key: relationship
                                    // value: map of source item to target item
                                    string target = (targetItem.Obj.Type as StringDataModelType).Type;
                                    var sourceAndTargets = typeGraph.GetEdgeAnnotation(source, target)
                                        as Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>;
                                    if (sourceAndTargets == null)
                                    {
                                        sourceAndTargets = new Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>();
                                        typeGraph.AddEdge(source, target, sourceAndTargets);
                                    }
                                    Dictionary<OdtTransactionItem, OdtTransactionItem> itemMap = null;
                                    if (!sourceAndTargets.TryGetValue(relationship, out itemMap))
                                    {
                                        itemMap = new Dictionary<OdtTransactionItem, OdtTransactionItem>();
                                        sourceAndTargets.Add(relationship, itemMap);
                                    }
                                    itemMap.Add(sourceItem, targetItem);

                                    // Cascade relationships keep their normal direction but mark
                                    // the source type as a cascade candidate.
                                    if (seabedRel != null && seabedRel.IsCascade)
                                    {
                                        List<KeyValuePair<IRelationship, string>> relationships = null;
                                        if (!cascadeControlItems.TryGetValue(source, out relationships))
                                        {
                                            relationships = new List<KeyValuePair<IRelationship, string>>(1);
                                            cascadeControlItems.Add(source, relationships);
                                        }
                                        relationships.Add(new KeyValuePair<IRelationship, string>(relationship, target));
                                    }
                                }
                            }
                            else
                            {
                                // add an edge from source item's type to the target type with an edge annotation
                                //
                                // edge annotation:
                                // key: relationship
                                // value: map of source item to target item
                                string target = (targetItem.Obj.Type as StringDataModelType).Type;
                                var sourceAndTargets = typeGraph.GetEdgeAnnotation(source, target)
                                    as Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>;
                                if (sourceAndTargets == null)
                                {
                                    sourceAndTargets = new Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>();
                                    typeGraph.AddEdge(source, target, sourceAndTargets);
                                }
                                Dictionary<OdtTransactionItem, OdtTransactionItem> itemMap = null;
                                if (!sourceAndTargets.TryGetValue(relationship, out itemMap))
                                {
                                    itemMap = new Dictionary<OdtTransactionItem, OdtTransactionItem>();
                                    sourceAndTargets.Add(relationship, itemMap);
                                }
                                itemMap.Add(sourceItem, targetItem);
                            }
                        }
                    }
                }
            }

            return typeGraph;
        }

        /// <summary>
        /// Create updatedSet from updatedItems.
        /// </summary>
        /// <param name="updatedItems"></param>
        /// <returns></returns>
        private static Dictionary<string, Dictionary<DurableId, OdtTransactionItem>> BuildUpdatedSet(
            ICollection<OdtTransactionItem> updatedItems)
        {
            // Keyed by type name and then durable id. A second update for the same object throws
            // on Add.
            var updatedSet = new Dictionary<string, Dictionary<DurableId, OdtTransactionItem>>();
            if (updatedItems != null && updatedItems.Count > 0)
            {
                foreach (OdtTransactionItem entry in updatedItems)
                {
                    string type = (entry.Obj.Type as StringDataModelType).Type;
                    Dictionary<DurableId, OdtTransactionItem> items = null;
                    if (!updatedSet.TryGetValue(type, out items))
                    {
                        items = new Dictionary<DurableId, OdtTransactionItem>();
                        updatedSet.Add(type, items);
                    }
                    items.Add(entry.Obj.DurableId, entry);
                }
            }
            return updatedSet;
        }

        /// <summary>
        /// Break cycles by removing the type edge or type and instance edges.
        /// If the type is self cycle, order the instances by breaking instance graph cycles.
        /// </summary>
        /// <param name="typeGraph"></param>
        /// <param name="updatedSet"></param>
        /// <param name="cycles"></param>
        /// <returns></returns>
        private static bool BreakCyclesForCreate(
            Graph<string> typeGraph,
            Dictionary<string, Dictionary<DurableId, OdtTransactionItem>> updatedSet,
            List<List<string>> cycles)
        {
            // Cycles are handled from the end of the list. A fixed cycle is removed, and the
            // caller sorts again because other cycles may already be gone.
            while (cycles.Count > 0)
            {
                // break cycle
                int indexOfLastCycle = cycles.Count - 1;
                List<string> cycle = cycles[indexOfLastCycle];
                bool fixedCycle = false;

                // if the cycle is a self cycle (possibility: self reference),
                // order instances by breaking the cycle of instance graph.
                string source = cycle[cycle.Count - 1];
                // A single-vertex cycle is a type that references itself. Removing the type edge
                // cannot order its own items, so the items are ordered through an instance graph
                // and the self edge is dropped.
                if (cycle.Count == 1)
                {
                    if (!OrderCreateInstances(typeGraph, source, updatedSet))
                    {
                        return false;
                    }

                    typeGraph.RemoveEdge(source, source);
                    fixedCycle = true;
                    // Leaves the loop right after a self cycle is fixed. Any remaining cycles stay
                    // in the list, the caller sorts again, and the new cycle list replaces them.
                    break;
                }

                // Walks the cycle as consecutive pairs, starting with the closing edge from the
                // last vertex to the first. The first edge that can be broken ends the walk.
                foreach (string target in cycle)
                {
                    //
                    // Because the type graph is reversed
                    // source and target are reversed in the if condition expression
                    //
                    if (RemoveEdgeForCreate(typeGraph, source, target, updatedSet))
                    {
                        // after fixing the cycle, no matter the cycle is triggered by self or other edges,
                        // it replies that the immediate next iteration will be an outer iteration to build instances graphs.
                        fixedCycle = true;
                        break;
                    }
                    source = target;
                }
                // A cycle is left unfixed only when every edge on it carries a mandatory link.
                if (!fixedCycle)
                {
                    return false;
                }
                cycles.RemoveAt(indexOfLastCycle);
            }

            return true;
        }

        private static bool BreakCyclesForDelete(
            Graph<string> typeGraph,
            Dictionary<string, Dictionary<DurableId, OdtTransactionItem>> updatedSet,
            List<List<string>> cycles,
            Boolean isControlInverted)
        {
            while (cycles.Count > 0)
            {
                // break cycle
                int indexOfLastCycle = cycles.Count - 1;
                List<string> cycle = cycles[indexOfLastCycle];
                bool fixedCycle = false;

                // if the cycle is a self cycle (possibility: self reference),
                // order instances by breaking the cycle of instance graph.
                string source = cycle[cycle.Count - 1];
                // Same strategy as for creates. Instance ordering here also takes the control
                // inversion into account.
                if (cycle.Count == 1)
                {
                    if (!OrderDeleteInstances(typeGraph, source, updatedSet, isControlInverted))
                    {
                        return false;
                    }

                    typeGraph.RemoveEdge(source, source);
                    fixedCycle = true;
                    break;
                }

                foreach (string target in cycle)
                {
                    //
                    // Because the type graph is reversed
                    // source and target are reversed in the if condition expression
                    //
                    if (RemoveEdgeForDelete(typeGraph, source, target, updatedSet, isControlInverted))
                    {
                        // after fixing the cycle, no matter the cycle is triggered by self or other edges,
                        // it replies that the immediate next iteration will be an outer iteration to build instances graphs.
                        fixedCycle = true;
                        break;
                    }
                    source = target;
                }
                if (!fixedCycle)
                {
                    return false;
                }
                cycles.RemoveAt(indexOfLastCycle);
            }

            return true;
        }

        /// <summary>
        /// Build instance graph, sort instances based on the new graph,
        /// return true if succeed when the graph has no cyclic dependency or
        /// break the cycle by marking instances as to be updated and performing topological sorting again.
        /// </summary>
        /// <param name="typeGraph"></param>
        /// <param name="type"></param>
        /// <param name="updatedSetForAll"></param>
        /// <returns></returns>
        private static bool OrderCreateInstances(
            Graph<string> typeGraph,
            string type,
            Dictionary<string, Dictionary<DurableId, OdtTransactionItem>> updatedSetForAll)
        {
            var vertexAnnotation = typeGraph.GetVertexAnnotation(type) as GroupedItems<IEntityDefinition, OdtTransactionItem>;

            // construct instance graph
            Graph<OdtTransactionItem> instanceGraph = BuildInstanceGraph(typeGraph, type, vertexAnnotation);

            // topological sorting
            var vertices = new List<OdtTransactionItem>();
            var cycles = new List<List<OdtTransactionItem>>();
            Dictionary<DurableId, OdtTransactionItem> updatedSetOfType = null;
            // Only this type's pending updates are passed on, so instance-level cycle breaks add
            // cleared fields to the same per-object updates.
            while (!instanceGraph.TopologicalSort(vertices, cycles)) // graph has cycle(s)
            {
                // retrieve update set or create it
                if (updatedSetOfType == null && !updatedSetForAll.TryGetValue(type, out updatedSetOfType))
                {
                    updatedSetOfType = new Dictionary<DurableId, OdtTransactionItem>();
                    updatedSetForAll.Add(type, updatedSetOfType);
                }
                if (!GraphBasedSortingAlgorithmForInstances.BreakCyclesForCreate(instanceGraph, updatedSetOfType, cycles))
                {
                    break;
                }
            }

            // mandatory cycle found
            if (cycles.Count > 0)
            {
                return false;
            }

            // set sorted items
            vertexAnnotation.Items = vertices;

            return true;
        }

        private static bool OrderDeleteInstances(
            Graph<string> typeGraph,
            string type,
            Dictionary<string, Dictionary<DurableId, OdtTransactionItem>> updatedSetForAll,
            Boolean isControlInverted)
        {
            var vertexAnnotation = typeGraph.GetVertexAnnotation(type) as GroupedItems<IEntityDefinition, OdtTransactionItem>;

            // construct instance graph
            Graph<OdtTransactionItem> instanceGraph = BuildInstanceGraph(typeGraph, type, vertexAnnotation);

            // topological sorting
            var vertices = new List<OdtTransactionItem>();
            var cycles = new List<List<OdtTransactionItem>>();
            Dictionary<DurableId, OdtTransactionItem> updatedSetOfType = null;
            while (!instanceGraph.TopologicalSort(vertices, cycles)) // graph has cycle(s)
            {
                // retrieve update set or create it
                if (updatedSetOfType == null && !updatedSetForAll.TryGetValue(type, out updatedSetOfType))
                {
                    updatedSetOfType = new Dictionary<DurableId, OdtTransactionItem>();
                    updatedSetForAll.Add(type, updatedSetOfType);
                }
                if (!GraphBasedSortingAlgorithmForInstances.BreakCyclesForDelete(instanceGraph, updatedSetOfType, cycles, isControlInverted))
                {
                    break;
                }
            }

            // mandatory cycle found
            if (cycles.Count > 0)
            {
                return false;
            }

            // set sorted items
            vertices.Reverse();
            vertexAnnotation.Items = vertices;

            return true;
        }

        /// <summary>
        /// Build an instance based on the type graph.
        /// All the edge annotations will be set to the instance graph based on the vertex and its edge set of type graph.
        /// </summary>
        /// <param name="typeGraph"></param>
        /// <param name="type"></param>
        /// <param name="vertexAnnotation"></param>
        /// <returns></returns>
        private static Graph<OdtTransactionItem> BuildInstanceGraph(
            Graph<string> typeGraph,
            string type,
            GroupedItems<IEntityDefinition, OdtTransactionItem> vertexAnnotation)
        {
            // Only called for types with a self edge, so the self edge annotation below is
            // expected to be present.
            var instanceGraph = new Graph<OdtTransactionItem>(vertexAnnotation.Items);

            // get the edge of the vertex itself
            var edges = typeGraph.GetEdgeAnnotation(type, type) as Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>;

            // for each self edge from a type to itself
            foreach (var entry in edges)
            {
                // foreach pair of source item and target item in thisAnnotation
                IRelationship relationship = entry.Key;
                foreach (var itemEntry in entry.Value)
                {
                    // if the source and the target of the edge already has an edge annotation,
                    // expand the annotation to list of relationships.
                    object edgeAnnotation = instanceGraph.GetEdgeAnnotation(itemEntry.Key, itemEntry.Value);
                    // One instance pair may link through several relationships. The annotation
                    // starts as a single relationship and becomes a list when a second distinct
                    // one appears.
                    if (edgeAnnotation == null)
                    {
                        instanceGraph.AddEdge(itemEntry.Key, itemEntry.Value, relationship);
                    }
                    else
                    {
                        var relationships = edgeAnnotation as ICollection<IRelationship>;
                        if (relationships != null)
                        {
                            relationships.Add(relationship);
                        }
                        else if (edgeAnnotation != relationship)
                        {
                            relationships = new List<IRelationship> {
                                edgeAnnotation as IRelationship,
                                relationship
                        };
                            instanceGraph.SetEdgeAnnotation(itemEntry.Key, itemEntry.Value, relationships);
                        }
                    }
                }
            }

            return instanceGraph;
        }

        /// <summary>
        /// Remove the edge between two type and find the mandatory relationships.
        /// If source item is referenced, update the reference fields and mark it as to be updated.
        /// This function won't remove non-existent items.
        /// </summary>
        /// <param name="typeGraph"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="updatedSet"></param>
        /// <returns></returns>
        private static bool RemoveEdgeForCreate(
            Graph<string> typeGraph,
            string source,
            string target,
            Dictionary<string, Dictionary<DurableId, OdtTransactionItem>> updatedSet)
        {
            var edgeAnnotations = typeGraph.GetEdgeAnnotation(source, target)
                as Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>;

            // pre-check relationship's mandatory, if found, return immediately
            foreach (IRelationship relationship in edgeAnnotations.Keys)
            {
                IEntityKey key = relationship.SourceEntityKey;
                if (key.IsMandatory)
                {
                    return false;
                }
            }

            // find updated set for the source type
            Dictionary<DurableId, OdtTransactionItem> itemsOfUpdatedSetForSource = null;
            if (!updatedSet.TryGetValue(source, out itemsOfUpdatedSetForSource))
            {
                itemsOfUpdatedSetForSource = new Dictionary<DurableId, OdtTransactionItem>();
                updatedSet.Add(source, itemsOfUpdatedSetForSource);
            }

            foreach (var entry in edgeAnnotations)
            {
                // non-mandatory relationship
                IRelationship relationship = entry.Key;

                // get source attributes
                IEntityKey sourceKey = relationship.SourceEntityKey;
                IAttributeDefinition[] sourceAttributes = sourceKey.Attributes;

                // foreach pair of source item and target item, reset source item and add it to updated set
                foreach (OdtTransactionItem itemOfUpdatedSetForSource in entry.Value.Keys)
                {
                    IDictionary<string, object> fieldsOfSourceItem = null;
                    OdtTransactionItem updatedItem = null;
                    // If this item already has a pending update, it is reused so that breaking
                    // several edges adds to one update rather than creating duplicate entries
                    // keyed by the same durable id.
                    if (itemsOfUpdatedSetForSource.TryGetValue(itemOfUpdatedSetForSource.Obj.DurableId, out updatedItem))
                    {
                        fieldsOfSourceItem = updatedItem.Fields;
                    }
                    else
                    {
                        fieldsOfSourceItem = new Dictionary<string, object>();
                        updatedItem = new OdtTransactionItem(itemOfUpdatedSetForSource.Obj, fieldsOfSourceItem);
                        itemsOfUpdatedSetForSource.Add(itemOfUpdatedSetForSource.Obj.DurableId, updatedItem);
                    }

                    // find all source attributes in item's fields
                    IDictionary<string, object> fieldsInCreatedItem = itemOfUpdatedSetForSource.Fields;
                    // The link values move out of the insert and into a later update, so the row
                    // is inserted without the reference and linked once its target exists. An
                    // attribute missing from the created fields is skipped.
                    foreach (IAttributeDefinition attribute in sourceAttributes)
                    {
                        object value = null;
                        string attributeName = attribute.Name;
                        if (fieldsInCreatedItem.TryGetValue(attributeName, out value))
                        {
                            // update fields
                            fieldsOfSourceItem[attributeName] = value;

                            // drop created fields
                            fieldsInCreatedItem.Remove(attributeName);
                        }
                    }
                }
            }

            // remove the edge
            typeGraph.RemoveEdge(source, target);

            return true;
        }

        /// <summary>
        /// 1. Remove the edge between two types.
        /// Mark source items as to be updated
        /// and set the foreign key field(s) of the items to NULL.
        /// Return false if any edge is mandatory, means no way to sort item types.
        /// The return value is for algorithm.
        /// 2. Remove the edges of the reverse graph of control relationship.
        /// </summary>
        /// <param name="typeGraph"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="updatedSet"></param>
        /// <param name="isControlInverted"></param>
        /// <returns></returns>
        private static bool RemoveEdgeForDelete(
            Graph<string> typeGraph,
            string source,
            string target,
            Dictionary<string, Dictionary<DurableId, OdtTransactionItem>> updatedSet,
            Boolean isControlInverted)
        {
            var edgeAnnotations = typeGraph.GetEdgeAnnotation(source, target);

            // we remove all the self edges here because they have no use in cycle breaking and sorting
            if (edgeAnnotations is string) // self edge
            {
                typeGraph.RemoveEdge(source, target);
                return true;
            }

            var edgeAnnotationsExceptSelfEdge = edgeAnnotations as Dictionary<IRelationship, Dictionary<OdtTransactionItem, OdtTransactionItem>>;
            if (edgeAnnotationsExceptSelfEdge != null)
            {
                // pre-check relationship's mandatory, if found, return immediately
                foreach (IRelationship relationship in edgeAnnotationsExceptSelfEdge.Keys)
                {
                    IEntityKey key = relationship.SourceEntityKey;
                    if (key.IsMandatory)
                    {
                        return false;
                    }
                }

                foreach (var entry in edgeAnnotationsExceptSelfEdge)
                {
                    // non-mandatory relationship
                    IRelationship relationship = entry.Key;

                    // get source attributes
                    IEntityKey sourceKey = relationship.SourceEntityKey;
                    IAttributeDefinition[] sourceAttributes = sourceKey.Attributes;

                    var seabedRel = relationship as ISeabedRelationship;
                    //if is control && isControlInverted then nevigte from target to source,find target's from delete items,reset value
                    //else nevigte from source to target,find source's from delete items,reset value
                    if ((seabedRel != null && seabedRel.IsControl) && isControlInverted)
                    {
                        // find updated set for the target type
                        Dictionary<DurableId, OdtTransactionItem> itemsOfUpdatedSetForTarget = null;
                        if (!updatedSet.TryGetValue(target, out itemsOfUpdatedSetForTarget))
                        {
                            itemsOfUpdatedSetForTarget = new Dictionary<DurableId, OdtTransactionItem>();
                            updatedSet.Add(target, itemsOfUpdatedSetForTarget);
                        }

                        // Inverted control edges run target-to-source, so the item map values are
                        // the items holding the reference. Those items get the cleared fields
                        // rather than the map keys.
                        foreach (OdtTransactionItem itemOfUpdatedSetForTarget in entry.Value.Values)
                        {

                            IDictionary<string, object> fieldsOfTargetItem = null;
                            OdtTransactionItem updatedItem = null;
                            if (itemsOfUpdatedSetForTarget.TryGetValue(itemOfUpdatedSetForTarget.Obj.DurableId, out updatedItem))
                            {
                                fieldsOfTargetItem = updatedItem.Fields;
                            }
                            else
                            {
                                fieldsOfTargetItem = new Dictionary<string, object>();
                                updatedItem = new OdtTransactionItem(itemOfUpdatedSetForTarget.Obj, fieldsOfTargetItem);
                                itemsOfUpdatedSetForTarget.Add(itemOfUpdatedSetForTarget.Obj.DurableId, updatedItem);
                            }

                            // find all source attributes
                            foreach (IAttributeDefinition attribute in sourceAttributes)
                            {
                                // reset all the fields
                                fieldsOfTargetItem[attribute.Name] = DBNull.Value;
                            }
                        }

                        continue;
                    }






                    // find updated set for the source type
                    Dictionary<DurableId, OdtTransactionItem> itemsOfUpdatedSetForSource = null;
                    if (!updatedSet.TryGetValue(source, out itemsOfUpdatedSetForSource))
                    {
                        itemsOfUpdatedSetForSource = new Dictionary<DurableId, OdtTransactionItem>();
                        updatedSet.Add(source, itemsOfUpdatedSetForSource);
                    }

                    // foreach pair of source item and target item, reset source item and add it to updated set
                    foreach (OdtTransactionItem itemOfUpdatedSetForSource in entry.Value.Keys)
                    {

                        IDictionary<string, object> fieldsOfSourceItem = null;
                        OdtTransactionItem updatedItem = null;
                        if (itemsOfUpdatedSetForSource.TryGetValue(itemOfUpdatedSetForSource.Obj.DurableId, out updatedItem))
                        {
                            fieldsOfSourceItem = updatedItem.Fields;
                        }
                        else
                        {
                            fieldsOfSourceItem = new Dictionary<string, object>();
                            updatedItem = new OdtTransactionItem(itemOfUpdatedSetForSource.Obj, fieldsOfSourceItem);
                            itemsOfUpdatedSetForSource.Add(itemOfUpdatedSetForSource.Obj.DurableId, updatedItem);
                        }

                        // find all source attributes
                        foreach (IAttributeDefinition attribute in sourceAttributes)
                        {
                            // reset all the fields
                            fieldsOfSourceItem[attribute.Name] = DBNull.Value;
                        }
                    }
                }
            }

            // remove the edge
            typeGraph.RemoveEdge(source, target);

            return true;
        }
    }
}
