/*
 * Selects the pressure profile used at operating depth: Pi or Pp.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum PressureProfileAtOperatingDepth
	{
		Pi, Pp
	}
}
#pragma warning restore 1591
