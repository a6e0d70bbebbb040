using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// The point as the model's <see cref="IGeographicPoint"/>: the item it belongs to, its
    /// comparisons (within the model's map tolerance; a surface location is compared with its
    /// schematic position, whose height is its Z) and its copies.
    /// </summary>
    public partial class GeographicPoint : IGeographicPoint
    {
        public DurableId Id { get; set; }

        public string Category { get; set; }

        public string Crs { get; set; }

        public string Unit { get; set; }

        public bool EqualXY(IGeographicPoint geographicPoint) =>
            geographicPoint != null && Equal(X, geographicPoint.X) && Equal(Y, geographicPoint.Y);

        /// <remarks>A surface location keeps no clustered position, so <paramref name="useClusteredPosition"/> compares the same position.</remarks>
        public bool EqualXY(SurfaceLocation location, bool useClusteredPosition = false) =>
            location != null && Equal(X, location.SchematicLongitude) && Equal(Y, location.SchematicLatitude);

        public bool EqualXYZ(IGeographicPoint geographicPoint) =>
            EqualXY(geographicPoint) && Equal(Z, geographicPoint.Z);

        public bool EqualXYZ(double xValue, double yValue, double zValue) =>
            Equal(X, xValue) && Equal(Y, yValue) && Equal(Z, zValue);

        /// <summary>Z is compared only where this point has one.</summary>
        public bool EqualXYZ(SurfaceLocation location, bool useClusteredPosition = false) =>
            EqualXY(location, useClusteredPosition) && (!HasValidZCoordinate || Equal(Z, location.Height));

        public bool EqualXY(SimpleGeographicSurvey survey) =>
            survey != null && Equal(X, survey.Longitude) && Equal(Y, survey.Latitude);

        public bool EqualXYZ(SimpleGeographicSurvey survey) =>
            EqualXY(survey) && Equal(Z, survey.Elevation);

        public Point ToPoint() => new Point(X, Y);

        public object Clone() => MemberwiseClone();

        public bool IsVertex() => GeographicType == GeographicPointType.Vertex;

        /// <summary>A copy of the point moved by the given offset.</summary>
        public GeographicPoint Shift(Point shift)
        {
            var shifted = (GeographicPoint)Clone();
            shifted.X += shift.X;
            shifted.Y += shift.Y;
            return shifted;
        }

        private static bool Equal(double a, double b) => a.AlmostEqualAbsolute(b, DataHelper.MapTolerance);
    }
}
