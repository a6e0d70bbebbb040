/*
 * Phase an operation targets: oil, liquid, produced gas, or TargetNone.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum TargetPhase
	{
		TargetOil, TargetLiquid, TargetProducedGas, TargetNone
	}
}
#pragma warning restore 1591
