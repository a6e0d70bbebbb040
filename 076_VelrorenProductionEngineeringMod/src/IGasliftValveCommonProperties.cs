/*
 * Groups six settable valve fields: catalog strings, port size, bellow area and Ptro.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGasliftValveCommonProperties
	{
		string Manufacturer { get; set; }

		string Series { get; set; }

		string ValveType { get; set; }

		double PortSize { get; set; }

		double BellowArea { get; set; }

		double Ptro { get; set; }
	}
}
