/*
 * A cache table for associative rows that keeps three in-memory hash indexes on the raw values of
 * the "Entity_Id", "Property_Code" and "Property_Id" columns. Each index maps a column value to
 * the set of DurableIds of the rows that hold that value. Add, Remove and Clear change these
 * indexes together with the base table while holding the shared SyncRoot lock, so the indexes
 * follow the rows the base class stores. Filter answers equality predicates on those columns by
 * set lookup and hands any other operator or column to the base filter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache.Impl
{
    internal class OdtAssocDataTable : OdtDataTable
    {
        /// <summary>
        /// Maps a column name to its index. The loops in Add, Remove and Clear visit every entry,
        /// and IsIndexed and GetIndexList look up attribute names here.
        /// </summary>
        private Dictionary<string, Dictionary<object, HashSet<DurableId>>> m_IndexHash;
        private Dictionary<object, HashSet<DurableId>> m_EntityIdIndex = new Dictionary<object, HashSet<DurableId>>();
        private Dictionary<object, HashSet<DurableId>> m_PropertyCodeIndex = new Dictionary<object, HashSet<DurableId>>();
        private Dictionary<object, HashSet<DurableId>> m_PropertyIdIndex = new Dictionary<object, HashSet<DurableId>>();

        /// <summary>
        /// Default indexlist for empty case. Not relevant because ODT will always return null on empty indexes. Only relevant when accessed directly.
        /// </summary>
        private HashSet<DurableId> m_emptyIndexList = new HashSet<DurableId>();

        /// <summary>
        /// Initializes a new instance of the <see cref="OdtAssocDataTable"/> class for indexing TDE specific tables based on
        /// well-known tokens
        /// </summary>
        public OdtAssocDataTable(IEntityDefinition entityDefinition, IDataCache parent)
            : base(entityDefinition, parent, false)
        {
            // The keys are passed straight to RawGetNoFetch and matched against attribute names,
            // so they must equal the column names exactly.
            m_IndexHash = new Dictionary<string, Dictionary<object, HashSet<DurableId>>>()
            {
                { "Entity_Id", m_EntityIdIndex },
                { "Property_Code", m_PropertyCodeIndex },
                { "Property_Id", this.m_PropertyIdIndex }
            };
        }

        /// <summary>
        /// Inserts an object into the cache.
        /// </summary>
        /// <param name="key">The data object's Id.</param>
        /// <param name="value">The data object.</param>
        public override void Add(DurableId key, IDictionaryObjectEx value)
        {
            lock (base.SyncRoot)
            {
                foreach (var pair in m_IndexHash)
                {
                    // A null value is not indexed, so a row with no value in this column appears
                    // in no list of that index.
                    object curValue = value.RawGetNoFetch(pair.Key);

                    if (curValue != null)
                    {
                        HashSet<DurableId> indexlist;

                        if (!pair.Value.TryGetValue(curValue, out indexlist))
                        {
                            pair.Value.Add(curValue, indexlist = new HashSet<DurableId>());
                        }

                        // HashSet ignores duplicates, so adding the same id twice leaves a single
                        // entry.
                        indexlist.Add(key);
                    }
                }

                // The base table is written last, inside the same lock, so no reader sees the row
                // before its index entries exist.
                base.Add(key, value);
            }
        }
        /// <summary>
        /// Removes all elements from the cache.
        /// </summary>
        public override void Clear()
        {
            lock (base.SyncRoot)
            {
                foreach (var index in this.m_IndexHash.Values)
                {
                    // Only the per-column dictionaries are emptied. The name-to-index map keeps
                    // its three entries, so indexing still works after Clear.
                    index.Clear();
                }

                base.Clear();
            }
        }

        /// <summary>
        /// Queries a value indicating whether the given attribute is indexed.
        /// </summary>
        /// <param name="attrDef">The attribute definition token.</param>
        /// <returns><value>true</value> if the attribute is indexed, <value>false</value> otherwise.</returns>
        public override bool IsIndexed(IAttributeDefinition attrDef)
        {
            return this.m_IndexHash.ContainsKey(attrDef.Name) || base.IsIndexed(attrDef);
        }

        /// <summary>
        /// Removes the specified element from the cache.
        /// </summary>
        /// <param name="key">The data object's Id.</param>
        /// <returns><value>true</value> if the item was removed, <value>false</value> otherwise.</returns>
        [SuppressMessage("Microsoft.Concurrency", "CA8002")]
        [SuppressMessage("Microsoft.Design", "CA1062")]
        public override bool Remove(DurableId key)
        {
            lock (base.SyncRoot)
            {
                // The cached row is read before base.Remove so that its column values can still
                // locate the index lists. If the id is not cached, the indexes are left untouched.
                IDictionaryObjectEx value = this[key];

                if(value != null)
                {
                    foreach(var pair in this.m_IndexHash)
                    {
                        object curValue = value.RawGetNoFetch(pair.Key);

                        HashSet<DurableId> indexlist;
                        if(curValue != null && pair.Value.TryGetValue(curValue, out indexlist))
                        {
                            indexlist.Remove(key);
                            // Empty lists are removed, so a value with no remaining rows makes
                            // GetIndexList return the shared empty set.
                            if(indexlist.Count == 0)
                            {
                                pair.Value.Remove(curValue);
                            }
                        }
                    }
                }

                return base.Remove(key);
            }
        }

        protected override ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> objects, PredicateOperator predicateOperator, IAttributeOperand attributeOperand, object dataValue)
        {
            lock (base.SyncRoot)
            {
                // Only equality can be answered from the indexes. Every other operator goes to the
                // base filter.
                if(predicateOperator == PredicateOperator.EQUAL_TO)
                {
                    var indexlist = this.GetIndexList(attributeOperand.AttributeDefinition, dataValue);
                    // A null result means the column is not indexed or dataValue is null. In that
                    // case the base filter runs.
                    if(indexlist != null)
                    {
                        var result = new List<IDictionaryObjectEx>();

                        // With a candidate sequence, the result is its intersection with the index
                        // list. For example, candidates A, B, C and the list {B} give [B]. An
                        // empty list returns an empty result without enumerating the candidates.
                        if(objects != null)
                        {
                            if(indexlist.Count > 0)
                            {
                                foreach(var obj in objects)
                                {
                                    if(indexlist.Contains(obj.DurableId))
                                    {
                                        result.Add(obj);
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach(DurableId key in indexlist)
                            {
                                // Without candidates, each id is resolved through the table
                                // indexer, and ids that resolve to null are skipped.
                                IDictionaryObjectEx obj = this[key];

                                if(obj != null)
                                {
                                    result.Add(obj);
                                }
                            }
                        }              

                        return result;
                    }
                }

                return base.Filter(objects, predicateOperator, attributeOperand, dataValue);
            }
        }

        /// <summary>
        /// Returns the live index set for dataValue, the shared empty set when no row has that
        /// value, or null when dataValue is null or the attribute is not one of the indexed
        /// columns. The set is not copied, and Filter reads it while it holds SyncRoot.
        /// </summary>
        protected HashSet<DurableId> GetIndexList(IAttributeDefinition attrDef, object dataValue)
        {
            Dictionary<object, HashSet<DurableId>> lookup;

            if (dataValue != null && m_IndexHash.TryGetValue(attrDef.Name, out lookup))
            {
                HashSet<DurableId> indexlist;

                // Matching relies on the value's Equals and GetHashCode. A boxed int 5 does not
                // match a stored boxed long 5.
                if (lookup.TryGetValue(dataValue, out indexlist))
                {
                    return indexlist;
                }

                return this.m_emptyIndexList;
            }

            return null;
        }
    }
}
