/*
 * Keeps data objects in memory, keyed by DurableId and split into one data table per entity type,
 * and answers structured select queries against them before optionally merging rows from a
 * persistent reader. GetDataTable creates tables lazily, either from a GetNewDataTable subscriber
 * or from the entity definition in the data source's meta model, and stores them in a mapping
 * guarded by a lock. A cache can sit under a parent: lookups fall through to ancestors, while most
 * writes touch only the local tables. Select picks a strategy from the query shape (single table,
 * explicit join tree, or a flat table list joined through its conditions). Filter then evaluates
 * the remaining condition tree, PruneResult projects to the selected tables, and MakeDistinct
 * removes duplicates when the query asks for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache.Impl
{
    /// <summary>
    /// Acts as a dictionary from DurableId to IDictionaryObjectEx by handing each key to the table
    /// for its type. The explicit ICollection members forward to the public ones, except pair Add,
    /// which is refused.
    /// </summary>
    internal sealed class OdtDataCache : IDataCache
    {
        /// <summary>
        /// Per-type tables owned by this cache, also used as the lock object by GetDataTable and
        /// OnTableEmptied. An entry appears on the first request for a type and, in a root cache,
        /// leaves when its table raises Emptied.
        /// </summary>
        private Dictionary<IDataModelType, IDataTable> m_TypeToObjectsMapping = new Dictionary<IDataModelType, IDataTable>();
        /// <summary>
        /// Static, so every cache instance shares it. It makes finding and registering the
        /// scavenger service one step, so two caches built at the same moment cannot both see the
        /// service absent and both add one.
        /// </summary>
        private static object createScavengerLock = new object();

        /// <summary>
        /// Meta model of the data source; GetDataTable looks up a type's entity definition here by
        /// the type's string form.
        /// </summary>
        private IModel m_Model;
        private INuDataSource m_DataSource;
        /// <summary>
        /// Builds the predicates and AND conditionals that OptimizeConditions, RemoveCondition and
        /// the predicate extractors create while rewriting a condition tree.
        /// </summary>
        private IStructuredQueryFactory m_QueryFactory = new StructuredQueryFactory();
        /// <summary>
        /// When false, GetPrimaryKeyValue and GetConstrainingKeyValue return null at once, so each
        /// join side reads its whole table instead of only the rows matching an equality found in
        /// the conditions.
        /// </summary>
        private bool m_DoInnerJoinOptimization = true;

        /// <summary>
        /// Raised when a type has no table yet; a subscriber may set DataTable on the args to
        /// supply one. A child cache without subscribers uses the nearest ancestor's handler, and
        /// the asking cache is passed as sender.
        /// </summary>
        public event EventHandler<GetDataTableEventArgs> GetNewDataTable;

        /// <summary>
        /// Accepts only an OdtDataSource whose StarfishMetaModel is set. A null source gives
        /// ArgumentNullException; another source type or an unset model gives ArgumentException. It
        /// then makes sure NuSystem has an IScavengerService.
        /// </summary>
        internal OdtDataCache(INuDataSource dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }
            if (dataSource is OdtDataSource)
            {
                m_DataSource = dataSource;
                m_Model      = ((OdtDataSource)dataSource).StarfishMetaModel;

                if (m_Model == null)
                {
                    throw new ArgumentException(ResourceHelper.Exception_UninitializedDataSource(dataSource.Id));
                }
            }
            else
            {
                throw new ArgumentException(ResourceHelper.Exception_InvalidDataSource(dataSource.GetType().Name), "dataSource");
            }

            lock (createScavengerLock)
            {
                IScavengerService scavenger = NuSystem.GetService<IScavengerService>();

                // Registration only happens when no service is found, so an existing service is
                // never replaced.
                if (scavenger == null)
                {
                    NuSystem.Services.AddService(typeof(IScavengerService), new ScavengerService());
                }
            }
        }

        /// <summary>
        /// Null in a root cache. ContainsKey, TryGetValue, the indexer getter, Count, Keys, Values
        /// and enumeration continue into the parent chain, and Register inserts new objects into
        /// the parent's tables.
        /// </summary>
        private OdtDataCache m_Parent;
        /// <summary>
        /// Builds a child cache over the parent's data source, so it shares the same meta model and
        /// connection but starts with an empty table mapping of its own.
        /// </summary>
        internal OdtDataCache(OdtDataCache parent) : this(parent != null ? parent.m_DataSource : null)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");

            this.m_Parent = parent;
        }

        /// <summary>
        /// Exposes only the immediate parent; callers reach higher levels through that cache's own
        /// ParentCache.
        /// </summary>
        public IDataCache ParentCache
        {
            get { return m_Parent; }
        }



        /// <summary>
        /// Derives the table type from the id. When the instance string holds "Type=", the name is
        /// the text after it up to the next "&amp;": for "x?Type=Part&amp;n=3" the name is "Part".
        /// The code expects an "&amp;" after the name. Without "Type=", the name comes from
        /// ObjectId.TypeNameOf.
        /// </summary>
        private IDataModelType GetDataModelType(DurableId droid)
        {
            string instance = droid.Instance;

            int indexOfType = instance.IndexOf("Type=", StringComparison.Ordinal);
            if (-1 != indexOfType)
            {
                int start = indexOfType + "Type=".Length;
                int end = instance.IndexOf("&", start);

                string typeName = instance.Substring(start, end - start);
                return new StringDataModelType(typeName);
            }

            return new StringDataModelType(ObjectId.TypeNameOf(droid));
        }

        /// <summary>
        /// Every key-based member goes through here, so asking about any key creates the table for
        /// its type if none exists yet.
        /// </summary>
        private IDataTable GetDataTable(DurableId droid)
        {
            IDataModelType dataModelType = GetDataModelType(droid);
            return GetDataTable(dataModelType);
        }

        /// <summary>
        /// Walk the access tree looking for the closest event handler for the table event
        /// </summary>
        private EventHandler<GetDataTableEventArgs> GetNewTableHandler()
        {
            // A cache's own subscribers win. Only when it has none does the search move to the
            // parent, and so on up to the root, where null means no handler anywhere in the chain.
            if (GetNewDataTable != null)
            {
                return GetNewDataTable;
            }

            if (m_Parent != null)
            {
                return m_Parent.GetNewTableHandler();
            }

            return null;
        }

        /// <summary>
        /// Returns the table for a type, creating it on first use. The handler's table is used when
        /// it sets one; otherwise the entity definition decides. A single-attribute primary key of
        /// type INTEGER gives OdtDataTable&lt;int&gt;, CHAR or VARCHAR gives
        /// OdtDataTable&lt;string&gt;, and any other single key type gives OdtDataTable. Among the
        /// remaining entities, the one named "Assoc_" gets OdtAssocDataTable and the rest get
        /// OdtDataTable. For example, an entity keyed only by an INTEGER id gets an int-keyed
        /// table.
        /// </summary>
        public IDataTable GetDataTable(IDataModelType tableType)
        {
            IDataTable dataTable = null;
            // The lock covers the check, the handler call and the construction, so two threads
            // asking for the same type get one table. The handler therefore runs while this lock
            // is held.
            lock (m_TypeToObjectsMapping)
            {
                if (!m_TypeToObjectsMapping.TryGetValue(tableType, out dataTable))
                {
                    EventHandler<GetDataTableEventArgs> eventHandler = GetNewTableHandler();
                    if (eventHandler != null)
                    {
                        GetDataTableEventArgs args = new GetDataTableEventArgs(tableType);
                        eventHandler(this, args);
                        dataTable = args.DataTable;
                    }

                    if (dataTable == null)
                    {
                        // By default the O&D connection is queryable unless proven otherwise
                        // NOTE: It is important that this type of information is obtained directly from the infrastructure api.
                        bool isQuerySupported = ((OdtDataSource)m_DataSource).DataAccessor.Connection.IsQuerySupported;

                        // The type's string form must name an entity in the meta model; the new
                        // table is built from that definition.
                        IEntityDefinition entityDefinition = m_Model.GetEntity(tableType.ToString());

                        if (entityDefinition.PrimaryKey != null && entityDefinition.PrimaryKey.Attributes != null && entityDefinition.PrimaryKey.Attributes.Length == 1)
                        {
                            // Only one primary key attribute so optimize
                            IAttributeDefinition attr = entityDefinition.PrimaryKey.Attributes[0];
                            if (attr.DataType == QueryDataTypes.INTEGER)
                            {
                                dataTable = new OdtDataTable<int>(m_DataSource.Id, entityDefinition, this, isQuerySupported);
                            }
                            else if (attr.DataType == QueryDataTypes.CHAR || attr.DataType == QueryDataTypes.VARCHAR)
                            {
                                dataTable = new OdtDataTable<string>(m_DataSource.Id, entityDefinition, this, isQuerySupported);
                            }
                            else
                            {
                                dataTable = new OdtDataTable(entityDefinition, this, isQuerySupported);
                            }
                        }
                        else if (entityDefinition.Name == "Assoc_")
                        {
                            // Reached only when the key is not a single attribute, since
                            // single-key entities are handled above whatever their name.
                            dataTable = new OdtAssocDataTable(entityDefinition, this);
                        }
                        else
                        {
                            dataTable = new OdtDataTable(entityDefinition, this, isQuerySupported);
                        }
                    }

                    // The table is stored whether it came from the handler or was built here, so
                    // while the entry lasts the handler is not asked again for this type.
                    m_TypeToObjectsMapping[tableType] = dataTable;

                    //The parent at the top of the hierarchy should not reference the children tables otherwise the children could never be reclaimed
                    if (this.m_Parent == null)
                    {
                        // Subscription happens once, at creation, and only in a root cache; tables
                        // of a child cache stay in its mapping until Clear.
                        dataTable.Emptied += OnTableEmptied;
                    }
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Drops an emptied table from a root cache and disposes it, so the next request for that
        /// type builds a fresh table. The key is rebuilt from the entity name, so it only removes
        /// an entry stored under an equal StringDataModelType.
        /// </summary>
        private void OnTableEmptied(object sender, EventArgs e)
        {
            IDataTable changedTable = (IDataTable)sender;

            lock (m_TypeToObjectsMapping)
            {
                m_TypeToObjectsMapping.Remove(new StringDataModelType(changedTable.EntityDefinition.Name));
            }

            // The mapping entry is removed under the lock; disposal happens after the lock is
            // released.
            changedTable.Dispose();
        }

        /// <summary>
        /// Keys tables by entity name, so a definition and a StringDataModelType of its name reach
        /// the same table.
        /// </summary>
        public IDataTable GetDataTable(IEntityDefinition entityDefinition)
        {
            if (entityDefinition == null)
            {
                throw new ArgumentNullException("entityDefinition");
            }
            else
            {
                return GetDataTable(new StringDataModelType(entityDefinition.Name));
            }
        }


        /// <summary>
        /// Returns the object if it is already visible anywhere in the hierarchy. Otherwise it asks
        /// the immediate parent's table, or this cache's own table in a root, to add one made by
        /// objectFactory. The factory is not called when the key is found. In a grandchild cache a
        /// new object lands in the child's table, not the root's.
        /// </summary>
        public IDictionaryObjectEx Register(DurableId key, Func<IDictionaryObjectEx> objectFactory)
        {
            if (null == key)
            {
                throw new ArgumentNullException("key");
            }

            IDictionaryObjectEx objEx;

            //check if it exists in the visible cache hierarchy
            if (this.TryGetValue(key, out objEx))
            {
                // the object is in the cache already. Return it.
                return objEx;
            }

            //this actually inserts into the parent cache, if there is one.  (Because we may not have any entities of this type at all.)
            return (this.m_Parent ?? this).GetDataTable(key).GetOrAdd(key, objectFactory);
        }

        /// <summary>
        /// Unlike Register, this looks only in this cache's table and adds there, without
        /// consulting ancestors first.
        /// </summary>
        public IDictionaryObjectEx GetOrAdd(DurableId key, Func<IDictionaryObjectEx> valueFactory)
        {
            if (null == key)
                throw new ArgumentNullException("key");

            return GetDataTable(key).GetOrAdd(key, valueFactory);
        }

        /// <summary>
        /// Adds through TryAdd with a factory returning the given value; whether TryAdd succeeded
        /// is not reported.
        /// </summary>
        [Obsolete("Deprecated")]
        public void Add(DurableId key, IDictionaryObjectEx value)
        {
            if (null == key)
            {
                throw new ArgumentNullException("key");
            }

            GetDataTable(key).TryAdd(key, () => value);
        }

        /// <summary>
        /// Clears only this cache's tables, then empties the mapping; ancestors are untouched. The
        /// tables are copied to an array first, so changes made to the mapping while a table clears
        /// do not disturb the loop.
        /// </summary>
        public void Clear()
        {
            IDataTable[] dataTables = new IDataTable[m_TypeToObjectsMapping.Values.Count];
            m_TypeToObjectsMapping.Values.CopyTo(dataTables, 0);
            foreach (OdtDataTable dataTable in dataTables)
            {
                dataTable.Clear();
            }
            m_TypeToObjectsMapping.Clear();
        }

        /// <summary>
        /// Checks this cache first, then each ancestor in turn, and returns true as soon as any
        /// level holds the key.
        /// </summary>
        public bool ContainsKey(DurableId key)
        {
            if (GetDataTable(key).ContainsKey(key))
            {
                return true;
            }
            
            if (m_Parent != null)
            {
                return m_Parent.ContainsKey(key);
            }

            return false;
        }

        /// <summary>
        /// Sums the entries of the local tables and adds the parent's Count, which in turn includes
        /// its own ancestors.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                foreach (OdtDataTable dataTable in m_TypeToObjectsMapping.Values)
                {
                    count += dataTable.Count;
                }

                if (m_Parent != null)
                {
                    return count + m_Parent.Count;
                }
                return count;                
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a new list on each call: local keys table by table, then the keys of the whole
        /// ancestor chain. Count is read first only to size the list.
        /// </summary>
        public ICollection<DurableId> Keys
        {
            get
            {
                List<DurableId> keys = new List<DurableId>(Count);

                foreach (OdtDataTable dataTable in m_TypeToObjectsMapping.Values)
                {
                    keys.AddRange(dataTable.Keys);
                }

                if (m_Parent != null)
                {
                    keys.AddRange(m_Parent.Keys);
                }

                return keys;
            }
        }

        /// <summary>
        /// Deletes only from this cache's table. For a key held only by an ancestor, the result
        /// reports whether the key is visible there; no ancestor is modified.
        /// </summary>
        public bool Remove(DurableId key)
        {
            if (GetDataTable(key).ContainsKey(key))
            {
                return GetDataTable(key).Remove(key);
            }
            
            if (m_Parent != null)
            {
                IDictionaryObjectEx value;
                if (m_Parent.TryGetValue(key, out value))
                {
                    return true;
                }
                
                return false;
            }

            return false;
        }

        /// <summary>
        /// Looks in the local table first, then the parent chain; value is null whenever false is
        /// returned.
        /// </summary>
        public bool TryGetValue(DurableId key, out IDictionaryObjectEx value)
        {
            if (GetDataTable(key).TryGetValue(key, out value))
            {
                return true;
            }
            
            if (m_Parent != null)
            {
                return m_Parent.TryGetValue(key, out value);
            }

            value = null;
            return false;
        }

        /// <summary>
        /// Same order and sources as Keys: local tables first, then ancestors.
        /// </summary>
        public ICollection<IDictionaryObjectEx> Values
        {
            get
            {
                List<IDictionaryObjectEx> objects = new List<IDictionaryObjectEx>(Count);

                foreach (OdtDataTable dataTable in m_TypeToObjectsMapping.Values)
                {
                    objects.AddRange(dataTable.Values);
                }

                if (m_Parent != null)
                {
                    objects.AddRange(m_Parent.Values);
                }

                return objects;
            }
        }

        /// <summary>
        /// The getter returns null rather than throwing when no level holds the key. The setter
        /// writes into this cache's table only, creating the table if needed.
        /// </summary>
        public IDictionaryObjectEx this[DurableId key]
        {
            get
            {
                IDataTable dataTable = GetDataTable(key);
                if (dataTable.ContainsKey(key))
                {
                    return dataTable[key];
                }
                
                if (m_Parent != null)
                {
                    IDictionaryObjectEx value = null;
                    m_Parent.TryGetValue(key, out value);
                    return value;
                }

                return null;
            }
            set
            {
                GetDataTable(key)[key] = value;
            }
        }

        /// <summary>
        /// Always throws NotSupportedException; additions go through GetOrAdd, Register or the
        /// indexer instead.
        /// </summary>
        void ICollection<KeyValuePair<DurableId, IDictionaryObjectEx>>.Add(KeyValuePair<DurableId, IDictionaryObjectEx> item)
        {
            throw new NotSupportedException("Cache updates must be concurrency aware");
        }

        void ICollection<KeyValuePair<DurableId, IDictionaryObjectEx>>.Clear()
        {
            Clear();
        }

        /// <summary>
        /// Only the key is checked; the value in the pair is ignored.
        /// </summary>
        bool ICollection<KeyValuePair<DurableId, IDictionaryObjectEx>>.Contains(KeyValuePair<DurableId, IDictionaryObjectEx> item)
        {
            return ContainsKey(item.Key);
        }

        /// <summary>
        /// The size check uses Count, which includes ancestors, but only local tables are copied.
        /// Each table writes at a running offset: tables of 3 and 2 entries copied at arrayIndex 1
        /// fill positions 1 to 3, then 4 to 5.
        /// </summary>
        void ICollection<KeyValuePair<DurableId, IDictionaryObjectEx>>.CopyTo(KeyValuePair<DurableId, IDictionaryObjectEx>[] array, int arrayIndex)
        {
            if (Count > array.Length - arrayIndex)
            {
                throw new ArgumentException(ResourceHelper.Exception_ArrayTooSmall);
            }

            int idx = arrayIndex;

            foreach (OdtDataTable dataTable in m_TypeToObjectsMapping.Values)
            {
                dataTable.CopyTo(array, idx);
                idx += dataTable.Count;
            }
        }

        int ICollection<KeyValuePair<DurableId, IDictionaryObjectEx>>.Count
        {
            get 
            {
                return Count;
            }
        }

        bool ICollection<KeyValuePair<DurableId, IDictionaryObjectEx>>.IsReadOnly
        {
            get 
            {
                return IsReadOnly;
            }
        }

        bool ICollection<KeyValuePair<DurableId, IDictionaryObjectEx>>.Remove(KeyValuePair<DurableId, IDictionaryObjectEx> item)
        {
            return Remove(item.Key);
        }

        /// <summary>
        /// Yields local pairs table by table, then the parent's pairs, skipping any pair whose
        /// value is null. Each table's SyncRoot stays locked while the caller consumes that table's
        /// pairs, because an iterator holds a lock across yield return until it leaves the block or
        /// is disposed.
        /// </summary>
        IEnumerator<KeyValuePair<DurableId, IDictionaryObjectEx>> IEnumerable<KeyValuePair<DurableId, IDictionaryObjectEx>>.GetEnumerator()
        {
            foreach (OdtDataTable dataTable in m_TypeToObjectsMapping.Values)
            {
                lock (dataTable.SyncRoot)
                {
                    foreach (KeyValuePair<DurableId, IDictionaryObjectEx> pair in dataTable)
                    {
                        if (pair.Value != null)
                        {
                            yield return pair;
                        }
                    }
                }
            }

            if (this.m_Parent != null)
            {
                var parentEnumerator = ((IEnumerable<KeyValuePair<DurableId,IDictionaryObjectEx>>)m_Parent).GetEnumerator();
                while (parentEnumerator.MoveNext())
                {
                    if (parentEnumerator.Current.Value != null)
                    {
                        yield return parentEnumerator.Current;
                    }
                }
            }
        }

        /// <summary>
        /// Same order as the generic enumerator, but it takes no locks and does not skip null
        /// values.
        /// </summary>
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            foreach (OdtDataTable dataTable in m_TypeToObjectsMapping.Values)
            {
                foreach (KeyValuePair<DurableId, IDictionaryObjectEx> pair in dataTable)
                {
                    yield return pair;
                }
            }

            if (this.m_Parent != null)
            {
                global::System.Collections.IEnumerator parentEnumerator = ((global::System.Collections.IEnumerable)m_Parent).GetEnumerator();
                while (parentEnumerator.MoveNext())
                {
                    yield return parentEnumerator.Current;
                }
            }
        }

        /// <summary>
        /// Tells whether a reference with the same correlation name appears in a join tree. A
        /// simple reference is compared directly. A joined reference with a SimpleTableReferences
        /// list is decided by that list alone; otherwise Left is searched, then Right. A reference
        /// of neither kind fails the cast.
        /// </summary>
        private static bool Contains(ITableReference join, ISimpleTableReference tableReference)
        {
            if (join is ISimpleTableReference)
            {
                return ((ISimpleTableReference)join).CorrelationName == tableReference.CorrelationName;
            }
            IJoinedTableReference jointable = (IJoinedTableReference)join;
            if (jointable.SimpleTableReferences != null)
            {
                foreach (ISimpleTableReference simpleReference in jointable.SimpleTableReferences)
                {
                    if (simpleReference.CorrelationName == tableReference.CorrelationName)
                    {
                        return true;
                    }
                }
                return false;
            }

            if (Contains(jointable.Left, tableReference))
            {
                return true;
            }
            if (Contains(jointable.Right, tableReference))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Read by GetPrimaryKeyValue and GetConstrainingKeyValue on every call, so a change takes
        /// effect with the next query.
        /// </summary>
        public bool DoInnerJoinOptimization
        {
            get
            {
                return m_DoInnerJoinOptimization;
            }
            set
            {
                m_DoInnerJoinOptimization = value;
            }
        }

        /// <summary>
        /// Searches a condition tree for an equality between the table's single primary-key
        /// attribute and a literal or a parameter. For a.Id = 5 AND a.Name = 'x' it returns 5, sets
        /// attrOperand to a.Id and sets matchingConditional to the a.Id = 5 node. Parameters are
        /// read from pmVals at their position. Any other node kind, operator or shape yields null
        /// with both outs null.
        /// </summary>
        private IValueOperand GetPrimaryKeyValue(ISimpleTableReference tableReference, IConditional conditions, IValueOperand[] pmVals, out IAttributeOperand attrOperand, out IConditional matchingConditional)
        {
            // Multi-attribute keys and a disabled optimization skip the search entirely.
            if (!m_DoInnerJoinOptimization || conditions == null || tableReference.QueryEntity.PrimaryKey.Attributes.Length != 1)
            {
                attrOperand = null;
                matchingConditional = null;
                return null;
            }

            // Under an AND the left branch is searched first; OR stops the search, as the existing
            // note explains.
            if (conditions is IBinaryConditional)
            {
                IBinaryConditional binaryConditional = (IBinaryConditional)conditions;
                // Under a binary conditional the left branch is tried first, then the right. Only
                // AND conditionals are searched, because an equality inside an OR branch does not
                // constrain the whole result.
                if (binaryConditional.LogicalOperator != LogicalOperator.AND)
                {
                    attrOperand = null;
                    matchingConditional = null;
                    return null;
                }
                // If the left branch finds nothing, the call on the right branch overwrites both
                // outs.
                IValueOperand val = GetPrimaryKeyValue(tableReference, binaryConditional.Conditional, pmVals, out attrOperand, out matchingConditional) ;
                if (val == null)
                {
                    val = GetPrimaryKeyValue(tableReference, binaryConditional.SecondConditional, pmVals, out attrOperand, out matchingConditional);
                }
                return val;
            }
            else if (conditions is IBinaryPredicate)
            {
                IBinaryPredicate binaryPredicate = (IBinaryPredicate)conditions;
                IAttributeOperand leftAttr = binaryPredicate.Operand as IAttributeOperand;
                IAttributeOperand rightAttr = binaryPredicate.SecondOperand as IAttributeOperand;
                if (binaryPredicate.Operator != PredicateOperator.EQUAL_TO)
                {
                    attrOperand = null;
                    matchingConditional = null;
                    return null;
                }

                // The table reference and the attribute are compared by reference, so an equal but
                // distinct reference object does not match.
                if (leftAttr != null && leftAttr.SimpleTableReference == tableReference && leftAttr.AttributeDefinition == tableReference.QueryEntity.PrimaryKey.Attributes[0])
                {
                    if (binaryPredicate.SecondOperand is IValueOperand)
                    {
                        attrOperand = leftAttr;
                        matchingConditional = conditions;
                        return (IValueOperand)binaryPredicate.SecondOperand;
                    }
                    else if (binaryPredicate.SecondOperand is IParameterOperand)
                    {
                        attrOperand = leftAttr;
                        matchingConditional = conditions;
                        // A parameter resolves to whatever value sits at its position in pmVals,
                        // which may itself be null.
                        return pmVals[((IParameterOperand)binaryPredicate.SecondOperand).Position];
                    }

                    attrOperand = null;
                    matchingConditional = null;
                    return null;
                }
                else if (rightAttr != null && rightAttr.SimpleTableReference == tableReference && rightAttr.AttributeDefinition == tableReference.QueryEntity.PrimaryKey.Attributes[0])
                {
                    if (binaryPredicate.Operand is IValueOperand)
                    {
                        attrOperand = rightAttr;
                        matchingConditional = conditions;
                        return (IValueOperand)binaryPredicate.Operand;
                    }
                    else if (binaryPredicate.Operand is IParameterOperand)
                    {
                        attrOperand = rightAttr;
                        matchingConditional = conditions;
                        return pmVals[((IParameterOperand)binaryPredicate.Operand).Position];
                    }
                    attrOperand = null;
                    matchingConditional = null;
                    return null;
                }

                attrOperand = null;
                matchingConditional = null;
                return null;
            }

            attrOperand = null;
            matchingConditional = null;
            return null;
        }

        /// <summary>
        /// Same search as GetPrimaryKeyValue, but any attribute of the table qualifies and
        /// multi-attribute keys are allowed. For a.Status = 'open' AND b.X = 1, searched for table
        /// a, it returns 'open'.
        /// </summary>
        private IValueOperand GetConstrainingKeyValue(ISimpleTableReference tableReference, IConditional conditions, IValueOperand[] pmVals, out IAttributeOperand attrOperand, out IConditional matchingConditional)
        {
            if (!m_DoInnerJoinOptimization || conditions == null)
            {
                attrOperand = null;
                matchingConditional = null;
                return null;
            }
            if (conditions is IBinaryConditional)
            {
                IBinaryConditional binaryConditional = (IBinaryConditional)conditions;
                if (binaryConditional.LogicalOperator != LogicalOperator.AND)
                {
                    attrOperand = null;
                    matchingConditional = null;
                    return null;
                }
                IValueOperand val = GetConstrainingKeyValue(tableReference, binaryConditional.Conditional, pmVals, out attrOperand, out matchingConditional) ;
                if (val == null)
                {
                    val = GetConstrainingKeyValue(tableReference, binaryConditional.SecondConditional, pmVals, out attrOperand, out matchingConditional);
                }
                return val;
            }
            else if (conditions is IBinaryPredicate)
            {
                IBinaryPredicate binaryPredicate = (IBinaryPredicate)conditions;
                IAttributeOperand leftAttr = binaryPredicate.Operand as IAttributeOperand;
                IAttributeOperand rightAttr = binaryPredicate.SecondOperand as IAttributeOperand;
                if (binaryPredicate.Operator != PredicateOperator.EQUAL_TO)
                {
                    attrOperand = null;
                    matchingConditional = null;
                    return null;
                }

                // An attribute on the left of the equality is checked before one on the right, and
                // the first that belongs to the table decides the result.
                if (leftAttr != null && leftAttr.SimpleTableReference == tableReference)
                {
                    if (binaryPredicate.SecondOperand is IValueOperand)
                    {
                        attrOperand = leftAttr;
                        matchingConditional = conditions;
                        return (IValueOperand)binaryPredicate.SecondOperand;
                    }
                    else if (binaryPredicate.SecondOperand is IParameterOperand)
                    {
                        attrOperand = leftAttr;
                        matchingConditional = conditions;
                        return pmVals[((IParameterOperand)binaryPredicate.SecondOperand).Position];
                    }

                    attrOperand = null;
                    matchingConditional = null;
                    return null;
                }
                else if (rightAttr != null && rightAttr.SimpleTableReference == tableReference)
                {
                    if (binaryPredicate.Operand is IValueOperand)
                    {
                        attrOperand = rightAttr;
                        matchingConditional = conditions;
                        return (IValueOperand)binaryPredicate.Operand;
                    }
                    else if (binaryPredicate.Operand is IParameterOperand)
                    {
                        attrOperand = rightAttr;
                        matchingConditional = conditions;
                        return pmVals[((IParameterOperand)binaryPredicate.Operand).Position];
                    }
                    attrOperand = null;
                    matchingConditional = null;
                    return null;
                }

                attrOperand = null;
                matchingConditional = null;
                return null;
            }

            attrOperand = null;
            matchingConditional = null;
            return null;
        }

        /// <summary>
        /// Picks the rows of one table for a join side. It uses rows matching a primary-key
        /// equality if one is found, else rows matching any equality on the table's attributes,
        /// else all rows. Only that single equality is applied here; every other condition is left
        /// for later filtering.
        /// </summary>
        private ICollection<IDictionaryObjectEx> GetEntityList(ISimpleTableReference tableReference, IConditional conditions, ICollection<IDictionaryObjectEx> environment, IValueOperand[] pmVals)
        {
            IAttributeOperand attrOperand;
            IConditional matchingConditional;
            IValueOperand val = GetPrimaryKeyValue(tableReference, conditions, pmVals, out attrOperand, out matchingConditional);
            IDataTable tab = GetDataTable(tableReference.QueryEntity);
            if (val != null)
            {
                return tab.Filter(null, attrOperand, PredicateOperator.EQUAL_TO, val, pmVals, environment);
            }

            val = GetConstrainingKeyValue(tableReference, conditions, pmVals, out attrOperand, out matchingConditional);
            if (val != null)
            {
                return tab.Filter(null, attrOperand, PredicateOperator.EQUAL_TO, val, pmVals, environment);
            }
            else
            {
                return tab.Values;
            }
        }

        /// <summary>
        /// Returns the rows for one side of a join, plus the table references each row covers. A
        /// joined side recurses into Join and reads its table list from the first row, so all rows
        /// are taken to share one shape; an empty result gives an empty list. The nested join's
        /// rewritten conditions are not passed back.
        /// </summary>
        private ICollection<IDictionaryObjectEx> GetEntityList(ITableReference tableReference, IConditional conditions, IDictionary<IEntityDefinition, ICollection<ISimpleTableReference>> usedTables, ICollection<IDictionaryObjectEx> environment, IValueOperand[] pmVals, out ICollection<ISimpleTableReference> tables)
        {
            if (tableReference is IJoinedTableReference)
            {
                IConditional newConditions;
                ICollection<IDictionaryObjectEx> result = Join((IJoinedTableReference)tableReference, conditions, usedTables, environment, pmVals, out newConditions);
                if (result.Count > 0)
                {
                    IEnumerator<IDictionaryObjectEx> enumerator = result.GetEnumerator();
                    enumerator.MoveNext();
                    tables = new List<ISimpleTableReference>(((JoinedDictionaryObject)enumerator.Current).Tables);
                }
                else
                {
                    tables = new ISimpleTableReference[0];
                }
                return result;
            }

            ICollection<IDictionaryObjectEx> simpleResult = GetEntityList((ISimpleTableReference)tableReference, conditions, environment, pmVals);

            tables = new ISimpleTableReference[] { (ISimpleTableReference)tableReference };
            return simpleResult;
        }

        /// <summary>
        /// Finds the reference for an entity, or a subtype of it, among one side's tables,
        /// preferring one not yet used for that entity. When every candidate is used, the used
        /// references that are also available are counted: none gives null, one is reused, and more
        /// than one throws NotImplementedException for an ambiguous join.
        /// </summary>
        private ISimpleTableReference FindTableReference(IEntityDefinition entityType, ICollection<ISimpleTableReference> availableTables, IDictionary<IEntityDefinition, ICollection<ISimpleTableReference>> usedTables)
        {
            foreach (ISimpleTableReference availableTable in availableTables)
            {
                if (availableTable.QueryEntity == entityType || availableTable.QueryEntity.IsA(entityType))
                {
                    if (!usedTables.ContainsKey(entityType) || !usedTables[entityType].Contains(availableTable))
                    {
                        return availableTable;
                    }
                }
            }

            ICollection<ISimpleTableReference> tables;
            if (usedTables.TryGetValue(entityType, out tables))
            {
                // Intersect here is the class's own LINQ helper, so duplicate references collapse.
                tables = Intersect(tables, availableTables);
                switch (tables.Count)
                {
                case 0:
                    return null;
                case 1:
                    ISimpleTableReference[] tableReferences = new ISimpleTableReference[1];
                    tables.CopyTo(tableReferences, 0);
                    return tableReferences[0];
                default:
                    throw new NotImplementedException(ResourceHelper.Exception_AmbiguousJoin(entityType.Name));
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reduces each row to its part for one table and keeps plain rows as they are. Order and
        /// count are preserved, so positions in the result match positions in the input list, which
        /// Combine relies on when it maps index pairs back to full rows.
        /// </summary>
        private ICollection<IDictionaryObjectEx> ExtractEntities(ICollection<IDictionaryObjectEx> allEntities, ISimpleTableReference table)
        {
            List<IDictionaryObjectEx> result = new List<IDictionaryObjectEx>(allEntities.Count);
            foreach (IDictionaryObjectEx pair in allEntities)
            {
                if (pair is JoinedDictionaryObject)
                {
                    result.Add(((JoinedDictionaryObject)pair).GetSimpleResult(table));
                }
                else
                {
                    result.Add(pair); ;
                }
            }
            return result;
        }

        /// <summary>
        /// Tells whether an attribute's table belongs to a query. A select with a table reference
        /// checks its join tree by correlation name; one with entity definitions checks that array.
        /// Updates and deletes compare their entity. Other query kinds are never bound.
        /// </summary>
        internal static bool IsBound(IStructuredQuery query, IAttributeOperand operand)
        {
            if (query is ISelectQuery)
            {
                if (((ISelectQuery)query).TableReference != null)
                {
                    return Contains(((ISelectQuery)query).TableReference, operand.SimpleTableReference);
                }
                else if (((ISelectQuery)query).EntityDefinitions != null)
                {
                    return (Array.IndexOf(((ISelectQuery)query).EntityDefinitions, operand.SimpleTableReference.QueryEntity) != -1);
                }
                return false;
            }
            if (query is IUpdateQuery)
            {
                return ((IUpdateQuery)query).EntityDefinition == operand.SimpleTableReference.QueryEntity;
            }
            if (query is IDeleteQuery)
            {
                return ((IDeleteQuery)query).EntityDefinition == operand.SimpleTableReference.QueryEntity;
            }

            return false;
        }

        /// <summary>
        /// Starts a join with a fresh used-table map. The recursive calls share that map, so nested
        /// joins bind each entity to distinct references where possible.
        /// </summary>
        private ICollection<IDictionaryObjectEx> Join(IJoinedTableReference join, IConditional conditions, ICollection<IDictionaryObjectEx> environment, IValueOperand[] pmVals, out IConditional newConditions)
        {
            return Join(join, conditions, new Dictionary<IEntityDefinition, ICollection<ISimpleTableReference>>(), environment, pmVals, out newConditions);
        }

        /// <summary>
        /// Returns conditions with the unnecessary optimized one removed
        /// </summary>
        private IConditional OptimizeConditions(IConditional givenConditions, IJoinedTableReference join, ITableReference tableToOptimize, IValueOperand[] pmVals, out IConditional matchingConditional)
        {
            // Stays null when neither side yields a key equality.
            matchingConditional = null;
            if (tableToOptimize is ISimpleTableReference)
            {
                IAttributeOperand attrOperand;

                ISimpleTableReference tableReference = (ISimpleTableReference)tableToOptimize;
                // This side already has its own key equality, which GetEntityList will use, so the
                // conditions are returned unchanged.
                IValueOperand val = GetPrimaryKeyValue(tableReference, givenConditions, pmVals, out attrOperand, out matchingConditional);
                if (val != null)
                {
                    return givenConditions;
                }
                
                // Only a simple reference on the other side of this join can lend its key value.
                ISimpleTableReference otherTableReference = null;
                if (tableToOptimize == join.Left)
                {
                    otherTableReference = join.Right as ISimpleTableReference;
                }
                else if (tableToOptimize == join.Right)
                {
                    otherTableReference = join.Left as ISimpleTableReference;
                }

                if (otherTableReference != null)
                {
                    // Carries the other side's key value across the relationship. Take Order as
                    // source and Customer as target, with target key Customer.Id and source key
                    // Order.CustomerId. A condition c.Id = 7 then gives the Order side index 0 in
                    // the target key and the new predicate o.CustomerId = 7, ANDed in front of the
                    // given conditions. GetConstrainingKeyValue finds that predicate first on this
                    // side.
                    val = GetPrimaryKeyValue(otherTableReference, givenConditions, pmVals, out attrOperand, out matchingConditional);
                    if (val != null)
                    {
                        IBinaryPredicate newPredicate = null;
                        // If the optimized side's entity is neither endpoint of the relationship,
                        // no predicate is built and the conditions come back unchanged.
                        if (join.JoinRelationship.SourceEntity == tableReference.QueryEntity)
                        {
                            int index = Array.IndexOf(join.JoinRelationship.TargetEntityKey.Attributes, attrOperand.AttributeDefinition);
                            if (index != -1)
                            {
                                newPredicate = m_QueryFactory.CreateBinaryPredicate(
                                    m_QueryFactory.CreateAttributeOperand(
                                        join.JoinRelationship.SourceEntityKey.Attributes[index],
                                        tableReference),
                                        PredicateOperator.EQUAL_TO,
                                    val);
                            }
                            else
                            {
                                return givenConditions;
                            }
                        }
                        else if (join.JoinRelationship.TargetEntity == tableReference.QueryEntity)
                        {
                            int index = Array.IndexOf(join.JoinRelationship.SourceEntityKey.Attributes, attrOperand.AttributeDefinition);
                            if (index != -1)
                            {
                                newPredicate = m_QueryFactory.CreateBinaryPredicate(
                                    m_QueryFactory.CreateAttributeOperand(
                                        join.JoinRelationship.TargetEntityKey.Attributes[index],
                                        tableReference),
                                        PredicateOperator.EQUAL_TO,
                                    val);
                            }
                            else
                            {
                                return givenConditions;
                            }
                        }

                        if (newPredicate != null)
                        {
                            return m_QueryFactory.CreateBinaryConditional(newPredicate, LogicalOperator.AND, givenConditions);
                        }
                        return givenConditions;
                    }
                    return givenConditions;
                }
                return givenConditions;
            }
            return givenConditions;
        }

        /// <summary>
        /// Returns the conditions with one node, matched by reference, removed, descending only
        /// through AND nodes. OR, NOT and predicates stay whole unless they are the node itself,
        /// and null means nothing is left. Removing B from (A AND B) AND C gives a new A AND C.
        /// </summary>
        private IConditional RemoveCondition(IConditional conditions, IConditional conditionToRemove)
        {
            if (conditions == conditionToRemove)
            {
                return null;
            }

            IBinaryConditional binaryConditional = conditions as IBinaryConditional;
            if (binaryConditional != null && binaryConditional.LogicalOperator == LogicalOperator.AND)
            {
                IConditional ret1 = RemoveCondition(binaryConditional.Conditional, conditionToRemove);
                if (ret1 == null)
                {
                    return binaryConditional.SecondConditional;
                }

                IConditional ret2 = RemoveCondition(binaryConditional.SecondConditional, conditionToRemove);
                if (ret2 == null)
                {
                    return ret1;
                }

                return m_QueryFactory.CreateBinaryConditional(ret1, LogicalOperator.AND, ret2);
            }

            return conditions;
        }

        /// <summary>
        /// Runs one join node. It fetches left and right rows with conditions rewritten for each
        /// side, stops early when either side is empty, and finds which side holds the
        /// relationship's source and which its target. It then matches rows on the relationship
        /// keys and combines the matching pairs into joined rows. newConditions stays the given
        /// tree unless a filter used by both sides can be dropped.
        /// </summary>
        private ICollection<IDictionaryObjectEx> Join(IJoinedTableReference join, IConditional conditions, IDictionary<IEntityDefinition, ICollection<ISimpleTableReference>> usedTables, ICollection<IDictionaryObjectEx> environment, IValueOperand[] pmVals, out IConditional newConditions)
        {
            // Store the new conditions separately from the conditions, in case we need to optimize the conditions list.
            newConditions = conditions;

            // First, find all possible values that our joined tables can take on
            ICollection<IDictionaryObjectEx> leftList, rightList;
            ICollection<ISimpleTableReference> leftTables, rightTables;

            IConditional matchingLeftConditional;
            leftList = GetEntityList(join.Left, OptimizeConditions(conditions, join, join.Left, pmVals, out matchingLeftConditional), usedTables, environment, pmVals, out leftTables);
            // An empty side makes the inner join empty, so the right side is never fetched in that
            // case.
            if (leftList.Count == 0)
            {
                return ms_EmptyResult;
            }

            IConditional matchingRightConditional;
            rightList = GetEntityList(join.Right, OptimizeConditions(conditions, join, join.Right, pmVals, out matchingRightConditional), usedTables, environment, pmVals, out rightTables);
            if (rightList.Count == 0)
            {
                return ms_EmptyResult;
            }

            // Equal nodes mean one key equality already constrained both sides. If only the right
            // side has c.Id = 7, the left side inherits that node through OptimizeConditions and
            // the right side finds it directly, so it is removed from what the caller still has to
            // filter. When both are null, the tree's contents stay the same.
            if (matchingLeftConditional == matchingRightConditional)
            {
                newConditions = RemoveCondition(conditions, matchingLeftConditional);
            }

            IRelationship relationship = join.JoinRelationship;
            ISimpleTableReference sourceTable = null;
            ISimpleTableReference targetTable = null;

            ISimpleTableReference tableReferenceInLeftList, tableReferenceInRightList;
            ICollection<IDictionaryObjectEx> sourceEntities = null;
            ICollection<IDictionaryObjectEx> targetEntities = null;
            int sourceIndex = -1;
            int targetIndex = -1;

            // The source entity may be found on either side. When both qualify the left is chosen,
            // and the chosen reference is recorded as used, so later look-ups for the same entity
            // prefer another.
            tableReferenceInLeftList = FindTableReference(relationship.SourceEntity, leftTables, usedTables);
            tableReferenceInRightList = FindTableReference(relationship.SourceEntity, rightTables, usedTables);
            if (tableReferenceInLeftList != null && tableReferenceInRightList != null)
            {
                // Could find it in either, just choose the left for now
                sourceTable = tableReferenceInLeftList;
                AddUsedTable(usedTables, relationship.SourceEntity, tableReferenceInLeftList);
                sourceEntities = ExtractEntities(leftList, tableReferenceInLeftList);
                sourceIndex = 0;
            }
            else if (tableReferenceInLeftList != null)
            {
                sourceTable = tableReferenceInLeftList;
                sourceEntities = ExtractEntities(leftList, tableReferenceInLeftList);
                AddUsedTable(usedTables, relationship.SourceEntity, tableReferenceInLeftList);
                sourceIndex = 0;
            }
            else if (tableReferenceInRightList != null)
            {
                sourceTable = tableReferenceInRightList;
                sourceEntities = ExtractEntities(rightList, tableReferenceInRightList);
                AddUsedTable(usedTables, relationship.SourceEntity, tableReferenceInRightList);
                sourceIndex = 1;
            }

            // The target prefers the right side when both qualify, mirroring the choice made for
            // the source.
            tableReferenceInLeftList = FindTableReference(relationship.TargetEntity, leftTables, usedTables);
            tableReferenceInRightList = FindTableReference(relationship.TargetEntity, rightTables, usedTables);
            if (tableReferenceInLeftList != null && tableReferenceInRightList != null)
            {
                // Could find it in either, just choose the right for now
                targetTable = tableReferenceInRightList;
                AddUsedTable(usedTables, relationship.TargetEntity, tableReferenceInRightList);
                targetEntities = ExtractEntities(rightList, tableReferenceInRightList);
                targetIndex = 1;
            }
            else if (tableReferenceInLeftList != null)
            {
                targetTable = tableReferenceInLeftList;
                AddUsedTable(usedTables, relationship.TargetEntity, tableReferenceInLeftList);
                targetEntities = ExtractEntities(leftList, tableReferenceInLeftList);
                targetIndex = 0;
            }
            else if (tableReferenceInRightList != null)
            {
                targetTable = tableReferenceInRightList;
                AddUsedTable(usedTables, relationship.TargetEntity, tableReferenceInRightList);
                targetEntities = ExtractEntities(rightList, tableReferenceInRightList);
                targetIndex = 1;
            }

            // An endpoint found on neither side means the relationship does not connect these
            // tables, so the join is rejected.
            if (sourceEntities == null || targetEntities == null)
            {
                throw new ArgumentException(ResourceHelper.Exception_InvalidJoin(relationship.Name,
                    relationship.SourceEntity.Name, relationship.TargetEntity.Name, join.Left.Sql, join.Right.Sql));
            }

            // Produces index pairs into the extracted source and target lists.
            IList<int[]> joinedResult = Join(join, relationship, sourceTable, sourceEntities, targetTable, targetEntities, environment);

            // The index pairs point into the extracted lists, whose order matches the full side
            // lists, so Combine reads whole rows from those.
            ICollection<IDictionaryObjectEx> result = Combine(join, joinedResult, sourceTable, sourceIndex, targetTable, targetIndex, new ICollection<ISimpleTableReference>[]{ leftTables,  rightTables },
                                       new ICollection<IDictionaryObjectEx>[]{ leftList, rightList });
            return result;
        }

        /// <summary>
        /// Records a reference as used for an entity, at most once per entity.
        /// </summary>
        private static void AddUsedTable(IDictionary<IEntityDefinition, ICollection<ISimpleTableReference>> usedTables, IEntityDefinition entityDefinition, ISimpleTableReference usedTable)
        {
            if (!usedTables.ContainsKey(entityDefinition))
            {
                usedTables[entityDefinition] = new List<ISimpleTableReference>();
            }
            if (!usedTables[entityDefinition].Contains(usedTable))
            {
                usedTables[entityDefinition].Add(usedTable);
            }
        }

        /// <summary>
        /// Nested-loop join: each source row is compared with each target row on the relationship
        /// key attributes, using EQUAL_TO matching. Each match adds [sourcePosition,
        /// targetPosition]; with 3 source rows and 4 target rows, source row 0 matching target row
        /// 2 adds [0, 2]. Positions follow the enumeration order of the collections.
        /// </summary>
        private IList<int[]> Join(IJoinedTableReference join, IRelationship relationship, ISimpleTableReference sourceTable, ICollection<IDictionaryObjectEx> sourceEntities, ISimpleTableReference targetTable, ICollection<IDictionaryObjectEx> targetEntities, ICollection<IDictionaryObjectEx> environment)
        {
            // Assume index 0 is left and index 1 is right.
            List<int[]> joinedResult = new List<int[]>(Math.Max(sourceEntities.Count, targetEntities.Count));
            // The key objects are compared by reference. When the target key is the target's
            // primary key, each source row is taken to match at most one target, and the inner
            // loop stops at its first match.
            bool isTargetKey = relationship.TargetEntityKey == relationship.TargetEntity.PrimaryKey;
            int sourceTableIndex = 0;
            foreach (IDictionaryObjectEx sourceEntity in sourceEntities)
            {
                int targetTableIndex = 0;
                foreach (IDictionaryObjectEx targetEntity in targetEntities)
                {
                    bool matches = true;
                    // Keys of different lengths are compared only up to the shorter one; with
                    // zero-length keys every pair matches.
                    for (int i = 0; i < Math.Min(relationship.SourceEntityKey.Attributes.Length, relationship.TargetEntityKey.Attributes.Length); i++)
                    {
                        if (!OdtDataTable.Matches(PredicateOperator.EQUAL_TO, OdtDataTable.GetValue(sourceEntity, sourceTable, relationship.SourceEntityKey.Attributes[i]), OdtDataTable.GetValue(targetEntity, targetTable, relationship.TargetEntityKey.Attributes[i])))
                        {
                            matches = false;
                            break;
                        }
                    }

                    if (matches)
                    {
                        joinedResult.Add(new int[] { sourceTableIndex, targetTableIndex });
                        if (isTargetKey)
                        {
                            break;
                        }
                    }

                    targetTableIndex++;
                }

                sourceTableIndex++;
            }

            return joinedResult;
        }

        /// <summary>
        /// Combine the left and right at positions indicated by the 2 element int arrays of joinedResult into a single
        /// dictionary object
        /// </summary>
        private IList<IDictionaryObjectEx> Combine(IJoinedTableReference join, IList<int[]> joinedResult, ISimpleTableReference sourceTable, int sourceIndex, ISimpleTableReference targetTable, int targetIndex, ICollection<ISimpleTableReference>[] leftAndRightTables, ICollection<IDictionaryObjectEx>[] leftAndRightJoins)
        {
            // An empty pair list gives an empty array without reading the side lists.
            IDictionaryObjectEx[] ret = new IDictionaryObjectEx[joinedResult.Count];

            if (joinedResult.Count > 0)
            {
                // Despite their names, these arrays hold the source side's and the target side's
                // full rows, chosen by sourceIndex and targetIndex, which may point at either
                // side.
                IDictionaryObjectEx[] leftEntities = new IDictionaryObjectEx[leftAndRightJoins[sourceIndex].Count];
                IDictionaryObjectEx[] rightEntities = new IDictionaryObjectEx[leftAndRightJoins[targetIndex].Count];
                leftAndRightJoins[sourceIndex].CopyTo(leftEntities, 0);
                leftAndRightJoins[targetIndex].CopyTo(rightEntities, 0);
                // Only sizes the per-row dictionary.
                int totalTables = leftAndRightTables[0].Count + leftAndRightTables[1].Count;

                for (int i = 0; i < joinedResult.Count; i++)
                {
                    int leftIndex = joinedResult[i][0];
                    int rightIndex = joinedResult[i][1];
                    IDictionaryObjectEx left = leftEntities[leftIndex];
                    IDictionaryObjectEx right = rightEntities[rightIndex];

                    Dictionary<ISimpleTableReference, IDictionaryObjectEx> results = new Dictionary<ISimpleTableReference, IDictionaryObjectEx>(totalTables);
                    // A joined row contributes its part for every table on its side; a plain row
                    // is stored under that side's single table reference.
                    if (left is JoinedDictionaryObject)
                    {
                        foreach (ISimpleTableReference table in leftAndRightTables[sourceIndex])
                        {
                            results.Add(table, ((JoinedDictionaryObject)left).GetSimpleResult(table));
                        }
                    }
                    else
                    {
                        ICollection<ISimpleTableReference> tables = leftAndRightTables[sourceIndex];
                        ISimpleTableReference[] tableReferences = new ISimpleTableReference[tables.Count];
                        tables.CopyTo(tableReferences, 0);
                        results.Add(tableReferences[0], left);
                    }
                    if (right is JoinedDictionaryObject)
                    {
                        foreach (ISimpleTableReference table in leftAndRightTables[targetIndex])
                        {
                            results.Add(table, ((JoinedDictionaryObject)right).GetSimpleResult(table));
                        }
                    }
                    else
                    {
                        ICollection<ISimpleTableReference> tables = leftAndRightTables[targetIndex];
                        ISimpleTableReference[] tableReferences = new ISimpleTableReference[tables.Count];
                        tables.CopyTo(tableReferences, 0);
                        results.Add(tableReferences[0], right);
                    }

                    // Every combined row carries a type built from this join reference.
                    ret[i] = new JoinedDictionaryObject(new TableReferenceDataModelType(join), results);
                }
            }

            return ret;
        }

        /// <summary>
        /// Pre-filter entites based on indexed columns like primary key and index
        /// </summary>
        private bool ExtractPrimaryKeyPredicate(IEntityDefinition entityDef, IConditional conditions, IValueOperand[] pmVals, out IBinaryPredicate pkPredicate, out IConditional newConditions)
        {
            // Finds an equality on the entity's single primary-key attribute against a literal, or
            // against a parameter that is in range and not null, searching AND branches left then
            // right. On success newConditions holds the rest of the tree: from Id = @0 AND Name =
            // 'x' it takes Id = @0 and leaves Name = 'x'. A lone predicate leaves null, meaning
            // nothing else needs filtering.
            pkPredicate = null;
            newConditions = null;
            if (conditions == null || entityDef.PrimaryKey.Attributes.Length != 1)
            {
                return false;
            }

            // An OR or any other conditional stops the search, since a key equality inside it
            // would not constrain every row.
            IBinaryConditional bc = conditions as IBinaryConditional;
            if (bc != null)
            {
                if (bc.LogicalOperator != LogicalOperator.AND) return false;

                if (ExtractPrimaryKeyPredicate(entityDef, bc.Conditional, pmVals, out pkPredicate, out newConditions))
                {
                    if (newConditions != null)
                    {
                        newConditions = m_QueryFactory.CreateBinaryConditional(newConditions, LogicalOperator.AND, bc.SecondConditional);
                    }
                    else
                    {
                        newConditions = bc.SecondConditional;
                    }
                    return true;
                }
                else if (ExtractPrimaryKeyPredicate(entityDef, bc.SecondConditional, pmVals, out pkPredicate, out newConditions))
                {
                    if (newConditions != null)
                    {
                        newConditions = m_QueryFactory.CreateBinaryConditional(bc.Conditional, LogicalOperator.AND, newConditions);
                    }
                    else
                    {
                        newConditions = bc.Conditional;
                    }
                    return true;
                }
                return false;
            }

            IBinaryPredicate bp = conditions as IBinaryPredicate;
            if (bp != null)
            {
                if (bp.Operator != PredicateOperator.EQUAL_TO) return false;
                IOperand other = bp.SecondOperand;
                // The attribute may sit on either side of the equality; the other operand is taken
                // as the value.
                IAttributeOperand attrOp = bp.Operand as IAttributeOperand;
                if (attrOp == null)
                {
                    attrOp = bp.SecondOperand as IAttributeOperand;
                    if (attrOp == null)
                    {
                        return false;
                    }
                    other = bp.Operand;
                }

                // Make sure it is a primary key.
                if (attrOp.AttributeDefinition != entityDef.PrimaryKey.Attributes[0])
                {
                    return false;
                }

                IValueOperand valOp = other as IValueOperand;
                if (valOp == null)
                {
                    IParameterOperand paramOp = other as IParameterOperand;
                    // A parameter outside pmVals, or no pmVals at all, leaves the value unknown,
                    // so no pre-filter is chosen.
                    if (paramOp == null || pmVals == null || paramOp.Position < 0 || paramOp.Position >= pmVals.Length)
                    {
                        return false;
                    }
                    else
                    {
                        valOp = pmVals[paramOp.Position];
                        if (valOp == null)
                        {    // only filter if the predicate value really exists.
                            return false;
                        }
                    }
                }

                pkPredicate = bp;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pre-filter entites based on indexed columns like primary key and index
        /// </summary>
        private bool ExtractIndexedColumnPredicate(IDataTable dataTable, IConditional conditions, IValueOperand[] pmVals, out IBinaryPredicate pkPredicate, out IConditional newConditions)
        {
            // Same extraction as ExtractPrimaryKeyPredicate, but any attribute the table reports
            // as indexed qualifies, with EQUAL_TO or IN, and multi-attribute keys are allowed.
            pkPredicate = null;
            newConditions = null;
            if (conditions == null)
            {
                return false;
            }

            IBinaryConditional bc = conditions as IBinaryConditional;
            if (bc != null)
            {
                if (bc.LogicalOperator != LogicalOperator.AND) return false;

                if (ExtractIndexedColumnPredicate(dataTable, bc.Conditional, pmVals, out pkPredicate, out newConditions))
                {
                    if (newConditions != null)
                    {
                        newConditions = m_QueryFactory.CreateBinaryConditional(newConditions, LogicalOperator.AND, bc.SecondConditional);
                    }
                    else
                    {
                        newConditions = bc.SecondConditional;
                    }
                    return true;
                }
                else if (ExtractIndexedColumnPredicate(dataTable, bc.SecondConditional, pmVals, out pkPredicate, out newConditions))
                {
                    if (newConditions != null)
                    {
                        newConditions = m_QueryFactory.CreateBinaryConditional(bc.Conditional, LogicalOperator.AND, newConditions);
                    }
                    else
                    {
                        newConditions = bc.Conditional;
                    }
                    return true;
                }
                return false;
            }

            IBinaryPredicate bp = conditions as IBinaryPredicate;
            if (bp != null)
            {
                if (bp.Operator != PredicateOperator.EQUAL_TO && bp.Operator != PredicateOperator.IN) return false;
                IOperand other = bp.SecondOperand;
                IAttributeOperand attrOp = bp.Operand as IAttributeOperand;
                if (attrOp == null)
                {
                    attrOp = bp.SecondOperand as IAttributeOperand;
                    if (attrOp == null)
                    {
                        return false;
                    }
                    other = bp.Operand;
                }

                // Make sure it is an indexed column.
                if (!dataTable.IsIndexed(attrOp.AttributeDefinition))
                {
                    return false;
                }

                IValueOperand valOp = other as IValueOperand;
                if (valOp == null)
                {
                    IParameterOperand paramOp = other as IParameterOperand;
                    if (paramOp == null || pmVals == null || paramOp.Position < 0 || paramOp.Position >= pmVals.Length)
                    {
                        return false;
                    }
                    else
                    {
                        valOp = pmVals[paramOp.Position];
                        if (valOp == null)
                        {    // only filter if the predicate value really exists.
                            return false;
                        }
                    }
                }

                pkPredicate = bp;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Narrows one entity's rows before general filtering: a primary-key predicate is tried
        /// first, then an indexed-column predicate, each evaluated by the table. newConditions is
        /// what still has to be applied. With neither predicate, all rows are returned and the
        /// conditions stay whole.
        /// </summary>
        private ICollection<IDictionaryObjectEx> PreFilter(IEntityDefinition entityDef, IConditional conditions, ICollection<IDictionaryObjectEx> environment, IValueOperand[] pmVals, out IConditional newConditions)
        {
            IDataTable dataTable = GetDataTable(entityDef);

            IBinaryPredicate pkPredicate = null;
            if (ExtractPrimaryKeyPredicate(entityDef, conditions, pmVals, out pkPredicate, out newConditions))
            {
                // A key lookup in an empty local table falls back to the parent's table for the
                // same entity, one level up only; the indexed-column path has no such fallback.
                if (dataTable.Count == 0 && m_Parent != null)
                    dataTable = m_Parent.GetDataTable(entityDef);

                return dataTable.Filter(entityDef, null, pkPredicate.Operand, pkPredicate.Operator, pkPredicate.SecondOperand, pmVals, new List<IDictionaryObjectEx>());
            }
            else if (ExtractIndexedColumnPredicate(dataTable, conditions, pmVals, out pkPredicate, out newConditions))
            {
                return dataTable.Filter(entityDef, null, pkPredicate.Operand, pkPredicate.Operator, pkPredicate.SecondOperand, pmVals, new List<IDictionaryObjectEx>());
            }

            // Reset because a failed extraction leaves newConditions null, which callers read as
            // nothing left to filter.
            newConditions = conditions;
            return dataTable.Values;
        }

        /// <summary>
        /// Returns the input itself when it is already a collection, so callers may get back the
        /// very object they passed in; other sequences are copied into a new list.
        /// </summary>
        private ICollection<IDictionaryObjectEx> PopulateListFromEnumerable(IEnumerable<IDictionaryObjectEx> inputList)
        {
            ICollection<IDictionaryObjectEx> collection = inputList as ICollection<IDictionaryObjectEx>;

            if (collection == null)
            {
                List<IDictionaryObjectEx> tempList = new List<IDictionaryObjectEx>();
                foreach (var item in inputList)
                {
                    tempList.Add(item);
                }
                return tempList;
            }

            return collection;
        }

        /// <summary>
        /// Evaluates a condition tree over rows; a null condition keeps every row. Predicates go to
        /// the table of a bound attribute. AND intersects, and OR unites, the results of filtering
        /// the full input by each branch, while NOT subtracts the branch's matches from the input.
        /// The specific predicate kinds are tested before IPredicate so that each reaches its own
        /// overload.
        /// </summary>
        public ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> inputList, IStructuredQuery query, IConditional condition, IValueOperand[] pmVals, ICollection<IDictionaryObjectEx> environment)
        {
            if (inputList == null)
            {
                throw new ArgumentNullException("inputList");
            }

            if (condition == null)
            {
                return PopulateListFromEnumerable(inputList);
            }

            // Trinary predicates are not evaluated in memory.
            if (condition is ITrinaryPredicate)
            {
                throw new NotImplementedException();
            }
            else if (condition is IBinaryPredicate)
            {
                return Filter(inputList, query, (IBinaryPredicate)condition, pmVals, environment);
            }
            else if (condition is ISubqueryPredicate)
            {
                return Filter(inputList, (ISubqueryPredicate)condition, pmVals);
            }
            else if (condition is IPredicate)
            {
                return Filter(inputList, query, (IPredicate)condition, pmVals);
            }
            else if (condition is IBinaryConditional)
            {
                // Both branches see the full input, and the set operations drop duplicates, so a
                // row matching both OR branches appears once.
                ICollection<IDictionaryObjectEx> firstResult = Filter(inputList, query, ((IBinaryConditional)condition).Conditional, pmVals, environment);
                ICollection<IDictionaryObjectEx> secondResult = Filter(inputList, query, ((IBinaryConditional)condition).SecondConditional, pmVals, environment);

                if (((IBinaryConditional)condition).LogicalOperator == LogicalOperator.AND)
                {
                    return Intersect(firstResult, secondResult);
                }
                else
                {
                    return Union(firstResult, secondResult);
                }
            }
            else if (condition is INOTConditional)
            {
                return Difference(inputList, Filter(inputList, query, ((INOTConditional)condition).Conditional, pmVals, environment));
            }

            // Any other conditional type is rejected.
            throw new ArgumentException(ResourceHelper.Exception_UnsupportedConditional(condition.GetType().Name), "condition");
        }

        /// <summary>
        /// Hands the predicate to the table of whichever side is bound to the query: an attribute
        /// on the left, then one on the right, then the first parameter of a scalar function on
        /// either side. When none is bound, a warning is logged and the input comes back
        /// unfiltered, so the predicate is not applied.
        /// </summary>
        private ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> inputList, IStructuredQuery query, IBinaryPredicate binaryPredicate, IValueOperand[] pmVals, ICollection<IDictionaryObjectEx> environment)
        {
            if (binaryPredicate.Operand is IAttributeOperand && IsBound(query, (IAttributeOperand)binaryPredicate.Operand))
            {
                IEntityDefinition entityDef = ((IAttributeOperand)binaryPredicate.Operand).SimpleTableReference.QueryEntity;
                return GetDataTable(entityDef).Filter(inputList, binaryPredicate.Operand, binaryPredicate.Operator, binaryPredicate.SecondOperand, pmVals, environment);
            }
            else if (binaryPredicate.SecondOperand is IAttributeOperand && IsBound(query, (IAttributeOperand)binaryPredicate.SecondOperand))
            {
                IEntityDefinition entityDef = ((IAttributeOperand)binaryPredicate.SecondOperand).SimpleTableReference.QueryEntity;
                return GetDataTable(entityDef).Filter(inputList, binaryPredicate.Operand, binaryPredicate.Operator, binaryPredicate.SecondOperand, pmVals, environment);
            }
            else if (binaryPredicate.Operand is IScalarFunctionOperand && IsBound(query, ((IScalarFunctionOperand)(binaryPredicate.Operand)).Parameters[0]))
            {
                IAttributeOperand attribute = ((IScalarFunctionOperand)(binaryPredicate.Operand)).Parameters[0];
                IEntityDefinition entityDef = attribute.SimpleTableReference.QueryEntity;
                return GetDataTable(entityDef).Filter(inputList, binaryPredicate.Operand, binaryPredicate.Operator, binaryPredicate.SecondOperand, pmVals, environment);
            }
            else if (binaryPredicate.SecondOperand is IScalarFunctionOperand && IsBound(query, ((IScalarFunctionOperand)(binaryPredicate.SecondOperand)).Parameters[0]))
            {
                IAttributeOperand attribute = ((IScalarFunctionOperand)(binaryPredicate.SecondOperand)).Parameters[0];
                IEntityDefinition entityDef = attribute.SimpleTableReference.QueryEntity;
                return GetDataTable(entityDef).Filter(inputList, binaryPredicate.Operand, binaryPredicate.Operator, binaryPredicate.SecondOperand, pmVals, environment);
            }
            else
            {
                NuLogger.Warn(ResourceHelper.Warning_UnsupportedInMemoryQuery("binary predicate", binaryPredicate.Sql, query.Sql));
            }

            return PopulateListFromEnumerable(inputList);
        }

        /// <summary>
        /// A unary predicate needs an attribute operand; otherwise a warning is logged and every
        /// input row is kept.
        /// </summary>
        private ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> inputList, IStructuredQuery query, IPredicate predicate, IValueOperand[] pmVals)
        {
            if (predicate.Operand is IAttributeOperand)
            {
                return GetDataTable(((IAttributeOperand)predicate.Operand).SimpleTableReference.QueryEntity).Filter(inputList, predicate, pmVals);
            }
            NuLogger.Warn(ResourceHelper.Warning_UnsupportedInMemoryQuery("unary predicate", predicate.Sql, query.Sql));

            return PopulateListFromEnumerable(inputList);
        }

        /// <summary>
        /// Evaluates EXISTS. For each row it runs the nested select over the cache with that row as
        /// the single-element environment, and keeps the row when the select returns anything.
        /// Other operators throw. A List input is used directly, and FindAll returns a new list.
        /// </summary>
        private ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> inputList, ISubqueryPredicate subQueryPredicate, IValueOperand[] pmVals)
        {
            ISelectQuery nestedQuery = subQueryPredicate.SubqueryOperand.Subquery;
            PredicateOperator predicateOperator = subQueryPredicate.Operator;

            // One array serves every row and is overwritten before each nested select.
            IDictionaryObjectEx[] tmp = new IDictionaryObjectEx[1];

            //http://stackoverflow.com/questions/11403333/struggling-to-understand-why-error-cs1628-cannot-use-in-instance-in-anonymous
            //We have to use a temp variable to hold the outer reference.
            Predicate<IDictionaryObjectEx> match = (binding) =>
                {
                    tmp[0] = binding;

                    // No persistent reader is passed, so the nested query sees only cached rows.
                    var result = Select(nestedQuery, null, (ICollection<IDictionaryObjectEx>)tmp, pmVals);
                    return result != null && result.Count > 0;
                };

            List<IDictionaryObjectEx> bindings = (inputList is List<IDictionaryObjectEx>) ?
                (List<IDictionaryObjectEx>)inputList :
                new List<IDictionaryObjectEx>(inputList);

            if (predicateOperator == PredicateOperator.EXISTS)
            {
                return bindings.FindAll(match);
            }
            else
            {
                throw new ArgumentException(ResourceHelper.Exception_UnsupportedPredicateQuery);
            }
        }

        /// <summary>
        /// LINQ set operation with default equality: the result has no duplicates and keeps the
        /// first collection's order.
        /// </summary>
        private ICollection<T> Intersect<T>(ICollection<T> firstResult, ICollection<T> secondResult)
        {
            return firstResult.Intersect(secondResult).ToList();
        }

        /// <summary>
        /// Rows of the first collection come first, then the new ones from the second, with
        /// duplicates removed.
        /// </summary>
        private ICollection<T> Union<T>(ICollection<T> firstResult, ICollection<T> secondResult)
        {
            return firstResult.Union(secondResult).ToList();
        }

        /// <summary>
        /// Removes every row found in the second collection, and also collapses duplicates in the
        /// first.
        /// </summary>
        private ICollection<T> Difference<T>(IEnumerable<T> firstResult, ICollection<T> secondResult)
        {
            return firstResult.Except(secondResult).ToList();
        }

        /// <summary>
        /// A null object counts as removed, as does one with either the store-deleted or the
        /// delete-pending flag set.
        /// </summary>
        internal static bool IsRemoved(IDictionaryObjectEx dataObject)
        {
            return dataObject == null ||
                (dataObject.State & (DataObjectStates.DataStoreDeleted | DataObjectStates.DeletePending)) != 0;
        }

        private ICollection<IDictionaryObjectEx> MergeToCache(ICollection<IDictionaryObjectEx> cacheResults, ICollection<IDictionaryObjectEx> persistentResults)
        {
            // This function merges persistent results that are not already in the cache with
            // cache results.
            if (cacheResults.Count == 0)
            {
                // Nothing in cache results. Just return all persistent
                return persistentResults;
            }
            // Rows already among the cache results are skipped. Contains scans list inputs
            // linearly, so the cost grows with the product of both sizes.
            List<IDictionaryObjectEx> realResults = new List<IDictionaryObjectEx>(persistentResults.Count);

            // Walk the persistent results
            foreach (IDictionaryObjectEx persistentResult in persistentResults)
            {
                if (!cacheResults.Contains(persistentResult))
                {
                    // Not in cache results. Add unless it has been removed.
                    if (persistentResult is JoinedDictionaryObject)
                    {
                        // A joined row is dropped when any one of its parts is removed.
                        bool intCache = false;
                        foreach (KeyValuePair<ISimpleTableReference, IDictionaryObjectEx> pair in (JoinedDictionaryObject)persistentResult)
                        {
                            if (IsRemoved(pair.Value))
                            {
                                intCache = true;
                                break;
                            }
                        }
                        if (!intCache)
                        {
                            realResults.Add(persistentResult);
                        }
                    }
                    else if (!IsRemoved(persistentResult))
                    {
                        realResults.Add(persistentResult);
                    }
                }
            }
            // Result order: new persistent rows first, then all cache rows.
            realResults.AddRange(cacheResults);

            return realResults;
        }

        /// <summary>
        /// Public entry point: runs the query with an empty environment and copies the result into
        /// a new array. An empty result returns the shared read-only empty list, so callers must
        /// not add to it.
        /// </summary>
        public IList<IDictionaryObjectEx> Select(ISelectQuery query, OdtPersistentDataReader persistentDataReader, params IValueOperand[] pmVals)
        {
            ICollection<IDictionaryObjectEx> environment = new List<IDictionaryObjectEx>();
            ICollection<IDictionaryObjectEx> result = Select(query, persistentDataReader, environment, pmVals);
            if (result.Count == 0)
            {
                return ms_EmptyResult;
            }

            IDictionaryObjectEx[] ret = new IDictionaryObjectEx[result.Count];
            result.CopyTo(ret, 0);

            return ret;
        }

        /// <summary>
        /// Chooses a path by query shape. A child table reference is replaced by its child query. A
        /// simple reference is pre-filtered and then filtered by the remaining conditions; a join
        /// tree without a flat table list goes through Join; a flat table list goes through
        /// SelectFromSimpleTableCollection. Entity definitions allow exactly one entity. Any
        /// exception in this stage is rethrown as CacheException carrying the query. The cached
        /// rows are then pruned, merged with the reader's rows when a reader is given, and made
        /// distinct.
        /// </summary>
        private ICollection<IDictionaryObjectEx> Select(ISelectQuery query, OdtPersistentDataReader persistentDataReader, ICollection<IDictionaryObjectEx> environment, params IValueOperand[] pmVals)
        {
            ICollection<IDictionaryObjectEx> directResult;
            // The logger covers the whole query, including the reader call.
            using (new DurationLogger())
            {
                try
                {
                    if (query.TableReference != null)
                    {
                        ISelectQuery selectQuery = query;
                        if (selectQuery.TableReference is IChildTableReference)
                        {
                            selectQuery = ((IChildTableReference)selectQuery.TableReference).ChildQuery;
                        }
                        ISimpleTableReference sTabRef = selectQuery.TableReference as ISimpleTableReference;
                        IJoinedTableReference jTabRef = selectQuery.TableReference as IJoinedTableReference;

                        // Simple query
                        if (sTabRef != null)
                        {
                            IConditional newConditions;
                            ICollection<IDictionaryObjectEx> preFiltered = PreFilter(sTabRef.QueryEntity, selectQuery.Conditional, environment, pmVals, out newConditions);
                            if (preFiltered.Count > 0)
                            {
                                // Filtering only runs when the pre-filter left rows and some
                                // conditions remain.
                                directResult = (newConditions == null) ? preFiltered : Filter(preFiltered, selectQuery, newConditions, pmVals, environment);
                            }
                            else
                            {
                                directResult = ms_EmptyResult;
                            }
                        }
                        // One to one query
                        else if (jTabRef.SimpleTableReferences == null)
                        {
                            IConditional newConditions;
                            ICollection<IDictionaryObjectEx> join = Join(jTabRef, selectQuery.Conditional, environment, pmVals, out newConditions);
                            if (join.Count > 0)
                            {
                                directResult = (newConditions == null) ? join : Filter(join, selectQuery, newConditions, pmVals, environment);
                            }
                            else
                            {
                                directResult = ms_EmptyResult;
                            }
                        }
                        else
                        {
                            directResult = SelectFromSimpleTableCollection(selectQuery, jTabRef, environment, pmVals);
                        }
                    }
                    else if (query.EntityDefinitions != null)
                    {
                        if (query.EntityDefinitions.Length == 1)
                        {
                            IConditional newConditions;
                            ICollection<IDictionaryObjectEx> preFiltered = PreFilter(query.EntityDefinitions[0], query.Conditional, environment, pmVals, out newConditions);
                            if (preFiltered.Count > 0)
                            {
                                directResult = (newConditions == null) ? preFiltered : Filter(preFiltered, query, newConditions, pmVals, environment);
                            }
                            else
                            {
                                directResult = ms_EmptyResult;
                            }
                        }
                        else
                        {
                            // Thrown inside the try, so callers see it wrapped in CacheException.
                            throw new ArgumentException(ResourceHelper.UnsupportedSelectQuery, "query");
                        }
                    }
                    else
                    {
                        directResult = ms_EmptyResult;
                    }
                }
                catch (Exception ex)
                {
                    throw new CacheException(ResourceHelper.Exception_QueryFailed, ex, query);
                }

                // No results and no data reader. Short circuit
                if (directResult.Count == 0 && persistentDataReader == null)
                {
                    return directResult;
                }

                // Only add to MemCache if there is a data reader. Otherwise it will just heats up the memcache to satisfy this request.
                ICollection<IDictionaryObjectEx> result = PruneResult(directResult, query);

                if (persistentDataReader != null)
                {
                    // The reader takes an IList, so any other collection is copied into a list.
                    if (!(result is IList<IDictionaryObjectEx>))
                    {
                        result = new List<IDictionaryObjectEx>(result);
                    }

                    // The reader receives the pruned cache rows and returns rows from the store.
                    // Those are pruned the same way, so both sets have the same shape before
                    // merging.
                    ICollection<IDictionaryObjectEx> dbResults = persistentDataReader((IList<IDictionaryObjectEx>)result);
                    dbResults = PruneResult(dbResults, query);

                    result = MergeToCache(result, dbResults);
                }

                // Distinct runs last, after the merge.
                result = MakeDistinct(result, query);
                return result;
            }
        }

        /// <summary>
        /// Shapes rows to the query's selected tables, judging the shape from the first row. With
        /// one selected table, joined rows are cut down to that table's part, and a row without
        /// that part throws; plain rows are only checked, through the first row's entity, to be of
        /// the selected entity. With several selected tables, fewer than a joined row holds, each
        /// row is rebuilt with just those tables. Otherwise rows pass unchanged.
        /// </summary>
        private ICollection<IDictionaryObjectEx> PruneResult(ICollection<IDictionaryObjectEx> finalResults, ISelectQuery query)
        {
            if (finalResults.Count == 0)
            {
                return finalResults;
            }
            // The enumerator is disposed right after the first row is read.
            IEnumerator<IDictionaryObjectEx> enumerator = finalResults.GetEnumerator();
            enumerator.MoveNext();
            IDictionaryObjectEx exemplar = enumerator.Current;
            enumerator.Dispose();
            JoinedDictionaryObject jdo = exemplar as JoinedDictionaryObject;
            List<ISimpleTableReference> selectedTables = new List<ISimpleTableReference>();
            QueryUtility.GetSimpleTableReferences(query.AttributeExpression, selectedTables);
            if (selectedTables.Count == 1)
            {
                ISimpleTableReference tableReference = selectedTables[0];
                if (jdo != null)
                {
                    List<IDictionaryObjectEx> newResult = new List<IDictionaryObjectEx>(finalResults.Count);
                    foreach (JoinedDictionaryObject jdo1 in finalResults)
                    {
                        IDictionaryObjectEx innerPair = jdo1.GetSimpleResult(tableReference.CorrelationName);
                        if (innerPair != null)
                        {
                            newResult.Add(innerPair);
                        }
                        else
                        {
                            throw new ArgumentException(ResourceHelper.Error_UnselectedEntity(tableReference.QueryEntity.Name, query.Sql), "query");
                        }
                    }
                    finalResults = newResult;
                }
                else if (!tableReference.QueryEntity.Model.GetEntity(exemplar.Type.ToString()).IsA(tableReference.QueryEntity))
                {
                    throw new ArgumentException(ResourceHelper.Error_UnselectedEntity(tableReference.QueryEntity.Name, query.Sql), "query");
                }
            }
            else if (jdo != null && selectedTables.Count < jdo.Tables.Count)
            {
                // Mini-projection
                TableReferenceDataModelType dataModelType = jdo.Type as TableReferenceDataModelType;
                List<IDictionaryObjectEx> newResult = new List<IDictionaryObjectEx>(finalResults.Count);
                foreach (JoinedDictionaryObject jdo1 in finalResults)
                {
                    Dictionary<ISimpleTableReference, IDictionaryObjectEx> results = new Dictionary<ISimpleTableReference, IDictionaryObjectEx>();
                    JoinedDictionaryObject tempResult = new JoinedDictionaryObject(dataModelType, results);
                    foreach (ISimpleTableReference table in selectedTables)
                    {
                        results.Add(table, jdo1.GetSimpleResult(table));
                    }

                    newResult.Add(tempResult);
                }

                finalResults = newResult;
            }

            return finalResults;
        }

        /// <summary>
        /// Distinct uses the rows' default equality and keeps the first occurrence of each row.
        /// </summary>
        private static ICollection<IDictionaryObjectEx> MakeDistinct(ICollection<IDictionaryObjectEx> finalResults, ISelectQuery query)
        {
            if (query.AttributeExpression.Distinct)
            {
                return finalResults.Distinct().ToList();
            }
            else
            {
                return finalResults;
            }
        }

        /// <summary>
        /// Handles a flat list of table references: none gives the empty result, one goes through
        /// the pre-filter path, and several are sorted by size and then joined through the
        /// conditions.
        /// </summary>
        private ICollection<IDictionaryObjectEx> SelectFromSimpleTableCollection(ISelectQuery query, IJoinedTableReference joinedTable, ICollection<IDictionaryObjectEx> environment, IValueOperand[] pmVals)
        {
            ICollection<IDictionaryObjectEx> result;

            // A List is used as it is, so the sort below reorders that same list; other
            // collections are copied first.
            List<ISimpleTableReference> allTableReferences = ((joinedTable.SimpleTableReferences is List<ISimpleTableReference>) ?
                (List<ISimpleTableReference>)joinedTable.SimpleTableReferences :
                new List<ISimpleTableReference>(joinedTable.SimpleTableReferences));

            if (allTableReferences.Count == 0)
            {
                result = ms_EmptyResult;
            }
            else if (allTableReferences.Count == 1)
            {
                ISimpleTableReference tableReference = allTableReferences[0];

                IConditional newConditions;
                // Try to pre-filter
                ICollection<IDictionaryObjectEx> preFiltered = PreFilter(tableReference.QueryEntity, query.Conditional, environment, pmVals, out newConditions);

                if (preFiltered.Count > 0)
                {
                    result = (newConditions == null) ? preFiltered : Filter(preFiltered, query, newConditions, pmVals, environment);
                }
                else
                {
                    result = ms_EmptyResult;
                }
            }
            else
            {
                // Join the smaller tables first
                SortTableOrder(allTableReferences);
                result = ProcessImplicitInnerJoins(query, environment, pmVals, allTableReferences);
            }

            return result;
        }

        /// <summary>
        /// Sorts references by the row count of their tables, smallest first: a table with 3 rows
        /// comes before one with 10, since 3 − 10 is negative. Reading the counts creates any table
        /// not yet present. List.Sort is unstable, so tables of equal size keep no fixed order.
        /// </summary>
        private void SortTableOrder(List<ISimpleTableReference> allTableReferences)
        {
            allTableReferences.Sort(delegate(ISimpleTableReference str1, ISimpleTableReference str2)
                {
                    IDataTable tbl1 = GetDataTable(str1.QueryEntity);
                    IDataTable tbl2 = GetDataTable(str2.QueryEntity);
                    if (tbl1 != null && tbl2 != null)
                    {
                        return tbl1.Count - tbl2.Count;
                    }
                    return 0;
                }
            );


        }

        /// <summary>
        /// Reads an attribute from a row: from the table's part of a joined row, found by
        /// correlation name, or directly from a plain row. The table is only required for joined
        /// rows.
        /// </summary>
        public static object GetValue(IDictionaryObjectEx dataObject, ISimpleTableReference table, IAttributeDefinition attribute)
        {
            JoinedDictionaryObject joinedDataObject = dataObject as JoinedDictionaryObject;
            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            if (joinedDataObject != null)
            {
                if (table == null)
                {
                    throw new ArgumentNullException("table");
                }
                
                IDictionaryObjectEx value = joinedDataObject.GetSimpleResult(table.CorrelationName);
                return value.Get(attribute.Name);
            }
            else
            {
                if (dataObject == null)
                {
                    throw new ArgumentNullException("dataObject");
                }
                
                return dataObject.Get(attribute.Name);
            }
        }

        /// <summary>
        /// Joins rows through one attribute predicate. For each row of the first collection, the
        /// bound attribute's value is compared with the unbound attribute in every row of the
        /// second collection. Each match yields a new joined row holding all parts of both rows,
        /// under a joined table reference built from their table references. Rows without a match
        /// are dropped, as in an inner join. A table reference present on both sides makes
        /// Dictionary.Add throw.
        /// </summary>
        private ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> firstcollection, PredicateOperator @operator, IAttributeOperand boundOperand, IAttributeOperand unboundOperand, ICollection<IDictionaryObjectEx> secondcollection)
        {
            List<IDictionaryObjectEx> newResult = new List<IDictionaryObjectEx>();
            IEntityDefinition unboundEntity = unboundOperand.SimpleTableReference.QueryEntity;
            bool isBoundPrimaryKey = (unboundEntity.PrimaryKey != null && unboundEntity.PrimaryKey.Attributes != null && unboundEntity.PrimaryKey.Attributes.Length == 1 && unboundEntity.PrimaryKey.Attributes[0] == boundOperand.AttributeDefinition);

            foreach (IDictionaryObjectEx value in firstcollection)
            {
                object boundAttributeValue = GetValue(value, boundOperand.SimpleTableReference, boundOperand.AttributeDefinition);
                // The second collection is the one UnboundMatches scans for matching rows.
                ICollection<IDictionaryObjectEx> unboundAttributeValues = UnboundMatches(firstcollection, @operator, boundAttributeValue, unboundOperand, secondcollection);

                if (unboundAttributeValues.Count > 0)
                {
                    foreach (IDictionaryObjectEx unboundAttributeValue in unboundAttributeValues)
                    {

                        Dictionary<ISimpleTableReference, IDictionaryObjectEx> results = new Dictionary<ISimpleTableReference, IDictionaryObjectEx>();
                        List<ISimpleTableReference> newTableReferences = new List<ISimpleTableReference>();

                        if (value is JoinedDictionaryObject)
                        {
                            foreach (ISimpleTableReference tableRef in ((JoinedDictionaryObject)value).Tables)
                            {
                                results.Add(tableRef, ((JoinedDictionaryObject)value).GetSimpleResult(tableRef));
                                newTableReferences.Add(tableRef);
                            }
                        }
                        else
                        {
                            results.Add(boundOperand.SimpleTableReference, value);
                            newTableReferences.Add(boundOperand.SimpleTableReference);
                        }
                        if (unboundAttributeValue is JoinedDictionaryObject)
                        {
                            foreach (ISimpleTableReference tableRef in ((JoinedDictionaryObject)unboundAttributeValue).Tables)
                            {
                                results.Add(tableRef, ((JoinedDictionaryObject)unboundAttributeValue).GetSimpleResult(tableRef));
                                newTableReferences.Add(tableRef);
                            }
                        }
                        else
                        {
                            results.Add(unboundOperand.SimpleTableReference, unboundAttributeValue);
                            newTableReferences.Add(unboundOperand.SimpleTableReference);
                        }

                        IStructuredQueryFactory factory = new StructuredQueryFactory();
                        IJoinedTableReference newJoinedTableReference = factory.CreateJoinedTableReference(newTableReferences.ToArray());
                        newResult.Add(new JoinedDictionaryObject(new TableReferenceDataModelType(newJoinedTableReference), results));
                    }
                }
            }
            return newResult;
        }

        /// <summary>
        /// Returns the rows of a collection whose unbound attribute matches a value under the
        /// operator, passing the value as the first argument to Matches. The first row decides the
        /// shape: a joined first row must contain the unbound table, and a plain first row's entity
        /// must be the unbound entity or a subtype. Anything else throws ArgumentException. An
        /// empty collection gives an empty array.
        /// </summary>
        private ICollection<IDictionaryObjectEx> UnboundMatches(IEnumerable<IDictionaryObjectEx> inputList, PredicateOperator predicateOperator, object value, IAttributeOperand unboundOperand, ICollection<IDictionaryObjectEx> environment)
        {
            if (environment.Count == 0)
            {
                return new IDictionaryObjectEx[0];
            }

            //Determine the depth of the table references.
            IEnumerator<IDictionaryObjectEx> enumerator = environment.GetEnumerator();
            enumerator.MoveNext();
            IDictionaryObjectEx firstEnvironment = enumerator.Current;
            List<IDictionaryObjectEx> result = new List<IDictionaryObjectEx>();
            if (firstEnvironment is JoinedDictionaryObject)
            {
                if (((JoinedDictionaryObject)firstEnvironment).GetSimpleResult(unboundOperand.SimpleTableReference) != null)
                {
                    foreach (JoinedDictionaryObject environmentEntity in environment)
                    {
                        IDictionaryObjectEx simpleResult = environmentEntity.GetSimpleResult(unboundOperand.SimpleTableReference);
                        object environmentValue = simpleResult.Get(unboundOperand.AttributeDefinition.Name);
                        if (OdtDataTable.Matches(predicateOperator, value, environmentValue))
                        {
                            result.Add(environmentEntity);
                        }
                    }
                }
                else
                {
                    throw new ArgumentException(ResourceHelper.Exception_UnsupportedPredicateQuery, "unboundOperand");
                }
            }
            else
            {
                //Get the entity definition from the environment.
                IModel instanceModel = unboundOperand.SimpleTableReference.QueryEntity.Model;
                IEntityDefinition instanceEntity = instanceModel.GetEntity(firstEnvironment.Type.ToString()) as IEntityDefinition;
                if (instanceEntity.IsA(unboundOperand.SimpleTableReference.QueryEntity))
                {
                    foreach (IDictionaryObjectEx environmentEntity in environment)
                    {
                        object environmentValue = environmentEntity.Get(unboundOperand.AttributeDefinition.Name);
                        if (OdtDataTable.Matches(predicateOperator, value, environmentValue))
                        {
                            result.Add(environmentEntity);
                        }
                    }
                }
                else
                {
                    throw new ArgumentException(ResourceHelper.Exception_UnsupportedPredicateQuery, "unboundOperand");
                }
            }

            return result;
        }

        /// <summary>
        /// Merges row groups after a join. Groups are keyed by lists of correlation names. The
        /// groups holding the left and the right table are removed, their names are merged into the
        /// left list, any table names not yet listed are added, and the merged list is stored with
        /// the new rows. With groups [Root] and [b], joining Root with b leaves one group [Root,
        /// b].
        /// </summary>
        private void Combine(ISimpleTableReference lefttable, ISimpleTableReference righttable, IDictionary<IList<string>, ICollection<IDictionaryObjectEx>> resultlist, ICollection<IDictionaryObjectEx> newresult)
        {
            IList<string> leftReferences = new List<string>();
            IList<string> rightReferences = new List<string>();

            if (lefttable != null)
            {
                foreach (IList<string> tableReferences in resultlist.Keys)
                {
                    if (tableReferences.Contains(lefttable.CorrelationName))
                    {
                        leftReferences = tableReferences;
                        // The loop breaks right after removing, so enumeration of the keys does
                        // not continue after the dictionary has changed.
                        resultlist.Remove(tableReferences);
                        break;
                    }
                }
            }

            if (righttable != null)
            {
                foreach (IList<string> tableReferences in resultlist.Keys)
                {
                    if (tableReferences.Contains(righttable.CorrelationName))
                    {
                        rightReferences = tableReferences;
                        resultlist.Remove(tableReferences);
                        break;
                    }
                }
            }

            // The left list is extended in place, so a found group's list object becomes the key
            // of the merged group.
            if (rightReferences != null)
            {
                foreach (string val in rightReferences)
                {
                    if (!leftReferences.Contains(val))
                    {
                        leftReferences.Add(val);
                    }
                }
            }

            if (lefttable != null && !leftReferences.Contains(lefttable.CorrelationName))
            {
                leftReferences.Add(lefttable.CorrelationName);
            }

            if (righttable != null && !leftReferences.Contains(righttable.CorrelationName))
            {
                leftReferences.Add(righttable.CorrelationName);
            }

            // Keys are lists compared by reference, so a group can only be found by scanning the
            // names, as GetJoinedResult does.
            resultlist.Add(leftReferences, newresult);
        }

        /// <summary>
        /// Returns the rows of the group whose name list contains the table, or null when the table
        /// has not yet joined any group.
        /// </summary>
        private ICollection<IDictionaryObjectEx> GetJoinedResult(ISimpleTableReference table, IDictionary<IList<string>, ICollection<IDictionaryObjectEx>> results)
        {
            foreach (IList<string> references in results.Keys)
            {
                if (references.Contains(table.CorrelationName))
                {
                    return results[references];
                }
            }
            return null;
        }

        /// <summary>
        /// Joins a flat table list through the join predicates in its conditions. The root is the
        /// last reference aliased "Root", or otherwise the first in the list. Each pass scans table
        /// pairs for joining predicates among the remaining conditions, joins the current row
        /// groups of each new predicate, merges the groups and then drops the used predicates.
        /// Passes stop when none is found, and whatever conditions remain filter the root's group.
        /// </summary>
        private ICollection<IDictionaryObjectEx> ProcessImplicitInnerJoins(ISelectQuery query, ICollection<IDictionaryObjectEx> environment, IValueOperand[] pmVals, List<ISimpleTableReference> allTableReferences)
        {
            int root = 0; // First table is assumed root
            bool joinOccured = false;
            IStructuredQueryFactory factory = new StructuredQueryFactory();
            // Dictionary.Add throws when two references share a correlation name.
            Dictionary<string, int> tableMap = new Dictionary<string, int>();
            // Find the root by the aliased correlation name "Root".

            for (int i = 0; i < allTableReferences.Count; i++)
            {
                if (allTableReferences[i].AS && allTableReferences[i].CorrelationName == "Root")
                {
                    root = i;
                }
                tableMap.Add(allTableReferences[i].CorrelationName, i);
            }

            //Start our iteration of the outer join with the root table
            ICollection<IDictionaryObjectEx> currRoot = GetDataTable(allTableReferences[root].QueryEntity).Values;
            IDictionary<IList<string>, ICollection<IDictionaryObjectEx>> groups = new Dictionary<IList<string>, ICollection<IDictionaryObjectEx>>();
            List<string> references = new List<string>();
            references.Add(allTableReferences[root].CorrelationName);
            groups.Add(references, currRoot);
            IConditional remainingConditions = query.Conditional;
            do
            {
                List<IConditional> toRemove = new List<IConditional>();
                joinOccured = false;
                // We want to start with the root and then look to join the next tables with existing data
                // We want to join existing data sets going left to right...and combine with the root at the very end. This should safeguard us against introducing a cross join.
                for (int i = 0; i < allTableReferences.Count; i++)
                {
                    // A predicate found for more than one pair is joined only once per pass,
                    // through the toRemove check.
                    for (int j = 1; j < allTableReferences.Count; j++)
                    {
                        // If the list is ordered a (Root), b, c with a.id = b.aid AND b.cid =
                        // c.id, the first predicate joins a with b into the group [a, b]. The
                        // second finds b in that group, so c joins onto the combined rows and the
                        // group becomes [a, b, c].
                        IList<IBinaryPredicate> predicates = QueryUtility.FindJoiningConditions(allTableReferences[i], allTableReferences[j], remainingConditions);
                        if (predicates.Count > 0)
                        {
                            joinOccured = true;
                            for (int k = 0; k < predicates.Count; k++)
                            {
                                IBinaryPredicate predicate = predicates[k];
                                if (!toRemove.Contains(predicate))
                                {
                                    IAttributeOperand operand = predicate.Operand as IAttributeOperand;
                                    IAttributeOperand secondOperand = predicate.SecondOperand as IAttributeOperand;
                                    ICollection<IDictionaryObjectEx> leftTable = GetJoinedResult(operand.SimpleTableReference, groups);
                                    ICollection<IDictionaryObjectEx> rightTable = GetJoinedResult(secondOperand.SimpleTableReference, groups);

                                    // A table not yet in any group contributes all of its rows.
                                    if (leftTable == null && rightTable == null)
                                    {
                                        leftTable = GetDataTable(operand.SimpleTableReference.QueryEntity).Values;
                                        rightTable = GetDataTable(secondOperand.SimpleTableReference.QueryEntity).Values;
                                    }
                                    if (leftTable != null && rightTable == null)
                                    {
                                        rightTable = GetDataTable(secondOperand.SimpleTableReference.QueryEntity).Values;
                                    }
                                    if (leftTable == null && rightTable != null)
                                    {
                                        leftTable = GetDataTable(operand.SimpleTableReference.QueryEntity).Values;
                                    }

                                    // The first operand's rows are the bound side; the second
                                    // operand's rows are scanned for matches.
                                    ICollection<IDictionaryObjectEx> filtered = Filter(leftTable, predicate.Operator, operand, secondOperand, rightTable);
                                    Combine(operand.SimpleTableReference, secondOperand.SimpleTableReference, groups, filtered);
                                    toRemove.Add(predicate);

                                }
                            }
                        }
                    }
                }
                // Removing only after the pass keeps the condition tree fixed while it is being
                // scanned.
                foreach (IConditional conditional in toRemove)
                {
                    remainingConditions = QueryUtility.RemoveConditional(remainingConditions, conditional);
                }
            } while (joinOccured);

            // Only the group containing the root is returned; tables never linked to it add
            // nothing to the result.
            return Filter(GetJoinedResult(allTableReferences[root], groups), query, remainingConditions, pmVals, environment);
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes every local table; the mapping keeps its entries and the parent cache is left
        /// alone.
        /// </summary>
        public void Dispose()
        {
            foreach (KeyValuePair<IDataModelType, IDataTable> pair in m_TypeToObjectsMapping)
            {
                pair.Value.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Shared read-only empty list returned by many paths. Any attempt to add to it throws
        /// NotSupportedException, so callers must copy a result before changing it.
        /// </summary>
        private static IList<IDictionaryObjectEx> ms_EmptyResult = new List<IDictionaryObjectEx>().AsReadOnly();
    }
}
