/*
 * Reductions a post-process step can apply, such as Min, Max, Mean and Sum, plus single-branch
 * arg-max, arg-min, max and thresholded arg-max forms.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum PostProcessType
	{
		Min, Max, Inlet, Outlet, PointsDelta, 
		Difference, Mean, Sum, SingleBranchArgMax, SingleBranchArgMin, 
		SingleBranchMax, SingleBranchArgThresholdMax
	}
}
#pragma warning restore 1591
