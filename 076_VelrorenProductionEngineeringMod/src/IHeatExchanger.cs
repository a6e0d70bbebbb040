/*
 * Declares settable discharge conditions, duty, pressure drop and temperature differential for a
 * heat exchanger. It uses its own pressure spec enum and the shared equipment temperature spec.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IHeatExchanger
	{
		double DischargePressure { get; set; }

		double DischargeTemperature { get; set; }

		double Duty { get; set; }

		double PressureDrop { get; set; }

		HeatExchangerPressureSpec PressureSpec { get; set; }

		double TemperatureDifferential { get; set; }

		EquipmentTemperatureSpec TemperatureSpec { get; set; }
	}
}
