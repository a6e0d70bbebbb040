namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Runtime.CompilerServices;
    using global::System.Security.Permissions;
    using global::System.Text;
    using global::System.Threading;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    /// A read/write in-memory cache for a data source
    /// </summary>
    public class OdtCacheApi : CacheApi, IDisposable, IScavengeable
    {
        /// <summary>
        /// Logical pre-hook for get
        /// </summary>
        /// <param name="dataObject">The data object</param>
        /// <param name="field">The field being get</param>
        /// <param name="transactionState">State of the transaction</param>
        /// <param name="value">The value gotten</param>
        /// <returns>Get get</returns>
        public delegate bool GetHook(IDictionaryObjectEx dataObject, string field, OdtTransactionState transactionState, out object value);

        /// <summary>
        /// Logical pre-hook for set
        /// </summary>
        /// <param name="dataObject">The data object</param>
        /// <param name="field">The field being set</param>
        /// <param name="transactionState">State of the transaction</param>
        /// <param name="value">The value being set</param>
        /// <returns>Get get</returns>
        public delegate bool SetHook(IDictionaryObjectEx dataObject, string field, OdtTransactionState transactionState, object value);

        /// <summary>
        /// The method to read from persistent data store
        /// No cache results are represented as <code>ms_EmptyResult</code>
        /// </summary>
        /// <param name="cacheResults">The cache results</param>
        /// <returns>The persistent read result</returns>
        public delegate IList<IDictionaryObjectEx> OdtPersistentDataReader(IList<IDictionaryObjectEx> cacheResults);

        /// <summary>
        /// This is a shared read-only list. It is returned for "no results" and passed to readers
        /// as "no cache results", so nothing may add to it.
        /// </summary>
        private static IList<IDictionaryObjectEx> ms_EmptyResult = new List<IDictionaryObjectEx>().AsReadOnly();

        /// <summary>
        /// The local lock object
        /// </summary>
        private readonly object lockObject = new object();

        private INuDataSource m_DataSource;
        private bool m_isAssocCacheReady;
        private IScavengerService m_Scavenger;

        private List<GetHook> m_GetHooks = new List<GetHook>();
        private List<SetHook> m_SetHooks = new List<SetHook>();
        private OdtDataCache m_Cache;

        private readonly Dictionary<DurableId, HashSet<ObjectDeletedSubscription>> m_deletedSubscriptions =
            new Dictionary<DurableId, HashSet<ObjectDeletedSubscription>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="OdtCacheApi"/> class
        /// </summary>
        /// <param name="dataSource">The data source</param>
        public OdtCacheApi(INuDataSource dataSource)
        {
            Uninit();

            // Add transaction handlers AFTER the 'Uninit()', lest the data cache be cleared upon each placement
            NuDataManager.TransactionManager.TransactionStarted += OnStarted;
            NuDataManager.TransactionManager.TransactionCompleted += OnCompleted;

            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            // Later code casts m_DataSource to OdtDataSource, so any other data source is rejected
            // here.
            if (!(dataSource is OdtDataSource))
            {
                throw new ArgumentException(
                    ResourceHelper.Exception_InvalidDataSource(dataSource.GetType().Name), 
                    "dataSource");
            }

            this.m_DataSource = dataSource;
            this.m_Cache = new OdtDataCache(dataSource);

            m_Scavenger = NuSystem.GetService<IScavengerService>();
            m_Scavenger.Register(this);
        }

        /// <summary>
        /// Store event subscribers
        /// </summary>
        private readonly Dictionary<INuTransaction, OdtTransactionMediator> m_mediators =
            new Dictionary<INuTransaction, OdtTransactionMediator>();

        private Dictionary<INuTransaction, OdtTransactionState> m_TransactionStates =
            new Dictionary<INuTransaction, OdtTransactionState>();

        /// <summary>
        /// Gets the hooks for get for the cache api.
        /// </summary>
        /// <value>
        /// The get hooks.
        /// </value>
        internal IList<GetHook> GetHooks
        {
            get
            {
                return m_GetHooks;
            }
        }

        /// <summary>
        /// Gets the hooks for set for the cache api.
        /// </summary>
        /// <value>
        /// The set hooks.
        /// </value>
        internal IList<SetHook> SetHooks
        {
            get
            {
                return m_SetHooks;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is disposed; otherwise, <c>false</c>.
        /// </value>
        internal bool IsDisposed { get; private set; }

        public event EventHandler<NuTransactionEventArgs> TransactionCommitting;

        /// <summary>
        /// Refreshes this cache API
        /// </summary>
        public void Refresh()
        {
            // The next Assoc_ query reloads associations from the metamodel.
            m_isAssocCacheReady = false;
        }

        /// <summary>
        /// Creates the object of the specified type.
        /// </summary>
        /// <param name="dataModelType">The type of the object to create.</param>
        /// <param name="dataSource">The dataSource.</param>
        /// <returns>
        /// The object
        /// </returns>
        public IDictionaryObject CreateObject(
            IDataModelType dataModelType, 
            INuDataSource dataSource)
        {
            return this.CreateObject(dataModelType, dataSource, (object[])null);
        }

        /// <summary>
        /// Creates the object of the specified type.
        /// </summary>
        /// <param name="dataModelType">The type of the object to create.</param>
        /// <param name="dataSource">The dataSource.</param>
        /// <param name="initNameValuePairs">The init name-value pairs.</param>
        /// <returns>
        /// The object
        /// </returns>
        public IDictionaryObject CreateObject(
            IDataModelType dataModelType, 
            INuDataSource dataSource, 
            object[] initNameValuePairs)
        {
            if (dataModelType == null)
            {
                throw new ArgumentNullException("dataModelType");
            }

            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            var state = this.GetTransactionState();

            // There needs to be a transaction context in which to create the object.
            if (state == null)
            {
                throw new InvalidOperationException(ResourceHelper.NotInsideATransaction);
            }
            else
            {
                IDictionary<string, object> initialFieldValues =
                    new Dictionary<string, object>(initNameValuePairs != null ? initNameValuePairs.Length : 1);

                if (initNameValuePairs != null)
                {
                    // Entries alternate name, value, so the array must have an even length. For
                    // example, {"A", 1, "B", null} gives A=1 and B=DBNull.Value.
                    for (int i = 0; i < initNameValuePairs.Length; i += 2)
                    {
                        // A null value is stored as DBNull.Value, the same as Set.
                        if (initNameValuePairs[i + 1] == null)
                        {
                            initialFieldValues[(string)initNameValuePairs[i]] = DBNull.Value;
                            continue;
                        }

                        initialFieldValues[(string)initNameValuePairs[i]] =
                            initNameValuePairs[i + 1];
                    }
                }

                IDictionaryObjectEx o = this.CreateInTransaction(dataModelType, dataSource, ref initialFieldValues);
                state.AddNewObject(o, initialFieldValues);
                return o;
            }
        }

        /// <summary>
        /// Gets all objects of the specified type.
        /// </summary>
        /// <param name="dataModelType">The type of objects to get.</param>
        /// <param name="dataSource">The dataSource.</param>
        /// <returns>
        /// The object ids.
        /// </returns>
        public IDictionaryObjectEx[] FindObject(
            IDataModelType dataModelType, 
            INuDataSource dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            return this.FindObject(dataModelType, dataSource, null, null);
        }

        /// <summary>
        /// Finds the object.
        /// </summary>
        /// <param name="dataModelType">The type of the object.</param>
        /// <param name="dataSource">The dataSource.</param>
        /// <param name="fields">The fields.</param>
        /// <param name="where">The where.</param>
        /// <returns>
        /// Objects matching the specified query.
        /// </returns>
        public IDictionaryObjectEx[] FindObject(
            IDataModelType dataModelType, 
            INuDataSource dataSource, 
            string[] fields, 
            object[] where)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            return this.FindObject(
                dataModelType, 
                dataSource, 
                fields, 
                where, 
                Cardinality.ZERO_OR_MORE);
        }

        /// <summary>
        /// Finds the object.
        /// </summary>
        /// <param name="dataModelType">The type of the object.</param>
        /// <param name="dataSource">The dataSource.</param>
        /// <param name="fields">The fields.</param>
        /// <param name="where">The where.</param>
        /// <param name="expectedCardinality">The expected cardinality.</param>
        /// <returns>
        /// Objects matching the specified query.
        /// </returns>
        public IDictionaryObjectEx[] FindObject(
            IDataModelType dataModelType, 
            INuDataSource dataSource, 
            string[] fields, 
            object[] where, 
            Cardinality expectedCardinality)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            return
                this.FindObject(
                    dataModelType, 
                    dataSource, 
                    fields, 
                    where, 
                    MakePersistentDataReader(dataModelType, dataSource, fields, where, expectedCardinality));
        }

        /// <summary>
        /// Finds the object.
        /// </summary>
        /// <param name="dataModelType">The type of the object.</param>
        /// <param name="dataSource">The dataSource.</param>
        /// <param name="fields">The fields.</param>
        /// <param name="where">The where.</param>
        /// <param name="persistentDataReader">The persistentDataReader</param>
        /// <returns>
        /// Objects matching the specified query.
        /// </returns>
        public IDictionaryObjectEx[] FindObject(
            IDataModelType dataModelType, 
            INuDataSource dataSource, 
            string[] fields, 
            object[] where,
            OdtPersistentDataReader persistentDataReader)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            if (dataModelType == null)
            {
                throw new ArgumentNullException("dataModelType");
            }

            IDictionary<DurableId, IDictionaryObjectEx> removedObjects = null;
            IDictionary<DurableId, IDictionaryObjectEx> addedObjects = null;

            // Take into account changes to objects in the current transaction context.
            var metamodel = ((OdtDataSource)dataSource).StarfishMetaModel;
            var requestedEntityDefinition = metamodel.GetEntity(dataModelType.ToString());

            bool bMakeCopy = false;

            var transactionState = this.GetTransactionState();
            if (transactionState != null)
            {
                // Get objects removed in a transaction
                removedObjects = transactionState.RemovedObjects();

                // Get objects added in a transaction
                addedObjects = transactionState.AddedObjects();

                // If no objects have been created or removed, don't make a copy of
                // result that we're returning to caller (for efficiency)
                if (removedObjects.Count == 0 && addedObjects.Count == 0)
                {
                    bMakeCopy = true;
                }
            }
            else
            {
                bMakeCopy = true;
            }

            // Get the persistent data.
            var dictionaryValues = ReadObject(persistentDataReader);

            List<IDictionaryObjectEx> objectsInCache = null;

            // True means the transaction has no adds or removes, so the store result is returned
            // as a copied array without merging.
            if (bMakeCopy == true)
            {
                IDictionaryObjectEx[] matchingObjects = new IDictionaryObjectEx[dictionaryValues.Count];
                dictionaryValues.CopyTo(matchingObjects, 0);
                return matchingObjects;
            }
            else
            {
                // Take into account objects created in the current transaction.
                // Do already removed objects that are going to be returned back by adding them later.
                objectsInCache = new List<IDictionaryObjectEx>(
                    addedObjects.Count + dictionaryValues.Count);
                objectsInCache.AddRange(dictionaryValues);

                // Take account of objects added in transaction
                foreach (KeyValuePair<DurableId, IDictionaryObjectEx> addedObj in addedObjects)
                {
                    var dictionaryObject = addedObj.Value;
                    var dictionaryObjectEntityDefinition =
                            metamodel.GetEntity(dictionaryObject.Type.ToString());

                    // Added objects are included only when their entity is the requested type or a
                    // subtype and they belong to this data source.
                    if ((dictionaryObjectEntityDefinition.IsA(requestedEntityDefinition)) &&
                        ((dictionaryObject.DurableId.Source == dataSource.Id)))
                    {
                        // This guards against listing twice an object that the store query already
                        // returned.
                        if (!objectsInCache.Contains(dictionaryObject))
                        {
                            objectsInCache.Add(dictionaryObject);
                        }
                        else
                        {
                            NuLogger.Debug("Object created in transaction was returned by persistent data query.");
                        }
                    }
                }

                // Take account of objects removed in transaction
                foreach (KeyValuePair<DurableId, IDictionaryObjectEx> removedObj in removedObjects)
                {
                    // Objects deleted in this transaction are hidden even though the store still
                    // returns them.
                    if (objectsInCache.Contains(removedObj.Value))
                    {
                        objectsInCache.Remove(removedObj.Value);
                    }
                }

                if ((where == null) ||
                    (where.Length == 0))
                {
                    return objectsInCache.ToArray();
                }

                // The where filter is applied again over the merged list, because objects added in
                // the transaction never went through the store query.
                ObjectFilter.FieldAccessor fieldAccessor = OdtCacheApi.DictionaryManagedObjectFieldAccessor;

                object[] filtered = ObjectFilter.Filter(
                    fieldAccessor,
                    objectsInCache.ToArray(),
                    where);
                IDictionaryObjectEx[] matchingObjects = new IDictionaryObjectEx[filtered.Length];
                filtered.CopyTo(matchingObjects, 0);

                return matchingObjects;
            }
        }

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="dataModelType">The type of the object.</param>
        /// <param name="droid">The DurableId.</param>
        /// <returns>
        /// The object
        /// </returns>
        public IDictionaryObject FindObject(
            IDataModelType dataModelType, 
            DurableId droid)
        {
            if (droid == null)
            {
                throw new ArgumentNullException("DurableId");
            }

            IDictionary<DurableId, IDictionaryObjectEx> removedObjects = null;
            IDictionary<DurableId, IDictionaryObjectEx> addedObjects = null;

            // Take into account changes to objects in the current transaction context.
            var bMakeCopy = false;

            var transactionState = this.GetTransactionState();
            if (transactionState != null)
            {
                // Get objects removed in a transaction
                removedObjects = transactionState.RemovedObjects();

                // Get objects added in a transaction
                addedObjects = transactionState.AddedObjects();

                // If no objects have been created or removed, don't make a copy of
                // result that we're returning to caller (for efficiency)
                if (removedObjects.Count == 0 && addedObjects.Count == 0)
                {
                    bMakeCopy = true;
                }
            }
            else
            {
                bMakeCopy = true;
            }

            // Check to see if it was created inside transaction
            IDictionaryObject objectToReturn = null;
            IDictionaryObjectEx dictionaryObject;

            if (bMakeCopy == false)
            {
                // Objects created in this transaction are returned directly, without a store read.
                if (addedObjects.TryGetValue(droid, out dictionaryObject))
                {
                    return dictionaryObject;
                }
            }

            // Get the persistent data object.
            objectToReturn = ReadObject(dataModelType, droid);

            // With no transaction changes, the store result, or null, is returned unchanged.
            if (bMakeCopy == true)
            {
                return objectToReturn;
            }

            if (objectToReturn == null)
            {
                return null;
            }

            // If we got the object from data store, make sure it wasn't removed in a transaction
            if (!removedObjects.ContainsKey(droid))
            {
                return objectToReturn;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Executes the PRE hooks for the specified object field.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="field">The field.</param>
        /// <param name="state">The state.</param>
        /// <param name="value">The value.</param>
        /// <returns>The first non null object that fires the pre-hook.</returns>
        private bool RunGetHooks(IDictionaryObject obj, string field, OdtTransactionState state, out object value)
        {
            var dcObject = obj as IDictionaryObjectEx;
            if (dcObject != null)
            {
                // Hooks run in the order they were added, and the first one returning true wins.
                foreach (GetHook hook in m_GetHooks)
                {
                    if (hook(dcObject, field, state, out value))
                    {
                        return true;
                    }
                }
            }

            // Hooks are skipped for objects that are not IDictionaryObjectEx.
            value = null;
            return false;
        }

        /// <summary>
        /// Gets the value of the specified field of the given object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="field">The field.</param>
        /// <returns>
        /// The value of the specified field.
        /// </returns>
        public object Get(IDictionaryObject obj, string field)
        {
            var objImpl = obj as DataObject;
            if (objImpl == null)
            {
                throw new ArgumentNullException("obj");
            }

            var bValueFromTransaction = false;

            // Get the value from the current transaction context if in TransactionScope
            var transactionState = this.GetTransactionState();
            if (transactionState != null)
            {
                object o;

                // Run the PRE hooks for get if any
                if (this.RunGetHooks(obj, field, transactionState, out o))
                {
                    return o;
                }

                // Get value from transaction state)
                o = transactionState.GetFieldValue(objImpl, field, ref bValueFromTransaction);
                // A value changed in this transaction takes precedence over the object's stored
                // value.
                if (bValueFromTransaction == true)
                {
                    return o;
                }

                // If the object was created, but not yet saved to database, then
                // there is no value to return back for database-managed fields
                if ((objImpl.State & DataObjectStates.InitialCreatePending) != 0)
                {
                    // The result is returned without a further fetch.
                    return objImpl.RawGetNoFetch((string)field);
                }
            }

            var ret = objImpl.RawGet(field);
            return ret;
        }

        /// <summary>
        /// Gets the value of the specified field of the given object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="field">The field.</param>
        /// <param name="columnType">The type of the column.</param>
        /// <returns>
        /// The value of the specified column.
        /// </returns>
        public object Get(IDictionaryObject obj, string field, Type columnType)
        {
            var objImpl = obj as DataObject;
            if (objImpl == null)
            {
                throw new ArgumentNullException("obj");
            }

            var bValueFromTransaction = false;

            // Get the value from the current transaction context if in TransactionScope
            var transactionState = this.GetTransactionState();
            if (transactionState != null)
            {
                object o;

                // Run the PRE hooks for get if any
                if (this.RunGetHooks(obj, field, transactionState, out o))
                {
                    return o;
                }

                // Get value from transaction state
                o = transactionState.GetFieldValue(objImpl, field, ref bValueFromTransaction);
                if (bValueFromTransaction == true)
                {
                    return o;
                }

                // If the object was created, but not yet saved to database, then
                // there is no value to return back for database-managed fields
                if ((objImpl.State & DataObjectStates.InitialCreatePending) != 0)
                {
                    // Stream columns are read with RawGet even for unsaved objects; all other
                    // columns are read without fetching.
                    if (columnType == typeof(Stream))
                    {
                        return objImpl.RawGet(field);
                    }
                    else
                    {
                        return objImpl.RawGetNoFetch(field);
                    }
                }
            }

            var ret = objImpl.RawGet(field, columnType);
            return ret;
        }

        /// <summary>
        /// Sets the specified value for an object of a given type.
        /// </summary>
        /// <param name="obj">The object to set the value of.</param>
        /// <param name="field">The field.</param>
        /// <param name="value">The value.</param>
        public void Set(IDictionaryObjectEx obj, string field, object value)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            var transactionState = this.GetTransactionState();
            // Outside a transaction the value is silently dropped. Null is stored as DBNull.Value.
            if (transactionState != null)
            {
                transactionState.SetFieldValue(obj, field, value == null ? DBNull.Value : value);
            }
        }

        /// <summary>
        /// Gets the value of the specified field of the given DictionaryObject.
        /// </summary>
        /// <param name="input">The input DictionaryObject.</param>
        /// <param name="field">The field.</param>
        /// <returns>
        /// The value of the specified field.
        /// </returns>
        internal static object DictionaryManagedObjectFieldAccessor(object input, string field)
        {
            // Every filtered item must be an IDictionaryObject; anything else ends in a null
            // dereference.
            var obj = input as IDictionaryObject;
            return obj.Get(field);
        }

        /// <summary>
        /// Turns a query condition into the flat filter list of name, operator, value triples.
        /// False means it cannot be expressed, and on false the list may already hold entries from
        /// an earlier branch.
        /// </summary>
        private bool ConvertCondition(List<object> filter, IConditional condition, IOperand[] pmVals)
        {
            if (condition is ITrinaryPredicate)
            {
                return ConvertTrinaryPredicate(filter, (ITrinaryPredicate)condition, pmVals);
            }
            else if (condition is IBinaryPredicate)
            {
                return ConvertBinaryPredicate(filter, (IBinaryPredicate)condition, pmVals);
            }
            else if (condition is IPredicate)
            {
                return ConvertPredicate(filter, (IPredicate)condition, pmVals);
            }
            else if (condition is IBinaryConditional)
            {
                return ConvertBinaryConditional(filter, (IBinaryConditional)condition, pmVals);
            }
            else if (condition is INOTConditional)
            {
                return ConvertNOTConditional(filter, (INOTConditional)condition, pmVals);
            }
            else
            {
                // Bad condition
                throw new ArgumentException("Unexpected condition type", "condition");
            }
        }

        private bool ConvertNOTConditional(List<object> filter, INOTConditional conditional, IOperand[] pmVals)
        {
            // Can't convert NOT to our filter
            return false;
        }

        private bool ConvertBinaryConditional(List<object> filter, IBinaryConditional conditional, IOperand[] pmVals)
        {
            if (conditional.LogicalOperator == LogicalOperator.AND)
            {
                // Both sides of an AND must convert; the first failure stops and returns false.
                if (!ConvertCondition(filter, conditional.Conditional, pmVals))
                {
                    return false;
                }

                if (!ConvertCondition(filter, conditional.SecondConditional, pmVals))
                {
                    return false;
                }

                return true;
            }

            // Can't convert OR
            return false;
        }

        private bool ConvertPredicate(List<object> filter, IPredicate predicate, IOperand[] pmVals)
        {
            if (predicate.Operand is IAttributeOperand)
            {
                // IS_NULL and IS_NOT_NULL become a comparison against null.
                if (predicate.Operator == PredicateOperator.IS_NULL)
                {
                    filter.Add(((IAttributeOperand)predicate.Operand).AttributeDefinition.Name);
                    filter.Add(ObjectFilter.FilterOperator.Equal);
                    filter.Add(null);
                    return true;
                }

                if (predicate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    filter.Add(((IAttributeOperand)predicate.Operand).AttributeDefinition.Name);
                    filter.Add(ObjectFilter.FilterOperator.NotEqual);
                    filter.Add(null);
                    return true;
                }
            }

            return false;
        }

        private bool ConvertBinaryPredicate(List<object> filter, IBinaryPredicate predicate, IOperand[] pmVals)
        {
            if (predicate.Operand is IAttributeOperand)
            {
                ObjectFilter.FilterOperator filterOperator;
                if (GetObjectFilterForPredicateOperator(predicate.Operator, out filterOperator))
                {
                    object compareValue;
                    if (GetOperandValue(predicate.SecondOperand, pmVals, out compareValue))
                    {
                        filter.Add(((IAttributeOperand)predicate.Operand).AttributeDefinition.Name);
                        filter.Add(filterOperator);
                        filter.Add(compareValue);
                        return true;
                    }

                    return false;
                }

                return false;
            }

            //Unknown/unsupported type
            return false;
        }

        private bool ConvertTrinaryPredicate(List<object> filter, ITrinaryPredicate predicate, IOperand[] pmVals)
        {
            if (predicate.Operand is IAttributeOperand)
            {
                if (predicate.Operator == PredicateOperator.BETWEEN)
                {
                    object fromValue;
                    object toValue;
                    if (GetOperandValue(predicate.SecondOperand, pmVals, out fromValue) &&
                        GetOperandValue(predicate.ThirdOperand, pmVals, out toValue))
                    {
                        filter.Add(((IAttributeOperand)predicate.Operand).AttributeDefinition.Name);
                        filter.Add(ObjectFilter.FilterOperator.Between);
                        filter.Add(new Object[] { fromValue, toValue });
                        return true;
                    }

                    return false;
                }
                else if (predicate.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    object fromValue;
                    object toValue;
                    if (GetOperandValue(predicate.SecondOperand, pmVals, out fromValue) &&
                        GetOperandValue(predicate.ThirdOperand, pmVals, out toValue))
                    {
                        filter.Add(((IAttributeOperand)predicate.Operand).AttributeDefinition.Name);
                        filter.Add(ObjectFilter.FilterOperator.LessThan);
                        filter.Add(fromValue);
                        filter.Add(((IAttributeOperand)predicate.Operand).AttributeDefinition.Name);
                        filter.Add(ObjectFilter.FilterOperator.GreaterThan);
                        filter.Add(toValue);
                        return true;
                    }

                    return false;
                }
            }

            return false;
        }

        // Makes a best effort to convert the specified starfish metamodel predicate operator to a NDO one.
        private bool GetObjectFilterForPredicateOperator(PredicateOperator op, out ObjectFilter.FilterOperator outOp)
        {
            if (op == PredicateOperator.BETWEEN)
            {
                outOp = ObjectFilter.FilterOperator.Between;
                return true;
            }

            if (op == PredicateOperator.EQUAL_TO)
            {
                outOp = ObjectFilter.FilterOperator.Equal;
                return true;
            }

            if (op == PredicateOperator.GREATER_THAN)
            {
                outOp = ObjectFilter.FilterOperator.GreaterThan;
                return true;
            }

            if (op == PredicateOperator.GREATER_THAN_OR_EQUAL_TO)
            {
                outOp = ObjectFilter.FilterOperator.GreaterOrEqual;
                return true;
            }

            // IN, NOT_IN and NOT_BETWEEN return false; the out value is only a placeholder and
            // must not be used.
            if (op == PredicateOperator.IN)
            {
                outOp = ObjectFilter.FilterOperator.Equal;
                return false;
            }

            if (op == PredicateOperator.IS_NOT_NULL)
            {
                outOp = ObjectFilter.FilterOperator.NotEqual;
                return true;
            }

            if (op == PredicateOperator.IS_NULL)
            {
                outOp = ObjectFilter.FilterOperator.Equal;
                return true;
            }

            if (op == PredicateOperator.LESS_THAN)
            {
                outOp = ObjectFilter.FilterOperator.LessThan;
                return true;
            }

            if (op == PredicateOperator.LESS_THAN_OR_EQUAL_TO)
            {
                outOp = ObjectFilter.FilterOperator.LessOrEqual;
                return true;
            }

            if (op == PredicateOperator.LIKE)
            {
                outOp = ObjectFilter.FilterOperator.Like;
                return true;
            }

            if (op == PredicateOperator.NOT_BETWEEN)
            {
                outOp = ObjectFilter.FilterOperator.NotEqual;
                return false;
            }

            if (op == PredicateOperator.NOT_EQUAL_TO)
            {
                outOp = ObjectFilter.FilterOperator.NotEqual;
                return true;
            }

            if (op == PredicateOperator.NOT_IN)
            {
                outOp = ObjectFilter.FilterOperator.NotEqual;
                return false;
            }

            if (op == PredicateOperator.NOT_LIKE)
            {
                outOp = ObjectFilter.FilterOperator.NotLike;
                return true;
            }

            // Didn't match any know operators
            outOp = ObjectFilter.FilterOperator.Equal;
            return false;
        }

        /// <summary>
        /// Get a value for an XXXXOperand.
        /// </summary>
        /// <param name="queryOperand">The query operand.</param>
        /// <param name="pmVals">
        /// The parameters to fill in PARAM operands in the query, if any.
        /// </param>
        /// <param name="value">Receives the value for the operand.</param>
        /// <returns>
        ///   <c>true</c> If we were able to retrieve a value from the operand.
        /// </returns>
        private bool GetOperandValue(IOperand queryOperand, IOperand[] pmVals, out object value)
        {
            if (queryOperand is IValueTypeOperand)
            {
                // Only value and parameter operands give a value; attribute and other operands
                // return false.
                if (queryOperand is IValueOperand)
                {
                    var l = (IValueOperand)queryOperand;
                    value = l.Value.Object;
                    return true;
                }
                else if (queryOperand is IParameterOperand)
                {
                    IParameterOperand p = (IParameterOperand)queryOperand;

                    // A parameter is looked up by position in pmVals, and the entry found is
                    // resolved the same way. The position must be inside pmVals, or the index
                    // throws.
                    return GetOperandValue(pmVals[p.Position], pmVals, out value);
                }

                value = null;
                return false;
            }

            value = null;
            return false;
        }

        /// <summary>
        /// Read all objects matching the specified query
        /// </summary>
        /// <param name="dataModelType">The type of object to retrieve</param>
        /// <param name="dataSource">The dataSource.</param>
        /// <param name="query">The query.</param>
        /// <param name="pmVals">The parameters to fill in PARAM operands, if any.</param>
        /// <param name="expectedCardinality">The expected cardinality.</param>
        /// <returns>Objects matching the specified query.</returns>
        /// <remarks>
        /// The cache will take this querry and the transaction log and will return a
        /// merged set of objects.
        /// </remarks>
        public IList<IDictionaryObjectEx> FindObject(
            IDataModelType dataModelType, 
            INuDataSource dataSource, 
            ISelectQuery query, 
            IValueOperand[] pmVals,
            Cardinality expectedCardinality)
        {
            return FindObject(dataModelType, dataSource, query, pmVals, expectedCardinality, true);
        }

        public IList<IDictionaryObjectEx> FindObject(
            IDataModelType dataModelType,
            INuDataSource dataSource,
            ISelectQuery query,
            IValueOperand[] pmVals,
            Cardinality expectedCardinality,
            bool queryBeyondCache)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            // Build a persistent data call back method only when the query should go beyond the cache.
            OdtPersistentDataReader persistentDataReader = null;
            // When queryBeyondCache is false the reader stays null, so only cached objects are
            // returned.
            if (queryBeyondCache)
            {
                 persistentDataReader = 
                     MakePersistentDataReader(dataModelType, dataSource, query, pmVals, expectedCardinality);
            }

            ICollection<IDictionaryObjectEx> objectsInCache;

            var transactionState = GetTransactionState();
            // Outside a transaction, primary-key queries still go through the root cache so that
            // objects already cached are found. Whether the store is read as well depends on the
            // reader's cardinality.
            if (transactionState != null || IsQueryBasedOnPrimaryKey(query))
            {
                // Inside a transaction the transaction cache is used, so pending changes are
                // merged into the result.
                IDataCache dataCache = (transactionState == null) ? this.m_Cache : transactionState.TransactionCache;

                objectsInCache = dataCache.Select(
                    query,
                    persistentDataReader,
                    pmVals);
            }
            else
            {
                if (persistentDataReader != null)
                {
                    // Outside a transaction, non-key queries skip the cache select. The reader
                    // gets an empty list, so single-result readers always read the store here.
                    objectsInCache = persistentDataReader(ms_EmptyResult);
                }
                else
                {
                    // Only reached when queryBeyondCache is false, so the result comes from the
                    // root cache alone.
                    objectsInCache = m_Cache.Select(
                        query,
                        null,
                        pmVals);
                }
            }

            // An empty result is the shared read-only ms_EmptyResult, and callers must not modify
            // it. Any other result is a new array owned by the caller.
            if (objectsInCache.Count == 0)
            {
                return ms_EmptyResult;
            }
            else
            {
                IDictionaryObjectEx[] dictionaryValues = new IDictionaryObjectEx[objectsInCache.Count];
                objectsInCache.CopyTo(dictionaryValues, 0);
                return dictionaryValues;
            }
        }

        // checks to see if the specified starfish query is exactly "select <entity>.* from <entity> where <entity>.pk = @0"
        private static bool IsQueryBasedOnPrimaryKey(ISelectQuery query)
        {
            // For a joined reference only the first simple table is checked. A null
            // SimpleTableReferences counts as not key-based.
            var tableReference =
                (query.TableReference is IJoinedTableReference)
                    ? (((IJoinedTableReference)query.TableReference).SimpleTableReferences != null
                        ? ((IJoinedTableReference)query.TableReference).SimpleTableReferences.FirstOrDefault()
                        : null)
                    : query.TableReference as ISimpleTableReference;
            if (tableReference != null)
            {
                IAttributeDefinition[] queryKey = tableReference.QueryEntity.PrimaryKey.Attributes;
                // Only single-attribute primary keys qualify; composite keys always return false.
                if ((queryKey != null) && (queryKey.Length == 1))
                {
                    IAttributeDefinition attributeDefinition = queryKey[0];
                    return IsConditionalBasedOnPrimaryKey(query.Conditional, attributeDefinition);
                }
            }

            return false;
        }

        // checks to see if the specified conditional is based on the specified ia_primarykey field (eg, where entity/assoc.id = @0)
        private static bool IsConditionalBasedOnPrimaryKey(IConditional conditional, IAttributeDefinition primaryKeyAttr)
        {
            var binaryConditional = conditional as IBinaryConditional;
            if (binaryConditional != null)
            {
                // An AND matches if either side matches. OR, NOT and a null conditional never
                // match.
                if ((binaryConditional.LogicalOperator == LogicalOperator.AND) && (IsConditionalBasedOnPrimaryKey(binaryConditional.Conditional, primaryKeyAttr) || IsConditionalBasedOnPrimaryKey(binaryConditional.SecondConditional, primaryKeyAttr)))
                {
                    return true;
                }
            }
            else
            {
                var binaryPredicate = conditional as IBinaryPredicate;
                if (binaryPredicate != null)
                {
                    // Only EQUAL_TO on an attribute with the key's name counts. The second operand
                    // is not inspected, and names are compared ordinally.
                    if (binaryPredicate.Operator == PredicateOperator.EQUAL_TO)
                    {
                        var attributeOperand = binaryPredicate.Operand as IAttributeOperand;
                        if (attributeOperand != null)
                        {
                            if (string.Equals(attributeOperand.AttributeDefinition.Name, primaryKeyAttr.Name))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Wrap around the method to read from persistent data store with result augmented by
        /// data read from cache
        /// </summary>
        /// <param name="dataModelType">The type of object to retrieve</param>
        /// <param name="dataSource">The dataSource.</param>
        /// <param name="query">The query.</param>
        /// <param name="pmVals">The parameters to fill in PARAM operands, if any.</param>
        /// <param name="expectedCardinality">The expected cardinality.</param>
        /// <returns>A call back method that takes the cached results as an argument and returns
        /// an augmented persistent layer result
        /// </returns>
        public OdtPersistentDataReader MakePersistentDataReader(
            IDataModelType dataModelType, 
            INuDataSource dataSource, 
            ISelectQuery query, 
            IValueOperand[] pmVals,
            Cardinality expectedCardinality)
        {
            if (dataModelType == null)
            {
                throw new ArgumentNullException("dataModelType");
            }

            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            if (expectedCardinality == null)
            {
                throw new ArgumentNullException("expectedCardinality");
            }

            OdtPersistentDataReader persistentDataReader;
            // "Assoc_" has no single backing table, so it goes through the root cache. The cache
            // is loaded from the metamodel once, and later Assoc_ queries are answered from it.
            if (dataModelType is StringDataModelType && ((StringDataModelType)dataModelType).Type == "Assoc_")
            {
                // Associations are dynamically read and created at runtime based
                // on metamodel definition and database, but there is no single
                // database object technically associated with it, hence we have
                // to "make-believe" that the Assoc entity object contains them
                // If caller tried to create querie for "Assocs ... where..." we will read
                // all of the associations once from the starfish metamodel and create objects
                // for them, so that they can be returned as "normal" objects from the cache
                lock (m_Cache)
                {
                    // The flag is set before the read, so a read that throws will not be retried
                    // until Refresh clears the flag. The lock on m_Cache keeps two callers from
                    // loading at the same time.
                    if (!m_isAssocCacheReady)
                    {
                        m_isAssocCacheReady = true;
                        IEntityDefinition assocEntityDefinition = ((OdtDataSource)dataSource).StarfishMetaModel.GetEntity("Assoc_");
                        // The returned array is not kept; the reader built below selects Assoc_
                        // objects from the root cache.
                        ReadObject(
                            new StringDataModelType(assocEntityDefinition.Name),
                            dataSource,
                            assocEntityDefinition.AttributeNames,
                            new object[] { });
                    }
                }

                if (CacheApi.GetDataAccessor(dataModelType, dataSource.Id) is OdtDataAccessor)
                {
                    // This reader ignores cacheResults and always answers from the root cache,
                    // even inside a transaction.
                    persistentDataReader = delegate(IList<IDictionaryObjectEx> cacheResults)
                    {
                        return GetRootCache().Select(query, null, pmVals);
                    };
                }
                else
                {
                    persistentDataReader = delegate(IList<IDictionaryObjectEx> cacheResults)
                    {
                        return ms_EmptyResult;
                    };
                }
            }
            else
            {
                if (CacheApi.GetDataAccessor(dataModelType, dataSource.Id) is OdtDataAccessor odtDataAccessor)
                {
                    // For single-result queries, a cache hit means the store is not read, and the
                    // reader returns the shared empty list so only the cached match is used.
                    if (expectedCardinality == Cardinality.ONE || expectedCardinality == Cardinality.ZERO_OR_ONE)
                    {
                        // we call the DataAccessor.Read() method ONLY if the query failed to match cache
                        persistentDataReader = delegate(IList<IDictionaryObjectEx> cacheResults)
                        {
                            if (cacheResults.Count == 0)
                            {
                                return (IList<IDictionaryObjectEx>)odtDataAccessor.Read(query, pmVals);
                            }
                            else
                            {
                                return ms_EmptyResult;
                            }
                        };
                    }
                    else
                    {
                        // we call the DataAccessor.Read() method EVERY TIME regardless of cache match
                        persistentDataReader = delegate(IList<IDictionaryObjectEx> cacheResults)
                        {
                            // For multi-result queries the store is read on every call, whatever
                            // the cache found. The result is copied into a new array unless it is
                            // empty, in which case the shared read-only list is returned.
                            IList<IDictionaryObjectEx> dataObjects = odtDataAccessor.Read(query, pmVals);
                            if (dataObjects.Count == 0)
                            {
                                return ms_EmptyResult;
                            }
                            IDictionaryObjectEx[] value = new IDictionaryObjectEx[dataObjects.Count];
                            dataObjects.CopyTo(value, 0);
                            return value;
                        };
                    }
                }
                else
                {
                    // Without an OdtDataAccessor nothing comes from the store, so results come
                    // only from the cache.
                    persistentDataReader = delegate(IList<IDictionaryObjectEx> cacheResults)
                    {
                        return ms_EmptyResult;
                    };
                }
            }

            return persistentDataReader;
        }

        /// <summary>
        /// Wrap around the method to read from persistent data store with result augmented by
        /// data read from cache
        /// </summary>
        /// <param name="dataModelType">The type of object to retrieve</param>
        /// <param name="dataSource">The dataSource.</param>
        /// <param name="fields">The fields fetched</param>
        /// <param name="where">The query filter</param>
        /// <param name="expectedCardinality">The expected cardinality.</param>
        /// <returns>A call back method that takes the cached results as an argument and returns
        /// an augmented persistent layer result
        /// </returns>
        private static OdtPersistentDataReader MakePersistentDataReader(
            IDataModelType dataModelType,
            INuDataSource dataSource,
            string[] fields,
            object[] where,
            Cardinality expectedCardinality)
        {
            OdtPersistentDataReader persistentDataReader;
            if (CacheApi.GetDataAccessor(dataModelType, dataSource.Id) is OdtDataAccessor odtDataAccessor)
            {
                if (expectedCardinality == Cardinality.ZERO_OR_ONE || expectedCardinality == Cardinality.ONE)
                {
                    // we call the DataAccessor.Read() method ONLY if the query failed to match cache
                    persistentDataReader = delegate(IList<IDictionaryObjectEx> cacheResults)
                    {
                        if (cacheResults.Count == 0)
                        {
                            return ReadObject(
                                dataModelType,
                                dataSource,
                                fields,
                                where);
                        }
                        else
                        {
                            return ms_EmptyResult;
                        }
                    };
                }
                else
                {
                    // we call the DataAccessor.Read() method EVERY TIME regardless of cache match
                    persistentDataReader = delegate(IList<IDictionaryObjectEx> cacheResults)
                    {
                        return ReadObject(
                            dataModelType,
                            dataSource,
                            fields,
                            where);
                    };
                }
            }
            else
            {
                persistentDataReader = delegate(IList<IDictionaryObjectEx> cacheResults)
                {
                    return ms_EmptyResult;
                };
            }

            return persistentDataReader;
        }

        /// <summary>
        /// Creates the object.
        /// </summary>
        /// <param name="dataModelType">Type of the data model.</param>
        /// <param name="dataSource">The dataSource.</param>
        /// <param name="query">The query.</param>
        /// <param name="pmVals">The parameters to fill in PARAM operands, if any.</param>
        /// <returns>The object that was created.</returns>
        public IDictionaryObject CreateObject(
            IDataModelType dataModelType, 
            INuDataSource dataSource, 
            IInsertQuery query, 
            IValueOperand[] pmVals)
        {
            if (dataModelType == null)
            {
                throw new ArgumentNullException("dataModelType");
            }

            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            // Initial values are applied only when attribute definitions, values and pmVals are
            // all present; otherwise the object is created with no initial values.
            if ((query.AttributeDefinitions != null) && (query.Values != null) && (pmVals != null))
            {
                // build the initial name value pair arguments from the query
                object[] initNameValuePairs = new object[query.AttributeDefinitions.Length * 2];

                for (int fieldIdx = 0; fieldIdx < query.AttributeDefinitions.Length; ++fieldIdx)
                {
                    // put in the attribute name
                    initNameValuePairs[fieldIdx * 2] = query.AttributeDefinitions[fieldIdx].Name;

                    // bring in the attribute value
                    IValueTypeOperand queryValue = query.Values[fieldIdx];

                    // it is possible that the query actually wants to fill its values from the parameters...
                    if (queryValue is IParameterOperand queryParameter)
                    {
                        int pmIdx = queryParameter.Position;
                        // The parameter position must fall inside pmVals. The error reports it
                        // one-based, so position 0 appears as 1.
                        if (pmIdx >= 0 && pmIdx < pmVals.Length)
                        {
                            if (pmVals[pmIdx].Value.Object != null)
                            {
                                initNameValuePairs[fieldIdx * 2 + 1] = pmVals[pmIdx].Value.Object;
                            }
                            else
                            {
                                initNameValuePairs[fieldIdx * 2 + 1] = DBNull.Value;
                            }
                        }
                        else
                        {
                            throw new ArgumentException(ResourceHelper.Exception_InvalidQueryParameterValues(pmIdx + 1, pmVals.Length), "pmVals");
                        }
                    }
                    else
                    {
                        // A non-parameter value must be an IValueOperand, or the cast throws.
                        initNameValuePairs[fieldIdx * 2 + 1] = ((IValueOperand)queryValue).Value.Object;
                    }
                }

                return this.CreateObject(new StringDataModelType(query.EntityDefinition.Name), dataSource, initNameValuePairs);
            }

            return this.CreateObject(new StringDataModelType(query.EntityDefinition.Name), dataSource);
        }

        /// <summary>
        /// Delete an object with specified object identifier
        /// </summary>
        /// <param name="dictionaryObject">The dictionary object.</param>
        /// <returns>True: Object has been deleted.
        /// False: Object for deletion was not found or delete failed</returns>
        public bool Remove(IDictionaryObjectEx dictionaryObject)
        {
            if (dictionaryObject == null)
            {
                throw new ArgumentNullException("dictionaryObject");
            }

            var transactionState = this.GetTransactionState();

            // There needs to be a transaction context in which to delete the object.
            if (transactionState == null)
            {
                throw new InvalidProgramException(ResourceHelper.NotInsideATransaction);
            }
            else
            {
                return transactionState.RemoveObject(dictionaryObject);
            }
        }

        // must only be called within a transaction scope
        public bool RemoveObject(DataObject dataObject)
        {
            // A null object is treated as removed and returns true.
            if (dataObject != null)
            {
                // DeletePending is set before subscribers run, so they already see the object as
                // being deleted.
                dataObject.SetState(dataObject.State | DataObjectStates.DeletePending);
                List<ObjectDeletedSubscription> subscribers;
                // Subscribers are copied under the lock and invoked outside it. Handlers can then
                // subscribe or unsubscribe without changing the set being enumerated.
                lock (m_deletedSubscriptions)
                {
                    var entries = this.GetSubscriptionEntries(dataObject.DurableId, false);
                    subscribers = (entries ?? Enumerable.Empty<ObjectDeletedSubscription>()).ToList();
                }

                foreach (var subscriber in subscribers)
                {
                    subscriber.Invoke(this, dataObject);
                }

                // This removes the object through the current transaction, which throws if there
                // is none. Event subscriptions are cleared only after the transaction removal
                // returns.
                var deletion = Remove(dataObject);
                dataObject.RemoveEventSubscriptions();
                return deletion;
            }

            return true;
        }


        /// <summary>
        /// This affects only the root cache; any pending transaction state is left unchanged.
        /// </summary>
        public bool RemoveFromCache(DataObject dataObject)
        {
            if (dataObject == null)
            {
                return false;
            }
            return m_Cache.Remove(dataObject.DurableId);
        }

        public bool RemoveFromCache(INuIdentifiable identifiable)
        {
            if (identifiable == null)
            {
                return false;
            }
            return m_Cache.Remove(identifiable.DurableId);
        }

        /// <summary>
        /// This selects the primary-key attributes under the delete's own condition, so the objects
        /// found are the ones the delete would affect.
        /// </summary>
        private ISelectQuery MakeSelectQueryForDelete(IDeleteQuery query)
        {
            IStructuredQueryFactory f = new StructuredQueryFactory();

            var entityDefinition = query.EntityDefinition;
            var queryConditional = query.Conditional;

            var attributeOperands = new List<IAttributeOperand>(entityDefinition.PrimaryKey.Attributes.Length);
            foreach (var attributeDefinition
                in entityDefinition.PrimaryKey.Attributes)
            {
                attributeOperands.Add(f.CreateAttributeOperand(
                    entityDefinition,
                    attributeDefinition));
            }

            return f.CreateSelectQuery(
                f.CreateAttributeExpression(false, false, attributeOperands.ToArray()),
                new IEntityDefinition[] { entityDefinition },
                null,
                queryConditional,
                null);
        }

        // deletes all objects that match the specified query
        public bool RemoveObjects(IDataModelType dataModelType, INuDataSource dataSource, IDeleteQuery query, IValueOperand[] pmVals)
        {
            bool bOK = true;

            // find all objects in DC that match the query
            var searchResults = FindObject(dataModelType, dataSource, this.MakeSelectQueryForDelete(query), pmVals, Cardinality.ZERO_OR_MORE);
            // Every match is attempted even after a failure, and the result is false if any single
            // removal failed. Each result must be a DataObject, or the cast throws.
            foreach (var objectToDelete in searchResults)
            {
                // NOTE: RemoveObject() method also takes care of removing this object from the SubscriptionMap, if present
                if (!RemoveObject((DataObject)objectToDelete))
                {
                    bOK = false;
                }
            }

            return bOK;
        }

        private OdtTransactionState GetTransactionState()
        {
            var current = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            return this.GetTransactionState(current);
        }

        public OdtTransactionState GetTransactionState(INuTransaction transaction)
        {
            if (transaction == null)
            {
                return null;
            }

            // Returns null both for an unknown transaction and when there is no current one.
            lock (lockObject)
            {
                if (m_TransactionStates.TryGetValue(transaction, out var state))
                {
                    return state;
                }
            }

            return null;
        }

        private void RemoveTransactionState(INuTransaction transaction)
        {
            // The state is disposed before it is removed. A missing entry is a no-op, so the
            // completed and committed or aborted paths may both call this.
            lock (lockObject)
            {
                if (m_TransactionStates.TryGetValue(transaction, out var state))
                {
                    state.Dispose();
                    m_TransactionStates.Remove(transaction);
                }
            }
        }

        /// <summary>
        /// Outside a transaction, reads and writes go to the root cache.
        /// </summary>
        internal IDataCache GetTransactionCache()
        {
            var state = GetTransactionState();
            if (state == null)
            {
                return m_Cache;
            }

            return state.TransactionCache;
        }

        /// <summary>
        /// Gets the root cache.
        /// </summary>
        /// <returns>Returns the root DataCache instance.</returns>
        internal OdtDataCache GetRootCache()
        {
            return m_Cache;
        }

        /// <summary>
        /// Starts the transaction.
        /// </summary>
        /// <param name="transaction">The transaction to start.</param>
        private void StartTransaction(INuTransaction transaction)
        {
            lock (lockObject)
            {
                // The state is registered before the connection transaction starts. A duplicate
                // transaction makes Add throw before the connection is touched.
                m_TransactionStates.Add(transaction, new OdtTransactionState(transaction, this, m_Cache));
                ((OdtDataSource)m_DataSource).DataAccessor.Connection.StartTransaction(transaction.Context, TransactionOptions.Default);
            }
        }

        /// <summary>
        /// Commits the specified transaction.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        internal void CommitTransaction(INuTransaction transaction)
        {
            // Committing handlers run outside the lock and before the state is checked, with the
            // transaction as sender.
            if (this.TransactionCommitting != null)
            {
                this.TransactionCommitting(transaction, new NuTransactionEventArgs(transaction));
            }

            lock (lockObject)
            {
                var transactionState = GetTransactionState(transaction);

                // The state must exist and belong to this transaction, otherwise nothing is
                // accepted.
                if (transactionState == null || transactionState.Transaction != transaction)
                {
                    throw new ArgumentException(ResourceHelper.Exception_MismatchedTransaction);
                }

                transactionState.Accept();
            }
        }

        internal void CommitTransactionPartial(INuTransaction transaction, bool shouldBatch)
        {
            IList<IDictionaryObjectEx> partialDataObjects = new List<IDictionaryObjectEx>();

            lock (lockObject)
            {
                var transactionState = GetTransactionState(transaction);

                if (transactionState == null || transactionState.Transaction != transaction)
                {
                    throw new ArgumentException(ResourceHelper.Exception_MismatchedTransaction);
                }

                transactionState.AcceptPartial(shouldBatch);
            }
        }

        internal void CommitTransactionPartial(INuTransaction transaction, IList<IDictionaryObjectEx> dataObjects, bool shouldBatch)
        {
            lock (lockObject)
            {
                var transactionState = GetTransactionState(transaction);

                if (transactionState == null || transactionState.Transaction != transaction)
                {
                    throw new ArgumentException(ResourceHelper.Exception_MismatchedTransaction);
                }

                transactionState.AcceptPartial(dataObjects, shouldBatch);
            }
        }

        // Called after change is successfully committed.
        internal void CommittedTransaction(INuTransaction transaction)
        {
            this.RemoveTransactionState(transaction);
        }

        /// <summary>
        /// Aborts the transaction.
        /// </summary>
        /// <param name="transaction">The transaction to abort.</param>
        internal void AbortTransaction(INuTransaction transaction)
        {
            lock (lockObject)
            {
                var transactionState = GetTransactionState(transaction);

                if (transactionState == null || transaction != transactionState.Transaction)
                {
                    throw new ArgumentException(ResourceHelper.Exception_MismatchedTransaction);
                }

                ((OdtDataSource)m_DataSource).DataAccessor.Connection.Rollback(transaction.Context);
                transactionState.Abandon();
            }
        }

        // Called after change is successfully rolled back.
        internal void AbortedTransaction(INuTransaction transaction)
        {
            this.RemoveTransactionState(transaction);
        }

        /// <summary>
        /// Create the cache creation subscription/guardian for the new transaction.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="NuTransactionEventArgs"/> instance containing the event data.</param>
        internal void OnStarted(object sender, NuTransactionEventArgs args)
        {
            // Events that arrive after Dispose are ignored, since the cache is gone.
            if (IsDisposed)
            {
                return;
            }

            // m_mediators is locked before StartTransaction takes lockObject. Keep this order
            // wherever both are held.
            lock (m_mediators)
            {
                // A transaction that is started twice makes Add throw, and no state is created for
                // the second start.
                m_mediators.Add(args.Transaction, new OdtTransactionMediator(args.Transaction, this));
                StartTransaction(args.Transaction);
            }
        }

        private IDictionaryObjectEx CreateInTransaction(IDataModelType dataModelType, INuDataSource dataSource, ref IDictionary<string, object> init)
        {
            if (CacheApi.GetDataAccessor(dataModelType, dataSource.Id) is OdtDataAccessor odtDataAccessor)
            {
                return (IDictionaryObjectEx)odtDataAccessor.CreateInTransaction(this, dataModelType, dataSource, ref init);
            }

            return null;
        }

        /// <summary>
        /// Called by transaction when the operation is complete.
        /// </summary>
        /// <seealso cref="INuTransaction"/>
        internal void OnCompleted(object sender, NuTransactionEventArgs args)
        {
            if (IsDisposed)
            {
                return;
            }

            lock (m_mediators)
            {
                // Only transactions that were started while this instance was live have a
                // mediator. The rest are ignored.
                if (m_mediators.ContainsKey(args.Transaction))
                {
                    m_mediators[args.Transaction].Dispose();
                    m_mediators.Remove(args.Transaction);
                    RemoveTransactionState(args.Transaction);
                }
            }
        }

        private static IDictionaryObject ReadObject(IDataModelType dataModelType, DurableId droid)
        {
            if (CacheApi.GetDataAccessor(dataModelType, droid.Source) is OdtDataAccessor odtDataAccessor)
            {
                return odtDataAccessor.Read(dataModelType, droid);
            }

            return null;
        }

        /// <summary>
        /// Read objects matching the specified criteria
        /// </summary>
        /// <param name="dataModelType">The type of object to retrieve</param>
        /// <param name="dataSource">The dataSource.</param>
        /// <param name="fields">The iterables to retrieve, or null for all</param>
        /// <param name="criteria">The search criteria</param>
        /// <returns>The objects matching the specified criteria</returns>
        private static IDictionaryObjectEx[] ReadObject(
            IDataModelType dataModelType,
            INuDataSource dataSource,
            string[] fields,
            params object[] criteria)
        {
            if (CacheApi.GetDataAccessor(dataModelType, dataSource.Id) is OdtDataAccessor odtDataAccessor)
            {
                return (IDictionaryObjectEx[])odtDataAccessor.Read(dataModelType, dataSource, fields, criteria);
            }

            return new IDictionaryObjectEx[0];
        }

        /// <summary>
        /// Invokes the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>values from persistent data store</returns>
        private static IList<IDictionaryObjectEx> ReadObject(OdtPersistentDataReader reader)
        {
            if (reader == null)
            {
                // A null reader means nothing comes from the store.
                return new IDictionaryObjectEx[0];
            }
            // The reader always gets an empty cacheResults here, so single-result readers built
            // for this path always read the store.
            return reader(new IDictionaryObjectEx[0]);
        }

        internal void DoTransaction(
            OdtTransactionState transactionState,
            ICollection<OdtTransactionItem> createdItems,
            ICollection<OdtTransactionItem> updatedItems,
            ICollection<OdtTransactionItem> deletedItems,
            IDictionary<DurableId, IDictionaryObjectEx> created,
            IDictionary<IDictionaryObjectEx, TransactedObjectValues> updated,
            IDictionary<IDictionaryObjectEx, IDictionary<string, Stream>> streamUpdates,
            IDictionary<DurableId, IDictionaryObjectEx> deleted,
            bool shouldBatch,
            bool shouldCommitTransaction)
        {
            OdtDataAccessor dataAccessor = (OdtDataAccessor)((OdtDataSource)m_DataSource).DataAccessor;
            dataAccessor.DoTransaction(
                transactionState,
                createdItems,
                updatedItems,
                deletedItems,
                streamUpdates,
                shouldBatch,
                shouldCommitTransaction);

            // The cache is changed only when the transaction is really committed and the accessor
            // reported no errors. Partial or failed runs leave the root cache as it was.
            if (shouldCommitTransaction && transactionState.Errors.Count <= 0)
            {
                // Move all 'created' objects into our cache.
                foreach (KeyValuePair<DurableId, IDictionaryObjectEx> kvp in created)
                {
                    DataObject createdObject = kvp.Value as DataObject;
                    if (createdObject != null)
                    {
                        // Created objects that the store already reports as deleted are not put
                        // into the cache.
                        if ((createdObject.State & DataObjectStates.DataStoreDeleted) == DataObjectStates.None)
                        {
                            // GetOrAdd keeps an instance that is already cached under this id; the
                            // transaction's own instance is only added when none exists. Either
                            // way, the cached instance loses its pending flags and is marked
                            // Created.
                            DataObject dataObject = (DataObject)m_Cache.GetOrAdd(kvp.Key, () => createdObject);
                            dataObject.SetState(dataObject.State & ~(DataObjectStates.InitialCreatePending | DataObjectStates.UpdatePending) | DataObjectStates.Created);
                            // When a different instance was already cached, the transaction's copy
                            // is marked Expired so that it is not taken for the live object; the
                            // cached instance is the one that carries on.
                            if (!object.ReferenceEquals(createdObject, dataObject))
                            {
                                createdObject.SetState(createdObject.State | DataObjectStates.Expired);
                            }
                        }
                    }
                }

                foreach (KeyValuePair<IDictionaryObjectEx, TransactedObjectValues> kvp in updated)
                {
                    DataObject updatedObject = kvp.Key as DataObject;
                    if (updatedObject != null)
                    {
                        foreach (KeyValuePair<string, object> fields in kvp.Value)
                        {
                            updatedObject.RawSet(fields.Key, fields.Value);
                        }
                    }
                }

                // For 'deleted' objects, also remove any associations that point to the deleted objects.
                var successfullyDeletedIds = new HashSet<int>();
                // Ids of deleted objects are gathered as integers so association rows can be
                // matched on them below. A DBNull Id is skipped, and a value that Convert.ToInt32
                // cannot convert throws here.
                foreach (KeyValuePair<DurableId, IDictionaryObjectEx> kvp in deleted)
                {
                    object id = kvp.Value.RawGetNoFetch("Id");
                    if (!DBNull.Value.Equals(id))
                    {
                        successfullyDeletedIds.Add(Convert.ToInt32(id));
                    }

                    // Only DataObject instances are dropped from the root cache, but
                    // deleted-object subscriptions are dropped for every deleted id.
                    if (kvp.Value is DataObject deletedObject)
                    {
                        m_Cache.Remove(kvp.Key);
                    }

                    lock (m_deletedSubscriptions)
                    {
                        if (m_deletedSubscriptions.ContainsKey(kvp.Key))
                        {
                            m_deletedSubscriptions.Remove(kvp.Key);
                        }
                    }
                }

                if (successfullyDeletedIds.Count > 0)
                {
                    // Rows are collected first and removed afterwards, because removing from
                    // assocTable while enumerating its Values would change the collection being
                    // iterated. For example, deleting objects with Id 7 and 12 removes every
                    // association whose Entity_Id or Property_Id is 7 or 12.
                    List<DurableId> linksToRemove = new List<DurableId>();
                    IDataTable assocTable = m_Cache.GetDataTable(OdtDataAccessor.AssocType);
                    foreach (var dr in assocTable.Values)
                    {
                        object sourceId = dr.RawGetNoFetch("Entity_Id");
                        object destId = dr.RawGetNoFetch("Property_Id");
                        if ((!DBNull.Value.Equals(sourceId) && successfullyDeletedIds.Contains(Convert.ToInt32(sourceId))) ||
                            (!DBNull.Value.Equals(destId) && successfullyDeletedIds.Contains(Convert.ToInt32(destId))))
                        {
                            linksToRemove.Add(dr.DurableId);
                        }
                    }

                    linksToRemove.ForEach(x => assocTable.Remove(x));
                }

                // With multiple users assumed, the accessor is also given the created, updated and
                // deleted sets so the objects can be refreshed.
                if (dataAccessor.Connection.DataSourceServiceProvider.AssumeMultipleUsers)
                {
                    dataAccessor.RefreshDataObjects(created, updated, deleted);
                }
            }
        }

        /// <summary>
        /// Add a hook to run before get method
        /// </summary>
        /// <param name="hook">The get hook</param>
        public void AddGetHook(GetHook hook)
        {
            m_GetHooks.Add(hook);
        }

        /// <summary>
        /// Add a hook to run before set method
        /// </summary>
        /// <param name="hook">The set hook</param>
        public void AddSetHook(SetHook hook)
        {
            m_SetHooks.Add(hook);
        }

        /// <summary>
        /// Callers must hold the lock on m_deletedSubscriptions. Returns null for an unknown id
        /// unless createIfMissing is true.
        /// </summary>
        private HashSet<ObjectDeletedSubscription> GetSubscriptionEntries(DurableId subject, bool createIfMissing)
        {
            HashSet<ObjectDeletedSubscription> entries;
            if (!m_deletedSubscriptions.TryGetValue(subject, out entries))
            {
                if (createIfMissing)
                {
                    m_deletedSubscriptions.Add(subject, entries = new HashSet<ObjectDeletedSubscription>());
                }
                else
                {
                    entries = null;
                }
            }

            return entries;
        }

        /// <summary>
        /// Registers a handler to be invoked when the subject is removed through RemoveObject.
        /// Entries for the subject are dropped when its deletion is committed.
        /// </summary>
        public void SubscribeToObjectDeleted(IDictionaryObjectEx subject, INuIdentifiable subscriber, ObjectDeletedDispatchedHandler eventDispatcher)
        {
            lock (m_deletedSubscriptions)
            {
                var entries = this.GetSubscriptionEntries(subject.DurableId, true);

                entries.Add(new ObjectDeletedSubscription(subscriber, eventDispatcher));
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flag is set first, so transaction events that arrive before the handlers are
                // detached are ignored. The null checks let Dispose run more than once.
                this.IsDisposed = true;

                if (m_Cache != null)
                {
                    m_Cache.Dispose();
                    m_Cache = null;
                }

                if (m_Scavenger != null)
                {
                    m_Scavenger.Unregister(this);
                    m_Scavenger = null;
                }

                NuDataManager.TransactionManager.TransactionStarted -= OnStarted;
                NuDataManager.TransactionManager.TransactionCompleted -= OnCompleted;
            }
        }
        #region IScavengeable Members

        /// <summary>
        /// This is the same object that guards the subscription map, so locking on SyncRoot
        /// excludes Scavenge and subscription changes.
        /// </summary>
        public object SyncRoot
        {
            get { return m_deletedSubscriptions; }
        }

        public int Scavenge(DateTime now, out int numExpired, out int totalNumExpired, out int numScavenged)
        {
            // numExpired and totalNumExpired always stay zero; only numScavenged is counted.
            numExpired = 0;
            totalNumExpired = 0;
            numScavenged = 0;
            // Dead subscriptions are removed first, and then ids left with no subscriptions. Keys
            // are copied with ToList so the dictionary is not changed while being enumerated.
            lock (m_deletedSubscriptions)
            {
                foreach (HashSet<ObjectDeletedSubscription> list in m_deletedSubscriptions.Values)
                {
                    list.RemoveWhere(x => !x.IsAlive);
                }

                foreach (DurableId dur in
                        m_deletedSubscriptions.Where(x => x.Value.Count == 0).Select(x => x.Key).ToList())
                {
                    m_deletedSubscriptions.Remove(dur);
                    ++numScavenged;
                }

                // Returns the number of ids still holding subscriptions.
                return m_deletedSubscriptions.Count;
            }
        }
        public bool HasEntries
        {
            get
            {
                lock (m_deletedSubscriptions)
                {
                    // True only if at least one live subscription remains; dead ones do not count.
                    return m_deletedSubscriptions.SelectMany(x => x.Value).Any(x => x.IsAlive);
                }
            }
        }
        #endregion

    }
}
