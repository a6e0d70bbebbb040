/*
 * Flow regime classes SubCritical, Critical and SuperCritical, numbered 0 to 2.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum FlowStatus
	{
		SubCritical, Critical, SuperCritical
	}
}
#pragma warning restore 1591
