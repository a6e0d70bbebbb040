using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// An ordered line of geographic points, such as the route of a flowline.
    /// </summary>
    public partial class GeographicLine
    {
        public GeographicLine()
        {
            Points = new List<GeographicPoint>();
        }

        public GeographicLine(IEnumerable<GeographicPoint> points)
        {
            Points = new List<GeographicPoint>(points);
            ZAware = Points.Count > 0 && Points.All(p => p.HasValidZCoordinate);
        }

        public List<GeographicPoint> Points { get; }

        /// <summary>
        /// Whether the points carry elevations.
        /// </summary>
        public bool ZAware { get; set; }

        public bool HasValidZCoordinates => ZAware && Points.All(p => p.HasValidZCoordinate);

        public void AddPoint(GeographicPoint point)
        {
            Points.Add(point);
        }
    }
}
