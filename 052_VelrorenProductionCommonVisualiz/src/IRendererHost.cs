/*
 * The host side of rendering: it adds and removes renderers, takes redraw requests that can flag a
 * map update, and exposes the screen converter.
 */
namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IRendererHost
    {
        void DrawingRequested(IRenderer renderer, bool mapUpdated = false);
        void AddRenderer(IRenderer renderer);
        void RemoveRenderer(IRenderer renderer);
        void RendererRemoved();

        IScreenConvert ScreenConverter { get; }

    }
}
