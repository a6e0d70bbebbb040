// Written for this build: the first commit's map (its view model, layers and inspector) belongs to
// this analysis of the analysis application but no part holds it. Made as the other chart
// analyses are (107's ScatterChartAnalysis, 099's BarChartAnalysis), with only what the map needs.
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Inspector;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.View;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Mapping
{
    /// <summary>
    /// The map analysis: the workspace's wells at their locations on a map, with layers of bubbles,
    /// grids, contours, well symbols, labels, shapes and imagery. Its OfmMappingModel is saved
    /// with the analysis; the view model is made when the analysis starts, and the map follows
    /// the current filter and the workspace's changes.
    /// </summary>
    [OfmAnalysis("Mapping", "", "", "", "", "", AnalysisInstances.Single)]
    public class MappingAnalysis : Analysis<MappingAnalysis>
    {
        public static readonly OfmViewModelFactory ViewModelFactory;

        private MappingView view;
        private MappingViewModel viewModel;

        static MappingAnalysis()
        {
            ViewModelFactory = new OfmViewModelFactory();
            MappingGadgetsRegister.Register();

            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoNoSeriesModel), typeof(GeoNoSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoBubbleSeriesModel), typeof(GeoBubbleSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoHeatSeriesModel), typeof(GeoHeatSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoGridSeriesModel), typeof(GeoGridSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoContourSeriesModel), typeof(GeoContourSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoDeviationSeriesModel), typeof(GeoDeviationSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoAnnotationSeriesModel), typeof(GeoAnnotationSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoShapeSeriesModel), typeof(GeoShapeSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoScaleSeriesModel), typeof(GeoScaleSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoWellSpacingSeriesModel), typeof(GeoWellSpacingSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoWellSymbolSeriesModel), typeof(GeoWellSymbolSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoBoundedSeriesModel), typeof(GeoBoundedSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoLabelSeriesModel), typeof(GeoLabelSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(GeoMapSeriesModel), typeof(GeoMapSeriesViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(AreaContainerModel), typeof(AreaContainerViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(EntityIdentifier), typeof(EntityIdentifierViewModel));
        }

        public MappingAnalysis()
        {
            Map = new OfmMappingModel();
        }

        /// <summary>The saved map: its layers, legend, texts and settings.</summary>
        public OfmMappingModel Map
        {
            get => GetPropertyValue<OfmMappingModel>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder<MappingAnalysis> typeBuilder)
        {
            typeBuilder
                .AddProperty(x => x.Map)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }

        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            view = new MappingView();
            return viewHandleBuilder.SetUIElementHandle(view);
        }

        /// <summary>
        /// CreateView must have run before this: the view model is made over the saved map and
        /// given to the view, and the map follows the workspace's entities and variables.
        /// </summary>
        protected override void Initialize(IStatus status)
        {
            viewModel = new MappingViewModel(Map, ViewModelFactory) { AssociatedAnalysis = this };
            view.DataContext = viewModel;

            SubscribeToNotifications(x => Refresh(), "\\Category", ChangeAction.AllEvents);
            SubscribeToNotifications(x => Refresh(), "\\CategoryValue", ChangeAction.AllEvents);
            SubscribeToNotifications(x => Refresh(), "\\Completion", ChangeAction.AllEvents);
            SubscribeToNotifications(x => Refresh(), "\\Wellbore", ChangeAction.AllEvents);
            SubscribeToNotifications(x => Refresh(), "\\Variable", ChangeAction.AllEvents);
            SubscribeToNotifications(x => Refresh(), "\\Unit", ChangeAction.AllEvents);
            SubscribeToNotifications(x => Refresh(), "\\GlobalSettings", ChangeAction.AllEvents);
        }

        /// <summary>A new filter gives other wells, so every layer is built again.</summary>
        protected override void HandleCurrentFilterChanged(IStatus status)
        {
            Refresh();
        }

        protected override void HandleCurrentEntityChanged(IStatus status)
        {
            if (viewModel == null || viewModel.IsDisposed)
            {
                return;
            }

            foreach (var layer in viewModel.Layers)
            {
                (layer as GeoSeriesViewModel)?.UpdateSelectedPoints();
            }
        }

        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
            Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            viewModel?.Dispose();
            viewModel = null;
            view = null;
        }

        /// <summary>Builds the layers again unless the map is locked.</summary>
        private void Refresh()
        {
            if (viewModel == null || viewModel.IsDisposed || viewModel.IsLocked)
            {
                return;
            }

            viewModel.Layers.RebuildSeriesData(true);
        }
    }
}
