/*
 * What a separator removes from the stream: gas, liquid or water.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum SeparatorType
	{
		RemoveGas, RemoveLiquid, RemoveWater
	}
}
#pragma warning restore 1591
