using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
	/// <summary>	
	/// An operation used to retrieve all objects from a <see cref="INuDataSource"/> and returns the 
	/// response in the form of a <see cref="ICollection"/> of <see cref="TFacade"/>s.
	/// </summary>
	public delegate ICollection<TFacade> GetAllFromDataSourceOperation<TFacade>(INuDataSource dataSource);
}
