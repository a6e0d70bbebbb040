/*
 * Names the quantity a curve is built on; NoCurveVar is value 0, so default(CurveVariableType) is
 * NoCurveVar.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum CurveVariableType
	{
		NoCurveVar, LiquidRateCurveVar, OilRateCurveVar, ProducedGasRateCurveVar, PowerCurveVar
	}
}
#pragma warning restore 1591
