/*
 * Converts lengths between map units by routing every value through meters. A Unit is turned into
 * its index in a fixed table, the value is converted to meters by that index's formula, and then
 * it is converted from meters to the target unit. Degrees and radians follow the same path through
 * approximate spherical formulas. The unknown unit, and any unit missing from the table, make the
 * value pass through unchanged.
 */
using System;
using System.Linq;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Utilities
{
    public class Units
    {
        #region Utility
        /// <summary>
        /// An entry's position is the index used by the switch statements in _ToMeters and
        /// _FromMeters, so reordering this table changes conversions. UnitToInt returns the first
        /// match, so Unit.UNKNOWN always maps to 7, and indices 8 to 12 can only be reached through
        /// an index passed directly.
        /// </summary>
        private static Unit[] units = new Unit[]
                {
                    Unit.DEGREE,
                    Unit.CENTIMETER,
                    Unit.INCH,
                    Unit.FOOT,
                    Unit.MILE,
                    Unit.METER,
                    Unit.KILOMETER,
                    Unit.UNKNOWN, // nautical mile
                    Unit.UNKNOWN, // survey inch
                    Unit.UNKNOWN, // survey feet
                    Unit.UNKNOWN, // survey miles
                    Unit.UNKNOWN, // survey nautical mile
                    Unit.UNKNOWN, // pica
                    Unit.RADIAN  // radian
                };

        /// <summary>
        /// The switch formulas use literal numbers, not these fields, so changing a field here
        /// changes no conversion.
        /// </summary>
        public static double _inchesPerMeter = 39.37;
        public static double _metersPerInch = 0.025400050800101603;
        public static double _inchesPerFoot = 12;
        public static double _feetPerYard = 3;
        public static double _inchesPerYard = 36;
        public static double _feetPerMile = 5280;
        public static double _feetPerNauticalMile = 6080.27;
        public static double _inchesPerMile = 63360;
        public static double _inchesPerNauticalMile = 72963.24;


        private static bool _isMapUnitSupported(int i)
        {
            switch (i)
            {
                case 0:					// degrees
                case 3:					// feet
                case 5:					// meters
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A linear search that returns -1 for any unit not in the table; both conversion switches
        /// send -1 to their default branch, which returns the value unchanged.
        /// </summary>
        private static int UnitToInt(Unit u)
        {
            for (int i = 0; i < units.Length; i++)
            {
                if (u == units[i])
                    return (i);
            }

            return (-1);
        }

        private static Unit IntToUnit(int i)
        {
            if (i >= 0 && i < units.Length)
                return units[i];

            return Unit.UNKNOWN;
        }
        #endregion

        #region Conversion methods
        public static double DegreesToRadians(double d)
        {
            return d * 0.017453292519943295;
        }

        public static double RadiansToDegrees(double d)
        {
            return d / 0.017453292519943295;
        }

        /// <summary>
        /// Splits the angle into whole 180-degree laps, truncated toward zero, plus a remainder.
        /// Each lap adds 20,015,077 m, and the remainder adds 12,741,994 times the absolute value
        /// of its half-angle in radians, because atan of the absolute tangent equals that absolute
        /// half-angle when the remainder lies within ±180.
        /// </summary>
        public static double DegreesToMeters(double degrees)
        {
            // Totally inaccurate, but close enough for now.
            // First, we normalize the values to accomodate for a world in which
            // the longitude range spans two laps.
            long laps = (long)(degrees / 180.0);
            double newDegrees = degrees - (laps * 180);
            double radians = DegreesToRadians(newDegrees) / 2.0;
            double sinRadians = Math.Sin(radians);
            double cosRadians = Math.Cos(radians);
            double atan = Math.Atan(Math.Sqrt(sinRadians * sinRadians / (cosRadians * cosRadians)));

            // For 90 degrees: laps is 0, the half-angle is about 0.7854, and the result is about
            // 10,007,539 m. For -200 degrees: laps is -1 and the remainder is -20, giving about
            // -20,015,077 + 2,223,931.
            double diff = (20015077.0 * laps) + (12741994.0 * atan);

            double meters = diff;

            return meters;
        }

        public static double RadiansToMeters(double d)
        {
            return DegreesToMeters(RadiansToDegrees(d));
        }

        /// <summary>
        /// A linear scale: 1,000 m gives about 0.008993 degrees.
        /// </summary>
        public static double MetersToDegrees(double d)
        {
            return d * 0.000008993220293;
        }

        public static double MetersToRadians(double d)
        {
            return DegreesToRadians(MetersToDegrees(d));
        }

        /// <summary>
        /// Converts the coordinates to radians, forms a haversine term, turns it into a central
        /// angle, multiplies by a radius of about 3,963 miles, and converts the miles to meters
        /// through indices 4 and 5, about 1,609.347 m per mile.
        /// </summary>
        private static double _DegreePtsToMeters(double latitude1, double longitude1,
                                                double latitude2, double longitude2)
        {
            if (latitude1 == latitude2 && longitude1 == longitude2)
                return 0.0; // same points, thus no distance/zero length

            // Convert to radians
            double lat1 = Units.DegreesToRadians(latitude1);
            double lat2 = Units.DegreesToRadians(latitude2);
            double lon1 = Units.DegreesToRadians(longitude1);
            double lon2 = Units.DegreesToRadians(longitude2);
            double deltalat = lat2 - lat1;
            double deltalon = lon2 - lon1;
            double haversine = ((Math.Pow(Math.Sin(deltalon / 2.0), 2.0) +
                (Math.Cos(lon1) * Math.Cos(lon2) *
                Math.Pow(Math.Sin(deltalat / 2.0), 2.0))));
            // Math.Min caps the Asin argument at 1 when rounding pushes the square root slightly
            // above it.
            double centralAngle = 2.0 * Math.Asin(Math.Min(1.0, Math.Sqrt(haversine)));

            // Compute "factor" represents effect of varying radius of earth
            // due to different latitudes between the two points 
            // For now use a "constant" for the factor -- not great but
            // better than nothing. A mile here or there won't matter much.
            // This works to the amount of 13
            double factor = 3963.0 - 13.0 * Math.Sin((lon1 + lon2) / (2.0));
            double distance = factor * centralAngle;
            return _Convert(distance, 4 /*miles*/, 5 /*meters*/);
        }

        private static double _Convert(double d, int i, int j)
        {
            return _ConvertUnits(d, i, j);
        }

        /// <summary>
        /// Convert(1, FOOT, INCH) goes from index 3 to index 2: 1 ft becomes about 0.3048006 m,
        /// which becomes about 12.0000 in.
        /// </summary>
        public static double Convert(double d, Unit fromUnit, Unit toUnit)
        {
            return _ConvertUnits(d, UnitToInt(fromUnit), UnitToInt(toUnit));
        }

        /// <summary>
        /// Equal indices return d before it is rounded through meters. Index 7 is the first UNKNOWN
        /// entry, so any conversion to or from Unit.UNKNOWN returns d unchanged.
        /// </summary>
        private static double _ConvertUnits(double d, int i, int j)
        {
            if (i == j)
                return d;

            // Can't really convert a light year to the next nearest planet,
            // so we just return what was passed in.
            if (i == 7 || j == 7)
                return d;

            return _FromMeters(_ToMeters(d, i), j);
        }

        public static double FromMeters(double d, Unit toUnit)
        {
            return _FromMeters(d, UnitToInt(toUnit));

        }

        /// <summary>
        /// The inch-based cases multiply by 39.37 inches per meter and then divide by the target
        /// unit's inches, so 1 m gives about 3.2808 ft in case 3; -1 and any unmatched index return
        /// d.
        /// </summary>
        private static double _FromMeters(double d, int i)
        {
            switch (i)
            {
                default:
                    return (d);
                case 0:
                    return (MetersToDegrees(d));
                case 2:
                    return (d * 39.37);
                case 8:
                    return (d * 39.37 * 72);
                case 3:
                    return (d * 39.37 / 12);
                case 9:
                    return (d * 39.37 / 36);
                case 4:
                    return (d * 39.37 / 63360);
                case 10:
                    return (d * 39.37 / 72963.24);
                case 11:
                    return (d * 1000);
                case 1:
                    return (d * 100);
                case 12:
                    return (d * 10);
                case 13:
                    return MetersToRadians(d);
                case 5:
                    return d;
                case 6:
                    return (d / 1000);

            }
        }

        public static double ToMeters(double d, Unit fromUnit)
        {
            return _ToMeters(d, UnitToInt(fromUnit));
        }

        /// <summary>
        /// Mirrors _FromMeters using 0.0254000508 m per inch, the reciprocal of 39.37, so 12 in and
        /// 1 ft both give about 0.3048006 m; cases 0 and 13 use the spherical approximations.
        /// </summary>
        private static double _ToMeters(double d, int i)
        {
            switch (i)
            {
                default:
                    return (d);
                case 0:
                    return (DegreesToMeters(d));
                case 2:
                    return (d * 0.025400050800101603);
                case 8:
                    return (d * 0.025400050800101603 / 72);
                case 3:
                    return (d * 12 * 0.025400050800101603);
                case 9:
                    return (d * 36 * 0.025400050800101603);
                case 4:
                    return (d * 63360 * 0.025400050800101603);
                case 10:
                    return (d * 72963.24 * 0.025400050800101603);
                case 11:
                    return (d / 1000);
                case 1:
                    return (d / 100);
                case 12:
                    return (d / 10);
                case 13:
                    return RadiansToMeters(d);
                case 5:
                    return d;
                case 6:
                    return (d * 1000);
            }
        }
        #endregion
    }
}
