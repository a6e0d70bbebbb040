/*
 * Whether spacing is created New or an existing one is reused.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum SpacingType
	{
		New, UseExisting
	}
}
#pragma warning restore 1591
