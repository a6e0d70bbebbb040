/*
 * Which water ratio form an input uses: GWR, WGR or WCUT.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum WaterRatioMethod
	{
		GWR, WGR, WCUT
	}
}
#pragma warning restore 1591
