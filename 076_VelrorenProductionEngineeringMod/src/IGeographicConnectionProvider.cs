/*
 * Returns the nodes linked to one node; IGeographicClusterEngine.GetClusters takes this provider.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System.Collections.Generic;

	public interface IGeographicConnectionProvider<T>
	{
		IEnumerable<T> GetConnectedNodes(T node);
	}
}
