/*
 * Both queries take the same filters: manufacturer, series, valve type, valve size and minimum
 * port diameter. The second query returns operating valves.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGasliftValveProvider
	{
		IEnumerable<IGasliftValve> GetFilteredValves(string manufacturer, string series, string valveType, double valveSize, double minPortDiameter);

		IEnumerable<IGasliftValve> GetOperatingFilteredValves(string manufacturer, string series, string valveType, double valveSize, double minPortDiameter);
	}
}
