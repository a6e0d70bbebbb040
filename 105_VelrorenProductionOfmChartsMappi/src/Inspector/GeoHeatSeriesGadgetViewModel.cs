using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    /// <summary>
    /// Class GeoHeatSeriesGadgetViewModel.
    /// </summary>
    /// <seealso cref="BaseCurveGadgetViewModel" /> 
    public class GeoHeatSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {
        /// <summary>
        /// Gets or sets the current geo heat series view model.
        /// </summary>
        /// <value>The current geo heat series view model.</value>
        internal GeoHeatSeriesViewModel CurrentGeoHeatSeriesViewModel { get; set; }

        /// <summary>
        /// Gets or sets the marker shape type value item.
        /// </summary>
        /// <value>The marker shape type value item.</value>
        private ShapeTypeValueItem MarkerShapeTypeValueItem { get; set; }

        /// <summary>
        /// Determines whether [is applicable] [the specified pick information].
        /// </summary>
        /// <param name="pickInfo">The pick information.</param>
        /// <returns><c>true</c> if [is applicable] [the specified pick information]; otherwise, <c>false</c>.</returns>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            // Null-safe: a null pick or one holding another object type gives false, letting the
            // registrar test any pick with it.
            return pickInfo?.PickedObject is GeoHeatSeriesViewModel;
        }

        /// <summary>
        /// Determines whether [is applicable core extent] [the specified pick information].
        /// </summary>
        /// <param name="pickInfo">The pick information.</param>
        /// <returns><c>true</c> if [is applicable core extent] [the specified pick information]; otherwise, <c>false</c>.</returns>
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            // Defers to the static predicate so manifest and instance checks stay identical.
            return IsApplicable(pickInfo);
        }

        /// <summary>
        /// Adds the custom items core.
        /// </summary>
        /// <param name="allItems">All items.</param>
        /// <param name="pickInfo">The pick information.</param>
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // Direct cast: only valid after IsApplicable returned true.
            var viewModel = (GeoHeatSeriesViewModel)pickInfo.PickedObject;
            allItems.Add(CreateStyleGroup(viewModel));
            allItems.Add(viewModel.CreateLocationGroup());
            // Stored after both groups are built, so RecreateStyleGroup works only once a full
            // build has completed.
            CurrentGeoHeatSeriesViewModel = viewModel;
        }

        /// <summary>
        /// Creates the style group.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>GroupItem.</returns>
        private GroupItem CreateStyleGroup(GeoHeatSeriesViewModel viewModel)
        {
            var styleGroup = new GroupItem("Style", "GeoHeatStyle") { IsOpen = true };

            // The editor starts from the current shape's point type; saving maps that point type
            // back to the matching GeoShape.
            MarkerShapeTypeValueItem = new ShapeTypeValueItem("Point Shape", viewModel.DefaultShape.PointType)
            {
                Save = pointType =>
                {
                    // Each branch maps one OfmPointType to the GeoShape of the same name. A point
                    // type with no branch leaves DefaultShape unchanged, so a new point type needs
                    // a branch added here.
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.Circle)
                    {
                        viewModel.DefaultShape = GeoShape.Circle;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.Diamond)
                    {
                        viewModel.DefaultShape = GeoShape.Diamond;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.Hexagon)
                    {
                        viewModel.DefaultShape = GeoShape.Hexagon;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.Hexagram)
                    {
                        viewModel.DefaultShape = Mapping.Shape.GeoShape.Hexagram;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.Pentagon)
                    {
                        viewModel.DefaultShape = Mapping.Shape.GeoShape.Pentagon;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.Pentagram)
                    {
                        viewModel.DefaultShape = Mapping.Shape.GeoShape.Pentagram;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.Pyramid)
                    {
                        viewModel.DefaultShape = Mapping.Shape.GeoShape.Pyramid;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.Square)
                    {
                        viewModel.DefaultShape = Mapping.Shape.GeoShape.Square;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.Tetragram)
                    {
                        viewModel.DefaultShape = Mapping.Shape.GeoShape.Tetragram;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.Triangle)
                    {
                        viewModel.DefaultShape = GeoShape.Triangle;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.X)
                    {
                        viewModel.DefaultShape = GeoShape.X;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.WellSymbol)
                    {
                        viewModel.DefaultShape = GeoShape.WellSymbol;
                    }
                    if (pointType == Velroren.Production.Ofm.Common.Series.OfmPointType.None)
                    {
                        viewModel.DefaultShape = GeoShape.None;
                    }
                }
            };
            styleGroup.Properties.Add(MarkerShapeTypeValueItem);

            // Point size is limited to 1..48; the current radius is truncated to int, e.g. 6.7
            // shows as 6.
            var pointSize = new ValueItemWithRange<int>("Point Size", viewModel.DefaultRadius, 1, 48) { Save = d => viewModel.DefaultRadius = d };
            styleGroup.Properties.Add(pointSize);
            // Yes/No list stored as a string and converted back to bool on save.
            var splitOverlaps = PropertyHelper.CreateYesNoList("Split Overlaps", viewModel.SplitOverlaps);
            splitOverlaps.Save = s => viewModel.SplitOverlaps = s.ToBoolean();
            styleGroup.Properties.Add(splitOverlaps);

            return styleGroup;
        }

        /// <summary>
        /// Closing this instance.
        /// </summary>
        protected override void Closing()
        {
            base.Closing();
            CurrentGeoHeatSeriesViewModel = null;
            CurrentGeoHeatSeriesViewModel = null;
            // Drops the shape editor so its Save closure, which captures the view model, is no
            // longer referenced.
            MarkerShapeTypeValueItem = null;
        }

        /// <summary>
        /// Recreates the style group.
        /// </summary>
        /// <returns>GroupItem.</returns>
        internal override GroupItem RecreateStyleGroup()
        {
            // Rebuilds from the stored view model; after Closing this passes null.
            return CreateStyleGroup(CurrentGeoHeatSeriesViewModel);
        }
    }
}
