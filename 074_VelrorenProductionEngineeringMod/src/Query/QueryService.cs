using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Query.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
    /// <summary>
    /// this class provides an implementation of IQueryService. It provides the ability to
    /// query data objects out of datasources.
    /// 
    /// Queries are made against the datasources by the following methods:
    /// QueryDataSource<Interface>(dataSource, predicate);
    /// Query<Interface>(dataSource, predicate);
    /// GetAllFromDataSource<Interface>(dataSource);
    /// GetAll<Interface>();
    /// 
    /// The recurring argument in these methods is the interface.  This interface
    /// alone defines the types of object that are parsed.  If a query is made upon an
    /// interface that an object does not implement, then the object is not affected.
    /// The method in this class also restrains the ability of the implementation class
    /// to return objects that do not implement the interface in question.
    /// 
    /// Predicates, IPredicate(s) are simply interfaces that need to be implemented.
    /// Predicates that are not of type Predicate are replaced by a predicate that is
    /// always true.
    /// </summary>
	internal class QueryService : IQueryService
	{
		/// <summary>
		/// The host is being used to turn an IDomainObjectImpl into an IDomainObject,
		/// allowing us to maintain the uniqueness of facades in the primary map.
		/// </summary>
		private IDomainObjectHost m_Host;

		#region Constructor

		public QueryService()
		{
			// The host is resolved once, here, so IDomainObjectHost must already be registered
			// with NuSystem when this service is built.
			m_Host = (IDomainObjectHost)NuSystem.GetService(typeof (IDomainObjectHost));
		}

		/// <summary>
		/// This is used by the tests to constuct the object with a specific host.
		/// </summary>
		/// <param name="host"></param>
		public QueryService(IDomainObjectHost host)
		{
			m_Host = host;
		}

		internal IDomainObjectHost Host
		{
			// Replacing the host affects every later query, because each call reads m_Host afresh.
			set { m_Host = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Create a list of the passed in interface type from the elements in the
		/// implementations object.
		/// </summary>
		/// <typeparam name="TFacade"></typeparam>
		/// <param name="implementations"></param>
		/// <returns></returns>
		private ICollection<TFacade> ToFacades<TFacade>(IEnumerable implementations)
			where TFacade : class, IDomainObject
		{
			return m_Host.Admin.ToFacades<TFacade>(implementations);
		}

		#region QueryDataSource() overloads

		/// <summary>
		/// Queries a datasource, returning a facade of the appropriate type.
		/// 
		/// The predicate is transformed to a back-end predicate, the implementations
		/// of the interface types are queried with it, and the results are converted
		/// to facades by the host and filtered by the type TFacade.
		/// </summary>
		///
		/// <param name="dataSource">
		/// the dataSource to query
		/// </param>
		///
		/// <param name="domainObjectPredicate">
		/// the predicate that determines if a <see cref="IDomainObject" /> will be contained in the
		/// results
		/// </param>
		/// 
		/// <param name="primeProperties">
		/// Properties that should be preloaded from the datasource, if possible
		/// </param>
		/// 
		/// <returns>
		/// Collection of <see cref="IDomainObject" />
		/// </returns>
		public ICollection<TFacade> QueryDataSource<TFacade>(INuDataSource dataSource, IPredicate domainObjectPredicate, string[] primeProperties)
			where TFacade : class, IDomainObject
		{
			ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
			ArgumentValidation.CheckForNullReference(domainObjectPredicate, "domainObjectPredicate");
			ArgumentValidation.CheckForNullReference(primeProperties, "primeProperties");

			// Any IPredicate that is not a Predicate is replaced by AlwaysTrue. Such callers
			// therefore get every object of the type from this data source, not an error.
			if (!(domainObjectPredicate is Predicate))
				domainObjectPredicate = Predicate.AlwaysTrue;

			//
			// Build and run the backend query
			//
			PredicateTransformer transformer = new PredicateTransformer(m_Host, typeof(TFacade));
			// Transform works on a clone, so renaming properties to back-end names never changes
			// the caller's predicate.
			IPredicate backEndPredicate = transformer.Transform(domainObjectPredicate);

			ICollection<IDomainObjectImpl> implementations =
				QueryImplFromDataSource<TFacade>(dataSource, backEndPredicate, primeProperties);

			// FindInterfaceTypes can return several interface types. The type filter makes sure
			// only objects that implement TFacade are returned.
			IEnumerable facades = FilterService.TypeFilter(ToFacades<TFacade>(implementations), typeof(TFacade));

			List<TFacade> result = new List<TFacade>();
			// This cast cannot fail, because TypeFilter has already removed everything that does
			// not implement TFacade.
			foreach (TFacade j in facades)
				result.Add(j);
			return result;
		}

		/// <summary>
		/// Queries a datasource, returning a facade of the appropriate type.
		/// No properties are preloaded.
		/// </summary>
		///
		/// <param name="dataSource">
		/// the dataSource to query
		/// </param>
		///
		/// <param name="domainObjectPredicate">
		/// the predicate that determines if a <see cref="IDomainObject" /> will be contained in the
		/// results
		/// </param>
		/// 
		/// <returns>
		/// Collection of <see cref="IDomainObject" />
		/// </returns>
		public ICollection<TFacade> QueryDataSource<TFacade>(INuDataSource dataSource, IPredicate domainObjectPredicate)
			where TFacade : class, IDomainObject
		{
			return QueryDataSource<TFacade>(dataSource, domainObjectPredicate, new string[0]);
		}

		#endregion

		#region Query() overloads

		/// <summary>
		/// Queries all datasources, returning a facade of the appropriate type.
		/// </summary>
		///
		/// <param name="domainObjectPredicate">
		/// the predicate that determines if a <see cref="IDomainObject" /> will be contained in the
		/// results
		/// </param>
		///
		/// <param name="primeProperties">
		/// Properties that should be preloaded from the datasource, if possible
		/// </param>
		///
		/// <returns>
		/// Collection of <see cref="IDomainObject" />
		/// </returns>
		public ICollection<TFacade> Query<TFacade>(IPredicate domainObjectPredicate, string[] primeProperties)
			where TFacade : class, IDomainObject
		{
			List<TFacade> result = new List<TFacade>();
			// Results are added in the order the sources are listed. If any source throws, the
			// whole call fails and no partial list is returned.
			foreach (INuDataSource dataSource in NuDataManager.DataSourceManager.Sources)
			{
				ICollection<TFacade> items = QueryDataSource<TFacade>(dataSource, domainObjectPredicate, primeProperties);
				foreach (TFacade domainObject in items)
					result.Add(domainObject);
			}
			return result;
		}

		/// <summary>
		/// Queries all datasources, returning a facade of the appropriate type.
		/// </summary>
		///
		/// <param name="domainObjectPredicate">
		/// the predicate that determines if a <see cref="IDomainObject" /> will be contained in the
		/// results
		/// </param>
		///
		/// <returns>
		/// Collection of <see cref="IDomainObject" />
		/// </returns>
		public ICollection<TFacade> Query<TFacade>(IPredicate domainObjectPredicate)
			where TFacade : class, IDomainObject
		{
			// An empty array, not null, is passed because QueryDataSource rejects a null
			// primeProperties.
			return Query<TFacade>(domainObjectPredicate, new string[0]);
		}

		#endregion

		#region Filter() overloads

		/// <summary>
		/// Filter a collection of objects, returning just the objects that match the predicate.
		/// </summary>
		/// <param name="objects">Collection of objects to filter</param>
		/// <param name="objectType">Type whose properties are checked</param>
		/// <param name="predicate">The predicate used to accept or reject the objects</param>
		/// <returns>Collection of the objects that match the predicate</returns>
		public IEnumerable Filter(IEnumerable objects, Type objectType, IPredicate predicate)
		{
			ArgumentValidation.CheckForNullReference(objects, "objects");
			ArgumentValidation.CheckForNullReference(objectType, "objectType");
			ArgumentValidation.CheckForNullReference(predicate, "predicate");

			// Unlike QueryDataSource, this does not transform the predicate. Its property names
			// are checked against objectType as given.
			return FilterService.Filter(objects, objectType, predicate);
		}

		#endregion

		#region QueryImpl() overloads

		/// <summary>
		/// Query a datasource returing list of domain object implementations that
		/// match the predicate.
		/// </summary>
		///
		/// <param name="dataSource">
		/// The data where the object must be queried in
		/// </param>
		///
		/// <param name="backEndPredicate">
		/// The predicate whose properties are backend names and whose properties 
		/// need to match
		/// </param>
		///
		/// <param name="primeProperties">
		/// Properties that should be preloaded from the datasource, if possible
		/// </param>
		///
		/// <returns>
		/// Collectio of <see cref="IDomainObject" />
		/// </returns>
		private ICollection<IDomainObjectImpl> QueryImplFromDataSource<TFacade>(INuDataSource dataSource, IPredicate backEndPredicate, string[] primeProperties)
		{
			DomainObjectAdmin admin = ((DomainObjectAdmin)m_Host.Admin);
			// One facade type can map to several interface types. Each is queried separately and
			// the results are concatenated.
			Type[] interfaceTypes = admin.FindInterfaceTypes(typeof(TFacade));
			return QueryInBackend(dataSource, interfaceTypes, backEndPredicate, primeProperties);
		}

		/// <summary>
		/// Verifies if the datasource provided has a capable implementation for all the domain object implementation
		/// types corresponding to the interface type that has been passed.
		/// </summary>
		/// <param name="dataSource"> 
		/// The datasource in which the implementation must be located
		/// </param>
		/// <param name="interfaceTypes">
		/// The interface types of the domain objects that need to be verified
		/// </param>
		private void CheckCapability(INuDataSource dataSource, Type[] interfaceTypes)
		{
			foreach (Type type in interfaceTypes)
				GetQueryCapable(dataSource, type);
		}

		/// <summary>
		/// Gets the implementation of the corresponding domain object type for the given datasource,
		/// also verifes it is <see cref="IQueryCapable"/>.
		/// </summary>
		/// <param name="dataSource">The datasource to get the corresponding implementation from</param>
		/// <param name="interfaceType">The interface type of the domain object obj</param>
		/// <returns>The <see cref="IQueryCapable"/> implementation of the given datasource</returns>
		/// <exception cref="QueryException">QueryException is thrown if the returned implementation does not implement the <see cref="IQueryCapable"/></exception>
		private IQueryCapable GetQueryCapable(INuDataSource dataSource, Type interfaceType)
		{
			// A source with no accessor for the type gives null and is skipped silently. A source
			// with an accessor that cannot query throws instead.
			if (m_Host.Admin.HasImplAccessor(dataSource, interfaceType))
			{
				IImplAccessor accessor = m_Host.Admin.GetImplAccessor(dataSource, interfaceType);

				IQueryCapable capable = accessor as IQueryCapable;

				if (capable == null)
				{
					string msg = String.Format(CultureInfo.InvariantCulture, ResourceStrings.DataSourceDoesNotSupportQuery, dataSource.Id, interfaceType);
					throw new QueryException(msg);
				}
				return capable;
			}
			return null;
		}

		/// <summary>
		/// Query the back end datasource returning a list of implementations that match the predicate.
		/// </summary>
		private ICollection<IDomainObjectImpl> QueryInBackend(INuDataSource dataSource, Type[] interfaceTypes, IPredicate backEndPredicate, string[] primeProperties)
		{
			// Every type is checked before any back-end call, so an incapable type fails the call
			// before any query runs.
			CheckCapability(dataSource, interfaceTypes);
            List<IDomainObjectImpl> list = new List<IDomainObjectImpl>();

            foreach (Type type in interfaceTypes)
            {
                IQueryCapable capable = GetQueryCapable(dataSource, type);

                if (capable != null)
                {
                    try
                    {
                        IEnumerable<IDomainObjectImpl> results = capable.QueryImpl(type, backEndPredicate, primeProperties);
                        // A null result from the back end counts as no matches.
                        if (results != null)
                        {
                            foreach (IDomainObjectImpl impl in results)

                                list.Add(impl);
                        }
                    }
                    catch (Exception e)
                    {
                        // Any back-end failure is wrapped in a QueryException, with the original
                        // exception kept as the inner exception.
                        throw new QueryException(ResourceStrings.UnableToQuery, e);
                    }
                }
            }
			return list;
		}

		#endregion

		#region GetAll() overloads

		/// <summary>
		/// Gets all objects of the facade type in all data sources
		/// </summary>
		/// <returns>Collection of facade objects</returns>
		public ICollection<TFacade> GetAll<TFacade>()
			where TFacade : class, IDomainObject
		{
			List<TFacade> result = new List<TFacade>();
			foreach (INuDataSource dataSource in NuDataManager.DataSourceManager.Sources)
			{
				ICollection<TFacade> items = GetAllFromDataSource<TFacade>(dataSource);
				// Sources that give no collection add nothing to the result.
				if (items != null)
					foreach (TFacade domainObject in items)
						result.Add(domainObject);
			}
			return result;
		}

		/// <summary>
		/// Retrive all the interface object from a particular dataSource
		/// if domain objects of type avaliable in the datasource
		/// </summary>
		/// <param name="dataSource"> The data source</param>
		/// <returns>ICollection of IDomainObject's for a particular dataSource</returns>
		public ICollection<TFacade> GetAllFromDataSource<TFacade>(INuDataSource dataSource)
			where TFacade : class, IDomainObject
		{
			ICollection<IDomainObjectImpl> results = GetAllImplFromDataSource<TFacade>(dataSource);

			// Unlike QueryDataSource, these facades are not passed through a type filter.
			return m_Host.Admin.ToFacades<TFacade>(results);
		}

		/// <summary>
		/// Gets all domain objects of the specific interface that is being passed.
		/// It uses all the sources that the NuDataManager has been configured with to get the list of objects.
		/// </summary>
		/// <typeparam name="TFacade"> The Type of the NuObject that needs to be Queried </typeparam>
		/// <returns></returns>
		public ICollection<IDomainObjectImpl> GetAllImpl<TFacade>()
			where TFacade : class, IDomainObject
		{
			List<IDomainObjectImpl> list = new List<IDomainObjectImpl>();
			foreach (INuDataSource dataSource in NuDataManager.DataSourceManager.Sources)
			{
				ICollection<IDomainObjectImpl> collection = GetAllImplFromDataSource<TFacade>(dataSource);
				if (collection != null)
					foreach (IDomainObjectImpl impl in collection)
						list.Add(impl);
			}
			return list;
		}

		/// <summary>
		/// Gets all domain objects of the specific interface that is being passed
		/// from the given datasource.
		/// </summary>
		/// <typeparam name="TFacade"> The Type of the NuObject that needs to be Queried </typeparam>
		/// <returns></returns>
		public ICollection<IDomainObjectImpl> GetAllImplFromDataSource<TFacade>(INuDataSource dataSource)
			where TFacade : class, IDomainObject
		{
			DomainObjectAdmin admin = ((DomainObjectAdmin)m_Host.Admin);
			Type[] interfaceTypes = admin.FindInterfaceTypes(typeof(TFacade));
			return GetAllImplFromDataSource(dataSource, interfaceTypes);
		}

		/// <summary>
		/// This is the main method that gets all assosiated implementations from the
		/// given datasource.
		/// </summary>
		/// <param name="dataSource"> The datasource from which the data needs to be retrieved </param>
		/// <returns> ICollection of IDomainObject Implementations that implement a particular interface on the
		/// passed datasource </returns>
		private ICollection<IDomainObjectImpl> GetAllImplFromDataSource(INuDataSource dataSource, Type[] interfaceTypes)
		{
			// Every type is checked before any back-end call, so an incapable type fails the call
			// before any objects are fetched.
			CheckCapability(dataSource, interfaceTypes);

            List<IDomainObjectImpl> list = new List<IDomainObjectImpl>();

            foreach (Type type in interfaceTypes)
			{
				IQueryCapable capable = GetQueryCapable(dataSource, type);

				if (capable != null)
				{
					try
					{
                        IEnumerable<IDomainObjectImpl> results = capable.GetAllImpl(type);
						// A null result from the back end counts as no objects.
						if (results != null)
						{
                            foreach (IDomainObjectImpl impl in results)
								list.Add(impl);
						}
					}
					catch (Exception e)
					{
						// Any back-end failure is wrapped in a QueryException, with the original
						// exception kept as the inner exception.
						throw new QueryException(ResourceStrings.UnableToGetAll, e);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Queries the specified nu data source returning a list of nu objects that match the predicate.
		/// This method is for infrastructure support only.
		/// </summary>
		/// <param name="backEndPredicate">The predicate to query on.  The dictionary provided
		/// must contain keys that match the back-end (not front-end) property names if the primary
		/// dataSource defines any property-name-overloads.</param>
		/// <param name="dataSource"></param>
		/// <param name="interfaceType"></param>
		/// <param name="primeProperties">Properties that should be preloaded from the datasource, if possible</param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException">if the data source is null</exception>
		public ICollection<IDomainObjectImpl> QueryImplDataSource(INuDataSource dataSource, Type interfaceType, IPredicate backEndPredicate, string[] primeProperties)
		{
			ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
			ArgumentValidation.CheckForNullReference(dataSource, "interfaceType");
			ArgumentValidation.CheckForNullReference(dataSource, "backEndPredicate");
			ArgumentValidation.CheckForNullReference(dataSource, "primeProperties");

			// The predicate is used exactly as given. Its property names must already be back-end
			// names, because no transform happens on this path.
			return QueryInBackend(dataSource, new Type[] { interfaceType }, backEndPredicate, primeProperties);
		}

		/// <summary>
		/// Queries the specified nu data source returning a list of nu objects that match the predicate.
		/// This method is for infrastructure support only.
		/// </summary>
		/// <param name="backEndPredicate">The predicate to query on.  The dictionary provided
		/// must contain keys that match the back-end (not front-end) property names if the primary
		/// dataSource defines any property-name-overloads.</param>
		/// <param name="dataSource"></param>
		/// <param name="interfaceType"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException">if the data source is null</exception>
		public ICollection<IDomainObjectImpl> QueryImplDataSource(INuDataSource dataSource, Type interfaceType, IPredicate backEndPredicate)
		{
			ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
			ArgumentValidation.CheckForNullReference(dataSource, "interfaceType");
			ArgumentValidation.CheckForNullReference(dataSource, "backEndPredicate");

			return QueryInBackend(dataSource, new Type[] { interfaceType }, backEndPredicate, new string[0]);
		}

		/// <summary>
		/// This method is used to query on an implementation class directly, without binding
		/// it to one of all of the nu data sources.  This is accomplished by querying each
		/// data source in order and returning the combined contents.
		/// </summary>
		/// <param name="backEndPredicate">predicate that is applied to each data source</param>
		/// <param name="interfaceType">type of impl to search for</param>
		/// <returns>collection of impl objects that are found</returns>
		/// <exception cref="ArgumentNullException">if any argument is null</exception>
		public ICollection<IDomainObjectImpl> QueryImpl(Type interfaceType, IPredicate backEndPredicate, string[] primeProperties)
		{
			ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
			ArgumentValidation.CheckForNullReference(backEndPredicate, "backEndPredicate");

			// The predicate is not transformed here either. Callers must supply back-end property
			// names.
			return PrivateQueryImpl(interfaceType, backEndPredicate, primeProperties);
		}

		/// <summary>
		/// This method is used to query on an implementation class directly, without binding
		/// it to one of all of the nu data sources.  This is accomplished by querying each
		/// data source in order and returning the combined contents.
		/// </summary>
		/// <param name="backEndPredicate">predicate that is applied to each data source</param>
		/// <param name="interfaceType">type of impl to search for</param>
		/// <returns>collection of impl objects that are found</returns>
		/// <exception cref="ArgumentNullException">if any argument is null</exception>
		public ICollection<IDomainObjectImpl> QueryImpl(Type interfaceType, IPredicate backEndPredicate)
		{
			ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
			ArgumentValidation.CheckForNullReference(backEndPredicate, "backEndPredicate");

			return PrivateQueryImpl(interfaceType, backEndPredicate, new string[0]);
		}

		/// <summary>
		/// Private method for query impl
		/// </summary>
		/// <param name="backEndPredicate">predicate that is applied to each data source</param>
		/// <param name="interfaceType">type of impl to search for</param>
		/// <param name="primeProperties">Properties that should be preloaded from the datasource, if possible</param>
		/// <returns>collection of impl objects that are found</returns>
		private ICollection<IDomainObjectImpl> PrivateQueryImpl(Type interfaceType, IPredicate backEndPredicate, string[] primeProperties)
		{
			List<IDomainObjectImpl> list = new List<IDomainObjectImpl>();
			// Every configured source is queried in turn. If any source throws, the whole call
			// fails and no partial list is returned.
			foreach (INuDataSource dataSource in NuDataManager.DataSourceManager.Sources)
			{
				ICollection<IDomainObjectImpl> collection = QueryImplDataSource(dataSource, interfaceType, backEndPredicate, primeProperties);
				foreach (IDomainObjectImpl impl in collection)
					list.Add(impl);
			}
			return list;
		}

		#endregion

		#endregion
	}
}
