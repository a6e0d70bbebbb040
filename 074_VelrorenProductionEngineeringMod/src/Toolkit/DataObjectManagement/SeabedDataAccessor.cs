#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
#endregion

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    /// <summary>
    /// Seabed extension of <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataAccessor">OdtDataAccessor</see>.
    /// Specializes the OdtDataAccessor for SeaBed requirements.
    /// In this class, we keep overriding common (shared) methods and some of them may not be related to Seabed
    /// entirely (eg: implementation of GetConditional(StringDataModelType,DurableId,StructuredQueryType,IStructuredDataAccessTransaction,out IValueOperand[])) because this class is the lower level specialization class available in Seabed assemblies.
    /// </summary>
    [Serializable]
    class SeabedDataAccessor : OdtDataAccessor, IReconnectableDataAccessor
    {
        /// <summary>The transaction timestamp field as stored on entities.</summary>
        private const string Update_Date = "Update_Date";

        #region Implementation of IReconnectableDataAccessor

        /// <summary>
        /// Raised by SetConnection after the connection is replaced.
        /// </summary>
        public event EventHandler ConnectionChanged;

        #endregion

        /// <summary>
        /// Creates an instance of the seabed data accessor binding an odt data source with an accessor API and a connection object.
        /// </summary>
        /// <param name="dataSource">The Starfish data source.</param>
        /// <param name="cacheApi">The cache API to use.</param>
        /// <param name="connection">The backend connection to use.</param>
        public SeabedDataAccessor(OdtDataSource dataSource, OdtCacheApi cacheApi, AbstractDataSourceConnection connection)
            : base(dataSource, cacheApi, connection)
        {
        }

        /// <summary>
        /// Overridden so timestamp is added when necessary in order to do "optimistic" concurrency management.
        /// </summary>
        protected override IDictionary<string, IAttributeOperand> AddAttributesToRetrieve(IEntityDefinition entity, string[] fields,
                                                                             OpportunisticCacheFlags flags)
        {
            // base class does most of the work
            IDictionary<string, IAttributeOperand> attributesToRetrieve = base.AddAttributesToRetrieve(entity, fields, flags);

            // add last update of database only if needed to monitor optimistic concurrency
            if (((flags & OpportunisticCacheFlags.TimestampColumns) == OpportunisticCacheFlags.TimestampColumns)
                    && !attributesToRetrieve.ContainsKey(Update_Date))
            {
                // if not add the Update_Date attribute for the entity. (only project entities used for optimistic concurrency)
                if (entity.Scope == EntityScope.Project)
                {
                    // Only Project scope entities that define Update_Date get the column. Other
                    // entities are returned unchanged.
                    IAttributeDefinition updateDate = entity.GetAttribute(Update_Date);
                    if (updateDate != null)
                    {
                        //add the attribute correctly expressed in relationship with the table (i.e. Job.Update_Date, etc.)
                        IAttributeOperand updateDateAttribute = QueryFactory.CreateAttributeOperand(entity, updateDate);
                        // The ContainsKey test above means this Add cannot hit a duplicate key.
                        attributesToRetrieve.Add(Update_Date, updateDateAttribute);
                    }
                }
            }

            return attributesToRetrieve;
        }

        /// <summary>
        /// Overridden/reimplemented in order to check the timestamp (for optimistic concurrency), if needed.
        /// Called to build a conditional for an object (of type indicated by the first parameter) when manipulated by the specified structured query
        /// and within the scope of the given transaction.
        /// This implementation incorporates "optimistic concurrency": it appends a "and Update_Date = ?"
        /// to the WHERE (if any) of the UPDATE command.
        /// It uses as parameter value the timestamp value known when the object was cached (i.e. last value detected when the object was fetched from the
        /// database).
        /// The algorithm is: if the object does not exist in the root (global) cache, we can skip timestamp check.
        /// If it exists in the global cache, we append a conditional to check for timestamp: if the timestamp is the same the update will execute otherwise
        /// it will fail with concurrency violation.
        /// </summary>
        protected override IConditional GetConditional(StringDataModelType entName, DurableId droid, StructuredQueryType purpose,
            IStructuredDataAccessTransaction transaction, out IValueOperand[] pmVals)
        {
            IConditional conditional = base.GetConditional(entName, droid, purpose, transaction, out pmVals);

            // Only UPDATE is checked. A null transaction is treated as asking for violation
            // detection.
            if (purpose == StructuredQueryType.UPDATE
                    && (transaction == null || (transaction.Options.ConcurrencyOptions & ConcurrencyOptions.DetectConcurrencyViolations) != 0))
            {
                //if the object is known in the cache, we know it has been fetched and we know its last value of its Update_Date
                // => perform the optimistic concurrency test
                if (DataSource.Cache.GetRootCache().ContainsKey(droid)
                        && !DisableConcurrencyCheck)
                {
                    IEntityDefinition entDef = StarfishMetaModel.GetEntity(entName.ToString());
                    IAttributeDefinition updateDate = entDef.GetAttribute(Update_Date);
                    if (updateDate != null)
                    {
                        //create expressions so we can build our conditional
                        IAttributeOperand updateDateExpr = QueryFactory.CreateAttributeOperand(entDef, updateDate);
                        // The index is read before the array is resized, so the new parameter
                        // takes the slot appended just below. For example, 2 base values give
                        // index 2 in an array resized to 3.
                        IParameterOperand modifyDateParam = QueryFactory.CreateParameterOperand(pmVals.Length, updateDate.DataType, updateDate.DataTypeName);
                        IBinaryPredicate pred = QueryFactory.CreateBinaryPredicate(updateDateExpr, PredicateOperator.EQUAL_TO, modifyDateParam);

                        // extend parameters array
                        Array.Resize(ref pmVals, pmVals.Length + 1);

                        // get timestamp from the dictionary.
                        //Note: dictionary already obtained with transactional lookedup values, if obect exists within transaction scope
                        IDictionaryObjectEx dataObj = (IDictionaryObjectEx) DataSource.Resolve(droid);
                        // The cached value is read without a fetch first. Only when that gives
                        // DBNull is RawGet used to get the value.
                        object timestamp = dataObj.RawGetNoFetch(Update_Date);
                        if (DBNull.Value == timestamp)
                        {
                            timestamp = dataObj.RawGet(Update_Date);
                        }
                        // With no usable timestamp, no predicate is added and the update runs with
                        // no concurrency check.
                        if (timestamp != null && DBNull.Value != timestamp)
                        {
                            pmVals[pmVals.Length - 1] = QueryFactory.CreateValueOperand(
                                QueryFactory.CreateDataValue(timestamp, updateDate.DataType, updateDate.DataTypeName));
                            if (conditional != null)
                            {
                                // The base condition is kept and the timestamp test is ANDed onto
                                // it. With no base condition, the predicate stands alone.
                                conditional = QueryFactory.CreateBinaryConditional(conditional, LogicalOperator.AND, pred);
                            }
                            else
                            {
                                conditional = pred;
                            }
                        }
                    }
                }
            }

            return conditional;
        }

        /// <summary>
        /// Overridden so it adds the timestamp attribute used for opportunistic concurrency management when needed.
        /// </summary>
        protected override IConditional GetConditional(string entName, ICollection<OdtTransactionItem> transItems, StructuredQueryType purpose,
            IStructuredDataAccessTransaction transaction, IList<IAttributeDefinition> pmAttrDefs, IDictionary<IAttributeDefinition, List<object>> pmVals)
        {
            IConditional conditional = base.GetConditional(entName, transItems, purpose, transaction, pmAttrDefs, pmVals);

            IEntityDefinition entity = StarfishMetaModel.GetEntity(entName);

            // determine if we will need to perform optimistic concurrency on columns with the timestamp columns
            IAttributeDefinition updateDate = entity.GetAttribute(Update_Date);
            foreach (OdtTransactionItem trItem in transItems)
            {
                if (purpose == StructuredQueryType.UPDATE)
                {
                    //if the object is known in the cache, we know it has been fetched and we know the last value of its Update_Date
                    // => perform the optimistic concurrency test
                    if (transaction == null || (transaction.Options.ConcurrencyOptions & ConcurrencyOptions.DetectConcurrencyViolations) != 0)
                    {
                        if (DataSource.Cache.GetRootCache().ContainsKey(trItem.Obj.DurableId)
                                && !DisableConcurrencyCheck
                                && updateDate != null)
                        {
                            IDictionaryObjectEx dataObj = (IDictionaryObjectEx) DataSource.Resolve(trItem.Obj.DurableId);

                            // get timestamp from the dictionary.
                            //Note: dictionary already obtained with transactional lookedup values, if obect exists within transaction scope
                            object timestamp = dataObj.RawGetNoFetch(Update_Date);
                            if (DBNull.Value == timestamp)
                            {
                                timestamp = dataObj.RawGet(Update_Date);
                            }
                            if (timestamp != null && DBNull.Value != timestamp)
                            {
                                List<object> timestamps;
                                if (!pmVals.TryGetValue(updateDate, out timestamps))
                                {
                                    // The capacity is sized for the case where every item has a
                                    // timestamp.
                                    timestamps = new List<object>(transItems.Count);
                                    pmVals.Add(updateDate, timestamps);
                                    pmAttrDefs.Add(updateDate);
                                }
                                timestamps.Add(timestamp);
                            }
                        }
                    }
                }
            }

            if (updateDate != null
                    && pmVals.ContainsKey(updateDate)) // can be not there if timestamp is null for some objects
            {
                // Every item must give one timestamp. If any item lacked one, the timestamp list
                // is shorter than the key value list and the values would no longer line up. For
                // example, 10 items with 9 timestamps fails this test, and the whole batch then
                // updates with no timestamp check.
                if ((pmAttrDefs.Count >= 1
                        && pmVals[updateDate].Count != pmVals[pmAttrDefs[0]].Count) // note: pmAttrDefs[0] may be a PK left attribute (left side of in condition)
                        ||
                        (pmAttrDefs.Count == 0
                        && pmVals[updateDate].Count != transItems.Count)) // or when pmVals.Count==1 + '=' predicate + nr of timestamps vals not compatible
                {
                    // The timestamp is taken out of both pmAttrDefs and pmVals, so the parameters
                    // passed back match the conditional, which has no Update_Date predicate.
                    pmAttrDefs.Remove(updateDate);        // remove
                    pmVals.Remove(updateDate);
                    return conditional;                   // and quit
                }

                IAttributeOperand updateDateExpr = QueryFactory.CreateAttributeOperand(entity, updateDate);
                // Update_Date was added last, after the base entries, so its parameter index is
                // pmVals.Count - 1. For example, with one key value list from the base, the
                // timestamp is parameter 1.
                IParameterOperand modifyDateParam = QueryFactory.CreateParameterOperand(pmVals.Count - 1, updateDate.DataType, updateDate.DataTypeName);
                IBinaryPredicate pred = QueryFactory.CreateBinaryPredicate(updateDateExpr, PredicateOperator.EQUAL_TO, modifyDateParam);
                if (conditional != null)
                {
                    conditional = QueryFactory.CreateBinaryConditional(conditional, LogicalOperator.AND, pred);
                }
                else
                {
                    conditional = pred;
                }
            }

            return conditional;
        }

        /// <summary>
        /// Overridden/reimplemented to check if field is the update date of the database - if so the value is only cached
        /// when the data object has no cached value for that field yet, since this field is used for managing optimistic concurrency.
        /// </summary>
        protected override void SetCachedValueForField(IDictionaryObject dataObj, string field, object value)
        {
            // Update_Date is stored only once per object, so later reads cannot overwrite the
            // timestamp used in the update's WHERE check. If the object is not a DataObject,
            // Update_Date is never cached here.
            if (field == Update_Date)
            {
                DataObject dataObject = dataObj as DataObject;
                if (dataObject != null && !dataObject.HasCachedField(Update_Date))
                {
                    base.SetCachedValueForField(dataObj, field, value);
                }
            }
            else
            {
                base.SetCachedValueForField(dataObj, field, value);
            }
        }

        /// <summary>
        /// Overridden in order to watch for optimistic concurrency violations: these are silent, i.e. an update command can succeed but not affect any rows in the backend!
        /// </summary>
        protected override void HandleUpdateFailure(OdtTransactionState state, IDictionaryObject obj, IDictionary<string, object> fieldVals, IDbCommand command)
        {
            OdtTransactionError error = state.GetError(obj);
            // The flag is ORed in, so error types already set on this object are kept.
            error.ErrorType |= TransactionErrorTypes.ConcurrencyViolation;
            error.AddOtherError(ResourceHelper.Error_ConcurrencyViolation(command.CommandText, obj.DurableId.ToString()),
                TransactionErrorTypes.ConcurrencyViolation);
        }

        /// <summary>
        /// Overridden in order to uncache concurrency violationed objects.
        /// </summary>
        protected override void RollbackTransaction(OdtTransactionState transactionState)
        {
            // Objects with concurrency violations are uncached before the base rollback runs. The
            // cast throws if the error's object is not a DataObject.
            foreach (KeyValuePair<INuIdentifiable, OdtTransactionError> p in transactionState.Errors)
            {
                OdtTransactionError error = p.Value;

                // for concurrency errors: the sql updates likely did not actually update any of the database rows
                if (error.IsConcurrencyViolation)
                {
                    //NOTE: concurrency violated objects are uncached at source.
                    ((DataObject) error.DataObject).Uncache();
                }
            }

            base.RollbackTransaction(transactionState);
        }

        /// <summary>
        /// Performs the timestamp checking.
        /// </summary>
        protected override bool CompareTimestamps(IDataReader dr, DataObject dataObject)
        {
            object timestamp;
            timestamp = dataObject.RawGetNoFetch(Update_Date);
            // True when no timestamp is cached, or when the backend value is not newer than the
            // cached one. For example, backend 10:00 and cached 10:05 gives true, while backend
            // 10:06 gives false. The cast fails if the reader holds DBNull.
            return (DBNull.Value == timestamp)
                    || ((DateTime) dr[Update_Date] <= (DateTime) timestamp);
        }

        /// <summary>
        /// Refreshes the timestamps of the updated objects from the backend.
        /// </summary> 
        /// <param name="created">a dictionary that maps the durable IDs of transient created object to created data object.</param>
        /// <param name="updated">a dictionary that maps transient updated data objects to transaction values..</param>
        /// <param name="deleted">a dictionary that maps durable IDs of of transient deleted data objects to deleted data objects.</param>
        override protected internal void RefreshDataObjects(IDictionary<DurableId, IDictionaryObjectEx> created, IDictionary<IDictionaryObjectEx, TransactedObjectValues> updated, IDictionary<DurableId, IDictionaryObjectEx> deleted)
        {
            // updated
            if (updated != null && updated.Count > 0)
            {
                // Objects are grouped by entity, so each entity is queried on its own.
                Dictionary<string, List<IDictionaryObjectEx>> grouped = new Dictionary<string, List<IDictionaryObjectEx>>();
                // group the objects per entity.

                foreach (KeyValuePair<IDictionaryObjectEx, TransactedObjectValues> opair in updated)
                {
                    IDictionaryObjectEx obj = opair.Key;
                    // Objects that were also deleted in this transaction are skipped.
                    if (deleted != null && deleted.ContainsKey(obj.DurableId))
                    {
                        // do not track deleted objects.
                        continue;
                    }
                    List<IDictionaryObjectEx> lst = null;
                    string entName = (obj.Type as StringDataModelType).Type;
                    if (!grouped.TryGetValue(entName, out lst))
                    {
                        lst = new List<IDictionaryObjectEx>();
                        grouped.Add(entName, lst);
                    }
                    lst.Add(obj);
                }

                // for each entity do a select with the pk of the objects in the list.
                // in chunks of 500 entries.
                // and update each entry with its Update_Date
                foreach (KeyValuePair<string, List<IDictionaryObjectEx>> pair in grouped)
                {
                    IEntityDefinition entity = StarfishMetaModel.GetEntity(pair.Key);
                    IAttributeDefinition updateDateAttribute = entity.GetAttribute(Update_Date);
                    // Entities without an Update_Date attribute are not refreshed.
                    if (updateDateAttribute != null)
                    {
                        List<IDictionaryObjectEx> lst = pair.Value;
                        IAttributeDefinition[] keyAttrs = entity.PrimaryKey.Attributes;
                        // create select
                        ISimpleTableReference lstRef = QueryFactory.CreateSimpleTableReference(entity);
                        // The select list is the key columns followed by Update_Date as the last
                        // column.
                        IAttributeOperand[] attrs = new IAttributeOperand[keyAttrs.Length + 1];
                        for (int i = 0; i < keyAttrs.Length; ++i)
                        {
                            attrs[i] = QueryFactory.CreateAttributeOperand(keyAttrs[i], lstRef);
                        }
                        attrs[keyAttrs.Length] = QueryFactory.CreateAttributeOperand(updateDateAttribute, lstRef);
                        IAttributeExpression expr = QueryFactory.CreateAttributeExpression(false, false, attrs);
                        // A single integer key lets one IN query cover up to 500 objects. For
                        // example, 1200 objects run as slices of 500, 500 and 200, and the array
                        // is allocated only twice.
                        if (keyAttrs.Length == 1 && keyAttrs[0].DataType == QueryDataTypes.INTEGER)
                        {
                            // we can use the in optimized format and send an array of ints as value.
                            // [ select RootDroId, Update_Date from Root where RootDroId in ? ]
                            IConditional cond = QueryFactory.CreateBinaryPredicate(attrs[0], PredicateOperator.IN,
                                                            QueryFactory.CreateParameterOperand(0, keyAttrs[0].DataType, keyAttrs[0].DataTypeName));
                            ISelectQuery query = QueryFactory.CreateSelectQuery(expr, lstRef, cond);
                            IValueOperand[] vals = new IValueOperand[1];
                            int[] slice = null;
                            string pkName = keyAttrs[0].Name;
                            for (int i = 0; i < lst.Count; i += 500)
                            {
                                int sliceLen = Math.Min(lst.Count - i, 500);
                                if (slice == null || slice.Length != sliceLen)
                                {
                                    // NOTE: given input, allocs 500 element array once and last one array with mod 500.
                                    slice = new int[sliceLen];
                                }
                                for (int j = 0; j < sliceLen; ++j)
                                {
                                    // Convert.ToInt32 throws if a key value cannot be converted or
                                    // does not fit in an int.
                                    slice[j] = Convert.ToInt32(lst[i + j].RawGetNoFetch(pkName));
                                }
                                // The same slice array is refilled on each pass, so each read runs
                                // before the next refill.
                                vals[0] = QueryFactory.CreateValueOperand(QueryFactory.CreateDataValue(slice));
                                ReadViaSimpleTableQuery(query, vals);
                            }
                        }
                        else
                        {
                            // we have to use the or format
                            // [ select RootDroId, Update_Date from Root where RootDroId = ? and ... ]
                            IConditional cond = null;
                            // A composite or non-integer key gets one query per object, with
                            // parameters in primary key order, ANDed together.
                            for (int i = 0; i < keyAttrs.Length; ++i)
                            {
                                IConditional pred = QueryFactory.CreateBinaryPredicate(
                                    attrs[i], PredicateOperator.EQUAL_TO, QueryFactory.CreateParameterOperand(i, keyAttrs[i].DataType, keyAttrs[i].DataTypeName));
                                cond = cond != null ? QueryFactory.CreateBinaryConditional(cond, LogicalOperator.AND, pred) : pred;
                            }
                            ISelectQuery query = QueryFactory.CreateSelectQuery(expr, lstRef, cond);
                            IValueOperand[] vals = new IValueOperand[keyAttrs.Length];
                            foreach (IDictionaryObjectEx o in lst)
                            {
                                int parmCnt = 0;
                                foreach (IAttributeDefinition ad in keyAttrs)
                                {
                                    vals[parmCnt++] = QueryFactory.CreateValueOperand(QueryFactory.CreateDataValue(o.RawGetNoFetch(ad.Name), ad.DataType, ad.DataTypeName));
                                }
                                ReadViaSimpleTableQuery(query, vals);
                            }
                        }
                    }
                }
            }
        }

        #region Implementation of IReconnectableDataAccessor

        /// <summary>
        /// Also triggers a <see cref="ConnectionChanged"/> event when a new connection is made.
        /// </summary>
        public new void SetConnection(AbstractDataSourceConnection connection)
        {
            // The event fires after the base call, so handlers see the new connection. Because
            // this method hides the base one with new, a call through an OdtDataAccessor reference
            // runs only the base method and raises no event.
            base.SetConnection(connection);

            // With no subscribers the event is null, so it is not raised.
            if (ConnectionChanged != null)
            {
                ConnectionChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
