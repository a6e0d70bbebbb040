/*
 * Which ratio form a gas–liquid input uses: GLR, GOR, LGR or OGR.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum GasLiquidRatioMethod
	{
		GLR, GOR, LGR, OGR
	}
}
#pragma warning restore 1591
