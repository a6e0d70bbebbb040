/*
 * Kinds of facet group, reported through each facet group's GroupType property.
 */
namespace Velroren.Production.Types
{
	public enum FacetGroupType
	{
		Property,
		Aggregation,
		Frequency,
		Product,
		Measure,
		Condition,
		Unknown
	}
}
