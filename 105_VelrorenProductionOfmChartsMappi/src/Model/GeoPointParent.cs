using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// Pairs a screen or map point with a display colour. Both values are set at construction and
    /// stay mutable.
    /// </summary>
    public class GeoPointParent
    {
        public GeoPointParent(Point geoPoint, Color color)
        {
            GeoPoint = geoPoint;
            Color = color;
        }

        public Point GeoPoint { set; get; }

        public Color Color { set; get; }
    }
}
