/*
 * Declares settable discharge pressure and temperature, duty, pressure drop, pressure ratio and
 * temperature differential for generic equipment. It also holds enums for the pressure spec, the
 * temperature spec and the route.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGenericEquipment
	{
		double DischargePressure { get; set; }

		double DischargeTemperature { get; set; }

		double Duty { get; set; }

		double PressureDrop { get; set; }

		double PressureRatio { get; set; }

		EquipmentPressureSpec PressureSpec { get; set; }

		GenericEquipmentRoute Route { get; set; }

		double TemperatureDifferential { get; set; }

		EquipmentTemperatureSpec TemperatureSpec { get; set; }
	}
}
