/*
 * Builds the inspector property groups for a picked bar chart. IsApplicable tests the pick, and
 * AddCustomItemsCore adds the bar, title, subtitle and style groups in that order. Each property
 * item carries a Save delegate that writes the edited value straight back into the captured chart
 * view model. Changing Show Empty Bars also recalculates the chart.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.BarChart.ViewModels;
using System.Linq;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.ViewModels;


namespace Velroren.Production.Ofm.Charts.BarChart.InspectorGadgets
{
    public class BarChartAreaGadgetViewModel : ChartAreaGadgetViewModel
    {
        /// <summary>
        /// The ?. operator makes a null pick return false, and so does a pick whose object is not a
        /// BarChartViewModel.
        /// </summary>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return (pickInfo?.PickedObject as BarChartViewModel) != null;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // The type is checked again here so that a pick of any other object adds nothing
            // instead of failing further down.
            var vm = pickInfo.PickedObject as BarChartViewModel;
            if (vm == null)
            {
                return;
            }

            var styleGroup = CreateStyleGroup(vm);
            // Bar width is edited within the range 5 to 100. The Save closure captures vm, so each
            // edit is applied to this chart instance.
            var barWidth = new ValueItemWithRange<double>("Bar Width", vm.BarWidth, 5, 100)
            {
                Save = (w) => { vm.BarWidth = w; }
            };
            styleGroup.Properties.Add(barWidth);

            allItems.Add(CreateBarGroup(vm));
            allItems.Add(CreateTitleGroup(vm));
            allItems.Add(CreateSubTitleGroup(vm));
            // The style group goes last, after the bar, title and subtitle groups, and it carries
            // the bar width item added above.
            allItems.Add(styleGroup);
        }

        protected GroupItem CreateBarGroup(BarChartViewModel chartVM)
        {

            var barGroup = new GroupItem("Bars", "Bars");


            // With no curves, the group is returned empty, without even the Show Empty Bars item.
            if (chartVM.Curves == null)
            {
                return barGroup;
            }

            // Preselects the curve whose Id matches SelectedCurveId. If none matches, it falls
            // back to the first curve, or to null when the list is empty.
            var defaultVal = chartVM.Curves.FirstOrDefault(x => x.Id == chartVM.SelectedCurveId) ?? chartVM.Curves.FirstOrDefault();

            var showEmptyBars = Charts.Common.InspectorGadgets.PropertyHelper.CreateYesNoList("Show Empty Bars", chartVM.ShowEmptyBars);
            showEmptyBars.Save = s =>
            {
                // The flag is set before ReCalculate so that the recalculation sees the new value.
                chartVM.ShowEmptyBars = ValueConverters.ToBoolean(s);
                chartVM.ReCalculate();
            };
            barGroup.Properties.Add(showEmptyBars);

            // Every curve is offered as a sort choice, boxed into a List<object>, with defaultVal
            // preselected. The chosen sort option is written to SortBy.
            var sortBar = new SortOptionsWithSelectionList("Sort By", chartVM, chartVM.Curves.ToList<object>(), defaultVal, "Name")
            {
                SaveSelectedOption = (x) => { chartVM.SortBy = x; },
                SaveSelection = (x) =>
                {
                    // A selection that is not a CurveViewModel is ignored, so SelectedCurveId
                    // keeps its previous value.
                    var selectedVal = x as CurveViewModel;
                    if (selectedVal != null)
                        chartVM.SelectedCurveId = selectedVal.Id;
                }
            };
            barGroup.Properties.Add(sortBar);

            return barGroup;
        }
    }
}
