// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the view of a series, which holds the canvases the series draws on and the window and
// viewport it draws for. This stand-in draws nothing itself.
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    public partial class SeriesView
    {
        public SeriesView(Series model)
        {
            Model = model;
        }

        public Series Model { get; }

        public Canvas RootCanvas { get; private set; }

        /// <summary>The canvas markers are put on.</summary>
        public Canvas MarkerCanvas { get; } = new Canvas();

        public Rect Viewport => Model.Viewport;

        public Rect WindowRect => Model.SeriesViewer?.ActualWindowRect ?? new Rect(0, 0, 1, 1);

        public virtual void AttachUI(Canvas rootCanvas)
        {
            RootCanvas = rootCanvas;
            if (MarkerCanvas.Parent == null)
            {
                rootCanvas.Children.Add(MarkerCanvas);
            }
        }

        public virtual void VisibilityChanged()
        {
        }

        /// <summary>Called when the series' control template has been applied.</summary>
        protected virtual void OnTemplateProvided()
        {
        }

        public void GetViewInfo(out Rect viewportRect, out Rect windowRect)
        {
            viewportRect = Viewport;
            windowRect = WindowRect;
        }

        /// <summary>Takes the surface a second view (a print or thumbnail) draws on.</summary>
        public void PrepAltSurface(RenderSurface surface)
        {
            Surface = surface;
        }

        public RenderSurface Surface { get; private set; }
    }

    /// <summary>What a second view of a series draws on.</summary>
    public partial class RenderSurface
    {
        public Canvas Surface { get; set; }
    }

    /// <summary>The data context of a shape or marker: its series and data item.</summary>
    public partial class DataContext
    {
        public Series Series { get; set; }

        public object Item { get; set; }
    }

    /// <summary>A marker of a data point.</summary>
    public partial class Marker : ContentControl
    {
    }
}
