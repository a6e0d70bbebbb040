/*
 * Compares two nodes. The contravariant T lets rules written for a base type serve derived types.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGeographicClusterRules<in T>
	{
		int Compare(T node1, T node2);
	}
}
