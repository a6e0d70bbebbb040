/*
 * Whether a profile is a ProductionProfile or an EquilibriumCurve, values 0 and 1.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum ProductionProfileType
	{
		ProductionProfile, EquilibriumCurve
	}
}
#pragma warning restore 1591
