/*
 * Links a seawater geothermal survey to a Model through one settable property.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISeawaterGeothermalSurvey
	{
		Model Model { get; set;}
	}
}
