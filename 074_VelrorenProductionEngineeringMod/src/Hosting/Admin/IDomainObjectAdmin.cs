using System;
using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin
{
	/// <summary>
	/// Central registry for the bridge layer. It maps a data source and interface type pair to an
	/// impl accessor, a domain object type to a facade accessor, and an impl to its facade. It also
	/// builds null instances.
	/// </summary>
	public interface IDomainObjectAdmin
	{
		/// <summary>
		/// Impl accessors are keyed by the pair of data source and interface type, so the same
		/// interface can have a different accessor per data source.
		/// </summary>
		void RegisterImplAccessor(INuDataSource dataSource, Type interfaceType, IImplAccessor accessor);

		/// <summary>
		/// Copies the accessor registrations of the first data source onto the second.
		/// </summary>
		void CopyImplAccessors(INuDataSource dataSourceExistine, INuDataSource dataSource);

		/// <summary>
		/// Drops every accessor registered for this data source.
		/// </summary>
		void UnregisterImplAccessors(INuDataSource dataSource);

		void RemoveDataSourceOnly(INuDataSource dataSource);

		void UnregisterImplAccessor(INuDataSource dataSource, Type interfaceType);

		/// <summary>
		/// Each Get has a matching Has, so callers can test first instead of handling a failed
		/// lookup.
		/// </summary>
		IImplAccessor GetImplAccessor(INuDataSource dataSource, Type interfaceType);

		bool HasImplAccessor(INuDataSource dataSource, Type interfaceType);

		/// <summary>
		/// Same lookup, starting from a domain object rather than a data source.
		/// </summary>
		IImplAccessor GetImplAccessor(IDomainObject obj, Type interfaceType);

		/// <summary>
		/// The Exact lookups sit beside the plain ones. Keep each caller on the matching rule it
		/// relies on.
		/// </summary>
		IImplAccessor GetImplAccessorExact(INuDataSource dataSource, Type interfaceType);

		bool HasImplAccessorExact(INuDataSource dataSource, Type interfaceType);

		IImplAccessor GetImplAccessorExact(IDomainObject obj, Type interfaceType);

		ICollection<IImplAccessor> GetImplAccessors(INuDataSource dataSource);

		/// <summary>
		/// Facade accessors are keyed by domain object type and are shared across data sources.
		/// </summary>
		void RegisterFacadeAccessor(IFacadeAccessor facadeAccessor);

		IFacadeAccessor GetFacadeAccessor(Type domainObjectType);

		bool HasFacadeAccessor(Type domainObjectType);

		/// <summary>
		/// Finds the facade accessor from the impl side.
		/// </summary>
		IFacadeAccessor GetFacadeAccessor(IDomainObjectImpl impl);

		ICollection<IFacadeAccessor> FacadeAccessors { get; }

		void UnregisterFacadeAccessor(IFacadeAccessor facadeAccessor);

		void UnregisterFacadeAccessor(Type domainObjectType);

		/// <summary>
		/// If obj is an impl, return it.  Otherwise, use obj.
		/// </summary>
		IDomainObjectImpl ToImpl(IDomainObject obj);

		/// <summary>
		/// If obj is an impl, return it.  Otherwise, use obj.
		/// </summary>
		TInterface ToImpl<TInterface>(IDomainObject obj)
			where TInterface : class, IDomainObjectImpl;

		/// <summary>
		/// Typed counterpart of ToImpl for a facade.
		/// </summary>
		TInterface GetImpl<TInterface>(IDomainObject obj)
			where TInterface : class, IDomainObjectImpl;


    /// <summary>
    /// If objects is null, return the correct size empty array.
    /// If objects contains an impl, return an array of impls obtained from the objects.
    /// Otherwise, return an array containing objects as elements.
    /// </summary>
    /// <remarks>
    /// objects is assumed to be a collection that only contains facades. In
    /// addition, the facades all share a common domainObjectType (possibly
    /// the actual concrete type, not a substitute interface type).
    /// </remarks> 
    IDomainObjectImpl[] ToImpls(IDomainObject[] objects, Type interfaceType);

		/// <summary>
		/// If objects is null, return an empty IDomainObjectImpl[].
		/// If objects contains an impl, return an array of impls obtained from the objects.
		/// Otherwise, return an array containing objects as elements.
		/// </summary>
		/// <remarks>
		/// objects is assumed to be a collection that only contains facades. In
		/// addition, the facades all share a common domainObjectType (possibly
		/// the actual concrete type, not a substitute interface type).
		/// </remarks>
		ICollection ToImpls(IEnumerable objects);

		/// <summary>
		/// If objects is null, return an empty list of TInterface.
		/// If objects contains an impl, return a list of impls obtained from the objects.
		/// Otherwise, return a list containing objects as elements.
		/// </summary>
		ICollection<TInterface> ToImpls<TInterface>(IEnumerable objects)
			where TInterface : class, IDomainObjectImpl;

		/// <summary>
		/// Return facade associated with given impl.  If no such facade exists,
		/// create a new one by using the implAccessor associated with impl,
		/// and cache it with the impl for future reference.  If the accessor
		/// associated with impl can't be found, throw an exception.
		/// </summary>
		IDomainObject GetFacade(IDomainObjectImpl impl);

		/// <summary>
		/// Return facade created for the given impl with the given type.  If type is
		/// null, create a facade using the accessor, otherwise use static methods.
		/// </summary>
		IDomainObject ToFacade(IDomainObjectImpl impl, Type domainObjectType);

		/// <summary>
		/// Generic form of ToFacade for a facade type known at compile time.
		/// </summary>
		TFacade ToFacade<TFacade>(IDomainObjectImpl impl)
			where TFacade : class, IDomainObject;

		/// <summary>
		/// Return facade created for the given impl.  The type of the facade
		/// created will be queried from the impl.
		/// </summary>
		IDomainObject ToFacade(IDomainObjectImpl impl);

    /// <summary>
    /// If implementations is null, return the correct size empty array.
    /// If implementations contains a facade, return an array of facades obtained
    /// from the implementations.
    /// Otherwise return an array containing implementations as elements.
    /// </summary>
    IDomainObject[] ToFacades(IDomainObjectImpl[] implementations, Type domainObjectType);

    /// <summary>
    /// If implementations is null, return an empty IDomainObject[].
    /// If implementations contains a facade, return an array of facades obtained
    /// from the implementations.
    /// Otherwise return an array containing implementations as elements.
    /// </summary>
    ICollection ToFacades(IEnumerable implementations, Type domainObjectType);

		/// <summary>
		/// If implementations is null, return an empty list of TFacade.
		/// If implementations contains a facade, return a list of facades obtained
		/// from the implementations.
		/// Otherwise return a list containing implementations as elements.
		/// </summary>
		ICollection<TFacade> ToFacades<TFacade>(IEnumerable implementations)
			where TFacade : class, IDomainObject;

		/// <summary>
		/// True if the DomainObject facade type is registered as an implementation
		/// type, or as an interface that has been registered by the facade type.
		/// </summary>
		bool HasType(Type domainObjectType);

		/// <summary>
		/// Returns the domain object type that registered for the specified
		/// type name.
		/// </summary>
		/// <param name="typeName">The name of a domain object type.</param>
		/// <returns>
		/// The domain object type registered with the name.  Returns null if
		/// no type was registered.
		/// </returns>
		Type GetRegisteredType(string typeName);

		/// <summary>
		/// Returns a placeholder for the type. CreateIdentifiableNullInstance below also gives it
		/// an identity from a droid.
		/// </summary>
		IDomainObject GetNullInstance(Type domainObjectType);

		/// <summary>
		/// Create a "null instance" for the specified typed and having the
		/// specified droid.  A null instance has default data is a placeholder
		/// for the durable object.  It does not do anything useful other than
		/// provide an identity for the object.  However, it will be initialized
		/// with the correct object UUID, implementation ID, and resource ID based
		/// on the provided droid.
		/// </summary>
		IDomainObjectImpl CreateIdentifiableNullInstance(Type interfaceType, DurableId droid);

		/// <summary>
		/// Create a "null instance" for the specified typed and having the
		/// specified droid.  A null instance has default data is a placeholder
		/// for the durable object.  It does not do anything useful other than
		/// provide an identity for the object.  However, it will be initialized
		/// with the correct object UUID, implementation ID, and resource ID based
		/// on the provided droid.
		/// </summary>
		IDomainObjectImpl CreateIdentifiableNullInstance(
				INuDataSourceManager dataSourceMgr, Type interfaceType, DurableId droid
			);

		/// <summary>
		/// Builds a facade over an identifiable null instance for the droid. The overload takes an
		/// explicit data source manager.
		/// </summary>
		TFacade ToIdentifiableFacade<TFacade>(DurableId droid)
			where TFacade : class, IDomainObject;

		TFacade ToIdentifiableFacade<TFacade>(INuDataSourceManager dataSourceMgr, DurableId droid)
			where TFacade : class, IDomainObject;

		/// <summary>
		/// Proxy repair works on one object or on every proxy of a data source.
		/// </summary>
		void FixProxy(IDomainObject domainObject);
		void FixProxies(INuDataSource dataSource);
		bool IsProxy(IDomainObject facade);
		bool IsGood(IDomainObject domainObject);
		bool HasFacade(IDomainObject facade);
		/// <summary>
		/// Registration reports through its bool result whether anything changed. Facades can be
		/// keyed by the facade itself or by an impl UniqueId.
		/// </summary>
		bool RegisterFacade(IDomainObject facade);
		bool RegisterFacadeByImplId(IDomainObject facade, object uniqueId);
		bool UnregisterFacade(IDomainObject facade);
		bool UnregisterFacadeByImplId(object uniqueId);
		/// <summary>
		/// Removes every registered facade that belongs to this data source.
		/// </summary>
		void UnregisterFacadesForDataSource(INuDataSource dataSource);
		bool HasFacades { get; }

		/// <summary>
		/// One facade cache per data source. Remove hands the removed cache back to the caller.
		/// </summary>
		void AddFacadeCache(INuDataSource dataSource, IFacadeCache cache);
		IFacadeCache RemoveFacadeCache(INuDataSource dataSource);
		IFacadeCache GetFacadeCache(INuDataSource dataSource);
	}
}
