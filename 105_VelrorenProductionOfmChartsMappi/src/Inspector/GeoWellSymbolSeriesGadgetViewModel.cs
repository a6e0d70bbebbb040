/*
 * Builds the inspector for a well symbol series: a style group with symbol size, a split-overlaps
 * toggle and a restore button, plus the series location group. The picked series view model is
 * stored so that the restore action and RecreateStyleGroup can rebuild the style group, and it is
 * cleared on Closing.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;


namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    public class GeoWellSymbolSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {
        private GeoWellSymbolSeriesViewModel CurrentGeoWellSymbolSeriesViewModel { get; set; }

        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is GeoWellSymbolSeriesViewModel;
        }
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // The cast relies on IsApplicable having accepted the pick; any other type throws
            // InvalidCastException.
            var geoWellSymbolSeriesViewModel = (GeoWellSymbolSeriesViewModel)pickInfo.PickedObject;
            allItems.Add(CreateStyleGroup(geoWellSymbolSeriesViewModel));
            allItems.Add(geoWellSymbolSeriesViewModel.CreateLocationGroup());
            // Stored after the groups are built, together with the dimensions view model used by
            // the base class.
            CurrentGeoWellSymbolSeriesViewModel = geoWellSymbolSeriesViewModel;
            CurrentDimensionsViewModel = geoWellSymbolSeriesViewModel.DimensionsViewModel;
        }


        private GroupItem CreateStyleGroup(GeoWellSymbolSeriesViewModel viewModel)
        {
            
            var group = new GroupItem("Style", "GeoWellSymbolStyle") { IsOpen = true };
            // Symbol size edits EditRadius and is limited to 1 to 48.
            var sizeItem = new ValueItemWithRange<int>("Well Symbol Size", viewModel.EditRadius, 1, 48, true)
            {
                Save = d => viewModel.EditRadius = d
            };
            group.Properties.Add(sizeItem);

            var splitOverlaps = PropertyHelper.CreateYesNoList("Split Overlaps", viewModel.SplitOverlaps, PresentationStyle.Inspector);
            splitOverlaps.Save = s => viewModel.SplitOverlaps = ValueConverters.ToBoolean(s);
            group.Properties.Add(splitOverlaps);

            var restoreLocations = new ButtonWithCommand<string>("Restore default well symbol locations", "Restore default well symbol locations")
            {
                Command = new RelayCommand(i => ClearBubblePointOffsets(viewModel))
            };
            group.Properties.Add(restoreLocations);
            return group;
        }

        /// <summary>
        /// Turns off split overlaps, replaces the offset list with an empty one, moves every point
        /// back to a zero offset and then swaps in a rebuilt style group. The rebuilt group shows
        /// Split Overlaps as No, and it reads CurrentGeoWellSymbolSeriesViewModel rather than the
        /// parameter.
        /// </summary>
        internal void ClearBubblePointOffsets(GeoWellSymbolSeriesViewModel viewModel)
        {
            viewModel.SplitOverlaps = false;
            viewModel.Offsets = new OfmList<GeoPointOffset>();
            foreach (var point in viewModel.PointList)
            {
                // A default Point is (0, 0), so each symbol goes back to its unshifted position.
                point.Offset = new System.Windows.Point();
            }
            ReplaceGroup(RecreateStyleGroup());
        }


        protected override void Closing()
        {
            base.Closing();
            // The base closing runs first, and then the series reference is dropped.
            this.CurrentGeoWellSymbolSeriesViewModel = null;
        }
        
        internal override GroupItem RecreateStyleGroup()
        {
            return CreateStyleGroup(CurrentGeoWellSymbolSeriesViewModel);
        }
    }
}
