/*
 * Direction of flow: Forward, Reverse, or None when no direction applies.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum FlowDirection
	{
		Forward, Reverse, None
	}
}
#pragma warning restore 1591
