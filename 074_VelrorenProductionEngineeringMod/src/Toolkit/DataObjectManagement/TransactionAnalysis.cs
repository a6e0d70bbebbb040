/*
 * Answers questions about one transaction held in a data source's cache: how many objects it
 * creates, changes or deletes, those counts broken down by entity definition, which other data
 * sources its objects come from, and which objects it touches. The constructor looks up the
 * transaction's state in the cache once, and every later answer is read from that state. Per-type
 * and per-source counts are built on first request and kept in dictionary fields, while the plain
 * created and deleted totals and the involved-object enumeration read the state afresh each time.
 * Each object is counted by converting it, through the source named in its durable id, to an
 * entity definition or data source; objects whose conversion yields null are left uncounted.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
	/// <summary>
	/// This class can be used to make a detailed, ported explanation of a data object transaction. 
	/// </summary>
	/// <remarks>
	/// The transaction is not protected in any way during the lifetime of this analysis.
	///  
	/// As such it is definitely possible that after recording information about a Transaction, subsequent actions might cause the state to change
	/// making the analysis invalid.
	/// </remarks>
    internal class TransactionAnalysis : INuTransactionAnalysis
    {
        #region Fields
        private INuTransaction m_Transaction;
        private OdtDataSource m_DataSource;
        private OdtTransactionState m_TransactionState;
        /// <summary>
        /// These four dictionaries stay null until first requested, then are reused, so later
        /// changes to the transaction state do not show up in them.
        /// </summary>
        private Dictionary<IEntityDefinition, int> m_ChangedEntitiesByType;
        private Dictionary<IEntityDefinition, int> m_CreatedEntitiesByType;
        private Dictionary<IEntityDefinition, int> m_DeletedEntitiesByType;
        private Dictionary<INuDataSource, int> m_DataSources;
        #endregion Fields

        #region Construction

        internal TransactionAnalysis(OdtDataSource dataSource, INuTransaction transaction)
        {
			// Throws if either argument is null, or if the cache holds no state for the
			// transaction.
			ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
			ArgumentValidation.CheckForNullReference(transaction, "transaction");

            OdtTransactionState transactionState = dataSource.Cache.GetTransactionState(transaction);

            m_Transaction = transaction;
            m_DataSource = dataSource;

            if (transactionState == null)
            {
                throw new ArgumentException(ResourceHelper.Exception_UnknownTransaction, "transaction");
            }

            m_TransactionState = transactionState;
        }

        #endregion Construction

        #region INuTransactionAnalysis members
		
		/// <summary>
		/// The <see cref="INuTransaction"/> whose data is being analyzed.
		/// </summary>
		public INuTransaction Transaction
		{
			get
			{
				return this.m_Transaction;
			}
		}

		/// <summary>
		/// The data source which originated the transaction.
		/// </summary>
		public INuDataSource DataSource
		{
			get
			{
				return this.m_DataSource;
			}
		}

        /// <summary>
        /// The number of entitites that were created in the <see cref="Transaction"/>
        /// </summary>
        public int NumberOfCreatedEntities
        {
            get
            {
                // Counts every added object with no state filter, so it can differ from the sum of
                // NumberOfCreatedEntitiesByType, which counts only objects carrying all
                // InitialCreatePending bits and having a resolvable entity definition.
                return (m_TransactionState.AddedObjects().Count);
            }
        }

        public int NumberOfChangedEntities
        {
            get
            {
                // The cast holds because PopulateChangedEntitiesByType returns the Dictionary it
                // stores. Summing per-type counts means changed objects without both Created and
                // UpdatePending set, or without a resolvable entity definition, are left out of
                // this total.
                Dictionary<IEntityDefinition, int> changed = (Dictionary<IEntityDefinition, int>)this.PopulateChangedEntitiesByType();

                return this.SumCounts(changed);
            }
        }

        public int NumberOfDeletedEntities
        {
            get
            {
                // Like the created total, counts every removed object without the DeletePending
                // filter the per-type breakdown applies.
                return (m_TransactionState.RemovedObjects().Count);
            }
        }

        public IDictionary<IEntityDefinition, int> NumberOfCreatedEntitiesByType
        {
            get
            {
                // Returns the cached dictionary itself rather than a copy, so a caller that edits
                // it changes what later calls see.
                return this.PopulateCreatedEntitiesByType();
            }
        }

        public IDictionary<IEntityDefinition, int> NumberOfChangedEntitiesByType
        {
            get 
            {
                return this.PopulateChangedEntitiesByType();
            }
        }

        public IDictionary<IEntityDefinition, int> NumberOfDeletedEntitiesByType
        {
            get 
            { 
                return this.PopulateDeletedEntitiesByType();
            }
        }

        public IList<INuDataSource> OtherDataSources
        {
            get
            {
                // Per-source counts are built but only the keys are used; the analysed source is
                // dropped by reference comparison, so objects from this source and from one other
                // source B give the list [B].
                IDictionary<INuDataSource, int> sources = this.PopulateSources();

                List<INuDataSource> result = new List<INuDataSource>(sources.Count);

                foreach (KeyValuePair<INuDataSource, int> kvp in sources)
                {
                    if (kvp.Key != this.DataSource)
                    {
                        result.Add(kvp.Key);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Enumeration of every IDictionaryObjectEx involved in the transaction without duplicates.
        /// </summary>
        public IEnumerator<IDictionaryObjectEx> InvolvedObjects
        {
            // As an iterator, each get returns a fresh enumerator whose body runs only as the
            // caller advances it, reading the transaction state at that moment. Changed objects
            // come first; added and removed objects flagged UpdatePending are taken to have
            // already appeared among them.
            get
            {
                IEnumerator<IDictionaryObjectEx> cc = this.m_TransactionState.ChangedObjectsEnumerator;
                while (cc.MoveNext())
                {
                    IDictionaryObjectEx obj = cc.Current;
                    yield return obj;
                }

                foreach (KeyValuePair<DurableId, IDictionaryObjectEx> kv in m_TransactionState.AddedObjects())
                {
                    if ((kv.Value.State & DataObjectStates.UpdatePending) == 0) // Skip duplicates
                    {
                        yield return kv.Value;
                    }
                }

                foreach (KeyValuePair<DurableId, IDictionaryObjectEx> kv in m_TransactionState.RemovedObjects())
                {
                    if ((kv.Value.State & DataObjectStates.UpdatePending) == 0) // Skip duplicates 
                    {
                        yield return kv.Value;
                    }
                }
            }
        }
        
        #endregion // INuTransactionAnalysis members

        #region Private Helper methods
        private IDictionary<INuDataSource, int> PopulateSources()
        {
            // Unlike InvolvedObjects, no duplicate skipping is done across the changed, added and
            // removed sets; that does not affect OtherDataSources, which reads only the keys.
            if (m_DataSources == null)
            {
                m_DataSources = new Dictionary<INuDataSource, int>();
                var changed = m_TransactionState.ChangedObjectsEnumerator;
                while (changed.MoveNext())
                {

                    CountObject(m_DataSources, changed.Current, ConvertToDataSource);
                }

                foreach (KeyValuePair<DurableId, IDictionaryObjectEx> kv in m_TransactionState.AddedObjects())
                {

                    CountObject(m_DataSources, kv.Value, ConvertToDataSource);
                }

                foreach (KeyValuePair<DurableId, IDictionaryObjectEx> kv in m_TransactionState.RemovedObjects())
                {
                    CountObject(m_DataSources, kv.Value, ConvertToDataSource);
                }
            }

            return m_DataSources;
        }

        private IDictionary<IEntityDefinition, int> PopulateChangedEntitiesByType()
        {
            if (m_ChangedEntitiesByType == null)
            {
                m_ChangedEntitiesByType = new Dictionary<IEntityDefinition, int>();

                // A changed object counts only when both the Created and UpdatePending bits are
                // set: state Created|UpdatePending counts, UpdatePending alone does not.
                this.PopulateEntitiesByType(m_ChangedEntitiesByType, m_TransactionState.ChangedObjectsEnumerator, DataObjectStates.Created | DataObjectStates.UpdatePending);
            }

            return m_ChangedEntitiesByType;
        }

        private IDictionary<IEntityDefinition, int> PopulateCreatedEntitiesByType()
        {
            if (m_CreatedEntitiesByType == null)
            {
                m_CreatedEntitiesByType = new Dictionary<IEntityDefinition, int>();
                
                this.PopulateEntitiesByType(m_CreatedEntitiesByType, m_TransactionState.AddedObjects().Values.GetEnumerator(), DataObjectStates.InitialCreatePending);
            }

            return m_CreatedEntitiesByType;
        }

        private IDictionary<IEntityDefinition, int> PopulateDeletedEntitiesByType()
        {
            if (m_DeletedEntitiesByType == null)
            {
                m_DeletedEntitiesByType = new Dictionary<IEntityDefinition, int>();
                
                this.PopulateEntitiesByType(m_DeletedEntitiesByType, m_TransactionState.RemovedObjects().Values.GetEnumerator(), DataObjectStates.DeletePending);
            }

            return m_DeletedEntitiesByType;
        }

        private void PopulateEntitiesByType(IDictionary<IEntityDefinition, int> dictionary, IEnumerator<IDictionaryObjectEx> enumerator, DataObjectStates stateFilter)
        {
            while (enumerator.MoveNext())
            {
                // Requires every filter bit, not any of them: with filter Created|UpdatePending, a
                // state holding only Created masks to Created, which differs from the filter, so
                // the object is skipped.
                if ((enumerator.Current.State & stateFilter) == stateFilter)
                {
                    this.CountEntityDefinition(dictionary, enumerator.Current);
                }
            }
        }

        /// <summary>
        /// Yields null, so the object goes uncounted, when GetSource returns null or a source that
        /// is not an OdtDataSource; otherwise looks the entity up in that source's meta model by
        /// the object's type name.
        /// </summary>
        private IEntityDefinition ConvertToEntityDefinition(IDictionaryObjectEx obj)
        {
            string source = obj.DurableId.Source;
			OdtDataSource orcaDataSource = NuDataManager.DataSourceManager.GetSource(source) as OdtDataSource;
            if (orcaDataSource != null)
            {
                IModel model = orcaDataSource.StarfishMetaModel;

                return model.GetEntity(obj.Type.ToString());
            }

            return null;
        }

        private INuDataSource ConvertToDataSource(IDictionaryObjectEx obj)
        {
            string source = obj.DurableId.Source;
			INuDataSource orcaDataSource = NuDataManager.DataSourceManager.GetSource(source);
			return orcaDataSource;
        }

        private void CountEntityDefinition(IDictionary<IEntityDefinition, int> dictionary, IDictionaryObjectEx obj)
        {
            CountObject(dictionary, obj, this.ConvertToEntityDefinition);
        }

        /// <summary>
        /// Adds 1 to the count for the key the converter produces, starting new keys at 1, and
        /// ignores a null key; three objects of one entity type give that key a count of 3. Serves
        /// both the entity-definition and the data-source counts.
        /// </summary>
        private static void CountObject<T>(IDictionary<T, int> dictionary, IDictionaryObjectEx obj, Converter<IDictionaryObjectEx, T> converter) where T : class
        {
            T definition = converter(obj);

            if (definition != null) 
            {
                int count;

                if (!dictionary.TryGetValue(definition, out count))
                {
                    dictionary.Add(definition, 1);
                }
                else
                {
                    dictionary[definition] = count + 1;
                }
            }
        }

        /// <summary>
        /// Adds every value, so {A:2, B:3} gives 5 and an empty dictionary gives 0.
        /// </summary>
        private int SumCounts<T>(IDictionary<T, int> dictionary)
        {
            int result = 0;

            foreach (KeyValuePair<T, int> count in dictionary)
            {
                result += count.Value;
            }

            return result;
        }
        #endregion Private Helper Methods
    }
}
