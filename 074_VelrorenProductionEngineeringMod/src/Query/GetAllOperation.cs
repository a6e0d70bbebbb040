using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
	/// <summary>
	/// An operation used to retrieve all facades and returns the response in the form
	/// of a <see cref="ICollection"/> of <see cref="TFacade"/>s.
	/// </summary>
	public delegate ICollection<TFacade> GetAllOperation<TFacade>();
}
