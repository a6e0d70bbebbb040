using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmGridSeries;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    /// <summary>
    /// Class GeoGridSeriesGadgetViewModel.
    /// </summary>
    /// <seealso cref="BaseCurveGadgetViewModel" /> 
    public class GeoGridSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {
        /// <summary>
        /// Gets or sets the current geo grid series view model.
        /// </summary>
        /// <value>The current geo grid series view model.</value>
        internal GeoGridSeriesViewModel CurrentGeoGridSeriesViewModel { get; set; }

        /// <summary>
        /// The grid minimum property
        /// </summary>
        private ValueItemWithRange<int> GridMinProperty;

        /// <summary>
        /// The grid maximum property
        /// </summary>
        private ValueItemWithRange<int> GridMaxProperty;

        /// <summary>
        /// Gets or sets the series.
        /// </summary>
        /// <value>The series.</value>
        private OfmGeographicGridSeries Series { get; set; }

        /// <summary>
        /// Gets or sets the pick info.
        /// </summary>
        /// <value>The pick info.</value>
        private PickInfo PickInfo { get; set; }

        /// <summary>
        /// Determines whether [is applicable] [the specified pick information].
        /// </summary>
        /// <param name="pickInfo">The pick information.</param>
        /// <returns><c>true</c> if [is applicable] [the specified pick information]; otherwise, <c>false</c>.</returns>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            // Null-safe: a null pick or a pick of any other object type yields false rather than
            // throwing, so the registrar can probe every pick with this predicate.
            return pickInfo?.PickedObject is GeoGridSeriesViewModel;
        }

        /// <summary>
        /// Determines whether [is applicable core extent] [the specified pick information].
        /// </summary>
        /// <param name="pickInfo">The pick information.</param>
        /// <returns><c>true</c> if [is applicable core extent] [the specified pick information]; otherwise, <c>false</c>.</returns>
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            // Defers to the static predicate so the registrar's manifest and the instance check
            // always agree on which picks this panel handles.
            return IsApplicable(pickInfo);
        }

        /// <summary>
        /// Adds the custom items core.
        /// </summary>
        /// <param name="allItems">All items.</param>
        /// <param name="pickInfo">The pick information.</param>
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // Kept so the property-changed handler can rebuild the panel for the same pick later.
            PickInfo = pickInfo;
            // Unhook from the previously shown view model before switching; otherwise each rebuild
            // would add another subscription and a GridType change on an old layer would still
            // refresh this panel.
            if (CurrentGeoGridSeriesViewModel != null)
            {
                CurrentGeoGridSeriesViewModel.PropertyChanged -= CurrentGeoAreaSeriesViewModelOnPropertyChanged;
            }
            // Direct cast: callers must only reach here after IsApplicable returned true, or this
            // throws InvalidCastException.
            var viewModel = (GeoGridSeriesViewModel)pickInfo.PickedObject;
            CurrentGeoGridSeriesViewModel = viewModel;
            // Requires ExtraDataItems to be a Dictionary<string, object> holding a "Series" key; a
            // missing key throws KeyNotFoundException, while a value of another type leaves Series
            // null.
            Series = pickInfo.ExtraDataItems["Series"] as OfmGeographicGridSeries;
            allItems.Add(CreateVariableRangeGroup(viewModel));
            // The grid style group is only offered for non-Classic grids; a GridType change
            // triggers a full Update so this choice is re-evaluated.
            if (viewModel.GridType != GeoGridType.Classic)
            {
                allItems.Add(CreateStyleGroup(viewModel));
            }
            allItems.Add(viewModel.CreateLocationGroup());
            
            // Variables named as none are skipped, and a group whose PropertyName is already
            // present is not added twice, so two variables mapping to the same group produce one
            // entry.
            foreach (var variable in viewModel.GetUniqueVariables())
            {
                if (!VariableHelper.IsNone(variable.VariableName))
                {
                    var variableGroup = CreateEnhancedVariableGroup(viewModel, variable, variable.VariableName, false);
                    if (variableGroup != null && allItems.All(x => x.PropertyName != variableGroup.PropertyName))
                    {
                        allItems.Add(variableGroup);
                    }
                }
            }
            
            // Subscribing last, after every group is built, means changes raised while the groups
            // are being created do not re-enter Update.
            if (CurrentGeoGridSeriesViewModel != null)
            {
                CurrentGeoGridSeriesViewModel.PropertyChanged += CurrentGeoAreaSeriesViewModelOnPropertyChanged;
            }
        }

        /// <summary>
        /// Called when [geo area series view model on property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void CurrentGeoAreaSeriesViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a grid-type switch rebuilds the whole panel, because it decides whether the
            // style group exists at all.
            if (e.PropertyName == "GridType")
            {
                Update(PickInfo);
            }
        }

        /// <summary>
        /// Creates the variable range group.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>GroupItem.</returns>
        private GroupItem CreateVariableRangeGroup(GeoAreaSeriesViewModel viewModel)
        {
            var variableRangeGroup = new GroupItem("Variable Range", "GridVariableRange") { IsOpen = true };

            // Both bounds are percentages clamped to 0..100 by the editor; the stored value is
            // truncated to int for display, e.g. 37.9 shows as 37.
            GridMinProperty = new ValueItemWithRange<int>("Minimum Value %", viewModel.ColorByRangeMin, 0, 100)
            {
                Save =
                                          d =>
                                          {
                                              viewModel.ColorByRangeMin = d;
                                              // Keeps min <= max: raising the minimum to 60 while
                                              // the maximum is 40 pushes the maximum up to 60. The
                                              // null check covers a save that happens before the
                                              // maximum item exists.
                                              if (GridMaxProperty != null && GridMaxProperty.PropertyValue < d)
                                              {
                                                  GridMaxProperty.PropertyValue = d;
                                              }
                                          }
            };
            variableRangeGroup.Properties.Add(GridMinProperty);

            GridMaxProperty = new ValueItemWithRange<int>("Maximum Value %", viewModel.ColorByRangeMax, 0, 100)
            {
                Save =
                                          d =>
                                          {
                                              viewModel.ColorByRangeMax = d;
                                              // Mirror of the minimum rule: lowering the maximum
                                              // to 20 while the minimum is 30 pulls the minimum
                                              // down to 20.
                                              if (GridMinProperty != null && GridMinProperty.PropertyValue > d)
                                              {
                                                  GridMinProperty.PropertyValue = d;
                                              }
                                          }
            };
            variableRangeGroup.Properties.Add(GridMaxProperty);

            var lowerLimitFilterNumber = new BasicValueItem<double>("Lower Limit Filter", viewModel.MinFilter) { Save = d => viewModel.MinFilter = d };
            variableRangeGroup.Properties.Add(lowerLimitFilterNumber);
            var showGridValues = PropertyHelper.CreateYesNoList("Show Grid Values", viewModel.ShowGridValues);
            showGridValues.Save = s => viewModel.ShowGridValues = s.ToBoolean();
            variableRangeGroup.Properties.Add(showGridValues);

            return variableRangeGroup;
        }

        /// <summary>
        /// Creates the style group.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>GroupItem.</returns>
        private GroupItem CreateStyleGroup(GeoGridSeriesViewModel viewModel)
        {
            var styleGroup = new GroupItem("Grid", "GeoGridGrid") { IsOpen = true };
            // Repeats the caller's Classic check because RecreateStyleGroup calls this directly;
            // for a Classic grid it returns an empty group.
            if (viewModel.GridType != GeoGridType.Classic)
            {
                // Border percent is limited to 0..50.
                var gridBorderPercent = new ValueItemWithRange<int>("Grid Border Percent", viewModel.PercentBuffer, 0, 50)
                {
                    Save = d => viewModel.PercentBuffer = d
                };
                styleGroup.Properties.Add(gridBorderPercent);

                // These compound items take no Save delegate here, so edits are not written back
                // through this method.
                styleGroup.Properties.Add(new CompoundValueItem<int>("Grid Size", viewModel.MaxGridSize));
                styleGroup.Properties.Add(new CompoundValueItem<int>("Neighbors", viewModel.Neighbors));
                styleGroup.Properties.Add(new CompoundValueItem<double>("Radius x1000", viewModel.Radius));

                // Extent rows need the owning map's XYFactor, so they are left out when the series
                // has no map view model.
                if (CurrentGeoGridSeriesViewModel.MappingViewModel != null)
                {
                    var ratio = CurrentGeoGridSeriesViewModel.MappingViewModel.XYFactor;

                    //grid
                    styleGroup.Properties.Add(new CompoundGeoValueItem(ratio, "X Minimum", viewModel.GridXMin, viewModel.MappingViewModel.UseGeoMap));
                    styleGroup.Properties.Add(new CompoundGeoValueItem(ratio, "X Maximum", viewModel.GridXMax, viewModel.MappingViewModel.UseGeoMap));
                    // The Y rows pass false as the last argument where the X rows use the default,
                    // so the two axes are treated differently by CompoundGeoValueItem.
                    styleGroup.Properties.Add(new CompoundGeoValueItem(ratio, "Y Minimum", viewModel.GridYMin, viewModel.MappingViewModel.UseGeoMap, false));
                    styleGroup.Properties.Add(new CompoundGeoValueItem(ratio, "Y Maximum", viewModel.GridYMax, viewModel.MappingViewModel.UseGeoMap, false));
                }
            }
            return styleGroup;
        }

        /// <summary>
        /// Closing this instance.
        /// </summary>
        protected override void Closing()
        {
            base.Closing();
            // Clears the reference so the closed panel no longer holds the series view model, and
            // removes the PropertyChanged subscription.
            if (CurrentGeoGridSeriesViewModel != null)
            {
                CurrentGeoGridSeriesViewModel.PropertyChanged -= CurrentGeoAreaSeriesViewModelOnPropertyChanged;
            }
            CurrentGeoGridSeriesViewModel = null;
        }

        /// <summary>
        /// Recreates the style group.
        /// </summary>
        /// <returns>GroupItem.</returns>
        internal override GroupItem RecreateStyleGroup()
        {
            // Uses the view model stored by the last AddCustomItemsCore; after Closing it is null.
            return CreateStyleGroup(CurrentGeoGridSeriesViewModel);
        }
    }
}
