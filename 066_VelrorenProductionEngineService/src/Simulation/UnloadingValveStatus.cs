/*
 * State of an unloading valve: Open, Closed, Submerged or Transition, numbered 0 to 3.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum UnloadingValveStatus
	{
		Open, Closed, Submerged, Transition
	}
}
#pragma warning restore 1591
