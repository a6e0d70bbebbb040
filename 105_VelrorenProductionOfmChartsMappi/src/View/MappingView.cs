// Written for this build: the first commit's map view model and layers draw on this view's map,
// but no part holds the view. Its plainest working form: the geographic map with a canvas over it
// for the figures drawn with the mouse, and the layer editor beside it, all over the
// MappingViewModel it is given.
using System.Windows.Controls;
using System.Windows.Interactivity;
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;

namespace Velroren.Production.Ofm.Charts.Mapping.View
{
    /// <summary>The map analysis' view: the layer editor on the left, the map filling the rest.</summary>
    public class MappingView : UserControl
    {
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
            DataContextChanged += (sender, e) =>
            {
                if (e.NewValue is MappingViewModel viewModel)
                {
                    viewModel.View = this;
                }
            };
        }

        public XamGeographicMap GeoMap { get; } = new XamGeographicMap();

        public MappingEditor Editor { get; } = new MappingEditor();
    }
}
