/*
 * Which rate a node boundary condition fixes: none, gas, liquid or mass rate.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum NodeBoundaryConditionFlowType
	{
		NoRate, GasRate, LiquidRate, MassRate
	}
}
#pragma warning restore 1591
