/*
 * Selects the pressure read from a production profile: Pvo or Pvc.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum PressureAtProductionProfile
	{
		Pvo, Pvc
	}
}
#pragma warning restore 1591
