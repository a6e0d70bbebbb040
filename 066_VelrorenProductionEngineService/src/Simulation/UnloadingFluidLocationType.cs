/*
 * Where the unloading fluid location comes from: the surface, a calculation or a specified value.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum UnloadingFluidLocationType
	{
		Surface, Calculate, Specified
	}
}
#pragma warning restore 1591
