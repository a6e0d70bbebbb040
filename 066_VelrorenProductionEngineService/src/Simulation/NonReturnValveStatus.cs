/*
 * Which flow direction a non-return valve blocks: forward, reverse, none, both, or reverse at
 * source.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum NonReturnValveStatus
	{
		BlockedForward, BlockedReverse, BlockedNone, BlockedBoth, BlockedReverseAtSource
	}
}
#pragma warning restore 1591
