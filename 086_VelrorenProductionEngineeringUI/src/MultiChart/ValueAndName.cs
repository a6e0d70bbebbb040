/*
 * Plain data holder for IValueAndName; a null, empty or "Dimensionless" UnitMeasurement makes
 * MultiChartViewModel treat keys of that kind as strings.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Ocean.Units;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Reactive.Subjects;

namespace Velroren.Production.Engineering.UI.MultiChart
{
	public class ValueAndName : IValueAndName
	{
		public string Name { get; set; }
		public object Value { get; set; }

		public string UnitMeasurement { get; set; }
	}

}
