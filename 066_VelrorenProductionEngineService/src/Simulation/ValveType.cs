/*
 * Valve kinds IPO, PPO_N, PPO_S and ORIFICE; ValveDesc's schema lists the same symbols in this
 * order.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum ValveType
	{
		IPO, PPO_N, PPO_S, ORIFICE
	}
}
#pragma warning restore 1591
