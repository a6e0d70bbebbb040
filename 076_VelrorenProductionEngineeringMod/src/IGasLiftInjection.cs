/*
 * Declares settable data for a gas lift injection point: valve catalog strings, port, bellow and
 * valve dimensions, pressures, rates, tuning factor and a linked VpcGasLiftValve. Unlike
 * IGasliftValve, every member here has a setter.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGasLiftInjection
	{
		double BellowArea { get; set; }

		double DischargeCoefficient { get; set; }

		double DischargeToFullyOpen { get; set; }

		GasLiftType GasLiftType { get; set; }

		double GasRate { get; set; }

		double GLR { get; set; }

		double GLRIncrease { get; set; }

		string Manufacturer { get; set; }

		double PortArea { get; set; }

		double PortSize { get; set; }

		double Ptro { get; set; }

		string Series { get; set; }

		double SpringPressure { get; set; }

		double TuningFactor { get; set; }

		double ValveChoke { get; set; }

		double ValveDiameter { get; set; }

		double ValveSize { get; set; }

		string ValveType { get; set; }

		VpcGasLiftValve VpcGasLiftValve { get; set; }
	}
}
