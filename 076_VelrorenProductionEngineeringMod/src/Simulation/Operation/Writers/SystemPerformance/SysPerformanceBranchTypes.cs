/*
 * Lists the kinds of branch in the system performance branch collection, each named for the two
 * points it joins, such as tubing top or bottom, a perforation, tail pipe or sliding sleeve.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
	/// <summary>
	/// Types of branches of the system performance branch collection.
	/// </summary>
	internal enum SysPerformanceBranchTypes
	{
		/// <summary>
		/// The explicit values run from 0 to 21 with no gaps.
		/// </summary>
		FcvToPerf = 0,
		Junction = 1,
		JunctionPerfToJunctionPerf = 2,
		JunctionPerfToSlidingSleeve = 3,
		JunctionPerfToTailPipeBottom = 4,
		JunctionPerfToTailPipeTop = 5,
		Perforation = 6,
		PerfToCasingBottom = 7,
		SlidingSleeveToSlidingSleeve = 8,
		Stream = 9,
		TailPipeToTailPipe = 10,
		TubingBottomToPerf = 11,
		TubingBottomToSlidingSleeve = 12,
		TubingBottomToTailPipe = 13,
		TubingTopToPerf = 14,
		TubingTopToTubingBottom = 15,
		TubingTopToEsp = 16,
		TubingBottomToEsp = 17,
		EspSeparator = 18,
		GasLiftValveToPerf = 19,
		TubingBottomToGasLiftValve = 20,
		GasLiftValveToGasLiftValve = 21
	}
}
