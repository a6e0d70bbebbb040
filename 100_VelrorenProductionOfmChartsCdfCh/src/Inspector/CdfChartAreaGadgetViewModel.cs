/*
 * Provides the inspector gadget for the chart area of a CDF chart. It applies only when the picked
 * object is a CdfChartViewModel, and for such a pick it adds the title, subtitle and style groups
 * built by the base class.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;

namespace Velroren.Production.Ofm.Charts.CdfChart.Inspector
{
	public class CdfChartAreaGadgetViewModel : ChartAreaGadgetViewModel
	{
		public static bool IsApplicable(PickInfo pickInfo)
		{
			// A null pickInfo yields false instead of throwing.
			return pickInfo?.PickedObject is CdfChartViewModel;
		}

		protected override bool IsApplicableCoreExt(PickInfo pickInfo)
		{
			return IsApplicable(pickInfo);
		}

		protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
		{
			if (!(pickInfo.PickedObject is CdfChartViewModel curveViewModel))
				return;

			allItems.Add(CreateTitleGroup(curveViewModel));
			allItems.Add(CreateSubTitleGroup(curveViewModel));
			allItems.Add(CreateStyleGroup(curveViewModel));
		}
	}
}
