/*
 * Source of a fluid component: library aqueous, library hydrocarbon or petroleum fraction.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum FluidComponentType
	{
		LibraryAqueous, LibraryHydroCarbon, PetroleumFraction
	}
}
#pragma warning restore 1591
