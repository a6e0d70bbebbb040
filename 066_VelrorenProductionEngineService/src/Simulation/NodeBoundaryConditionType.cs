/*
 * How a node's boundary is specified: not a source or sink, unspecified, pressure, flow rate,
 * both, a PQ curve or a well curve.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum NodeBoundaryConditionType
	{
		NotSourceOrSink, NotSpecified, PressureSpecified, FlowrateSpecified, PressureAndFlowrateSpecified, 
		PQCurveSpecified, WellCurveSpecified
	}
}
#pragma warning restore 1591
