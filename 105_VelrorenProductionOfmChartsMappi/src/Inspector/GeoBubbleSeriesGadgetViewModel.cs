/*
 * Builds the inspector property groups for a picked geo bubble series: a style group, a location
 * group from the series itself, and one group for each distinct variable not named "None".
 * AddCustomItemsCore casts the picked object and adds the groups. It then stores the series and
 * its dimensions view model so RecreateStyleGroup can rebuild the style group later, for example
 * after the restore-locations button resets offsets. Each property item writes edits back to the
 * series through its Save callback, and Closing drops the stored references.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Charts.Mapping.Model;
    using Velroren.Production.Ofm.Charts.Mapping.Shape;
    using Velroren.Production.Ofm.Charts.Mapping.Utility;
    using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Inspection;
    using Velroren.Production.Ofm.Common.Inspection.ViewModels;
    using Velroren.Production.Ofm.Common.Series;
    using Velroren.Production.Ofm.Common.Utilities;

    /// <summary>
    ///  A view model for an inspector for a GeoBubbleSeries.
    /// </summary>
    public class GeoBubbleSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {
        /// <summary>
        /// Shape item from the most recent style group build; set to null when the shape choice is
        /// not offered, and cleared on closing.
        /// </summary>
        private ShapeTypeValueItem MarkerShapeTypeValueItem { get; set; }

        /// <summary>
        /// Series from the last AddCustomItemsCore call; RecreateStyleGroup reads it, so it must be
        /// set before any rebuild is requested.
        /// </summary>
        private GeoBubbleSeriesViewModel CurrentGeoBubbleSeriesViewModel { get; set; }

        /// <summary>
        /// Method to check if the pick info is supported by this inspector.
        /// </summary>
        /// <param name="pickInfo"> Pick Info. </param>
        /// <returns> True if supported. </returns>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            // A null pickInfo makes the null-conditional yield null, and the type test on null
            // returns false.
            return pickInfo?.PickedObject is GeoBubbleSeriesViewModel;
        }

        /// <summary>
        /// Method to check if the given group descriptor is applicable.
        /// </summary>
        /// <param name="pickInfo"> Group descriptor. </param>
        /// <returns> True if applicable. </returns>
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        /// <summary>
        /// Add Custom Items to the list given the entity being displayed.
        /// </summary>
        /// <param name="allItems"> All the group items. </param>
        /// <param name="pickInfo"> Pick Info. </param>
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // Relies on applicability having been checked first; any other picked object type
            // makes this cast throw.
            var viewModel = (GeoBubbleSeriesViewModel)pickInfo.PickedObject;

            //////Group Style /////////
            var styleGroup = this.CreateStyleGroup(viewModel, viewModel.DimensionsViewModel);
            allItems.Add(styleGroup);


            ////   Location Group  ///
            var locationGroup = viewModel.CreateLocationGroup();
            allItems.Add(locationGroup);

            // These are stored only after the groups are built, so later style group rebuilds
            // reuse the same series and dimensions.
            this.CurrentGeoBubbleSeriesViewModel = viewModel;
            this.CurrentDimensionsViewModel = viewModel.DimensionsViewModel;

            foreach (ContainerVariableViewModel var in viewModel.GetUniqueVariables())
            {
                // Variables named "None" get no group.
                if (var.VariableName == "None")
                {
                    continue;
                }

                var variableGroupItem = CreateEnhancedVariableGroup(viewModel, var, var.VariableName);
                // `!All(x => x.PropertyName != name)` is true when any existing item already has
                // that property name, so the first group with a given name wins and later
                // duplicates are skipped.
                if (variableGroupItem == null || !allItems.All(x => x.PropertyName != variableGroupItem.PropertyName))
                {
                    continue;
                }

                allItems.Add(variableGroupItem);
            }
        }

        private GroupItem CreateStyleGroup(GeoBubbleSeriesViewModel viewModel, DimensionsViewModel dimensionsViewModel)
        {
            // IsOpen makes the group start expanded.
            var styleGroup = new GroupItem("Style", "GeoBubbleStyle") { IsOpen = true };

            ////Bubble Color
            if (viewModel.LockDefaultColor == false
                && (dimensionsViewModel == null
                    || (dimensionsViewModel.IsColorByEntityEnabled == false
                        && dimensionsViewModel.IsColorByVariableEnabled == false
                        && dimensionsViewModel.IsSizeByVariableEnabled == false))
                && MappingExtensions.CanBeColored(viewModel.ChartType))
            {
                // Bubble Color is offered only when the default color is unlocked, the chart type
                // can be colored, and no color-by or size-by dimension is active. A null
                // dimensions view model counts as none active.
                styleGroup.Properties.Add(new CompoundColorValueItem("Bubble Color", viewModel.FillColor));
            }

            // With dimensions present, the shape choice is hidden when shape-by-entity is on or
            // the chart type cannot be shaped. With a null dimensions view model the else branch
            // runs whatever the chart type.
            if (dimensionsViewModel != null &&
                (dimensionsViewModel.IsShapeByEntityEnabled == true || !MappingExtensions.CanBeShaped(viewModel.ChartType)))
            {
                MarkerShapeTypeValueItem = null;
            }
            else
            {
                // Save maps the chosen OfmPointType to the GeoShape of the same name; a point type
                // not listed below leaves DefaultShape unchanged.
                MarkerShapeTypeValueItem = new ShapeTypeValueItem("Bubble Shape", viewModel.DefaultShape.PointType, ShapeTypeValueItem.DefaultOfmPointTypes)
                {
                    Save = pointType =>
                    {
                        if (pointType == OfmPointType.Circle)
                        {
                            viewModel.DefaultShape = GeoShape.Circle;
                        }

                        if (pointType == OfmPointType.None)
                        {
                            viewModel.DefaultShape = GeoShape.None;
                        }

                        if (pointType == OfmPointType.Diamond)
                        {
                            viewModel.DefaultShape = GeoShape.Diamond;
                        }

                        if (pointType == OfmPointType.Hexagon)
                        {
                            viewModel.DefaultShape = GeoShape.Hexagon;
                        }

                        if (pointType == OfmPointType.Hexagram)
                        {
                            viewModel.DefaultShape = GeoShape.Hexagram;
                        }

                        if (pointType == OfmPointType.Pentagon)
                        {
                            viewModel.DefaultShape = GeoShape.Pentagon;
                        }

                        if (pointType == OfmPointType.Pentagram)
                        {
                            viewModel.DefaultShape = GeoShape.Pentagram;
                        }

                        if (pointType == OfmPointType.Pyramid)
                        {
                            viewModel.DefaultShape = GeoShape.Pyramid;
                        }

                        if (pointType == OfmPointType.Square)
                        {
                            viewModel.DefaultShape = GeoShape.Square;
                        }

                        if (pointType == OfmPointType.Tetragram)
                        {
                            viewModel.DefaultShape = GeoShape.Tetragram;
                        }

                        if (pointType == OfmPointType.Triangle)
                        {
                            viewModel.DefaultShape = GeoShape.Triangle;
                        }

                        if (pointType == OfmPointType.X)
                        {
                            viewModel.DefaultShape = GeoShape.X;
                        }

                        if (pointType == OfmPointType.WellSymbol)
                        {
                            viewModel.DefaultShape = GeoShape.WellSymbol;
                        }
                    }
                };
                // The item is added through the property so that the stored field and the
                // displayed item are the same instance.
                styleGroup.Properties.Add(this.MarkerShapeTypeValueItem);
            }

            // Unlike Bubble Color, a null dimensions view model hides Bubble Size; the edit range
            // is 1 to 100.
            if (dimensionsViewModel != null && !dimensionsViewModel.IsSizeByVariableEnabled)
            {
                styleGroup.Properties.Add(new ValueItemWithRange<int>("Bubble Size", viewModel.EditRadius, 1, 100)
                {
                    Save = d => { viewModel.EditRadius = d; }
                });

            }

            var splitOverlaps = PropertyHelper.CreateYesNoList("Split Overlaps",
                  viewModel.SplitOverlaps,
                  PresentationStyle.Default);
            // The Yes/No selection string is converted to a bool before being written back.
            splitOverlaps.Save = s => { viewModel.SplitOverlaps = ValueConverters.ToBoolean(s); };
            styleGroup.Properties.Add(splitOverlaps);

            // Clicking runs ClearBubblePointOffsets against the series captured here.
            var restoreDefaultBubbleLocation = new ButtonWithCommand<string>("Restore default bubble locations", "Restore default bubble locations")
                {
                    Command = new RelayCommand(i => ClearBubblePointOffsets(viewModel))
                };
            styleGroup.Properties.Add(restoreDefaultBubbleLocation);

            // Hollow bubbles are offered only for the Concentric chart type.
            if (viewModel.ChartType == GeoChartType.Concentric)
            {
                var showHollowBubbles = PropertyHelper.CreateYesNoList("Show Hollow Bubbles",
                    viewModel.ShowHollowPoints,
                    PresentationStyle.Default);
                showHollowBubbles.Save = s => { viewModel.ShowHollowPoints = ValueConverters.ToBoolean(s); };
                styleGroup.Properties.Add(showHollowBubbles);
            }

            // The undefined-value and zero-value toggles each write to their own flag on the
            // series.
            var showBubblesForUndefinedValues = PropertyHelper.CreateYesNoList("Show Bubbles for Undefined Values",
                viewModel.ShowEmptyPoints,
                PresentationStyle.Default);
            showBubblesForUndefinedValues.Save = s => { viewModel.ShowEmptyPoints = ValueConverters.ToBoolean(s); };
            styleGroup.Properties.Add(showBubblesForUndefinedValues);

            var showBubblesForZeroValues = PropertyHelper.CreateYesNoList("Show Bubbles for Zero Values",
                viewModel.ShowZeroPoints,
                PresentationStyle.Default);
            showBubblesForZeroValues.Save = s => { viewModel.ShowZeroPoints = ValueConverters.ToBoolean(s); };
            styleGroup.Properties.Add(showBubblesForZeroValues);


            return styleGroup;
        }

        /// <summary>
        /// Resets manual bubble placement. It turns off Split Overlaps, replaces the stored offsets
        /// with an empty list, and sets each point's offset to the zero Point. It then swaps in a
        /// rebuilt style group.
        /// </summary>
        private void ClearBubblePointOffsets(GeoBubbleSeriesViewModel viewModel)
        {
            viewModel.SplitOverlaps = false;
            viewModel.Offsets = new OfmList<GeoPointOffset>();
            foreach (var item in viewModel.PointList)
            {
                item.Offset = default(System.Windows.Point);
            }

            // Rebuilding is needed because the displayed Split Overlaps item still holds its old
            // value; the new group reads false from the series.
            this.ReplaceGroup(RecreateStyleGroup());
        }

        /// <summary>
        /// Handles closing of gadget
        /// </summary>
        protected override void Closing()
        {
            // Base cleanup runs first, then this gadget's references are released so the series is
            // no longer held.
            base.Closing();
            this.CurrentGeoBubbleSeriesViewModel = null;
            this.CurrentGeoBubbleSeriesViewModel = null;
            this.MarkerShapeTypeValueItem = null;
        }

        internal override GroupItem RecreateStyleGroup()
        {
            // Uses the references stored by AddCustomItemsCore; after Closing both are null, so
            // this should only run while the gadget is showing a series.
            return CreateStyleGroup(this.CurrentGeoBubbleSeriesViewModel, this.CurrentDimensionsViewModel);
        }

    }
}
