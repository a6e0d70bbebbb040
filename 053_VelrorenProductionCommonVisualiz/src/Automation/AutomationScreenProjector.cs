using System.Windows;
using System.Windows.Forms.Integration;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Automation
{
    /// <summary>
    /// Maps scene points to the screen through the navigator's view and the host's place on
    /// screen.
    /// </summary>
    internal sealed class AutomationScreenProjector : IScreenProjector
    {
        private readonly WindowsFormsHost _host;
        private readonly Navigator _navigator;

        public AutomationScreenProjector(WindowsFormsHost host, Navigator navigator)
        {
            _host = host;
            _navigator = navigator;
        }

        public Point GetPoint(Coordinates2D<OivCT> point)
        {
            var screen = _navigator.ConvertFromSceneToScreen(point);
            return _host.PointToScreen(new Point(screen.X, screen.Y));
        }

        public Rect GetBoundingRectangle(Bounds<Coordinates2D<OivCT>> bounds)
        {
            return new Rect(GetPoint(bounds.Min), GetPoint(bounds.Max));
        }
    }
}
