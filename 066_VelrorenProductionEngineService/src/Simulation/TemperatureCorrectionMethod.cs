/*
 * Chooses the temperature correction method: Winkler_Eads or DAK_Sutton, values 0 and 1.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum TemperatureCorrectionMethod
	{
		Winkler_Eads, DAK_Sutton
	}
}
#pragma warning restore 1591
