/*
 * Reads data objects only from the in-memory cache and never touches the database. DoTransaction
 * and Fetch do nothing, so writes and field loads are dropped. The three Read overloads answer
 * from the caches held by the OdtCacheApi passed to the constructor. When that API is null, list
 * reads return empty collections and the single-object read returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using static Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.ObjectFilter;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    internal class NullDataAccessor : OdtDataAccessor
	{
        /// <summary>
        /// Kept separately from the base class so the Read overloads can test it for null. A null
        /// value turns every read into an empty result.
        /// </summary>
        private OdtCacheApi m_CacheApi = null;

		public NullDataAccessor(OdtDataSource dataSource, OdtCacheApi cacheApi, AbstractDataSourceConnection connection) : base(dataSource, cacheApi, connection)
		{
		    m_CacheApi = cacheApi;
		}

		/// <summary>
		/// Does nothing for this class!
		/// </summary>
		/// <param name="transactionState"></param>
		/// <param name="createdItems"></param>
		/// <param name="updatedItems"></param>
		/// <param name="deletedItems"></param>
		/// <param name="streamUpdates"></param>
		/// <param name="shouldBatch"></param>
		public override void DoTransaction(OdtTransactionState transactionState, ICollection<OdtTransactionItem> createdItems, ICollection<OdtTransactionItem> updatedItems, ICollection<OdtTransactionItem> deletedItems, IDictionary<IDictionaryObjectEx, IDictionary<string, Stream>> streamUpdates, bool shouldBatch, bool shouldCommitTransaction)
        {
        }

		/// <summary>
		/// Does nothing for this class!
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="fields"></param>
		public override void Fetch(IDictionaryObject obj, string[] fields)
		{
		}
		
		/// <summary>
		/// Reads the matching objects from the root cache.
		/// </summary>
		/// <param name="dataModelType"></param>
		/// <param name="fields"></param>
		/// <returns></returns>
		public override IDictionaryObject[] Read(IDataModelType dataModelType, INuDataSource dataSource, string[] fields, params object[] whereCriteria)
		{
		    // Keyed by DurableId, so an object reached twice is returned once, and the last entry
		    // written wins.
		    var objs = new Dictionary<DurableId, IDictionaryObjectEx>();
		    if (m_CacheApi != null)
		    {
		        // Scans the root cache's table for this type, not the transaction cache, so the
		        // list reflects the root cache's state.
		        foreach (KeyValuePair<DurableId, IDictionaryObjectEx> kv in m_CacheApi.GetRootCache().GetDataTable(dataModelType))
		        {
		            bool matches = true;
		            if (whereCriteria != null)
		            {
		                // whereCriteria is a flat list of triples: field name, FilterOperator,
		                // value. For example, { "Name", Equal, "A", "Kind", NotEqual, null } is
		                // checked as two triples. The loop stops at the first triple that fails.
		                // Any operator other than Equal or NotEqual leaves the match as it stands.
		                for (int i = 0; i < whereCriteria.Length && matches; i += 3)
		                {
		                    switch ((FilterOperator) whereCriteria[i + 1])
		                    {
		                        case FilterOperator.Equal:
		                            // A null criterion value is compared as DBNull, as the cache
		                            // holds it. Field values are read without triggering a
		                            // fetch.
		                            matches = (whereCriteria[i + 2] ?? DBNull.Value).Equals(kv.Value.RawGetNoFetch((string) whereCriteria[i]));
		                            break;
		                        case FilterOperator.NotEqual :
		                            // Because a null criterion becomes DBNull, NotEqual with null
		                            // keeps only the objects whose field holds something other
		                            // than DBNull.
		                            matches = !(whereCriteria[i + 2] ?? DBNull.Value).Equals(kv.Value.RawGetNoFetch((string) whereCriteria[i]));
		                            break;
                            }
		                }
		            }

		            if (matches)
		                objs[kv.Value.DurableId] = kv.Value;
		        }
		    }
		    return objs.Values.ToArray();
		}
	
		/// <summary>
		/// Runs the select query against the root cache, passing pmVals as the parameter values,
		/// and removes duplicates by DurableId in the same way as the criteria read.
		/// </summary>
		public override IList<IDictionaryObjectEx> Read(ISelectQuery selQuery, IValueOperand[] pmVals)
	    {
	        var objs = new Dictionary<DurableId, IDictionaryObjectEx>();
	        if (m_CacheApi != null)
	        {
	            foreach (IDictionaryObjectEx o in m_CacheApi.GetRootCache().Select(selQuery, null, pmVals))
	            {
	                objs[o.DurableId] = o;
	            }
	        }
	        return objs.Values.ToList();
		}

		public override IDictionaryObject Read(IDataModelType dataModelType, DurableId droid)
		{
		    IDictionaryObjectEx obj = null;
            if (m_CacheApi != null)
            {
                // Uses the transaction cache when GetTransactionCache returns one; otherwise it
                // falls back to the root cache.
                IDataCache cache = m_CacheApi.GetTransactionCache() ?? m_CacheApi.GetRootCache();
                // A failed lookup sets the result to null explicitly, so an id that is not found
                // yields null.
                if(!cache.TryGetValue(droid, out obj))
                    obj = null;
		    }
            return obj;
        }
        }

}
