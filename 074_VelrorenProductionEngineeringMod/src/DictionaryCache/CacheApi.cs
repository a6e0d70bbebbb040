using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
	/// <summary>
	///  This class provides an interface to the dictionary cache.  
	/// The dictionary cache handles transaction, object caching and
	/// querying.
	/// </summary>
	public class CacheApi
	{
		/// <summary>
		/// The empty constructor.
		/// </summary>
		public CacheApi()
			: base()
		{
			// Subscribes to the transaction manager events; Uninit must be called to unsubscribe,
			// otherwise the manager keeps this instance alive.
			Init();
		}

        /// <summary>
        /// Lifetime management.
        /// </summary>
        public void Uninit()
        {
            NuDataManager.TransactionManager.TransactionStarted -= m_OnStartedDelegate;
            NuDataManager.TransactionManager.TransactionCompleted -= m_OnCompletedDelegate;
            m_OnStartedDelegate = null;
            m_OnCompletedDelegate = null;
        }

		/// <summary>
		/// 
		/// Removes an object from the dictionary cache.
		/// 
		/// <para/>
		/// 
		/// The object is only logically removed.  The persistent store  will 
		/// not be updated until the current transaction is completed.
		/// 
		/// <para/>
		/// 
		/// The removed objects will will not be read back during a query
		/// against the database.
		/// </summary>
		/// <param name="dictionaryObject"></param>
		public bool Remove(IDictionaryObject dictionaryObject)
		{
            ArgumentValidation.CheckForNullReference(dictionaryObject, "dictionaryObject");
            // Removal is only recorded in the transaction state, so it needs an open transaction.
            if (m_TransactionState == null) {
                throw new InvalidProgramException(ResourceStrings.NotInsideATransaction);
            }
			return m_TransactionState.RemoveObject(dictionaryObject);
		}

		/// <summary>
		///  Creates a dictionary object within the current transaction.
		/// <para/>
		/// 
		/// The object will NOT be added to the persistent store until
		/// the current transaction is completed.
		/// </summary>
		/// <param name="dataModelType">
		/// A <see cref="IDataModelType"/> that describes the table within the
		/// dictionary model to create.
		/// </param>
		/// <param name="dataSource">
		///  A <see cref="INuDataSource"/> representing the dictionary source
		/// on which the object will be created.
		/// </param>
		/// 
		/// <returns>
		///  The new dictionary that represents the created instance.
		/// </returns>
		public IDictionaryObject CreateObject(IDataModelType dataModelType, INuDataSource dataSource)
		{
			return CreateObject(dataModelType, dataSource, null);
		}

		/// <summary>
		///  Creates a dictionary object within the current transaction.
		/// <para/>
		/// 
		/// The object will NOT be added to the persistent store until
		/// the current transaction is completed.
		/// </summary>
		/// <param name="dataModelType"></param>
		/// <param name="dataSource"></param>
		/// <param name="initNameValuePairs"></param>
		/// <returns></returns>
		public IDictionaryObject CreateObject(IDataModelType dataModelType,
									INuDataSource dataSource,
									object[] initNameValuePairs)
		{
            ArgumentValidation.CheckForNullReference(dataModelType, "dataModelType");
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            if (m_TransactionState == null) {
                throw new InvalidProgramException(ResourceStrings.NotInsideATransaction);
            }
			IDictionary init = new HybridDictionary();
			if (initNameValuePairs != null) {
				// Pairs are read as name, value, name, value; an odd-length array throws
				// IndexOutOfRangeException on the last name. For example, {"A", 1, "B", 2} gives
				// A=1 and B=2.
				for (int i = 0; i < initNameValuePairs.Length; i += 2) {
					init[initNameValuePairs[i]] = initNameValuePairs[i + 1];
				}
			}
			// The accessor can replace the init dictionary through ref, and the possibly replaced
			// dictionary is what the transaction records.
			IDictionaryObject result = CreateInTransaction(dataModelType, dataSource, ref init);
			// The cast requires init to still be a HybridDictionary after the accessor has run.
			m_TransactionState.AddNewObject(result, (HybridDictionary)init);
			return result;
		}

		/// <summary>
		///  Finds all objects in a dictionary that are of the specified
		///  data model type.
		///  <para/>
		///  Only the dataModelType and the dataSource are taken into account here,
		///  this function sends a signal to Find objects of a specific data model type
		///  that satisfy a certain criteria
		/// </summary>
		/// <param name="dataModelType">
		///  The dictionary model type to find.
		/// </param>
		/// <param name="dataSource">
		///  The <see cref="INuDataSource"/> to retrieve the objects from.
		/// </param>
		/// <returns>
		///  An array of <see cref="IDictionaryObject"/>'s satisfying the search
		///  criteria
		/// </returns>
		public IDictionaryObject[] FindObject(IDataModelType dataModelType,
											  INuDataSource dataSource)
		{
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
			return FindObject(dataModelType, dataSource, null, null);
		}

		/// <summary>
		///  Finds all objects in a dictionary that are of the specified data model type.
		/// <para/>
		///  This function is sends a signal to find a subset of the given data model type,
		///  which is specified by where
		/// </summary>
		/// <param name="dataModelType">
		///  The dictionary model type to find.
		/// </param>
		/// <param name="dataSource">
		///  The <see cref="INuDataSource"/> to retrieve the objects from.
		/// </param>
		/// <param name="fields">
		/// fields from the data model table the user is only interested in.
		/// </param>
		/// <param name="where">
		/// a criteria that specifies a filter for the search inside the data model table.
		/// </param>
		/// <returns>
		///  An array of <see cref="IDictionaryObject"/>'s satisfying the search criteria
		/// </returns>
		public IDictionaryObject[] FindObject(IDataModelType dataModelType,
											  INuDataSource dataSource,
											  string[] fields,
											  object[] where)
		{
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            return FindObject(dataModelType, dataSource, fields, where, MakePersistentDataReader(dataModelType, dataSource, fields, where));
		}

		/// <summary>
		///  A function to delegate database reads of objects (to a "delecgate"). A delegate is used to 
		///  enable customizing how the reads are performed.
		/// </summary>
		public delegate IDictionaryObject[] PersistentDataReader();

		/// <summary>
		///  Finds all objects in a dictionary that are of the specified data model type.
		/// <para/>
		///  This function is sends a signal to find a subset of the given data model type,
		///  which is specified by where
		/// </summary>
		/// <param name="dataModelType">
		///  The dictionary model type to find.
		/// </param>
		/// <param name="dataSource">
		///  The <see cref="INuDataSource"/> to retrieve the objects from.
		/// </param>
		/// <param name="fields">
		/// fields from the data model table the user is only interested in.
		/// </param>
		/// <param name="where">
		/// a criteria that specifies a filter for the search inside the data model table.
		/// </param>
		/// <param name="persistentDataReader">
		/// A PersistentDataReader delegate function which performs the read operation.
		/// </param>
		/// <returns>
		///  An array of <see cref="IDictionaryObject"/>'s satisfying the search criteria
		/// </returns>
		public IDictionaryObject[] FindObject(IDataModelType dataModelType,
											  INuDataSource dataSource,
											  string[] fields,
											  object[] where,
											  PersistentDataReader persistentDataReader)
		{
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");

			//Remember which objects have been removed and which
			//added in the transaction.
			ArrayList removedObjects = null;
			ArrayList addedObjects = null;
			bool tryPickingAll = false;
			// With no transaction, or a transaction that has added or removed nothing, the store
			// result is returned untouched and the where filter is not applied again in memory.
			if (m_TransactionState != null) {
				removedObjects = m_TransactionState.RemovedObjects();
				addedObjects = m_TransactionState.AddedObjects();
				if ((removedObjects.Count == 0) && (addedObjects.Count == 0)) {
					tryPickingAll = true;
				}
			}
			else {
				tryPickingAll = true;
			}

			//Read from the persistent store.
			IDictionaryObject[] result = ReadObject(persistentDataReader);

			//Fast exit: no objects were added or removed in the current transaction.
			if (tryPickingAll) {
				return result;
			}

			//Complete step of adding/removing objects from the query.
			ArrayList filteredResult = new ArrayList(result);
			// Add objects that were added in the current transaction
			// that satisfy the criteria.
			for (int i = 0; i < addedObjects.Count; i++) {
				IDictionaryObject addedObject = (IDictionaryObject)addedObjects[i];
				// Added objects join the result only if they match the type and the data source;
				// fields and where are applied afterwards by ObjectFilter.
				if (dataModelType.Equals(addedObject.Type) &&
					addedObject.DurableId.Source.Equals(dataSource.Id) &&
					!filteredResult.Contains(addedObject)) {
					filteredResult.Add(addedObject);
				}
			}

			// Eliminate objects that were removed in the current transaction.
			for (int i = 0; i < removedObjects.Count; i++) {
				// Removal runs after addition, so an object that was both added and removed in the
				// same transaction does not appear.
				filteredResult.Remove(removedObjects[i]);
			}

			IDictionaryObject[] queryResult = new IDictionaryObject[filteredResult.Count];
			filteredResult.CopyTo(queryResult);

			// Now use the filtering mechanisms of persistent or non-persistent objects
			//Filter the array based on 
			//	- iterator fields and
			//	- filter fields;
			ObjectFilter.FieldAccessor fieldAccessor =
				new ObjectFilter.FieldAccessor(ObjectFilter.DictionaryManagedObjectFieldAccessor);
			object[] objectArray = queryResult;
			// Store results and pending additions are filtered together against where, so the
			// pending objects see the same criteria as the persisted ones.
			object[] filteredArray = ObjectFilter.Filter(fieldAccessor, objectArray, where);

			queryResult = new IDictionaryObject[filteredArray.Length];
			filteredArray.CopyTo(queryResult, 0);
			return queryResult;
		}

		/// <summary>
		/// Finds a specific object given its durable id (droid).
		/// <para/>
		/// If the object has been marked for removal as part of a transaction,
		/// this function will return <code>null</code>.
		/// </summary>
		/// <param name="dataModelType"></param>
		/// <param name="droid"></param>
		/// <returns></returns>
		public IDictionaryObject FindObject(IDataModelType dataModelType, DurableId droid)
		{
                ArgumentValidation.CheckForNullReference(droid, "DurableId");
			//Remember which objects have been removed and which
			//added in the transaction.
			ArrayList removedObjects = null;
			ArrayList addedObjects = null;
			bool tryPickingAll = false;
			if (m_TransactionState != null) {
				removedObjects = m_TransactionState.RemovedObjects();
				addedObjects = m_TransactionState.AddedObjects();
				if ((removedObjects.Count == 0) && (addedObjects.Count == 0)) {
					tryPickingAll = true;
				}
			}
			else {
				tryPickingAll = true;
			}
			//Search first in the objects added in the current transaction
			if (!tryPickingAll) {
				for (int i = 0; i < addedObjects.Count; i++) {
					if (((IDictionaryObject)addedObjects[i]).DurableId.Equals(droid)) {
						return (IDictionaryObject)addedObjects[i];
					}
				}
			}

			//Then find in the persistent store
			IDictionaryObject result = ReadObject(dataModelType, droid);

			//Fast exit
			if (tryPickingAll) {
				return result;
			}

			//Return null
			if (result == null) {
				return null;
			}

			//Check if the returned instance was in the list of removed objects
			//in the current transaction and return null.
			for (int i = 0; i < removedObjects.Count; i++) {
				// Removals are matched by durable id, not by reference, because the store may
				// return a different instance of the same record.
				if (((IDictionaryObject)removedObjects[i]).DurableId.Equals(droid)) {
					return null;
				}
			}

			return result;
		}
		/// <summary>
		/// Reads the value of a specific attribute from the dictionary object.
		/// <para/>
		/// The cache implements a lazy retrieval policy for database dictionary
		/// object.  This means that the value is not read until requested, upon
		/// which, the cache will attempt to find it in it's own store.  Upon 
		/// failing, an attempt will be made to obtain the value from the underlying
		/// persistent store.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="field"></param>
		/// <returns></returns>
		public object Get(IDictionaryObject obj, string field)
		{
            ArgumentValidation.CheckForNullReference(obj, "obj");
			bool changedFieldValue = false;
			if (m_TransactionState != null) {
				// A value changed in this transaction takes priority over both the cached and the
				// stored value.
				object result = m_TransactionState.GetFieldValue(obj, field, ref changedFieldValue);
				if (changedFieldValue) {
					return result;
				}
				// Objects created in this transaction are not in the store yet, so they read
				// without fetching.
				if (m_TransactionState.CreateIncludes(obj)) {
					return obj.RawGetNoFetch(field);
				}
			}
			return obj.RawGet(field);
		}

		/// <summary>
		/// Gets one dictionary accessor for the given dataModelType and datasource.
		/// </summary>
		/// <param name="dataModelType"></param>
		/// <param name="dataSourceId"></param>
		/// <returns></returns>
		protected static IDictionaryAccessor GetDataAccessor(IDataModelType dataModelType, string dataSourceId)
		{
			INuDataSource dataSource = NuDataManager.GetSource(dataSourceId);
			if (dataSource == null) {
				string msg = string.Format(CultureInfo.InvariantCulture, ResourceStrings.DataSourceWithId, dataSourceId);
				throw new DictionaryAccessorException(msg, null);
			}
			return DictionaryAccessorManager.Instance.GetDictionaryAccessor(dataSource, dataModelType);
		}

	    /// <summary>
	    /// Gets one dictionary accessor for the given dataModelType and datasource.
	    /// </summary>
	    /// <param name="dataModelType"></param>
	    /// <param name="dataSource"></param>
	    /// <returns></returns>
		protected static IDictionaryAccessor GetDataAccessor(IDataModelType dataModelType, INuDataSource dataSource)
		{
			return DictionaryAccessorManager.Instance.GetDictionaryAccessor(dataSource, dataModelType);
		}

		/// <summary>
		///  A transaction call back used by the transaction manager.
		/// </summary>
		/// <param name="trans"></param>
		internal static void DoTransaction(ArrayList trans)
		{
			//Separates the trasnsaction items by dictionary accessor/datasource
			//(this info is in thae model type).
			IDictionary listsPerAccessor = new ListDictionary();
			// Items are grouped by accessor so that each accessor gets one batch for all of its
			// items; an item whose accessor is null is left out of every batch.
			foreach (TransactionItem item in trans) {
				IDictionaryObject dictObj = item.Obj;
				// Looking up an unknown data source id throws DictionaryAccessorException and
				// stops the whole commit before any accessor has run.
				IDictionaryAccessor accessor = GetDataAccessor(dictObj.Type, dictObj.DurableId.Source);
				if (accessor != null) {
					if (listsPerAccessor[accessor] == null) {
						listsPerAccessor[accessor] = new ArrayList();
					}
					((ArrayList)listsPerAccessor[accessor]).Add(item);
				}
			}

			//Per dictionary access perform transaction
			foreach (IDictionaryAccessor accessor in listsPerAccessor.Keys) {
				ArrayList ti = (ArrayList)listsPerAccessor[accessor];
				TransactionItem[] transItems = (TransactionItem[])ti.ToArray(typeof(TransactionItem));
				accessor.DoTransaction(transItems);
			}

			//Modify the original objects to reflect modified values
			//i.e their RawSet state.
			PushChanges(trans);
		}

		/// <summary>
		/// 
		/// Sets a new value on the specifed attribute for the
		/// given dictionary object.
		/// <para/>
		/// The new value will override any existing value for an attribute
		/// with the same name.
		/// <para/>
		/// The value will not be added the underlying persistent store until
		/// the transaction is completed.  
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// if a call to this function is made outside of a transaction
		/// </exception>
		/// <param name="obj"></param>
		/// <param name="field"></param>
		/// <param name="value"></param>
		public void Set(IDictionaryObject obj, string field, object value)
		{
            ArgumentValidation.CheckForNullReference(obj, "obj");
			if (m_TransactionState == null) {
				throw new InvalidOperationException("No current transaction");
			}
			m_TransactionState.SetFieldValue(obj, field, value);
		}
		/// <summary>
		/// Applies the changes in a transaction.
		/// </summary>
		/// <param name="trans"></param>
		private static void PushChanges(ArrayList trans)
		{
			foreach (TransactionItem info in trans) {
				IDictionary modifications = info.Fields;
				if (modifications != null) {
					IDictionaryEnumerator modificationsEnum =
						modifications.GetEnumerator();
					while (modificationsEnum.MoveNext()) {
						string key = (string)modificationsEnum.Key;
						object value = modificationsEnum.Value;
						info.Obj.RawSet(key, value);
					}
				}
			}
		}
		/// <summary>
		/// Starts a transaction on the cache
		/// </summary>
		internal void StartTransaction()
		{
			// Nested starts share one transaction state; only the outermost start creates it.
			if (m_TransactionDepth == 0) {
				m_TransactionState = new TransactionState(this);
			}
			m_TransactionDepth++;
		}
		/// <summary>
		///  Commits the transaction on the cache.
		///  <para/>
		///  Pushing all the cached modifications to the persitent store.
		/// </summary>
		internal void CommitTransaction()
		{
			// Only the outermost commit applies the changes. A commit without a matching start
			// makes the depth negative, and when the depth is zero the state is cleared even if
			// Accept throws.
			m_TransactionDepth--;
			if (m_TransactionDepth == 0) {
				try {
					m_TransactionState.Accept();
				}
				finally {
					m_TransactionState = null;
				}
			}
		}
		/// <summary>
		///  Aborts the transaction.
		///  The transaction is considered abandoned - all modifications
		///  cached are discarded.
		/// </summary>
		internal void AbortTransaction()
		{
			// Any abort at inner depth only lowers the count; the whole state is abandoned only
			// when the outermost level ends.
			m_TransactionDepth--;
			if (m_TransactionDepth == 0) {
				try {
					m_TransactionState.Abandon();
				}
				finally {
					m_TransactionState = null;
				}
			}
		}
		/// <summary>
		///  Creates a new dictionary object within the cache.
		///  <para/>
		/// 
		///  This form of object creation is appropriate for objects
		///  that are being created within a transaction.  Object
		///  are returned on all subsequent queries until the transaction
		///  is completed.
		/// </summary>
		/// <param name="dataModelType"></param>
		/// <param name="dataSource"></param>
		/// <param name="init"></param>
		/// <returns></returns>
		private IDictionaryObject CreateInTransaction(IDataModelType dataModelType, INuDataSource dataSource, ref IDictionary init)
		{
			IDictionaryAccessor dataAccessor = GetDataAccessor(dataModelType, dataSource);
			if (dataAccessor != null) {
				return dataAccessor.CreateInTransaction(this, dataModelType, dataSource, ref init);
			}
			else {
				return null;
			}
		}

		/// <summary>
		///  Reads one dictionary object from the persistent store.
		///  The object must be independently locatable by it's dictionary
		///  durable id.
		/// 
		///  <para/>
		///   The data model type is required to improve read performance.
		/// </summary>
		/// <param name="dataModelType"></param>
		/// <param name="droid"></param>
		/// <returns></returns>
		private static IDictionaryObject ReadObject(IDataModelType dataModelType, DurableId droid)
		{
			IDictionaryAccessor dataAccessor = GetDataAccessor(dataModelType, droid.Source);
			if (dataAccessor == null) {
				return null;
			}
			IDictionaryObject result = dataAccessor.Read(dataModelType, droid);
			return result;
		}

		/// <summary>
		/// Create a "PersistentDataReader" delegate, which performs reads to the persistent store. The reason for using
		/// a Delegate instead of a static function is to enable mocking (for unit testing).
		/// </summary>
		/// <param name="dataModelType"></param>
		/// <param name="dataSource"></param>
		/// <param name="fields"></param>
		/// <param name="where"></param>
		/// <returns></returns>
		private static PersistentDataReader MakePersistentDataReader(IDataModelType dataModelType, INuDataSource dataSource, string[] fields, object[] where)
		{
			IDictionaryAccessor dataAccessor = GetDataAccessor(dataModelType, dataSource);
			if (dataAccessor != null) {
				// When called, perform persistent store read of all objects of a class, specified by where.
				return delegate()
					   {
						   // The where array is passed as the criteria array itself rather than
						   // wrapped as a single element, because the params array keeps an
						   // object[] argument as it is.
						   return ReadObject(dataModelType, dataSource, fields, where);
					   };
			}
			// Return an empty list/array if no persisten dataAccessor.
			return delegate()
				   {
					   return new IDictionaryObject[] { };
				   };
		}

		/// <summary>
		/// Makes a persistent store read using the PersistentDataReader delegate.
		/// </summary>
		/// <param name="persistentDataReader"></param>
		/// <returns></returns>
		private static IDictionaryObject[] ReadObject(PersistentDataReader persistentDataReader)
		{
			// This is to check for cases where MakePersistentDataReader returned a null value.
			if (persistentDataReader != null) {
				return persistentDataReader();
			}
			return new IDictionaryObject[] { };
		}

		/// <summary>
		/// 
		/// Performs a read operation from the persistent store.
		/// 
		/// <para/>
		/// 
		/// The where clause can be an array of values or an
		/// array of an array of values.
		/// 
		/// <para/>
		/// 
		/// If it is an array of values, they are AND'ed together,
		/// and this is the associated contiguous bounding box where
		/// they are valid.
		/// 
		/// <para/>
		/// 
		/// If it is an array of names and name values, they are treated
		/// as a number of flat arrays (e.g. {{name, value},{name, value}}.
		/// Each flat array in this list is treated as an OR'd value.
		/// 
		/// <para/>
		/// 
		/// The associated bounding box for the entire array is a concatenation
		/// of two bounding boxes (name-value pairs).
		/// 
		/// </summary>
		/// <param name="dataModelType"></param>
		/// <param name="dataSource"></param>
		/// <param name="fields"></param>
		/// <param name="criteria"></param>
		/// <returns></returns>
		private static IDictionaryObject[] ReadObject(IDataModelType dataModelType, INuDataSource dataSource, string[] fields, params object[] criteria)
		{
			IDictionaryAccessor dataAccessor = GetDataAccessor(dataModelType, dataSource);
			if (dataAccessor == null) {
				return new IDictionaryObject[0];
			}
			IDictionaryObject[] result = dataAccessor.Read(dataModelType, dataSource, fields, criteria);
			return result;
		}

		/// <summary>
		/// Handler called when a transaction is starting.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnStarted(object sender, NuTransactionEventArgs args)
		{
			// Dictionary.Add throws if the same transaction starts twice without completing.
			m_Mediators.Add(args.Transaction, new TransactionMediator(args.Transaction, this));
		}
		private void OnCompleted(object sender, NuTransactionEventArgs args)
		{
			// release mediator instance, _allow_ garbage collection
			m_Mediators.Remove(args.Transaction);
		}
		private void Init()
		{
			m_OnStartedDelegate = new EventHandler<NuTransactionEventArgs>(OnStarted);
			m_OnCompletedDelegate = new EventHandler<NuTransactionEventArgs>(OnCompleted);
			NuDataManager.TransactionManager.TransactionStarted += m_OnStartedDelegate;
			NuDataManager.TransactionManager.TransactionCompleted += m_OnCompletedDelegate;
		}
		int m_TransactionDepth = 0;
		private TransactionState m_TransactionState = null;
		private EventHandler<NuTransactionEventArgs> m_OnStartedDelegate;
		private EventHandler<NuTransactionEventArgs> m_OnCompletedDelegate;
		readonly private IDictionary<INuTransaction, TransactionMediator> m_Mediators =
			new Dictionary<INuTransaction, TransactionMediator>();
	}
}
