/*
 * Whether a transfer factor is a percent of production pressure or of pressure difference.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum TransferFactorType
	{
		PercentOfProductionPressure, PercentOfPressureDifference
	}
}
#pragma warning restore 1591
