/*
 * Reports which rate, if any, limited a result. NotLimited is value 0 and the default.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum ConstraintStatus
	{
		NotLimited, MassRateLimited, GasRateLimited, OilRateLimited, LiquidRateLimited, 
		WaterRateLimited
	}
}
#pragma warning restore 1591
