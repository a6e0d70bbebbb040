using System;
using System.Collections;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// The Query and the Impl (objects) may need to refer to metadata on the main query processor
    /// </summary>
    public abstract partial class AbstractQueryProcessor
    {
        /// <summary>
        /// Constructor.  The domain object host is accessed from the system registry.
        /// </summary>
        /// <param name="model">The starfish meta model.</param>
        /// <see cref="OdtModelMetaDataFactory.StarfishMetaModel"/>
        protected AbstractQueryProcessor(IModel model)
        {
            m_DOH = NuSystem.GetService<IDomainObjectHost>();
            m_Model = model;
        }

        protected IDictionary<string, ISimpleTableReference> TableReferences
        {
            get
            {
                return m_TableReferences;
            }
        }

        /// <summary>
        /// The domain object host.
        /// </summary>
        protected IDomainObjectHost DOH
        {
            get
            {
                return m_DOH;
            }
        }

        /// <summary>
        /// Gets a singleton instance of StarfishQueryFactory.
        /// </summary>
        protected static IStructuredQueryFactory StarfishQueryFactory
        {
            get
            {
                return ms_StarfishQueryFactory;
            }
        }

        /// <summary>
        /// Gets starfish meta model.
        ///		<example>
        ///			Returns the starfish entity attrubute expression 
        ///			for uniqueId (the default pk).	
        ///			return Model.GetEntityAttribute(
        ///		              RootEntityTypeName, OdtBridgingImplAccessorBase._UniqueId);	
        ///		</example>
        /// </summary>
        /// <see cref="IMetaModel2.GetEntityAttribute(String, String)"/>
        /// <see cref="OdtModelMetaDataFactory.StarfishMetaModel"/>
        ///
        protected IModel Model
        {
            get
            {
                return m_Model;
            }
        }

        /// <summary>
        /// Returns a reference to the table that this processor queries.
        /// </summary>
        /// <returns></returns>
        protected abstract string RootEntityTypeName { get; }

        /// <summary>
        /// Gets all of the SimpleTableReferences.
        /// May be used by MakeQueryFromCriteria.
        /// </summary>
        public ISimpleTableReference[] AllTableReferences
        {
            get
            {
                // Returns a copy, so callers can modify the array without altering the processor's
                // registry.
                var tableReferences = new ISimpleTableReference[m_TableReferences.Count];
                m_TableReferences.Values.CopyTo(tableReferences, 0);
                return tableReferences;
            }
        }

        /// <summary>
        /// Gets the built in query filters for the toolkit. May be used by MakeQueryFromCriteria
        /// </summary>
        public abstract bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions,
                                                   IList<IValueOperand> parameterBindings);

        /// <summary>
        /// Gets all of the primary key attributes that should be queried.
        /// </summary>
        public abstract IOperand[] GetPrimaryKeyAttributes();

        /// <summary>
        /// Gets the resulting Ordering dictionary for the query to be used by this processor.
        /// </summary>
        public SortedDictionary<int, LinkedList<Array>> OrderingDictionary
        {
            get
            {
                return m_Ordering;
            }
        }

        /// <summary>
        /// Gets the array of subtype names concrete to this entity.  May be used by MakeQueryFromCriteria.
        /// </summary>
        protected abstract string[] GetConcreteSubtypeNames();

        /// <summary>
        /// Creates a named table reference to a specific parameter operand.
        /// </summary>
        /// <param name="correlationName">Correlation name</param>
        /// <param name="operand">Simple Parameter Operand</param>
        /// <returns>A simple table reference with the parameter operand binded </returns>
        protected ISimpleTableReference GetSimpleTableReference(string correlationName, IParameterOperand operand)
        {
            ISimpleTableReference tableReference;

            // Table references are cached by correlation name. A second call with the same name
            // returns the first reference and ignores the new operand or entity.
            if (TableReferences.TryGetValue(correlationName, out tableReference) == false)
            {
                TableReferences.Add(
                    correlationName,
                    tableReference = StarfishQueryFactory.CreateSimpleTableReference(
                        operand,
                        correlationName));
            }
            return tableReference;
        }

        /// <summary>
        /// Creates a named table reference to a specific entity 
        /// </summary>
        /// <param name="correlationName">Correlation name</param>
        /// <param name="entity">ISimple Entity Definition</param>
        /// <returns>A simple table reference with that entity</returns>
        protected ISimpleTableReference GetSimpleTableReference(string correlationName, IEntityDefinition entity)
        {
            ISimpleTableReference tableReference;

            if (TableReferences.TryGetValue(correlationName, out tableReference) == false)
            {
                TableReferences.Add(
                    correlationName,
                    tableReference = StarfishQueryFactory.CreateSimpleTableReference(
                        entity,
                        correlationName));
            }
            return tableReference;
        }

        /// <summary>
        /// A helper classes to add conditions only if they are not null.  May be used by MakeQueryFromCriteria.
        /// </summary>
        /// <param name="conditions"></param>
        /// <param name="condition"></param>
        protected void AddIfNonNull(IList<IConditional> conditions, IConditional condition)
        {
            if (condition != null)
            {
                conditions.Add(condition);
            }
        }

        /// <summary>
        /// Adds order conditions to only attributes that exist.  May be used by MakeQueryFromCriteria.
        /// </summary>
        protected void AddOrderingIfNotNone(IAttributeOperand attribute, Ordering ordering, int rank)
        {
            if (ordering != Ordering.None)
            {
                var linkedList = new LinkedList<Array>();
                // Each entry is a two-element array: index 0 holds the attribute operand and index
                // 1 the Ordering. MakeArrayOfOrderings reads them back by those positions.
                object[] o = {attribute, ordering};

                //New rank, so we add a new linkedList to the dictionary
                if (!m_Ordering.ContainsKey(rank))
                {
                    linkedList.AddFirst(o);
                }
                else // We need to append the order condition to the corresponding list
                {
                    linkedList = m_Ordering[rank];
                    linkedList.AddLast(o);

                    // This is done to obtain sorting by key as SortedDictionary is not preserving order
                    m_Ordering.Remove(rank);
                }
                m_Ordering.Add(rank, linkedList);
            }
        }

        /// <summary>
        /// Gets the concrete type of the query processor.  Can be passed into the model to get back a meta model entity.  May be used by MakeQueryFromCriteria.
        /// </summary>
        protected IEntityDefinition GetConcreteType()
        {
            var subtypeNames = GetConcreteSubtypeNames();

            // Exactly one concrete subtype is required. Zero or several both raise the same
            // exception, because the concrete entity would be ambiguous.
            switch (subtypeNames.Length)
            {
                case 0:
                    throw new DomainObjectImplException(ResourceHelper.Exception_AbstractQueryProcessor(RootEntityTypeName));
                case 1:
                    return Model.GetEntity(subtypeNames[0]);
                default:
                    throw new DomainObjectImplException(ResourceHelper.Exception_AbstractQueryProcessor(RootEntityTypeName));
            }
        }

        /// <summary>
        /// Convenient method for retrieving the impl for a given facade.  
        /// Useful in queries when you want to go from a facade-side attribute to a impl-side attribute.
        /// </summary>
        /// <typeparam name="ImplType">The type of the impl</typeparam>
        /// <param name="facade">The facade for which one wants the ImplType</param>
        /// <returns></returns>
        protected ImplType ToImpl<ImplType>(IDomainObject facade)
            where ImplType : class, IDomainObjectImpl
        {
            return m_DOH.Admin.ToImpl<ImplType>(facade);
        }

        private static IStructuredQueryFactory ms_StarfishQueryFactory = new StructuredQueryFactory();

        private Dictionary<string, ISimpleTableReference> m_TableReferences = new Dictionary<string, ISimpleTableReference>();

        private IDomainObjectHost m_DOH = null;
        private IModel m_Model = null;
        private SortedDictionary<int, LinkedList<Array>> m_Ordering = new SortedDictionary<int, LinkedList<Array>>();
    }

    /// <summary>
    /// Base class of all DOG-Class system ImplAccessors.
    /// 
    /// This is the basic implementation of IImplAccessor with automatic support for
    /// event propagation from the facade to the IImplAccessors for both ImplCreated (ObjectCreated)
    /// and ImplRemoved (ObjectDeleted) events.
    /// 
    /// To fire the appropriate events, simply call OnImplCreated and OnImplRemoved from within the
    /// corresponding methods created for DOG classes, CreateImpl and DeleteImpl, respectively.
    /// 
    ///  this class provides a default implementation for all required methods. To fire ImplCreated and
    /// ImplRemoved events, simply call OnImplCreated and OnImplRemoved within the corresponding methods
    /// created for DOG classes, CreateImpl and DeleteImpl, respectively.
    /// </summary>
    public abstract partial class AbstractImplAccessor : IImplAccessor
    {
        #region Constructors

        protected const string _Root = "Root";

        protected AbstractImplAccessor(IDomainObjectHost host, IStructuredDataSource dataSource, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            m_Host = host;
            m_DataSource = dataSource;
        }

        #endregion

        #region Instance methods

        public virtual void DeleteImpl(IDomainObjectImpl impl)
        {
            // Removal is announced and the facade is evicted before Unregister runs, so handlers
            // and the cache lookup still see a registered impl.
            OnImplRemoved(impl);
            Unregister(impl);
        }

        protected void OnImplRemoved(IDomainObjectImpl impl)
        {
            // Nothing is queued and the facade cache is not touched unless someone subscribes to
            // ImplRemoved. A null impl is also ignored.
            if (ImplRemoved == null || impl == null)
            {
                return;
            }

            QueueDeleteEventIfNeeded(impl);

            var cache = Host.Admin.GetFacadeCache(DataSource);

            if (cache != null)
            {
                // The cache is shared, so the check and the remove run under its SyncRoot to keep
                // them atomic against other threads.
                lock (cache.SyncRoot)
                {
                    if (cache.ContainsKey(impl.UniqueId))
                    {
                        cache.Remove(impl.UniqueId);
                    }
                }
            }
        }

        private void QueueDeleteEventIfNeeded(IDomainObjectImpl impl)
        {
            bool deleteEventDepricationStatus;
            // For All export types the deleteEventDepricationStatus is true 
            // For assembly export deleteEventDepricationStatus is false

            var odt = impl.DataSource as OdtDataSource;

            // Only a shallow-well export data source suppresses delete events. A null cast result,
            // meaning any other data source type, always queues them.
            deleteEventDepricationStatus = odt == null || !odt.IsShallowWellExport;

            if (deleteEventDepricationStatus)
            {
                var doDeleted = Host.Admin.ToFacade(impl);

                INuTransaction currentTransactions = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

                var args = new DomainObjectDeletedEventArgs(
                    new EventSource(),
                    (doDeleted as OdtDomainObjectBase).DurableId,
                    doDeleted,
                    currentTransactions);

                // Walks from the concrete facade type up toward OdtDomainObjectBase, so every
                // ancestor with a facade accessor queues the same args. Types without an accessor
                // are skipped, not treated as the end of the walk.
                Type type = doDeleted.GetType();
                // The loop relies on the facade deriving from OdtDomainObjectBase. Otherwise
                // BaseType eventually returns null and the comparison never matches.
                while (type != typeof(OdtDomainObjectBase))
                {
                    if (Host.Admin.HasFacadeAccessor(type) == false)
                    {
                        type = type.BaseType;
                        continue;
                    }

                    var facadeAccessor = Host.Admin.GetFacadeAccessor(type) as AbstractOdtFacadeAccessor;

                    // Each queued event is tied to the transaction current at this call, so
                    // notification follows that transaction rather than firing immediately.
                    facadeAccessor.QueueDeleteEvent(currentTransactions, args);

                    type = type.BaseType;
                }
            }
        }

        protected internal abstract void Unregister(IDomainObjectImpl impl);
        public abstract bool CanCast(AbstractDOGObject implObject);
        public abstract void ClearCache();
        public abstract IDomainObjectImpl CastImpl(AbstractDOGObject implObject);
        internal abstract IDomainObjectImpl MakeNewImplInternal(IDictionaryObjectEx dataObject);
        public abstract IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart);
        protected abstract AbstractQueryProcessor MakeQueryProcessor(IModel metaModel);

        #endregion

        #region Properties

        protected abstract StringDataModelType DataModelType { get; }

        protected static IStructuredQueryFactory StarfishQueryFactory
        {
            get
            {
                return ms_QueryFactory;
            }
        }

        /// <summary>
        /// Gets the data source object that this accessor deals with.
        /// </summary>
        public virtual INuDataSource DataSource
        {
            get
            {
                return m_DataSource;
            }
            set
            {
                m_DataSource = value as IStructuredDataSource;
            }
        }

        /// <summary>
        /// Gets the data source object as an <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource">OdtDataSource</see>.
        /// </summary>
        protected OdtDataSource OdtDataSource
        {
            get
            {
                return (OdtDataSource) DataSource;
            }
        }

        #endregion

        /// <summary>
        /// Called to raise the ImplCreated event via ImplCreatedEventArgs.
        /// </summary>
        /// <param name="impl"></param>
        protected void OnImplCreated(IDomainObjectImpl impl)
        {
            if (ImplCreated != null)
            {
                ImplCreated(
                    this,
                    new ImplCreatedEventArgs(
                        new EventSource(),
                        impl, NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext)
                        ));
            }
        }

        #region IImplAccessor Members

        /// <summary>
        /// This event will always occur after an impl has been created.
        /// </summary>
        public event EventHandler<ImplEventArgs> ImplCreated;

        /// <summary>
        /// This event will always occur before an impl has been removed from active memory.
        /// </summary>
        public event EventHandler<ImplEventArgs> ImplRemoved;

        /// <summary>
        /// Provides low-level access to the host of this implementation domain object.
        /// </summary>
        public virtual IDomainObjectHost Host
        {
            get
            {
                return m_Host;
            }
        }

        /// <summary>
        /// Provides low-level access to the host of this implementation domain object.
        /// </summary>
        [Obsolete("Use AbstractImplAccessor.Host instead")]
        public virtual IDomainObjectHost DomainObjectHost
        {
            get
            {
                return m_Host;
            }
        }

        #endregion


        /// <summary>
        /// Gets a domain object of a given type corresponding to the root part given.
        /// Creates the ImplAccessor if one does not exist.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rootPart"></param>
        /// <returns></returns>
        protected internal T GetMatchedDomainObject<T>(IDictionaryObject rootPart)
            where T : class, IDomainObjectImpl, INuIdentifiable
        {
            if (rootPart == null)
            {             
                return null;
            }

            Type type = typeof(T);

            // The lookup is made against this accessor's data source. A missing or differently
            // typed accessor falls through to the exception.
            var accessor = m_Host.Admin.GetImplAccessor(OdtDataSource, type) as ImplAccessor<T>;
            if (accessor != null)
            {
                // Locking the accessor makes the check-then-create atomic, so two threads cannot
                // create two impls for one durable id.
                lock (accessor.SyncRoot)
                {
                    if (accessor.HasImpl(rootPart.DurableId))
                    {
                        return accessor.GetImpl(rootPart.DurableId);
                    }
                    // The cast to DataObject throws if the root part is some other
                    // IDictionaryObject implementation.
                    return (T)accessor.CreateImpl((DataObject)rootPart);
                }
            }

            throw (new DomainObjectImplException(
                ResourceHelper.Exception_NoImplAccessor(type.Name, OdtDataSource.Id)));
        }

        internal virtual bool IsHandlingDataEvents
        {
            get { return true; }
        }

        /// <summary>
        /// The following methods abstract all boilerplate functionality relevant to
        /// handling queries
        /// </summary>
        public ISelectQuery MakeQuery(AbstractQueryCriteria xcriteria, out IValueOperand[] parameterValues)
        {
            var conditions = new List<IConditional>();
            var parameterBindings = new List<IValueOperand>();

            AbstractQueryProcessor processor = MakeQueryProcessor(OdtDataSource.StarfishMetaModel);

            bool criteriaProduceQuery = processor.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

            if (criteriaProduceQuery)
            {
                //the select query
                IAttributeExpression select = StarfishQueryFactory.CreateAttributeExpression(
                    false,
                    true,
                    processor.GetPrimaryKeyAttributes());

                //keep track of all the attributes that we are returning so far
                var selectedAttributes = new List<IOperand>(select.SelectedOperands);

                // Conditions are folded right-nested with AND. For example, [a, b, c] becomes a
                // AND (b AND c). An empty list yields a null where clause.
                IConditional where = ConvertConditions(conditions, 0);

                IOrderSpecification[] order = MakeArrayOfOrderings(processor);

                //the "from" part of the query


                var tables = new SimpleTableReferenceList(processor.AllTableReferences);

                // Tables referenced by the where and select expressions are merged into the from
                // list. SimpleTableReferenceList.Add keeps one entry per correlation name.
                QueryUtility.GetSimpleTableReferences(where, tables);
                QueryUtility.GetSimpleTableReferences(select, tables);

                parameterValues = parameterBindings.ToArray();

                // Ordering operands that are not already selected are added to the select list,
                // keeping each column once. The primary key columns stay first.
                if (order != null)
                {
                    foreach (IOrderSpecification spec in order)
                    {
                        if (!selectedAttributes.Contains(spec.Operand))
                        {
                            selectedAttributes.Add(spec.Operand);
                        }
                    }
                    select = StarfishQueryFactory.CreateAttributeExpression(false, true, selectedAttributes.ToArray());
                }

                // A Top of zero or less means no limit. With a limit, ordering defaults to the
                // first primary key ascending, so the top-N rows come out in a fixed order.
                if (xcriteria.Top > 0)
                {
                    if (order == null)
                    {
                        var specList = new List<IOrderSpecification>();
                        specList.Add(StarfishQueryFactory.CreateOrderSpecification(
                                         (IAttributeOperand) (processor.GetPrimaryKeyAttributes().GetValue(0)), true));
                        order = specList.ToArray();
                    }

                    // The provider builds the top-N form because the syntax depends on the
                    // database behind the connection.
                    return OdtDataSource.DataAccessor.Connection.DataSourceServiceProvider.AddTopToQuery(select, where,
                                                                                                          tables.ToArray
                                                                                                              (),
                                                                                                          xcriteria.Top,
                                                                                                          order);
                }
                return StarfishQueryFactory.CreateSelectQuery(select, StarfishQueryFactory.CreateJoinedTableReference(tables.ToArray()), where, order);
            }

            // When the criteria produce no query, both the query and the out parameter values are
            // null, and callers must check for that.
            parameterValues = null;
            return null;
        }

        public ISelectQuery MakeQueryWithCount(AbstractQueryCriteria xcriteria, out IValueOperand[] parameterValues)
        {
            var conditions = new List<IConditional>();
            var parameterBindings = new List<IValueOperand>();

            AbstractQueryProcessor processor = MakeQueryProcessor(OdtDataSource.StarfishMetaModel);

            bool criteriaProduceQuery = processor.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

            if (criteriaProduceQuery)
            {
                //the select query
                IAttributeExpression select = StarfishQueryFactory.CreateAttributeExpression(
                    false,
                    true,
                    processor.GetPrimaryKeyAttributes());

                //keep track of all the attributes that we are returning so far
                var selectedAttributes = new List<IOperand>(select.SelectedOperands);

                IConditional where = ConvertConditions(conditions, 0);

                //the count(*) query
                ISetFunctionOperand count = StarfishQueryFactory.CreateSetFunctionOperand(
                    SetFunctionType.COUNT,
                    (IAttributeOperand) (selectedAttributes.ToArray().GetValue(0)),
                    true);

                // The select list is replaced so the query returns only the count. The preceding
                // select is kept solely for its first key operand, and the ordering is dropped.
                selectedAttributes.Clear();
                selectedAttributes.Add(count);

                select = StarfishQueryFactory.CreateAttributeExpression(
                    false,
                    false,
                    selectedAttributes.ToArray());

                //the from part of the query
                var tables = new SimpleTableReferenceList(processor.AllTableReferences);

                QueryUtility.GetSimpleTableReferences(where, tables);
                QueryUtility.GetSimpleTableReferences(select, tables);

                parameterValues = parameterBindings.ToArray();

                return StarfishQueryFactory.CreateSelectQuery(
                    select,
                    StarfishQueryFactory.CreateJoinedTableReference(tables.ToArray()),
                    where,
                    null);
            }

            parameterValues = null;
            return null;
        }

        /// <summary>
        /// A generic method to move a list of IConditions into one big IConditional.  May be used in MakeQueryFromCriteria.
        /// </summary>
        /// <param name="conditions"></param>
        /// <param name="start"></param>
        /// <returns></returns>
        protected IConditional ConvertConditions(IList<IConditional> conditions, int start)
        {
            // Recursion depth equals the number of conditions, so very long lists go one stack
            // frame deep per condition.
            if (conditions.Count - start > 0)
            {
                IConditional binaryConditional = conditions[start];
                IConditional next = ConvertConditions(conditions, start + 1);

                if (next != null)
                {
                    binaryConditional = StarfishQueryFactory.CreateBinaryConditional(
                        binaryConditional,
                        LogicalOperator.AND,
                        next);
                }
                return binaryConditional;
            }
            return null;
        }

        /// <summary>
        /// A generic method to move a list of Orderings into one big Ordering.  May be used in MakeQueryFromCriteria.
        /// </summary>
        /// <param name="processor"></param>
        /// <returns></returns>
        protected IOrderSpecification[] MakeArrayOfOrderings(AbstractQueryProcessor processor)
        {
            // Returns null rather than an empty array when there are no orderings. MakeQuery
            // relies on null to mean "no ORDER BY".
            if (processor.OrderingDictionary.Count == 0)
            {
                return null;
            }

            var specList = new List<IOrderSpecification>();

            // The dictionary enumerates ranks in ascending order, so a lower rank produces a
            // higher-priority sort key.
            foreach (KeyValuePair<int, LinkedList<Array>> kvp in processor.OrderingDictionary)
            {
                foreach (Array o in kvp.Value)
                {
                    bool order;
                    // Any Ordering value other than Ascending is treated as descending.
                    if ((Ordering)o.GetValue(1) == Ordering.Ascending)
                    {
                        order = true;
                    }
                    else
                    {
                        order = false;
                    }

                    IOrderSpecification orderSpecification = StarfishQueryFactory.CreateOrderSpecification(
                        (IAttributeOperand)(o.GetValue(0)), order);

                    specList.Add(orderSpecification);
                }
            }

            return specList.ToArray();
        }

        private static IStructuredQueryFactory ms_QueryFactory = new StructuredQueryFactory();

        private IDomainObjectHost m_Host;
        private IStructuredDataSource m_DataSource;

        /// <summary>
        /// A helper classes so that a list of simple table references allows for replacement
        /// rather than just straight insertion.
        /// </summary>
        private class SimpleTableReferenceList : IList<ISimpleTableReference>
        {
            public SimpleTableReferenceList(IList<ISimpleTableReference> references)
            {
                m_List = new List<ISimpleTableReference>(references);
            }

            public ISimpleTableReference[] ToArray()
            {
                return m_List.ToArray();
            }

            public int IndexOf(string correlationName)
            {
                return m_List.FindIndex(str => str.CorrelationName == correlationName);
            }

            public int IndexOf(ISimpleTableReference item)
            {
                return m_List.IndexOf(item);
            }

            public void Insert(int index, ISimpleTableReference item)
            {
                m_List.Insert(index, item);
            }

            public void RemoveAt(int index)
            {
                m_List.RemoveAt(index);
            }

            public ISimpleTableReference this[int index]
            {
                get
                {
                    return m_List[index];
                }
                set
                {
                    m_List[index] = value;
                }
            }

            public void Add(ISimpleTableReference item)
            {
                // Add replaces instead of duplicating: an existing reference with the same
                // correlation name is swapped out only when the new entity IsA the old one, which
                // means it is the more specific type. Otherwise the existing reference wins and
                // the new one is dropped. A replaced entry moves to the end of the list.
                int index = IndexOf(item.CorrelationName);
                if (index != -1)
                {
                    ISimpleTableReference oldRef = m_List[index];
                    if (item.QueryEntity.IsA(oldRef.QueryEntity))
                    {
                        m_List.RemoveAt(index);
                        m_List.Add(item);
                    }
                }
                else
                {
                    m_List.Add(item);
                }
            }

            public void Clear()
            {
                m_List.Clear();
            }

            public bool Contains(ISimpleTableReference item)
            {
                return m_List.Contains(item);
            }

            public void CopyTo(ISimpleTableReference[] array, int arrayIndex)
            {
                m_List.CopyTo(array, arrayIndex);
            }

            public int Count
            {
                get
                {
                    return m_List.Count;
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }

            public bool Remove(ISimpleTableReference item)
            {
                return m_List.Remove(item);
            }

            public IEnumerator<ISimpleTableReference> GetEnumerator()
            {
                return m_List.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable)m_List).GetEnumerator();
            }

            private List<ISimpleTableReference> m_List;
        }
    }
}
