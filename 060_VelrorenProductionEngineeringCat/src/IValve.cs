/*
 * Read-only valve description: manufacturer, series and type, port, valve and bellows sizes,
 * DpToFullyOpenValue, discharge coefficient, port area, identity and the IsVpcValve flag.
 */
namespace Velroren.Production.Engineering.Catalogs
{
	public interface IValve
	{
		string Manufacturer { get; }

		string Series { get; }

		string ValveTypeName { get; }

		double PortSizeValue { get; }

		double ValveSize { get; }
		
		double BellowsAreaValue { get; }

		double DpToFullyOpenValue { get; }

		double DischargeCoefficientValue { get; }

		double PortAreaValue { get; }

		int ID { get; }

		string Name { get; }

		bool IsVpcValve { get; }
	}
}
