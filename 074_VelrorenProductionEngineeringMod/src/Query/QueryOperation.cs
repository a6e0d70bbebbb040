using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
	/// <summary>
	/// An operation used to execute a query across all  <see cref="INuDataSource"/>s and returns the response in the form
	/// of a <see cref="ICollection"/> of <see cref="TFacade"/>s.
	/// </summary>
	public delegate ICollection<TFacade> QueryOperation<TFacade>(IPredicate predicate, string[] primeProperties);
}
