/*
 * Picks the single quantity a calculation solves for: reservoir pressure, liquid production rate,
 * injection gas pressure or injection gas rate.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum CalculationMode
	{
		CalculateReservoirPressure, CalculateLiquidProductionRate, CalculateInjectionGasPressure, CalculateInjectionGasRate
	}
}
#pragma warning restore 1591
