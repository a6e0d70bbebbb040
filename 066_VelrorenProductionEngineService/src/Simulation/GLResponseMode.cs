/*
 * Selects the response pairing: CHPvsQinj or DPvsQinj, values 0 and 1.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum GLResponseMode
	{
		CHPvsQinj, DPvsQinj
	}
}
#pragma warning restore 1591
