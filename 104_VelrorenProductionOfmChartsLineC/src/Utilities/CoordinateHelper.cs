/*
 * Converts the current mouse position over a data chart into a value on the given axis. It takes
 * the chart's outer content presenter and the presenter nested inside it, and builds a layout
 * rectangle from the axis width and chart height. It then unscales the mouse X through the chart's
 * current window rectangle. When the chart or either presenter is missing it returns
 * double.MinValue.
 */
using Infragistics.Controls.Charts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static Infragistics.Windows.Utilities;

namespace Velroren.Production.Ofm.Charts.LineChart.Utilities
{
  public static class CoordinateHelper
  {
    public static double GetAxisXValue(this Axis axis)
    {
      if (axis.SeriesViewer == null)
        return double.MinValue;
      var windowRect = axis.SeriesViewer.WindowRect;
      var result = double.MinValue;
      if (!(GetDescendantFromType(axis.SeriesViewer, typeof(ContentPresenter), false) is ContentPresenter
        contentPresenter1))
        return result;
      if (!(GetDescendantFromType(contentPresenter1, typeof(ContentPresenter), false) is ContentPresenter
        contentPresenter2))
        return result;
      // The inner presenter's offset inside the outer one gives the left edge of the layout
      // rectangle, so the mouse X and the layout share one frame.
      var point1 = contentPresenter2.TranslatePoint(new Point(0.0, 0.0), contentPresenter1);
      var layoutRect = new Rect(point1.X, 0.0, axis.ActualWidth, axis.SeriesViewer.ActualHeight);
      var point2 = Mouse.GetPosition(contentPresenter1);
      result = axis.GetUnscaledValue(point2.X, new ScalerParams(windowRect, layoutRect, axis.IsInverted));
      return result;
    }
  }
}
