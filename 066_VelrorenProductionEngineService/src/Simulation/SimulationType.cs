/*
 * Kind of simulation or query a request asks for, from PTProfile through NetworkSimulation,
 * WellCurves and the post-process types, valued 0 to 11.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum SimulationType
	{
		PTProfile, GasLift, DIP, GasLiftResponse, NetworkSimulation, 
		ModelQuery, WellCurves, NodalAnalysis, GasLiftDiagnostics, SingleBranchModelQuery, 
		NetworkPostProcess, SingleBranchPostProcess
	}
}
#pragma warning restore 1591
