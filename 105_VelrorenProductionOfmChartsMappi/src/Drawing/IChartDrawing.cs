/*
 * Contract for a chart drawing tool: four mouse handlers each take the event and a point supplied
 * by the caller, alongside RenderChartDrawing and Complete.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// The chart drawing interface class.
    /// </summary>
    public interface IChartDrawing
    {
        void DrawingMouseDown(MouseButtonEventArgs e, Point mousePoint);

        void DrawingMouseMove(MouseEventArgs e, Point mousePoint);

        void DrawingMouseUp(MouseButtonEventArgs e, Point mousePoint);

        void DrawingMouseDoubleClick(MouseButtonEventArgs e, Point mousePoint);

        void RenderChartDrawing();

        void Complete();
    }

}
