using System.Collections;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.System;
namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
	/// <summary>
	///  This class manages the current dictionary accessors available to NUIM.
	/// <para/>
	/// When a dictionary accessor is
	/// requested the bag is first searched for a dictionary accessor based
	/// on a specific DataModelType for the given data source. If not found, the 
	/// bag is searched for a default accessor. If no bag exists for the data source,
	/// the global default accessor is used.
	/// </summary>
	class DictionaryAccessorManager
	{
		/// <summary>
		/// Lazy creation with no lock, so two threads calling Instance at the same time can each
		/// create an instance.
		/// </summary>
		private static DictionaryAccessorManager s_Instance = null;
		/// <summary>
		/// 
		/// One instance of this class can exist at any one time per application. The Singleton may be accessed
		/// via this property.
		/// </summary>
		public static DictionaryAccessorManager Instance
		{
			get
			{
				if (s_Instance == null) {
					s_Instance = new DictionaryAccessorManager();
				}
				return s_Instance;
			}
		}
		/// <summary>
		/// Accessors are organized per data source.  Per data source, there is
		/// one default accessor and possibly many optimized ones for certain
		/// data model types.
		/// </summary>
		readonly private Hashtable m_accessors = new Hashtable();
		private IDictionaryAccessor m_GlobalDefaultAccessor = null;
		/// <summary>
		/// 
		/// Gets an accessor performing direct I/O against the given dictionary type on the given dictionary source.
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="dataModelType"></param>
		/// <returns>
		/// An accessor
		/// </returns>
		public IDictionaryAccessor GetDictionaryAccessor(INuDataSource dataSource, IDataModelType dataModelType)
		{
			if (dataSource != null) {
				// Bags are keyed by the data source instance, so lookup depends on how the data
				// source implements equality and hashing.
				DictionaryAccessorBag bag = (DictionaryAccessorBag)m_accessors[dataSource];
				if (bag != null) {
					// Once a bag exists for a source, the global default is no longer used for it,
					// even when the bag finds no accessor for the type.
					return bag.GetAccessor(dataModelType);
				}
			}
			return m_GlobalDefaultAccessor;
		}
		/// <summary>
		/// Registers a default accessor for the given data source.
		/// <para/>
		/// When a dictionary accessor is
		/// requested the bag is first searched for a dictionary accessor based
		/// on a specific DataModelType for the given data source. If not found, the
		/// bag is searched for a default accessor.
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="accessor"></param>
		public void RegisterDefaultDictionaryAccessor(INuDataSource dataSource, IDictionaryAccessor accessor)
		{
			ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
			DictionaryAccessorBag bag = (DictionaryAccessorBag)m_accessors[dataSource];
			if (bag == null) {
				bag = new DictionaryAccessorBag();
				m_accessors[dataSource] = bag;
			}
			bag.RegisterDefaultAccessor(accessor);
		}
		/// <summary>
		/// Registers a global default dictionary accessor that will be used by the cache when no accessor
		/// has been registered for a particular datasource.
		/// </summary>
		/// <param name="accessor"></param>
		public void RegisterGlobalDefaultDictionaryAccessor(IDictionaryAccessor accessor)
		{
			m_GlobalDefaultAccessor = accessor;
		}
		/// <summary>
		/// 
		/// Registers an accessor performing direct I/O against the given dictionary type on the given dictionary source.
		/// 
		/// <para/>
		/// When an accessor is
		/// requested through <code>GetDictionaryAccessor</code>,  the bag of the data source is searched
		/// for a dictionary accessor based
		/// on a specific DataModelType. If not found, the bag is searched
		/// for a default accessor.
		///
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="dataModelType"></param>
		/// <param name="accessor"></param>
		public void RegisterDictionaryAccessor(INuDataSource dataSource, IDataModelType dataModelType, IDictionaryAccessor accessor)
		{
			ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
			ArgumentValidation.CheckForNullReference(dataModelType, "dataModelType");
			DictionaryAccessorBag bag = (DictionaryAccessorBag)m_accessors[dataSource];
			if (bag == null) {
				bag = new DictionaryAccessorBag();
				m_accessors[dataSource] = bag;
			}
			bag.RegisterAccessor(dataModelType, accessor);
		}
		/// <summary>
		/// 
		/// Removes all registered accessor instances for a specific datasource.
		/// <para/>
		/// If no accessors have been registered for the data source, then the 
		/// global default accessor will be used.
		/// 
		/// </summary>
		/// <param name="dataSource"></param>
		/// <returns>
		/// True for success, False otherwise.
		/// </returns>
		/// 
		public bool UnregisterDictionaryAccessorsForDataSource(INuDataSource dataSource)
		{
			ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
			if (m_accessors.ContainsKey(dataSource)) {
				// Removing the bag makes this data source fall back to the global default
				// accessor.
				m_accessors.Remove(dataSource);
				return true;
			}
			return false;
		}
		/// <summary>
		/// The private constructor makes Instance the only way to obtain the manager.
		/// </summary>
		private DictionaryAccessorManager()
			: base()
		{
		}
	}
}
