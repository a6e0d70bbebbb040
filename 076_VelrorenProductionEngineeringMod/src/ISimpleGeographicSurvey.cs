/*
 * Links a simple geographic survey to a Flowline through one settable property.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISimpleGeographicSurvey
	{
		Flowline Flowline { get; set; }
	}
}
