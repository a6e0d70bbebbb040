/*
 * Builds the inspector's property groups for a picked contour series and keeps them in step with
 * it. AddCustomItemsCore casts the picked object, stores the pick and the series, and adds a
 * variable range group, a contour style group only when the grid type is not Off, a location group
 * and one group per distinct named variable. It then subscribes to the series' PropertyChanged, so
 * a later GridType change re-runs Update with the stored pick. Closing detaches that handler. The
 * minimum and maximum percentage items hold each other's fields so that each can push the other to
 * keep minimum no greater than maximum.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    public class GeoContourSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {
        /// <summary>
        /// The series whose PropertyChanged event this gadget is subscribed to; it is set by
        /// AddCustomItemsCore and cleared by Closing.
        /// </summary>
        internal GeoContourSeriesViewModel CurrentGeoContourSeriesViewModel { get; set; }

        /// <summary>
        /// Both range items are stored in fields so that each one's Save can reach the other.
        /// </summary>
        private ValueItemWithRange<int> GridMinProperty;
        private ValueItemWithRange<int> GridMaxProperty;

        /// <summary>
        /// Kept so the GridType change handler can call Update again with the same pick.
        /// </summary>
        private PickInfo PickInfo { get; set; }

        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is GeoContourSeriesViewModel;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            PickInfo = pickInfo;

            // Detaches from the previously inspected series before switching, so repeated calls
            // never leave two handlers attached and never leave a stale series still raising
            // events into this gadget.
            if (null != CurrentGeoContourSeriesViewModel)
                CurrentGeoContourSeriesViewModel.PropertyChanged -= CurrentGeoAreaSeriesViewModelOnPropertyChanged;

            var viewModel = (GeoContourSeriesViewModel)pickInfo.PickedObject;
            CurrentGeoContourSeriesViewModel = viewModel;

            allItems.Add(CreateVariableRangeGroup(viewModel));
            if (viewModel.GridType != GeoGridType.Off)
                allItems.Add(CreateStyleGroup(viewModel));
           
            allItems.Add(viewModel.CreateLocationGroup());

            // Variables named as none are skipped, as are variables whose group comes back null. A
            // group is added only if no existing item has the same PropertyName, so two variables
            // that produce the same PropertyName yield one group.
            foreach (var variable in viewModel.GetUniqueVariables())
            {
                if (VariableHelper.IsNone(variable.VariableName))
                    continue;

                var variableGroup = BaseCurveGadgetViewModel.CreateEnhancedVariableGroup(viewModel, variable, variable.VariableName);
                if (variableGroup == null)
                    continue;
                if (allItems.All(x => x.PropertyName != variableGroup.PropertyName))
                    allItems.Add(variableGroup);
            }

            CurrentGeoContourSeriesViewModel = viewModel;
            if (null != CurrentGeoContourSeriesViewModel)
                CurrentGeoContourSeriesViewModel.PropertyChanged += CurrentGeoAreaSeriesViewModelOnPropertyChanged;
        }

        private void CurrentGeoAreaSeriesViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // GridType decides whether the style group is built, so only that property triggers a
            // rebuild through Update with the pick saved in AddCustomItemsCore.
            if (e.PropertyName == nameof(GeoContourSeriesViewModel.GridType))
            {
                Update(PickInfo);
            }
        }

        /// <summary>
        /// Takes the area series base type, so any series carrying ColorByRange and MinFilter
        /// values can use it.
        /// </summary>
        private GroupItem CreateVariableRangeGroup(GeoAreaSeriesViewModel viewModel)
        {
            var group = new GroupItem("Variable Range", "GridVariableRange") { IsOpen = true };

            // Both percentages are limited to 0 to 100.
            GridMinProperty = new ValueItemWithRange<int>("Minimum Value %", viewModel.ColorByRangeMin, 0, 100, true)
            {
                Save = d =>
                {
                    viewModel.ColorByRangeMin = d;
                    // Example: with maximum at 40, saving a minimum of 70 writes 70 to the series
                    // and moves the maximum item to 70.
                    if (null != GridMaxProperty && GridMaxProperty.PropertyValue < d)
                        GridMaxProperty.PropertyValue = d;
                }
            };
            group.Properties.Add(GridMinProperty);

            GridMaxProperty = new ValueItemWithRange<int>("Maximum Value %", viewModel.ColorByRangeMax, 0, 100, true)
            {
                Save = d =>
                {
                    viewModel.ColorByRangeMax = d;
                    // Example: with minimum at 50, saving a maximum of 20 moves the minimum item
                    // down to 20.
                    if (null != GridMinProperty && GridMinProperty.PropertyValue > d)
                        GridMinProperty.PropertyValue = d;
                }
            };
            group.Properties.Add(GridMaxProperty);

            var minFilterItem = new BasicValueItem<double>("Lower Limit Filter", viewModel.MinFilter)
            {
                Save = d => { viewModel.MinFilter = d; }
            };
            group.Properties.Add(minFilterItem);
            return group;
        }

        private GroupItem CreateStyleGroup(GeoContourSeriesViewModel viewModel)
        {
            var group = new GroupItem("Contour", "ContourStyle") { IsOpen = true };

            group.Properties.Add(new CompoundValueItem<double>("Contour Thickness", viewModel.ContourThickness));

            // Rechecked here because RecreateStyleGroup calls this method without the caller's
            // GridType test.
            if (viewModel.GridType != GeoGridType.Off)
            {
                // The grid border is limited to 0 to 50 percent.
                var borderPercentProperty = new ValueItemWithRange<int>("Grid Border Percent", viewModel.PercentBuffer, 0, 50, true)
                {
                    Save = d => { viewModel.PercentBuffer = d; }
                };
                group.Properties.Add(borderPercentProperty);
                
                group.Properties.Add(new CompoundValueItem<int>("Grid Size", viewModel.MaxGridSize));
                group.Properties.Add(new CompoundValueItem<int>("Neighbors", viewModel.Neighbors));
                group.Properties.Add(new CompoundValueItem<double>("Radius x1000", viewModel.Radius));

                // The grid extent items need the map's XY factor and geo mode, so they are left
                // out when the series has no map.
                if ( viewModel.MappingViewModel != null )
                {
                    var conversion = viewModel.MappingViewModel.XYFactor;
                    group.Properties.Add(new CompoundGeoValueItem(conversion, "X Minimum", viewModel.GridXMin, viewModel.MappingViewModel.UseGeoMap));
                    group.Properties.Add(new CompoundGeoValueItem(conversion, "X Maximum", viewModel.GridXMax, viewModel.MappingViewModel.UseGeoMap));
                    group.Properties.Add(new CompoundGeoValueItem(conversion, "Y Minimum", viewModel.GridYMin, viewModel.MappingViewModel.UseGeoMap, false));
                    group.Properties.Add(new CompoundGeoValueItem(conversion, "Y Maximum", viewModel.GridYMax, viewModel.MappingViewModel.UseGeoMap, false));
                }
            }

            return group;
        }

        /// <summary>
        /// Clearing the series after detaching means a later AddCustomItemsCore finds nothing left
        /// to unsubscribe.
        /// </summary>
        protected override void Closing()
        {
            base.Closing();
            if (null != CurrentGeoContourSeriesViewModel)
                CurrentGeoContourSeriesViewModel.PropertyChanged -= CurrentGeoAreaSeriesViewModelOnPropertyChanged;
            CurrentGeoContourSeriesViewModel = null;
        }

        /// <summary>
        /// Rebuilds the contour group from the series stored by the last AddCustomItemsCore.
        /// </summary>
        internal override GroupItem RecreateStyleGroup()
        {
            return CreateStyleGroup(CurrentGeoContourSeriesViewModel);
        }
    }
}
