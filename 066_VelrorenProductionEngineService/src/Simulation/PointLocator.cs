/*
 * Named points along a model where a value can be located, from GeomStart to NodalPoint, valued 0
 * to 8.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum PointLocator
	{
		GeomStart, GeomEnd, Neutral, SepDiscard, SepKeep, 
		InjCasing, InjTubing, CompReservoir, NodalPoint
	}
}
#pragma warning restore 1591
