using System.Collections;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
    /// <summary>
    /// Defines some methods of DictionaryAccessor.
    /// </summary>
    public interface IDictionaryAccessor
    {
        /// <summary>
        /// Creates new object pretends that it is part of adding the objects to cache (transaction is provided).
        /// </summary>
        /// <param name="cacheApi">The cache API component.</param>
        /// <param name="dataModelType">The data model type to create.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="init">The dictionary containing the new object fields.</param>
        /// <returns>The newly created dictionary object.</returns>
        IDictionaryObject CreateInTransaction(CacheApi cacheApi, IDataModelType dataModelType, 
            INuDataSource dataSource, ref IDictionary init);

        /// <summary>
        /// Reads the object.
        /// </summary>
        /// <param name="dataModelType">The data model type.</param>
        /// <param name="droid">The data resource object id.</param>
        /// <returns>The dictionary object.</returns>
        IDictionaryObject Read(IDataModelType dataModelType, DurableId droid);

        /// <summary>
        /// Search for matched objects for the given criteria.
        /// </summary>
        /// <param name="dataModelType">The data model type.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="fields">The fields to be searched for.</param>
        /// <param name="whereCriteria">The criteria used to search.</param>
        /// <returns>Matched objects.</returns>
        IDictionaryObject[] Read(IDataModelType dataModelType, INuDataSource dataSource, string[] fields, params object[] whereCriteria);

        /// <summary>
        /// Fetches the object fields from dictionary cache to be read as they are NOT fetched automatictially.
        /// </summary>
        /// <param name="obj">The object needs its fields fetched.</param>
        /// <param name="fields">The fields to be fetched.</param>
        void Fetch(IDictionaryObject obj, string[] fields);

        /// <summary>
        /// Fisrt checks transactions items and then commits all changes to the dictionary file.
        /// </summary>
        /// <param name="trans">The transaction items.</param>
        void DoTransaction(TransactionItem[] trans);
    }
}
