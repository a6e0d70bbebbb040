/*
 * Optimizer goals: four Max rate targets (values 0 to 3), four matching Min rate targets (4 to 7),
 * and MinPower (8).
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum ObjectiveFunction
	{
		MaxOilRate, MaxLiquidRate, MaxProducedGasRate, MaxTotalGasRate, MinOilRate, 
		MinLiquidRate, MinProducedGasRate, MinTotalGasRate, MinPower
	}
}
#pragma warning restore 1591
