/*
 * Chooses where initial control values come from: the network model, well curves or the user.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum InitialControlGuessType
	{
		NetworkModelSpecified, CalculatedFromWellCurves, UserSpecified
	}
}
#pragma warning restore 1591
