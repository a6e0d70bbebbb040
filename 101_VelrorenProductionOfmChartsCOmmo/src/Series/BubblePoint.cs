// Written for this build: the first commit's line series (102) place their points on screen as
// these, but no part holds the class. Only the members that its callers use.
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    /// <summary>
    /// A data point of a line series placed on screen: its pixel position with the values, entity,
    /// brush and shape of the point it stands for.
    /// </summary>
    public class BubblePoint : ScatterSeriesItem
    {
        public BubblePoint(double xPixel, double yPixel, double radiusValue, double fillValue, double xValue, double yValue,
            Entity entity, SolidColorBrush pointBrush, MarkerType pointShape, bool isSelected = false)
        {
            XPixel = xPixel;
            YPixel = yPixel;
            RadiusValue = radiusValue;
            YBubbleFill = fillValue;
            XValue = xValue;
            YValue = yValue;
            Entity = entity;
            PointBrush = pointBrush;
            PointShape = pointShape;
            IsSelected = isSelected;
        }
    }
}
