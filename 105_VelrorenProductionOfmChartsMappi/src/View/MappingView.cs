// Written for this build: the first commit's map view model and layers draw on this view's map,
// but no part holds the view. Its plainest working form: the geographic map with a canvas over it
// for the figures drawn with the mouse, and the layer editor beside it, all over the
// MappingViewModel it is given; each layer's series (from GeoSeriesFactory) are put on the map
// while the layer is in the map's layer list.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;

namespace Velroren.Production.Ofm.Charts.Mapping.View
{
    /// <summary>The map analysis' view: the layer editor on the left, the map filling the rest.</summary>
    public class MappingView : UserControl
    {
        private MappingViewModel viewModel;

        public MappingView()
        {
            var panel = new DockPanel();
            DockPanel.SetDock(Editor, Dock.Left);
            panel.Children.Add(Editor);
            var mapArea = new Grid();
            var drawingCanvas = new Canvas { IsHitTestVisible = false };
            mapArea.Children.Add(GeoMap);
            mapArea.Children.Add(drawingCanvas);
            panel.Children.Add(mapArea);
            Content = panel;
            Interaction.GetBehaviors(GeoMap).Add(new MouseDrawingBehavior { DrawingCanvas = drawingCanvas });
            DataContextChanged += (sender, e) => Attach(e.NewValue as MappingViewModel);
        }

        public XamGeographicMap GeoMap { get; } = new XamGeographicMap();

        public MappingEditor Editor { get; } = new MappingEditor();

        private void Attach(MappingViewModel newViewModel)
        {
            if (viewModel != null)
            {
                viewModel.Layers.CollectionChanged -= LayersOnCollectionChanged;
            }

            GeoMap.Series.Clear();
            viewModel = newViewModel;
            if (viewModel == null)
            {
                return;
            }

            viewModel.View = this;
            viewModel.Layers.CollectionChanged += LayersOnCollectionChanged;
            AddSeries(viewModel.Layers.OfType<IGeoSeriesViewModel>());
        }

        private void LayersOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                GeoMap.Series.Clear();
                AddSeries(viewModel.Layers.OfType<IGeoSeriesViewModel>());
                return;
            }

            foreach (var layer in e.OldItems?.OfType<IGeoSeriesViewModel>() ?? Enumerable.Empty<IGeoSeriesViewModel>())
            {
                foreach (var series in GeoMap.Series.Where(s => s.Tag == layer).ToList())
                {
                    GeoMap.Series.Remove(series);
                }
            }

            AddSeries(e.NewItems?.OfType<IGeoSeriesViewModel>() ?? Enumerable.Empty<IGeoSeriesViewModel>());
        }

        private void AddSeries(IEnumerable<IGeoSeriesViewModel> layers)
        {
            foreach (var layer in layers)
            {
                foreach (var series in GeoSeriesFactory.Instance.GetDefaultSeries(layer.Layer, layer) ?? Enumerable.Empty<Infragistics.Controls.Charts.Series>())
                {
                    GeoMap.Series.Add(series);
                }
            }
        }
    }
}
