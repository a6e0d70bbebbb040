/*
 * Which stream results to return: Inlet, Outlet or All of them.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum StreamResultType
	{
		Inlet, Outlet, All
	}
}
#pragma warning restore 1591
