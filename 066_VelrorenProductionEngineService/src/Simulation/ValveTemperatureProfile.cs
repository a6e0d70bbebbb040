/*
 * Which temperature profile sets a valve's temperature: ambient, production, injection or
 * unloading.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum ValveTemperatureProfile
	{
		Ambient, Production, Injection, Unloading
	}
}
#pragma warning restore 1591
