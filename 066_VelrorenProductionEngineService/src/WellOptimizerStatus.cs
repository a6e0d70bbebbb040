/*
 * Outcome states of a well optimizer: Fail, Success or Info. Fail is value 0 and therefore the
 * default.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum WellOptimizerStatus
	{
		Fail, Success, Info
	}
}
#pragma warning restore 1591
