/*
 * Builds the inspector groups for a picked category X axis: axis label, tics and grid. While the
 * gadget is open, the AxisViewModel setter keeps it subscribed to the axis view model's
 * PropertyChanged event. When DefaultColor changes, the label group is rebuilt and swapped in
 * through ReplaceGroup, so the Font Color item shows the new default. Closing sets AxisViewModel
 * to null, which removes the subscription.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using System.Linq;
using System;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.BarChart.InspectorGadgets
{
    public class CategoryAxisGadgetViewModel : AnalysisPropertyGadgetViewModel
    {
        private Charts.Common.ViewModels.CategoryXAxisViewModel _axisViewModel;

        /// <summary>
        /// The setter moves the PropertyChanged subscription from the old axis to the new one, so
        /// at most one axis is observed at a time. Assigning null only detaches the handler.
        /// </summary>
        internal Common.ViewModels.CategoryXAxisViewModel AxisViewModel
        {
            get { return _axisViewModel; }
            set
            {
                if (_axisViewModel != null)
                {
                    _axisViewModel.PropertyChanged -= AxisViewModel_PropertyChanged;
                }
                _axisViewModel = value;
                if (_axisViewModel != null)
                {
                    _axisViewModel.PropertyChanged += AxisViewModel_PropertyChanged;
                }
            }
        }

        private void AxisViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only DefaultColor changes rebuild the label group; all other property changes are
            // ignored.
            if (e.PropertyName == nameof(Charts.Common.ViewModels.CategoryXAxisViewModel.DefaultColor))
            {
                var newGroup = GetLabelGroup(AxisViewModel);
                ReplaceGroup(newGroup);
            }
        }

        public static bool IsApplicable(PickInfo pickInfo)
        {
            return (pickInfo?.PickedObject as Charts.Common.ViewModels.CategoryXAxisViewModel) != null;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            var axisViewModelBase = pickInfo.PickedObject as Charts.Common.ViewModels.CategoryXAxisViewModel;
            if (axisViewModelBase == null)
            {
                return;
            }

            allItems.Add(GetLabelGroup(axisViewModelBase));
            allItems.Add(CreateTicsGroup(axisViewModelBase.Tics));
            allItems.Add(CreateGridGroup(axisViewModelBase));

            // The axis is assigned after the groups are built, so the handler reacts only to
            // changes made after this point.
            AxisViewModel = axisViewModelBase;
        }

        protected override void Closing()
        {
            // Assigning null detaches the PropertyChanged handler from the axis.
            AxisViewModel = null;
        }

        private GroupItem GetLabelGroup(Charts.Common.ViewModels.CategoryXAxisViewModel axisViewModelBase)
        {
            var groupItem = new GroupItem("Axis Label", "CategoryAxisLabel");

            foreach (var baseItem in Charts.Common.InspectorGadgets.PropertyHelper.CreateTextBoxItems(axisViewModelBase.Label, "Show"))
            {
                groupItem.Properties.Add(baseItem);
            }

            var colorItem = new CompoundColorValueItem("Font Color", axisViewModelBase.DefaultColor, axisViewModelBase.CustomColor, axisViewModelBase.IsDefaultColor)
            {
                SaveCustomValue = (c) => { axisViewModelBase.CustomColor = c; },
                SaveDefaultFlag = (b) => { axisViewModelBase.IsDefaultColor = b; },
            };
            groupItem.Properties.Add(colorItem);


            // Enum.GetValues returns a BarChartLabelOrientation array, so the cast to IEnumerable
            // succeeds. Every orientation name becomes a choice, ordered by its underlying value.
            var dcels = ((IEnumerable<BarChartLabelOrientation>) Enum.GetValues(typeof (BarChartLabelOrientation))).ToList().Select(x => x.ToString()).ToList();
            var options1 = new ValueItemWithSelectionList("Label Orientation", axisViewModelBase.LabelOrientation, dcels, PresentationStyle.ReadonlyText)
            {
                Save = (s) => { axisViewModelBase.LabelOrientation = s; }
            };
            groupItem.Properties.Add(options1);

            return groupItem;
        }

        private GroupItem CreateTicsGroup(Charts.Common.ViewModels.TicsViewModel majorTicsViewModel)
        {
            var groupItem = new GroupItem("Tics", "CategoryAxisTics");

            var visibility = Charts.Common.InspectorGadgets.PropertyHelper.CreateYesNoList("Show Major Tics", majorTicsViewModel.IsVisible);
            visibility.Save = (s) => majorTicsViewModel.IsVisible = ValueConverters.ToBoolean(s);
            groupItem.Properties.Add(visibility);

            // Tic length and tic thickness are both limited to the range 1 to 19.
            var majorTicLength = new ValueItemWithRange<int>("Major Tic Length", majorTicsViewModel.Length, 1, 19)
            {
                Save = d => { majorTicsViewModel.Length = d; }
            };
            groupItem.Properties.Add(majorTicLength);

            var majorTicThickness = new ValueItemWithRange<int>("Major Tic Thickness", majorTicsViewModel.Thickness, 1, 19)
            {
                Save = d => { majorTicsViewModel.Thickness = d; }
            };
            groupItem.Properties.Add(majorTicThickness);

            // A null tic brush is shown as gray. Saving always writes a new SolidColorBrush built
            // from the chosen color.
            var colorItem = new ColorValueItem("Major Tic Color", (majorTicsViewModel.Color?.Color) ?? Colors.Gray)
            {
                Save = (c) => { majorTicsViewModel.Color = new SolidColorBrush(c); }
            };
            groupItem.Properties.Add(colorItem);

            return groupItem;
        }

        private GroupItem CreateGridGroup(Charts.Common.ViewModels.CategoryXAxisViewModel axisViewModelBase)
        {
            var groupItem = new GroupItem("Grid", "CategoryAxisGris");

            // The Save closures below capture this MajorStroke object, so edits go to the instance
            // read here.
            var majorGrid = axisViewModelBase.MajorStroke;
            var majorGridVisibility = Charts.Common.InspectorGadgets.PropertyHelper.CreateYesNoList("Show Major Grid", majorGrid.IsVisible);
            majorGridVisibility.Save = (s) => majorGrid.IsVisible = ValueConverters.ToBoolean(s);
            groupItem.Properties.Add(majorGridVisibility);

            // As with the tic color, a null grid brush is shown as gray, and each save writes a
            // new SolidColorBrush.
            var majorGridColorItem = new ColorValueItem("Major Grid Color", (majorGrid.Color?.Color) ?? Colors.Gray)
            {
                Save = c => majorGrid.Color = new SolidColorBrush(c)
            };
            groupItem.Properties.Add(majorGridColorItem);

            return groupItem;
        }
    }
}
