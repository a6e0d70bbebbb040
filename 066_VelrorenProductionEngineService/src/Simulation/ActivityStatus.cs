/*
 * Marks an element as Operational, Bypassed or flagged for Delete.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum ActivityStatus
	{
		Operational, Bypassed, Delete
	}
}
#pragma warning restore 1591
