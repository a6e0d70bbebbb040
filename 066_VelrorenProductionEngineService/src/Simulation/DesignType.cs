/*
 * Design modes IPO_Surface_Close, IPO_PT_MIN_MAX and PPO_Design, numbered 0 to 2.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum DesignType
	{
		IPO_Surface_Close, IPO_PT_MIN_MAX, PPO_Design
	}
}
#pragma warning restore 1591
