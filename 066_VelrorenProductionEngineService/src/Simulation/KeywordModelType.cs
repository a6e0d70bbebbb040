/*
 * Whether a keyword model describes a SingleBranch or a whole Network.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum KeywordModelType
	{
		SingleBranch, Network
	}
}
#pragma warning restore 1591
