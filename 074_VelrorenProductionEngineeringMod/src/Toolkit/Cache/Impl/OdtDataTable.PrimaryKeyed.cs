/*
 * Keeps entity objects in a cache table keyed by durable id and adds a second index from a single
 * typed primary-key value to the same objects. Add, Remove and the indexer setter update the base
 * table and the primary-key map together under the shared SyncRoot, converting between key forms
 * with DroidForPK and PKForDroid. A table whose cache has no parent uses a weak-reference PKCache.
 * Any other table uses a plain dictionary plus foreign-key buckets that OnValueChange fills with
 * int attribute values. Filter answers whole-table EQUAL_TO and IN queries from these indexes and
 * passes every other query to the base implementation.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache.Impl
{
    /// <summary>
    /// Also exposes the table as a dictionary keyed by primary key, so callers can look objects up
    /// by their raw key value instead of building a DurableId.
    /// </summary>
    internal sealed class OdtDataTable<PKType> : OdtDataTable, IDictionary<PKType, IDictionaryObjectEx>
    {
        /// <summary>
        /// Primary-key map used for root caches; each entry is held through a WeakReference created
        /// in MakeWeakReference.
        /// </summary>
        private class PKCache : Abstract1To1TrackedReferenceCache<PKType, IDictionaryObjectEx>
        {
            private OdtDataTable m_BaseTable;

            public PKCache(OdtDataTable baseTable)
            {
                m_BaseTable = baseTable;
            }

            protected override ITrackedReference<IDictionaryObjectEx> MakeWeakReference(IDictionaryObjectEx target)
            {
                return new WeakReference<IDictionaryObjectEx>(target);
            }

            /// <summary>
            /// Returns the owning table's lock object, so a lock taken by the cache and a lock
            /// taken by the table are the same lock.
            /// </summary>
            public override object SyncRoot
            {
                get { return m_BaseTable.SyncRoot; }
            }
        }

        private string m_SourceId;
        /// <summary>
        /// Holds a PKCache when the parent cache has no parent of its own, and a plain Dictionary
        /// otherwise.
        /// </summary>
        private IDictionary<PKType, IDictionaryObjectEx> m_PKToObjectsMap;

        /// <summary>
        /// Stays null for root caches. For other caches it has one entry per distinct foreign-key
        /// attribute name, and each entry maps an int key value to the objects seen with that
        /// value.
        /// </summary>
        private readonly IDictionary<String, ConcurrentDictionary<int, List<IDictionaryObjectEx>>> m_ForeignKeyIndexes;

        public OdtDataTable(string sourceId, IEntityDefinition entityDefinition, OdtDataCache parent, bool useWeakReferences)
            : base(entityDefinition, parent, useWeakReferences)
        {
            if (parent.ParentCache == null)
            {
                m_PKToObjectsMap = new PKCache(this);
            }
            else
            {
                m_PKToObjectsMap = new Dictionary<PKType, IDictionaryObjectEx>();
                // Attributes are collected across all foreign keys and de-duplicated before the
                // name-keyed dictionary is built.
                m_ForeignKeyIndexes = EntityDefinition.ForeignKeys.SelectMany(x => x.Attributes).Distinct().ToDictionary(x => x.Name, y => new ConcurrentDictionary<int, List<IDictionaryObjectEx>>());
            }

            m_SourceId = sourceId;
        }

        private IAttributeDefinition PKAttribute
        {
            // Only the first primary-key attribute is used, so the table indexes by a single key
            // column.
            get { return EntityDefinition.PrimaryKey.Attributes[0]; }
        }

        private DurableId DroidForPK(PKType pk)
        {
            // For a key of 42, the ObjectId is built from the entity name, the key attribute name
            // and the string "42". It is then wrapped with this table's source id.
            return new DurableId(m_SourceId, new ObjectId(EntityDefinition.Name, PKAttribute.Name, pk.ToString()).ToString());
        }

        private PKType PKForDroid(DurableId droid)
        {
            string pkString = ObjectId.GetValue(droid, PKAttribute.Name);
            // Inverse of DroidForPK: reads the key attribute's string out of the id and converts
            // it with the invariant culture. For example, "42" becomes int 42 when PKType is int.
            return (PKType)ms_Converter.ConvertFromInvariantString(pkString);
        }

        public override void Add(DurableId key, IDictionaryObjectEx value)
        {
            lock (SyncRoot)
            {
                // The base table is updated first, so if base.Add throws, the primary-key map is
                // left untouched.
                base.Add(key, value);

                m_PKToObjectsMap.Add(PKForDroid(key), value);
            }
        }

        public override void Clear()
        {
            lock (SyncRoot)
            {
                if (m_PKToObjectsMap is PKCache)
                {
                    ((m_PKToObjectsMap as PKCache)).Clear();
                }

                // The same lock is held throughout, so other locked readers never see the
                // primary-key map cleared while the base still has entries.
                m_PKToObjectsMap.Clear();

                if (m_ForeignKeyIndexes != null)
                {
                    foreach (var fkIdx in m_ForeignKeyIndexes.Values)
                    {
                        fkIdx.Clear();
                    }
                }

                base.Clear();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only a map that implements IDisposable is disposed, and this happens before the
                // base table is disposed.
                IDisposable disposablePKMap = m_PKToObjectsMap as IDisposable;

                if (disposablePKMap != null)
                {
                    disposablePKMap.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        public override bool Remove(DurableId key)
        {
            lock (SyncRoot)
            {
                base.Remove(key);

                // The base removal result is discarded; the returned value reports whether the
                // primary-key map held the key.
                return m_PKToObjectsMap.Remove(PKForDroid(key));
            }
        }

        protected override ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> objects, PredicateOperator predicateOperator, IAttributeOperand attributeOperand, object dataValue)
        {
            // The indexes are used only when filtering the whole table, which is signalled by a
            // null objects argument. Filtering a given sequence always goes to the base
            // implementation.
            if (objects == null)
            {
                // Filtering on PK.

                if (PKAttribute.Equals(attributeOperand.AttributeDefinition))
                {
                    lock (SyncRoot)
                    {
                        // Operators are compared by reference. For example, EQUAL_TO with the
                        // PKType value 7 becomes a one-element lookup, and a value of the wrong
                        // type falls through to base.Filter.
                        if (ReferenceEquals(predicateOperator, PredicateOperator.EQUAL_TO) && (dataValue is PKType))
                        {
                            return FilterByPKIndex(new PKType[] { (PKType)dataValue }).ToList();
                        }
                        else if (ReferenceEquals(predicateOperator, PredicateOperator.IN) && (dataValue is PKType[]))
                        {
                            return FilterByPKIndex((PKType[])dataValue).ToList();
                        }
                    }
                }
                else
                {
                    IAttributeDefinition filterAttribute = attributeOperand.AttributeDefinition;

                    ConcurrentDictionary<int, List<IDictionaryObjectEx>> fkIndex;

                    // Foreign-key buckets are consulted only for attributes that have an index and
                    // only for int or int[] values; anything else falls through to base.Filter.
                    if ((m_ForeignKeyIndexes != null) && (m_ForeignKeyIndexes.TryGetValue(filterAttribute.Name, out fkIndex)))
                    {
                        lock (SyncRoot)
                        {
                            if (ReferenceEquals(predicateOperator, PredicateOperator.EQUAL_TO) && (dataValue is int))
                            {
                                return FilterByFKIndex(fkIndex, attributeOperand.SimpleTableReference, filterAttribute, new int[] { (int)dataValue }).ToList();
                            }
                            else if (ReferenceEquals(predicateOperator, PredicateOperator.IN) && (dataValue is int[]))
                            {
                                return FilterByFKIndex(fkIndex, attributeOperand.SimpleTableReference, filterAttribute, (int[])dataValue).ToList();
                            }
                        }
                    }
                }
            }

            return base.Filter(objects, predicateOperator, attributeOperand, dataValue);
        }

        /// <summary>
        /// Lazy sequence. Callers materialise it with ToList while still holding SyncRoot, and it
        /// skips keys that are missing and objects that are not IsGood.
        /// </summary>
        private IEnumerable<IDictionaryObjectEx> FilterByPKIndex(IEnumerable<PKType> pkValues)
        {
            foreach (PKType pkValue in pkValues)
            {
                IDictionaryObjectEx obj;

                if (TryGetValue(pkValue, out obj) && obj.IsGood)
                {
                    yield return obj;
                }
            }

            yield break;
        }

        /// <summary>
        /// Buckets only grow in OnValueChange. An object whose attribute changed from 5 to 9
        /// therefore stays in bucket 5, and the value check below drops it from a query for 5.
        /// </summary>
        private IEnumerable<IDictionaryObjectEx> FilterByFKIndex<T>(ConcurrentDictionary<T, List<IDictionaryObjectEx>> fkIndex, ISimpleTableReference table, IAttributeDefinition filterAttribute, IEnumerable<T> fkValues) where T : struct
        {
            foreach (T fkValue in fkValues)
            {
                List<IDictionaryObjectEx> objects;

                if (fkIndex.TryGetValue(fkValue, out objects))
                {
                    foreach (IDictionaryObjectEx obj in objects.Where(x => x.IsGood))
                    {
                        // Make sure that the specified attribute actually points to the foreign key!
                        object attrValue = GetValue(obj, table, filterAttribute);

                        if (Matches(PredicateOperator.EQUAL_TO, attrValue, fkValue))
                        {
                            yield return obj;
                        }
                    }
                }
            }

            yield break;
        }

        public override bool IsIndexed(IAttributeDefinition attrDef)
        {
            // Reports true for any foreign-key attribute that has a bucket dictionary, even if no
            // values have been recorded yet.
            if ((m_ForeignKeyIndexes != null) && m_ForeignKeyIndexes.ContainsKey(attrDef.Name))
            {
                return true;
            }

            return base.IsIndexed(attrDef);
        }

        public override void OnValueChange(IDictionaryObjectEx obj, string field, object value)
        {
            ConcurrentDictionary<int, List<IDictionaryObjectEx>> fkIndex;

            // Only int values written to a foreign-key field are indexed; other fields and value
            // types go straight to the base.
            if ((m_ForeignKeyIndexes != null) && (value is int) && m_ForeignKeyIndexes.TryGetValue(field, out fkIndex))
            {
                // The add takes SyncRoot, as Filter does while it enumerates the buckets.
                lock (SyncRoot)
                {
                    // The first occurrence of a value creates its empty bucket list.
                    fkIndex.GetOrAdd((int)value, x => new List<IDictionaryObjectEx>()).Add(obj);
                }
            }

            base.OnValueChange(obj, field, value);
        }

        #region IDictionary<PKType, IDictionaryObjectEx> Members

        public void Add(PKType key, IDictionaryObjectEx value)
        {
            lock (SyncRoot)
            {
                // The typed key is turned into a DurableId so that the base table and the
                // primary-key map share one entry.
                base.Add(DroidForPK(key), value);
                m_PKToObjectsMap.Add(key, value);
            }
        }

        public bool ContainsKey(PKType key)
        {
            return m_PKToObjectsMap.ContainsKey(key);
        }

        public ICollection<PKType> Keys
        {
            get { return m_PKToObjectsMap.Keys; }
        }

        public bool Remove(PKType key)
        {
            lock (SyncRoot)
            {
                base.Remove(DroidForPK(key));
                return m_PKToObjectsMap.Remove(key);
            }
        }

        /// <summary>
        /// On a miss the out value is null and the result is false.
        /// </summary>
        public bool TryGetValue(PKType key, out IDictionaryObjectEx value)
        {
            lock (SyncRoot)
            {
                IDictionaryObjectEx val;

                if (!m_PKToObjectsMap.TryGetValue(key, out val))
                {
                    value = null;
                    return false;
                }
                else
                {
                    value = val;
                    return true;
                }
            }
        }

        public IDictionaryObjectEx this[PKType key]
        {
            get
            {
                lock (SyncRoot)
                {
                    return m_PKToObjectsMap[key];
                }
            }
            set
            {
                lock (SyncRoot)
                {
                    // The setter overwrites both maps under one lock, while the getter reads only
                    // the primary-key map.
                    base[DroidForPK(key)] = value;
                    m_PKToObjectsMap[key] = value;
                }
            }
        }

        #endregion IDictionary<PKType, IDictionaryObjectEx> Members

        #region ICollection<KeyValuePair<PKType, IDictionaryObjectEx>> Members

        public void Add(KeyValuePair<PKType, IDictionaryObjectEx> item)
        {
            Add(item.Key, item.Value);
        }

        public bool Contains(KeyValuePair<PKType, IDictionaryObjectEx> item)
        {
            // Only the key is checked; the value in the pair is ignored.
            return ContainsKey(item.Key);
        }

        public void CopyTo(KeyValuePair<PKType, IDictionaryObjectEx>[] array, int arrayIndex)
        {
            // Copies the primary-key map's pairs, so the array must have room from arrayIndex
            // onward.
            m_PKToObjectsMap.CopyTo(array, arrayIndex);
        }

        public bool Remove(KeyValuePair<PKType, IDictionaryObjectEx> item)
        {
            return Remove(item.Key);
        }

        #endregion ICollection<KeyValuePair<PKType, IDictionaryObjectEx>> Members

        #region IEnumerable<KeyValuePair<PKType, IDictionaryObjectEx>> Members

        IEnumerator<KeyValuePair<PKType, IDictionaryObjectEx>> IEnumerable<KeyValuePair<PKType, IDictionaryObjectEx>>.GetEnumerator()
        {
            // Enumeration goes over the primary-key map without taking SyncRoot.
            return m_PKToObjectsMap.GetEnumerator();
        }

        #endregion IEnumerable<KeyValuePair<PKType, IDictionaryObjectEx>> Members

        #region IEnumerable Members

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return (m_PKToObjectsMap as global::System.Collections.IEnumerable).GetEnumerator();
        }

        #endregion IEnumerable Members

        /// <summary>
        /// One converter per closed generic type, used by PKForDroid to parse key strings into
        /// PKType.
        /// </summary>
        private static TypeConverter ms_Converter = TypeDescriptor.GetConverter(typeof(PKType));
    }
}
