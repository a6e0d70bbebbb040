/*
 * Describes one cluster: its anchor item, a member count and the members.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System.Collections.Generic;

	public interface IGeographicCluster<T>
	{
		T Anchor { get; }

		int Count { get; }

		IEnumerable<T> Members { get; }
	}
}
