// Written for this build: the first commit uses this label of the map's scale grid but no part
// holds it. Only the members that its callers use.
using System;

namespace Velroren.Production.Ofm.Charts.Mapping.View
{
    /// <summary>
    /// The coordinate a scale-grid line stands at: its value (in map units divided by the map's
    /// scale) and whether it is a longitude or a latitude.
    /// </summary>
    public class GeoCoordinate
    {
        public GeoCoordinate(double value, GeoCoordinateType type, double scale)
        {
            Value = value;
            Type = type;
            Scale = scale;
        }

        public double Value { get; }

        public GeoCoordinateType Type { get; }

        public double Scale { get; }

        /// <summary>The value in map units, as the grid shows it.</summary>
        public override string ToString()
        {
            return Math.Round(Value * Scale, 6).ToString("0.######");
        }
    }
}
