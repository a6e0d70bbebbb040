/*
 * Orders the created and deleted items of a transaction so each can be written without breaking a
 * relationship. It builds a directed graph per operation from the data model's non-association
 * relationships and topologically sorts it. When a sort reports cycles, one edge per cycle is cut
 * by moving or nulling the relationship's key attributes into an update item, so the reference is
 * written by an update instead; an edge with a mandatory key cannot be cut and makes the sort
 * fail. Update items made this way share one dictionary keyed by DurableId, built lazily from the
 * given updates and used by both passes. Delete sorting can also fold cascade and control
 * relationships: it drops key items, flags them DataStoreDeleted and reverses the final order.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    /// <summary>
    /// Topological sort algorithm for OdtTransactionItem.
    /// Requires information from the DataModel
    /// </summary>
    internal static class GraphBasedSortingAlgorithmForInstances
    {
        /// <summary>
        /// Returns false when either pass is left with a cycle it cannot cut; an out list already
        /// set before that point keeps its value, and the rest stay null. Create runs before delete
        /// and both take the same updatedSet by ref, so an object touched by cuts in both passes
        /// ends up with one merged update item. sortedUpdatedItems is the caller's updatedItems
        /// unchanged when no cycle was met. Otherwise it is the set's values: the original updates
        /// plus every update added while cutting.
        /// </summary>
        public static bool Sort(OdtTransactionState state, IModel model, bool removeCascadeDelete,
            ICollection<OdtTransactionItem> createdItems, ICollection<OdtTransactionItem> updatedItems, ICollection<OdtTransactionItem> deletedItems,
            out ICollection<OdtTransactionItem> sortedCreatedItems, out ICollection<OdtTransactionItem> sortedUpdatedItems, out ICollection<OdtTransactionItem> sortedDeletedItems)
        {
            sortedCreatedItems = null;
            sortedUpdatedItems = null;
            sortedDeletedItems = null;

            #region Create Sorting

            // Stays null until a pass first meets a cycle, so an acyclic transaction never copies
            // the update list into a dictionary.
            Dictionary<DurableId, OdtTransactionItem> updatedSet = null;
            if (createdItems != null && createdItems.Count > 0)
            {
                if (!SortCreate(model, createdItems, updatedItems, ref updatedSet, out sortedCreatedItems))
                {
                    return false;
                }
            }

            #endregion Create Sorting

            #region Delete Sorting

            if (deletedItems != null && deletedItems.Count > 0)
            {
                if (!SortDelete(model, removeCascadeDelete, deletedItems, updatedItems, ref updatedSet, out sortedDeletedItems))
                {
                    return false;
                }
            }

            #endregion Delete Sorting

            sortedUpdatedItems = updatedSet != null ? updatedSet.Values : updatedItems;

            return true;
        }

        #region Private

        /// <summary>
        /// Works from the last listed cycle backward. Within a cycle it tries the edges in order,
        /// the first pair being last item to first item: for cycle [A, B, C] it tries C→A, then
        /// A→B, then B→C, and stops at the first edge RemoveEdgeForCreate can cut. A cycle with no
        /// cuttable edge returns false at once and stays in the list, which the caller reads as
        /// failure; when every cycle is cut the list ends empty.
        /// </summary>
        internal static bool BreakCyclesForCreate(Graph<OdtTransactionItem> createdGraph, Dictionary<DurableId, OdtTransactionItem> updatedSet, List<List<OdtTransactionItem>> cycles)
        {
            while (cycles.Count > 0)
            {
                var cycle = cycles.Count - 1;
                var items = cycles[cycle];
                var cycleRemoved = false;

                var source = items[items.Count - 1];
                foreach (var target in items)
                {
                    if (RemoveEdgeForCreate(createdGraph, source, target, updatedSet))
                    {
                        cycleRemoved = true;
                        break;
                    }

                    source = target;
                }

                if (!cycleRemoved)
                {
                    return false;
                }

                cycles.RemoveAt(cycle);
            }

            return true;
        }

        /// <summary>
        /// Same walk as BreakCyclesForCreate, but cuts through RemoveEdgeForDelete.
        /// isControlInverted is passed through so the cut nulls the key on the referencing item
        /// when control edges were built reversed.
        /// </summary>
        internal static bool BreakCyclesForDelete(Graph<OdtTransactionItem> deletedGraph, Dictionary<DurableId, OdtTransactionItem> updatedSet, List<List<OdtTransactionItem>> cycles, bool isControlInverted)
        {
            while (cycles.Count > 0)
            {
                var cycle = cycles.Count - 1;
                var items = cycles[cycle];
                var cycleRemoved = false;

                var source = items[items.Count - 1];
                foreach (var target in items)
                {
                    if (RemoveEdgeForDelete(deletedGraph, source, target, updatedSet, isControlInverted))
                    {
                        cycleRemoved = true;
                        break;
                    }

                    source = target;
                }

                if (!cycleRemoved)
                {
                    return false;
                }

                cycles.RemoveAt(cycle);
            }

            return true;
        }

        /// <summary>
        /// Repeats sort then cut until the sort succeeds or BreakCyclesForCreate gives up; the
        /// update set is built only on the first failed sort.
        /// </summary>
        private static bool SortCreate(IModel model,
            ICollection<OdtTransactionItem> createdItems, ICollection<OdtTransactionItem> updatedItems,
            ref Dictionary<DurableId, OdtTransactionItem> updatedSet, out ICollection<OdtTransactionItem> sortedCreatedItems)
        {
            var createdGraph = BuildGraphForCreate(model, createdItems);

            List<OdtTransactionItem> sortedItems = new List<OdtTransactionItem>();
            List<List<OdtTransactionItem>> cycles = new List<List<OdtTransactionItem>>();

            while (!createdGraph.TopologicalSort(sortedItems, cycles))
            {
                if (updatedSet == null)
                {
                    updatedSet = BuildUpdatedSet(updatedItems);
                }

                if (!BreakCyclesForCreate(createdGraph, updatedSet, cycles))
                {
                    break;
                }
            }

            // A non-empty list here means BreakCyclesForCreate stopped at a cycle in which every
            // edge carries a relationship with a mandatory key.
            if (cycles.Count > 0)
            {
                sortedCreatedItems = null;
                return false;
            }

            // Returned in the order TopologicalSort produced, while SortDelete reverses its own
            // list, so the two passes run in opposite directions relative to their edges.
            sortedCreatedItems = sortedItems;
            return true;
        }

        private static bool SortDelete(IModel model, bool removeCascadeDelete, ICollection<OdtTransactionItem> deletedItems, ICollection<OdtTransactionItem> updatedItems,
            ref Dictionary<DurableId, OdtTransactionItem> updatedSet, out ICollection<OdtTransactionItem> sortedDeletedItems)
        {
            // Filled only when removeCascadeDelete is set. It maps a key item to the
            // (relationship, item) pairs that BuildGraphForDelete found through control or cascade
            // relationships, with its capacity taken from the delete count.
            var cascadeControlItems = (removeCascadeDelete ? new Dictionary<OdtTransactionItem, List<KeyValuePair<IRelationship, OdtTransactionItem>>>(deletedItems.Count) : null);
            var deletedGraph = BuildGraphForDelete(model, deletedItems, cascadeControlItems);

            List<OdtTransactionItem> sortedItems = new List<OdtTransactionItem>();
            List<List<OdtTransactionItem>> cycles = new List<List<OdtTransactionItem>>();

            // Same sort-and-cut loop as SortCreate, over the delete graph.
            while (!deletedGraph.TopologicalSort(sortedItems, cycles))
            {
                if (updatedSet == null)
                {
                    updatedSet = BuildUpdatedSet(updatedItems);
                }

                if (!BreakCyclesForDelete(deletedGraph, updatedSet, cycles, removeCascadeDelete))
                {
                    break;
                }
            }

            if (cycles.Count > 0)
            {
                sortedDeletedItems = null;
                return false;
            }

            // Second phase: items that hold cascade or control pairs are taken out of the graph,
            // and the graph is sorted again without them.
            if (cascadeControlItems != null && cascadeControlItems.Count > 0)
            {
                // Walks the sorted list from its end. A paired item that was itself removed
                // earlier in this walk is no longer a vertex and gets no rewiring, and the vertex
                // check on source skips an item already gone.
                for (var index = sortedItems.Count - 1; index >= 0; index--)
                {
                    var source = sortedItems[index];

                    List<KeyValuePair<IRelationship, OdtTransactionItem>> items = null;
                    if (cascadeControlItems.TryGetValue(source, out items) && deletedGraph.HasVertex(source))
                    {
                        foreach (var pair in items)
                        {
                            var target = pair.Value;
                            if (deletedGraph.HasVertex(target))
                            {
                                // The rewiring keeps the ordering that the removed item imposed.
                                // Every predecessor of source now points at target, and target
                                // points at every successor of source, with self-loops skipped.
                                // With edges P→S→Q and paired item T, this adds P→T and T→Q before
                                // S is dropped. The new edges carry String.Empty, which
                                // RemoveEdgeForDelete treats as a hint it may cut with no update.
                                var source0 = source;
                                var target0 = target;
                                foreach (var s in deletedGraph.GetIncomingVertices(source0))
                                {
                                    if (s != target0)
                                    {
                                        deletedGraph.AddEdge(s, target0, String.Empty);
                                    }
                                }
                                foreach (var s in deletedGraph.GetOutgoingVertices(source0))
                                {
                                    if (target0 != s)
                                    {
                                        deletedGraph.AddEdge(target0, s, String.Empty);
                                    }
                                }
                            }
                        }
                        // source is removed even when none of its paired items remain as vertices.
                        // Its object is then flagged DataStoreDeleted and cleared of
                        // DeletePending.
                        deletedGraph.RemoveVertex(source);
                        ((DataObject)source.Obj).SetState((source.Obj.State | DataObjectStates.DataStoreDeleted) & ~DataObjectStates.DeletePending);
                    }
                }

                // The rewiring can form new cycles, so the sort-and-cut loop runs again over the
                // reduced graph.
                while (!deletedGraph.TopologicalSort(sortedItems, cycles))
                {
                    if (updatedSet == null)
                    {
                        updatedSet = BuildUpdatedSet(updatedItems);
                    }

                    if (!BreakCyclesForDelete(deletedGraph, updatedSet, cycles, removeCascadeDelete))
                    {
                        break;
                    }
                }
            }

            // Reversed so that deletes run opposite to the topological order of the graph's edges.
            sortedItems.Reverse();
            sortedDeletedItems = sortedItems;
            return true;
        }

        /// <summary>
        /// Works in two passes. First every item becomes a vertex annotated with its entity
        /// definition and is indexed by primary key. Then each vertex's non-association outgoing
        /// relationships are resolved through that index into edges from the referencing item to
        /// the referenced one. A relationship whose target is not among the given items adds no
        /// edge.
        /// </summary>
        private static Graph<OdtTransactionItem> BuildGraphForCreate(IModel model, ICollection<OdtTransactionItem> items)
        {
            Graph<OdtTransactionItem> graph = new Graph<OdtTransactionItem>();

            // Maps an entity name to a primary-key table. An item is filed under its own entity
            // and every ancestor, so a relationship aimed at a base entity finds an instance of a
            // derived one. For example, an item of entity C with parent B and grandparent A lands
            // in the tables for C, B and A under the same key.
            Dictionary<string, Dictionary<object, OdtTransactionItem>> accelerator = new Dictionary<string, Dictionary<object, OdtTransactionItem>>();
            foreach (var item in items)
            {
                // The object's type must be a StringDataModelType; any other type makes this cast
                // throw.
                var entityName = ((StringDataModelType)item.Obj.Type).Type;

                var entity = model.GetEntity(entityName);
                graph.AddVertex(item, entity);

                // Generally speaking, the entity that we're caching this under
                // should always be the most derived entity
                Dictionary<object, OdtTransactionItem> table = null;
                if (!accelerator.TryGetValue(entityName, out table))
                {
                    table = new Dictionary<object, OdtTransactionItem>();
                    accelerator.Add(entityName, table);
                }

                // A key of one attribute is the raw value and a longer key is a Tuple of the
                // values, matching how GetTargetEntity builds its lookup key.
                var pk = GraphBasedSortingAlgorithmUtility.GetKey(entity.PrimaryKey, item);
                // A second item whose key is already in its own entity's table stays a vertex but
                // is not indexed, so relationships resolve to the first item. Ancestor tables use
                // Add, which throws if items of two different derived entities share a key under a
                // common ancestor.
                if (!table.ContainsKey(pk))
                {
                    table.Add(pk, item);

                    while (entity.Parent != null)
                    {
                        entity = entity.Parent;

                        if (!accelerator.TryGetValue(entity.Name, out table))
                        {
                            table = new Dictionary<object, OdtTransactionItem>();
                            accelerator.Add(entity.Name, table);
                        }

                        table.Add(pk, item);
                    }
                }
            }

            foreach (OdtTransactionItem source in graph.Vertices)
            {
                IEntityDefinition entity = graph.GetVertexAnnotation(source) as IEntityDefinition;
                foreach (IRelationship rel in entity.NonAssocOutgoingRelationships)
                {
                    var target = GraphBasedSortingAlgorithmUtility.GetTargetEntity(model, accelerator, rel, source);
                    if (target != null)
                    {
                        // An edge annotation is a single relationship, or a list once a second,
                        // different relationship links the same pair; a relationship already
                        // stored alone is not added twice. Both RemoveEdge methods read either
                        // shape.
                        object annotation = graph.GetEdgeAnnotation(source, target);
                        if (annotation == null)
                        {
                            graph.AddEdge(source, target, rel);
                        }
                        else
                        {
                            ICollection<IRelationship> annotationSet = annotation as ICollection<IRelationship>;
                            if (annotationSet != null)
                            {
                                annotationSet.Add(rel);
                            }
                            else if (annotation != rel)
                            {
                                annotationSet = new List<IRelationship>() { annotation as IRelationship, rel };
                                graph.SetEdgeAnnotation(source, target, annotationSet);
                            }
                        }
                    }
                }
            }

            return graph;
        }

        /// <summary>
        /// Indexes items and builds edges as BuildGraphForCreate does when cascadeControlItems is
        /// null. When it is given, a control relationship adds its edge reversed, from referenced
        /// to referencing item, and records (rel, source) under the referenced item. A cascade
        /// relationship keeps the normal direction and records (rel, target) under the referencing
        /// item. SortDelete later removes each recorded key item and hands its edges to the paired
        /// items.
        /// </summary>
        private static Graph<OdtTransactionItem> BuildGraphForDelete(IModel model, ICollection<OdtTransactionItem> items, Dictionary<OdtTransactionItem, List<KeyValuePair<IRelationship, OdtTransactionItem>>> cascadeControlItems)
        {
            Graph<OdtTransactionItem> graph = new Graph<OdtTransactionItem>();

            Dictionary<string, Dictionary<object, OdtTransactionItem>> accelerator = new Dictionary<string, Dictionary<object, OdtTransactionItem>>();
            foreach (var item in items)
            {
                var entityName = ((StringDataModelType)item.Obj.Type).Type;

                var entity = model.GetEntity(entityName);
                graph.AddVertex(item, entity);

                // Generally speaking, the entity that we're caching this under
                // should always be the most derived entity
                Dictionary<object, OdtTransactionItem> table = null;
                if (!accelerator.TryGetValue(entityName, out table))
                {
                    table = new Dictionary<object, OdtTransactionItem>();
                    accelerator.Add(entityName, table);
                }

                var pk = GraphBasedSortingAlgorithmUtility.GetKey(entity.PrimaryKey, item);
                if (!table.ContainsKey(pk))
                {
                    table.Add(pk, item);

                    while (entity.Parent != null)
                    {
                        entity = entity.Parent;

                        if (!accelerator.TryGetValue(entity.Name, out table))
                        {
                            table = new Dictionary<object, OdtTransactionItem>();
                            accelerator.Add(entity.Name, table);
                        }

                        table.Add(pk, item);
                    }
                }
            }
                
            foreach (OdtTransactionItem source in graph.Vertices)
            {
                IEntityDefinition entity = graph.GetVertexAnnotation(source) as IEntityDefinition;
                foreach (IRelationship rel in entity.NonAssocOutgoingRelationships)
                {
                    var target = GraphBasedSortingAlgorithmUtility.GetTargetEntity(model, accelerator, rel, source);
                    if (target != null)
                    {
                        if (cascadeControlItems != null)
                        {
                            var seabed = rel as ISeabedRelationship;
                            if (seabed != null && seabed.IsControl)
                            {
                                // Control edges run target→source here, which is why
                                // RemoveEdgeForDelete puts the nulled key on the edge's target
                                // when isControlInverted is set.
                                object annotation = graph.GetEdgeAnnotation(target, source);
                                if (annotation == null)
                                {
                                    graph.AddEdge(target, source, rel);
                                }
                                else
                                {
                                    ICollection<IRelationship> annotationSet = annotation as ICollection<IRelationship>;
                                    if (annotationSet != null)
                                    {
                                        annotationSet.Add(rel);
                                    }
                                    else if (annotation != rel)
                                    {
                                        annotationSet = new List<IRelationship>() { annotation as IRelationship, rel };
                                        graph.SetEdgeAnnotation(target, source, annotationSet);
                                    }
                                }

                                List<KeyValuePair<IRelationship, OdtTransactionItem>> the_list = null;
                                if (!cascadeControlItems.TryGetValue(target, out the_list))
                                {
                                    the_list = new List<KeyValuePair<IRelationship, OdtTransactionItem>>(1);
                                    cascadeControlItems.Add(target, the_list);
                                }
                                the_list.Add(new KeyValuePair<IRelationship, OdtTransactionItem>(rel, source));
                            }
                            else
                            {
                                object annotation = graph.GetEdgeAnnotation(source, target);
                                if (annotation == null)
                                {
                                    graph.AddEdge(source, target, rel);
                                }
                                else
                                {
                                    ICollection<IRelationship> annotationSet = annotation as ICollection<IRelationship>;
                                    if (annotationSet != null)
                                    {
                                        annotationSet.Add(rel);
                                    }
                                    else if (annotation != rel)
                                    {
                                        annotationSet = new List<IRelationship>() { annotation as IRelationship, rel };
                                        graph.SetEdgeAnnotation(source, target, annotationSet);
                                    }
                                }

                                if (seabed != null && seabed.IsCascade)
                                {
                                    List<KeyValuePair<IRelationship, OdtTransactionItem>> the_list = null;
                                    if (!cascadeControlItems.TryGetValue(source, out the_list))
                                    {
                                        the_list = new List<KeyValuePair<IRelationship, OdtTransactionItem>>(1);
                                        cascadeControlItems.Add(source, the_list);
                                    }
                                    the_list.Add(new KeyValuePair<IRelationship, OdtTransactionItem>(rel, target));
                                }
                            }
                        }
                        else
                        {
                            object annotation = graph.GetEdgeAnnotation(source, target);
                            if (annotation == null)
                            {
                                graph.AddEdge(source, target, rel);
                            }
                            else
                            {
                                ICollection<IRelationship> annotationSet = annotation as ICollection<IRelationship>;
                                if (annotationSet != null)
                                {
                                    annotationSet.Add(rel);
                                }
                                else if (annotation != rel)
                                {
                                    annotationSet = new List<IRelationship>() { annotation as IRelationship, rel };
                                    graph.SetEdgeAnnotation(source, target, annotationSet);
                                }
                            }
                        }
                    }
                }
            }

            return graph;
        }

        /// <summary>
        /// Returns an empty dictionary for null or empty input, so a cut can still add updates.
        /// Dictionary.Add throws if two updates share a DurableId.
        /// </summary>
        private static Dictionary<DurableId, OdtTransactionItem> BuildUpdatedSet(ICollection<OdtTransactionItem> updatedItems)
        {
            Dictionary<DurableId, OdtTransactionItem> updatedSet = new Dictionary<DurableId, OdtTransactionItem>();
            if (updatedItems != null && updatedItems.Count > 0)
            {
                foreach (var item in updatedItems)
                {
                    updatedSet.Add(item.Obj.DurableId, item);
                }
            }
            return updatedSet;
        }

        /// <summary>
        /// Cuts a create edge by moving the relationship's key attribute values out of source's own
        /// Fields into an update item for the same object. That item is found in updatedSet by
        /// DurableId or newly added there. The insert then carries no reference, and the update
        /// writes it afterward. Any mandatory key among the edge's relationships makes the edge
        /// uncuttable, and the method returns before touching fields or graph.
        /// </summary>
        private static bool RemoveEdgeForCreate(Graph<OdtTransactionItem> createdGraph, OdtTransactionItem source, OdtTransactionItem target, Dictionary<DurableId, OdtTransactionItem> updatedSet)
        {
            var annotation = createdGraph.GetEdgeAnnotation(source, target);
            ICollection<IRelationship> annotationSet = annotation as ICollection<IRelationship>;
            if (annotationSet != null)
            {
                foreach (IRelationship rel in annotationSet)
                {
                    if (rel.SourceEntityKey.IsMandatory)
                    {
                        return false;
                    }
                }

                IDictionary<string, object> sourceFields = null;
                OdtTransactionItem item = null;
                if (updatedSet.TryGetValue(source.Obj.DurableId, out item))
                {
                    sourceFields = item.Fields;
                }
                else
                {
                    sourceFields = new Dictionary<string, object>();
                    item = new OdtTransactionItem(source.Obj, sourceFields);
                    updatedSet.Add(source.Obj.DurableId, item);
                }

                // targetFields is the created item's own field map; attributes it lacks are
                // skipped.
                var targetFields = source.Fields;
                foreach (IRelationship rel in annotationSet)
                {
                    foreach (IAttributeDefinition attr in rel.SourceEntityKey.Attributes)
                    {
                        object value = null;
                        var attrName = attr.Name;
                        if (targetFields.TryGetValue(attrName, out value))
                        {
                            sourceFields[attrName] = value;
                            // Dropping the value from the create is what removes the dependency:
                            // for a key attribute ParentId, the insert loses ParentId and the
                            // update item gains it with the same value.
                            targetFields.Remove(attrName);
                        }
                    }
                }
            }
            else
            {
                var rel = annotation as IRelationship;
                if (rel.SourceEntityKey.IsMandatory)
                {
                    return false;
                }

                IDictionary<string, object> sourceFields = null;
                OdtTransactionItem item = null;
                if (updatedSet.TryGetValue(source.Obj.DurableId, out item))
                {
                    sourceFields = item.Fields;
                }
                else
                {
                    sourceFields = new Dictionary<string, object>();
                    item = new OdtTransactionItem(source.Obj, sourceFields);
                    updatedSet.Add(source.Obj.DurableId, item);
                }

                var targetFields = source.Fields;
                foreach (IAttributeDefinition attr in rel.SourceEntityKey.Attributes)
                {
                    object value = null;
                    var attrName = attr.Name;
                    if (targetFields.TryGetValue(attrName, out value))
                    {
                        sourceFields[attrName] = value;
                        targetFields.Remove(attrName);
                    }
                }
            }

            // Reached only after every field has moved, so a false return never leaves the graph
            // or fields changed.
            createdGraph.RemoveEdge(source, target);

            return true;
        }

        /// <summary>
        /// Cuts a delete edge by setting every key attribute of its relationships to DBNull in an
        /// update item, so the reference is cleared by an update rather than by ordering. An edge
        /// that carries a string is a rewiring hint from SortDelete and is removed with no update.
        /// With isControlInverted and a control relationship, the edge was built reversed, so the
        /// update goes to target; otherwise it goes to source.
        /// </summary>
        private static bool RemoveEdgeForDelete(Graph<OdtTransactionItem> deletedGraph, OdtTransactionItem source, OdtTransactionItem target, Dictionary<DurableId, OdtTransactionItem> updatedSet, bool isControlInverted)
        {
            var annotation = deletedGraph.GetEdgeAnnotation(source, target);
            string hint = annotation as string;
            if (hint != null)
            {
                deletedGraph.RemoveEdge(source, target);
                return true;
            }

            ICollection<IRelationship> annotationSet = annotation as ICollection<IRelationship>;
            if (annotationSet != null)
            {
                foreach (IRelationship rel in annotationSet)
                {
                    if (rel.SourceEntityKey.IsMandatory)
                    {
                        return false;
                    }
                }

                // Each relationship may pick a different item, so the update lookup is done per
                // relationship, and two relationships on the same item share one update.
                foreach (IRelationship rel in annotationSet)
                {
                    OdtTransactionItem item;

                    var seabed = rel as ISeabedRelationship;
                    if (seabed != null && seabed.IsControl && isControlInverted)
                    {
                        item = target;
                    }
                    else
                    {
                        item = source;
                    }

                    IDictionary<string, object> fields = null;
                    OdtTransactionItem item0 = null;
                    if (updatedSet.TryGetValue(item.Obj.DurableId, out item0))
                    {
                        fields = item0.Fields;
                    }
                    else
                    {
                        fields = new Dictionary<string, object>();
                        item0 = new OdtTransactionItem(item.Obj, fields);
                        updatedSet.Add(item.Obj.DurableId, item0);
                    }

                    foreach (IAttributeDefinition attr in rel.SourceEntityKey.Attributes)
                    {
                        fields[attr.Name] = DBNull.Value;
                    }
                }
            }
            else
            {
                var rel = annotation as IRelationship;
                if (rel == null)
                {
                    // Reached when the annotation is neither a hint, a list nor a relationship,
                    // including a null annotation.
                    throw new NullReferenceException();
                }

                if (rel.SourceEntityKey.IsMandatory)
                {
                    return false;
                }

                OdtTransactionItem item;

                var seabed = rel as ISeabedRelationship;
                if (seabed != null && seabed.IsControl && isControlInverted)
                {
                    item = target;
                }
                else
                {
                    item = source;
                }

                IDictionary<string, object> fields = null;
                OdtTransactionItem item0 = null;
                if (updatedSet.TryGetValue(item.Obj.DurableId, out item0))
                {
                    fields = item0.Fields;
                }
                else
                {
                    fields = new Dictionary<string, object>();
                    item0 = new OdtTransactionItem(item.Obj, fields);
                    updatedSet.Add(item.Obj.DurableId, item0);
                }

                foreach (IAttributeDefinition attr in rel.SourceEntityKey.Attributes)
                {
                    fields[attr.Name] = DBNull.Value;
                }
            }

            deletedGraph.RemoveEdge(source, target);

            return true;
        }

        #endregion Private
    }
}
