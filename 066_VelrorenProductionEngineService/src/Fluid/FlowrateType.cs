/*
 * Selects whether a flow rate is a liquid, gas or mass rate.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Fluid
{
	using Avro;
	using Avro.Specific;
	
	public enum FlowrateType
	{
		Liquid, Gas, Mass
	}
}
#pragma warning restore 1591
