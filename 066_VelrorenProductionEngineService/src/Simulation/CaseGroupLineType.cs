/*
 * Drawing style for a case group: DiscretePoints, a Continuous line or a Dashed line.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum CaseGroupLineType
	{
		DiscretePoints, Continuous, Dashed
	}
}
#pragma warning restore 1591
