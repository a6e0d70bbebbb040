// Written for this build: the first commit registers this inspector panel (ChartGadgetsRegister)
// but no part holds it. It follows the legend and text box panels beside it.
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
    /// <summary>
    /// Inspector panel for a numeric chart axis: its title, labels, scale type and grid lines.
    /// </summary>
    public class AxisGadgetViewModel : AnalysisPropertyGadgetViewModel
    {
        protected override void Closing()
        {
        }

        public static bool IsApplicable(PickInfo pickInfo) => pickInfo?.PickedObject is AxisViewModelBase;

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            var axis = pickInfo.PickedObject as AxisViewModelBase;
            if (axis == null)
            {
                return;
            }

            var titleGroup = new GroupItem("Title", "AxisTitle");
            foreach (var item in PropertyHelper.CreateTextBoxItems(axis.Title, "Show Title", true))
            {
                titleGroup.Properties.Add(item);
            }

            allItems.Add(titleGroup);

            var labelGroup = new GroupItem("Labels", "AxisLabel");
            foreach (var item in PropertyHelper.CreateTextBoxItems(axis.Label, "Show Labels", true))
            {
                labelGroup.Properties.Add(item);
            }

            allItems.Add(labelGroup);

            var scaleGroup = new GroupItem("Scale", "AxisScale");
            var scaleType = PropertyHelper.CreateScaleList(axis.AxisScale.ScaleType, PresentationStyle.ComboBox);
            scaleType.Save = s => axis.AxisScale.ScaleType = s;
            scaleGroup.Properties.Add(scaleType);
            var majorGrid = PropertyHelper.CreateYesNoList("Major Grid", axis.MajorStroke.IsVisible);
            majorGrid.Save = s => axis.MajorStroke.IsVisible = s.ToBoolean();
            scaleGroup.Properties.Add(majorGrid);
            var minorGrid = PropertyHelper.CreateYesNoList("Minor Grid", axis.MinorStroke.IsVisible);
            minorGrid.Save = s => axis.MinorStroke.IsVisible = s.ToBoolean();
            scaleGroup.Properties.Add(minorGrid);
            allItems.Add(scaleGroup);
        }
    }
}
