/*
 * Orders grid rows wrapping equipment or nodal measurement points by the top measured depth of
 * their downhole location, shallowest first. Compare unwraps each row's data source, GetTopMd
 * picks the location by object type, and GetMdFromLocation reads the depth only for downhole
 * locations. Rows without a depth sort as if at 1,000,000.
 */
using System.Collections;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;


namespace Velroren.Production.Engineering.Views.Well
{
	public class EquipmentComparer<T> : IComparer where T : OdtDomainObjectBase, IDomainObject
	{
		public int Compare(object x, object y)
		{
			var viewModelGridItem = x as ViewModelGridItem<T>;
			var viewModelGridItem2 = y as ViewModelGridItem<T>;
			if (viewModelGridItem == null || viewModelGridItem2 == null)
			{
				// If either item is not a grid row of T, the two are treated as equal.
				return 0;
			}
			var dataSource = viewModelGridItem.ViewModel.DataSource;
			var dataSource2 = viewModelGridItem2.ViewModel.DataSource;
			var topMd = GetTopMd(dataSource);
			var topMd2 = GetTopMd(dataSource2);
			if (DataHelper.IsNaN(topMd))
			{
				topMd = 1000000.0;
			}
			if (double.IsNaN(topMd2))
			{
				topMd2 = 1000000.0;
			}
			if (topMd > topMd2)
			{
				return 1;
			}
			if (topMd < topMd2)
			{
				return -1;
			}
			return 0;
		}

		private double GetTopMd(object o)
		{
			var nodalMeasurementPoint = o as NodalMeasurementPoint;
			// Equipment is checked before the measurement point.
			var equipment = o as Equipment;
			if (equipment != null)
			{
				return GetMdFromLocation(equipment.Location);
			}
			if (nodalMeasurementPoint != null)
			{
				return GetMdFromLocation(nodalMeasurementPoint.Location);
			}
			return double.NaN;
		}

		private double GetMdFromLocation(EquipmentLocation location)
		{
			if (location == null)
			{
				return double.NaN;
			}
			// Any other location type yields NaN, so Compare places it at 1,000,000.
			return !(location is DownholeLocation downholeLocation) ? double.NaN : downholeLocation.TopMeasuredDepth;
		}
	}
}
