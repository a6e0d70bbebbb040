using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
	/// <summary>
	/// An operation used to execute a query a <see cref="INuDataSource"/> and returns the response in the form
	/// of a <see cref="ICollection"/> of <see cref="TFacade"/>s.
	/// </summary>
	public delegate ICollection<TFacade> QueryDataSourceOperation<TFacade>(INuDataSource dataSource, IPredicate predicate, string[] primeProperties);
}
