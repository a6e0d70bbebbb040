using System.Linq;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// The line's ends, copies and comparison, as the desktop's location service uses them.
    /// </summary>
    public partial class GeographicLine
    {
        public GeographicPoint Start => Points.FirstOrDefault();

        public GeographicPoint End => Points.LastOrDefault();

        public bool HasValidXYCoordinates => Points.Count > 0 && Points.All(p => p.HasValidXYCoordinates);

        public void SetPoint(GeographicPoint point, int index)
        {
            Points[index] = point;
        }

        /// <summary>A copy of the line holding copies of its points.</summary>
        public object Clone()
        {
            return new GeographicLine(Points.Select(p => (GeographicPoint)p.Clone())) { ZAware = ZAware };
        }

        /// <summary>
        /// True when both lines run through the same points in the same order, leaving out the
        /// points of the given type on both.
        /// </summary>
        public bool EqualTrajectory(GeographicLine other, GeographicPointType ignoredType)
        {
            if (other == null)
                return false;
            var mine = Points.Where(p => p.GeographicType != ignoredType).ToList();
            var theirs = other.Points.Where(p => p.GeographicType != ignoredType).ToList();
            return mine.Count == theirs.Count && mine.Zip(theirs, (a, b) => a.EqualXY(b)).All(equal => equal);
        }
    }
}
