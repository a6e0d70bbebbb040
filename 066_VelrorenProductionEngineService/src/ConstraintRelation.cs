/*
 * Names the relation a constraint uses: NoRelation, Max, Min or Equality.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum ConstraintRelation
	{
		NoRelation, Max, Min, Equality
	}
}
#pragma warning restore 1591
