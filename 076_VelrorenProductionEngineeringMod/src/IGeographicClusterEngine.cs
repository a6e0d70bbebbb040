/*
 * Builds clusters from a set of items, given a provider that reports each node's connected nodes.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System.Collections.Generic;

	public interface IGeographicClusterEngine<T>
	{
		IEnumerable<IGeographicCluster<T>> GetClusters(IEnumerable<T> items, IGeographicConnectionProvider<T> connectionProvider);
	}
}
