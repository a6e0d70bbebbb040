/*
 * Throttling setting: Auto, On, or the member named Of, values 0 to 2.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum ThrottlingType
	{
		Auto, On, Of
	}
}
#pragma warning restore 1591
