/*
 * Chooses which injection inputs a diagnostics run holds fixed: pressure, rate or both.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum DiagnosticsType
	{
		FixedInjectionPressure, FixedInjectionRate, FixedInjectionPressureAndRate
	}
}
#pragma warning restore 1591
