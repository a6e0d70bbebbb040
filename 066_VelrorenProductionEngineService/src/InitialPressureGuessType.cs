/*
 * Chooses whether initial pressures come from the network solve or one global value.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum InitialPressureGuessType
	{
		NetworkSolveSpecified, GlobalValue
	}
}
#pragma warning restore 1591
