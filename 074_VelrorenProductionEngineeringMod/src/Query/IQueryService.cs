using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
	/// <summary>Interface for DomainObjectQueryService.  Allows for querying domain objects.</summary>
	public interface IQueryService
	{
		/// <summary>Get all <see cref="TFacade"/>s associated with the given type.</summary> 
		ICollection<TFacade> GetAll<TFacade>() where TFacade : class, IDomainObject;

		/// <summary>Get all <see cref="TFacade"/>s associated with the given predicate for the specified <see cref="INuDataSource"/>.</summary> 
		ICollection<TFacade> GetAllFromDataSource<TFacade>(INuDataSource dataSource) where TFacade : class, IDomainObject;

		/// <summary>
		///	Query the <see cref="INuDataSource"/> for <see cref="TFacade"/>s associated with the given type, that is, which are included
		/// in the domain object's query domain and also which satisfy the given predicate.  The primeProperties give a list of
		/// properties to prime into the returned facades. 
		/// </summary>
		ICollection<TFacade> QueryDataSource<TFacade>(INuDataSource dataSource, IPredicate domainObjectPredicate, string[] primeProperties) where TFacade : class, IDomainObject;

		/// <summary>
		/// Query the <see cref="INuDataSource"/> for <see cref="TFacade"/>s associated with the given type, that is, which are included
		/// in the domain object's query domain and also which satisfy the given predicate.
		/// </summary>
		ICollection<TFacade> QueryDataSource<TFacade>(INuDataSource dataSource, IPredicate domainObjectPredicate) where TFacade : class, IDomainObject;

		/// <summary>
		/// Query all <see cref="INuDataSource"/>s for <see cref="TFacade"/>s associated with the given type, that is, which are included
		/// in the domain object's query domain and also which satisfy the given predicate.  The primeProperties give a list of properties 
		/// to prime into the resulting facades.
		/// </summary>
		ICollection<TFacade> Query<TFacade> (IPredicate domainObjectPredicate, string[] primeProperties) where TFacade : class, IDomainObject;

		/// <summary>
		/// Query all <see cref="INuDataSource"/>s for <see cref="TFacade"/>s associated with the given type, that is, which are included
		/// in the domain object's query domain and also which satisfy the given predicate.
		/// </summary>
		ICollection<TFacade> Query<TFacade>(IPredicate domainObjectPredicate) where TFacade : class, IDomainObject;

		/// <summary>Return objects from input that match the specified predicate</summary> 
		IEnumerable Filter(IEnumerable objects, global::System.Type objectType, IPredicate predicate);
	}
}
