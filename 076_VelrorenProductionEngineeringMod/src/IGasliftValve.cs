/*
 * Exposes a read-only view of one gas lift valve: its identity and parent Guid, catalog strings,
 * geometry, TVD, MD and temperature. No member has a setter.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGasliftValve
	{
		int UniqueID { get; }

		Guid Parent { get; }

		string Manufacturer { get; }

		string Series { get; }

		string Name { get; }

		string ValveType { get; }

		double ValveSize { get; }

		double PortSize { get; }

		double PortArea { get; }

		double BellowArea { get; }

		double DpToFullyOpen { get; }

		double DischargeCoefficient { get; }

		double TVD { get; }

		double MD { get; }

		double Temperature { get; }
	}
}
