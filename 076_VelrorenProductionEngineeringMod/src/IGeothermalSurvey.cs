/*
 * Declares per-station geothermal survey values: distances, temperature, velocity, density, heat
 * capacity, conductivity and a U coefficient.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGeothermalSurvey
	{
		double CurrentVelocity { get; set; }

		double Density { get; set; }

		double HorizontalDistance { get; set; }

		double MeasuredDistance { get; set; }

		double SpecificHeatCapacity { get; set; }

		double Temperature { get; set; }

		double ThermalConductivity { get; set; }

		double UCoeff { get; set; }
	}
}
