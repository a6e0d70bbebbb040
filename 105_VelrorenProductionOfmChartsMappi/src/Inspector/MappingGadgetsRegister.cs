/*
 * Builds one inspector gadget manifest for each of thirteen mapping series kinds and hands them
 * all to the inspection service through a single Register call. Each manifest pairs a gadget view
 * model's full type name with a title, that type's static IsApplicable predicate, a factory that
 * creates a fresh view model and a factory for a GenericPropertyGadgetView, plus a final text
 * argument. Every manifest uses the same generic view. The manifests are static readonly fields,
 * so they are built once when the class is first used, and the same instances are passed on each
 * registration.
 */
using System.Windows.Controls;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.Views;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using GeoGridSeriesGadgetViewModel = Velroren.Production.Ofm.Charts.Mapping.Inspector.GeoGridSeriesGadgetViewModel;
using GeoHeatSeriesGadgetViewModel = Velroren.Production.Ofm.Charts.Mapping.Inspector.GeoHeatSeriesGadgetViewModel;

namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    /// <summary>
    /// Class MappingGadgetsRegister.
    /// </summary>
    public static class MappingGadgetsRegister
    {
        /// <summary>
        /// The registered
        /// </summary>
        private static bool _registered;

        /// <summary>
        /// The bubble mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest BubbleMappingGadgetManifest = new GadgetManifest(typeof(GeoBubbleSeriesGadgetViewModel).FullName,
                "Bubble", GeoBubbleSeriesGadgetViewModel.IsApplicable, () => new GeoBubbleSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Bubble");

        /// <summary>
        /// The label mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest LabelMappingGadgetManifest = new GadgetManifest(typeof(GeoLabelSeriesGadgetViewModel).FullName,
                "Label", GeoLabelSeriesGadgetViewModel.IsApplicable, () => new GeoLabelSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Label");

        /// <summary>
        /// The heat mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest HeatMappingGadgetManifest = new GadgetManifest(typeof(GeoHeatSeriesGadgetViewModel).FullName,
                "Heat", GeoHeatSeriesGadgetViewModel.IsApplicable, () => new GeoHeatSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Heat");

        /// <summary>
        /// The grid mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest GridMappingGadgetManifest = new GadgetManifest(typeof(GeoGridSeriesGadgetViewModel).FullName,
                "Grid", GeoGridSeriesGadgetViewModel.IsApplicable, () => new GeoGridSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Grid");

        /// <summary>
        /// The contour mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest ContourMappingGadgetManifest = new GadgetManifest(typeof(GeoContourSeriesGadgetViewModel).FullName,
                "Contour", GeoContourSeriesGadgetViewModel.IsApplicable, () => new GeoContourSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Contour");

        /// <summary>
        /// The annotation mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest AnnotationMappingGadgetManifest = new GadgetManifest(typeof(GeoAnnotationSeriesGadgetViewModel).FullName,
                "Annotation", GeoAnnotationSeriesGadgetViewModel.IsApplicable, () => new GeoAnnotationSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Shape");

        /// <summary>
        /// The shape mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest ShapeMappingGadgetManifest = new GadgetManifest(typeof(GeoShapeSeriesGadgetViewModel).FullName,
                "Shape", GeoShapeSeriesGadgetViewModel.IsApplicable, () => new GeoShapeSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Shape");

        /// <summary>
        /// The scale mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest ScaleMappingGadgetManifest = new GadgetManifest(typeof(GeoScaleSeriesGadgetViewModel).FullName,
                "Scale", GeoScaleSeriesGadgetViewModel.IsApplicable, () => new GeoScaleSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Scale");

        /// <summary>
        /// The deviation mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest DeviationMappingGadgetManifest = new GadgetManifest(typeof(GeoDeviationSeriesGadgetViewModel).FullName,
                "Deviation", GeoDeviationSeriesGadgetViewModel.IsApplicable, () => new GeoDeviationSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Deviation");

        /// <summary>
        /// The well spacing mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest WellSpacingMappingGadgetManifest = new GadgetManifest(typeof(GeoWellSpacingSeriesGadgetViewModel).FullName,
                "Well Spacing Area", GeoWellSpacingSeriesGadgetViewModel.IsApplicable, () => new GeoWellSpacingSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Well Spacing Area");

        /// <summary>
        /// The well symbol mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest WellSymbolMappingGadgetManifest = new GadgetManifest(typeof(GeoWellSymbolSeriesGadgetViewModel).FullName,
                "Well Symbol", GeoWellSymbolSeriesGadgetViewModel.IsApplicable, () => new GeoWellSymbolSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Well Symbol");

        /// <summary>
        /// The bounded mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest BoundedMappingGadgetManifest = new GadgetManifest(typeof(GeoBoundedSeriesGadgetViewModel).FullName,
                "Bounded", GeoBoundedSeriesGadgetViewModel.IsApplicable, () => new GeoBoundedSeriesGadgetViewModel(), () => new GenericPropertyGadgetView(), "Bounded");

        /// <summary>
        /// The map mapping gadget manifest.
        /// </summary>
        private static readonly GadgetManifest GeoMapGadgetManifest = new GadgetManifest(typeof(GeoMapGadgetViewModel).FullName,
                "Map", GeoMapGadgetViewModel.IsApplicable, () => new GeoMapGadgetViewModel(), () => new GenericPropertyGadgetView(), "Map");

        /// <summary>
        /// Registers this instance.
        /// </summary>
        public static void Register()
        {
            // A static flag guards Register, so calling it again from any other entry point does
            // nothing. Without this check, each call would hand the service duplicate copies of
            // the same thirteen manifests.
            if (_registered)
            {
                return;
            }
            // The flag is set before the service is read. If the service is null on the first
            // call, no gadget is registered, and any later call still returns at the check above,
            // so the manifests stay unregistered for as long as this static state lives.
            _registered = true;

            // Each call below is null-conditional. When OfmServices.SpectorService is null, every
            // registration is skipped and Register returns without throwing.
            ISpectorService spectorService = OfmServices.SpectorService;
            // The predicate passed in each manifest is a method group, not the result of a call.
            // The service receives the test itself and can apply it to any later pick.
            spectorService?.RegisterGadget(BubbleMappingGadgetManifest);
            spectorService?.RegisterGadget(LabelMappingGadgetManifest);
            // The heat predicate, GeoHeatSeriesGadgetViewModel.IsApplicable, returns true only
            // when the pick's PickedObject is a GeoHeatSeriesViewModel. For a null pick it returns
            // false because of the null-conditional access, so this manifest matches heat series
            // picks only.
            spectorService?.RegisterGadget(HeatMappingGadgetManifest);
            // The grid factory creates a new GeoGridSeriesGadgetViewModel on every invocation.
            // That view model subscribes to the picked series' PropertyChanged and rebuilds its
            // items when GridType changes. It keeps its two percent-range items ordered, so that
            // saving a minimum of 70 raises a maximum of 60 to 70, and it unsubscribes from the
            // series in Closing.
            spectorService?.RegisterGadget(GridMappingGadgetManifest);
            spectorService?.RegisterGadget(ContourMappingGadgetManifest);
            spectorService?.RegisterGadget(AnnotationMappingGadgetManifest);
            spectorService?.RegisterGadget(ShapeMappingGadgetManifest);
            spectorService?.RegisterGadget(ScaleMappingGadgetManifest);
            spectorService?.RegisterGadget(DeviationMappingGadgetManifest);
            spectorService?.RegisterGadget(WellSpacingMappingGadgetManifest);
            spectorService?.RegisterGadget(WellSymbolMappingGadgetManifest);
            spectorService?.RegisterGadget(GeoMapGadgetManifest);
            spectorService?.RegisterGadget(BoundedMappingGadgetManifest);
        }
    }
}
