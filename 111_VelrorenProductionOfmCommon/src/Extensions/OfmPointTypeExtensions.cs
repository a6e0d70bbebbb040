/*
 * Converts point styles between OfmPointType, their names and the chart library's MarkerType, and
 * adds an IndexWhere search over any sequence. The two MarkerType switches mirror each other, so
 * every listed member converted one way and back returns itself, with WellSymbol carried through
 * MarkerType.Unset.
 */
using System;
using System.Collections.Generic;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Common.Extensions
{
    /// <summary>
    /// Extensions methods for point type data types.
    /// </summary>
    public static class OfmPointTypeExtensions
    {
        /// <summary>
        /// Unparseable or null text gives None; numeric text parses even when no named member
        /// matches, as Enum.TryParse allows.
        /// </summary>
        public static OfmPointType Parse(this string pointType)
        {
            OfmPointType result;
            if (Enum.TryParse(pointType, out result))
            {
                return result;
            }

            return OfmPointType.None;
        }

        public static MarkerType ToMarkerType(this OfmPointType pointType)
        {
            switch (pointType)
            {
                case OfmPointType.Automatic: return MarkerType.Automatic;
                case OfmPointType.Circle: return MarkerType.Circle;
                case OfmPointType.Diamond: return MarkerType.Diamond;
                case OfmPointType.Hexagon: return MarkerType.Hexagon;
                case OfmPointType.Hexagram: return MarkerType.Hexagram;
                case OfmPointType.None: return MarkerType.None;
                case OfmPointType.Pentagon: return MarkerType.Pentagon;
                case OfmPointType.Pentagram: return MarkerType.Pentagram;
                case OfmPointType.Pyramid: return MarkerType.Pyramid;
                case OfmPointType.Square: return MarkerType.Square;
                case OfmPointType.Tetragram: return MarkerType.Tetragram;
                case OfmPointType.Triangle: return MarkerType.Triangle;
                // WellSymbol goes out as Unset, and ToOfmPointType maps Unset back to WellSymbol,
                // so the pair round-trips.
                case OfmPointType.WellSymbol: return MarkerType.Unset;
                default: return MarkerType.None;
            }
        }

        public static OfmPointType ToOfmPointType(this MarkerType markerType)
        {
            switch (markerType)
            {
                case MarkerType.Automatic: return OfmPointType.Automatic;
                case MarkerType.Circle: return OfmPointType.Circle;
                case MarkerType.Diamond: return OfmPointType.Diamond;
                case MarkerType.Hexagon: return OfmPointType.Hexagon;
                case MarkerType.Hexagram: return OfmPointType.Hexagram;
                case MarkerType.None: return OfmPointType.None;
                case MarkerType.Pentagon: return OfmPointType.Pentagon;
                case MarkerType.Pentagram: return OfmPointType.Pentagram;
                case MarkerType.Pyramid: return OfmPointType.Pyramid;
                case MarkerType.Square: return OfmPointType.Square;
                case MarkerType.Tetragram: return OfmPointType.Tetragram;
                case MarkerType.Triangle: return OfmPointType.Triangle;
                case MarkerType.Unset: return OfmPointType.WellSymbol;
                default: return OfmPointType.None;
            }
        }

        /// <summary>
        /// Returns the zero-based index of the first element the predicate accepts, or -1 when none
        /// does; for "a", "b", "c" with x == "b" the result is 1.
        /// </summary>
        public static int IndexWhere<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            try
            {
                // A null source throws when its enumerator is requested, and the outer catch turns
                // that, along with any failure while disposing, into -1.
                using (var enumerator = source.GetEnumerator())
                {
                    var index = 0;
                    // An exception from MoveNext or the predicate is swallowed by the inner catch,
                    // so the search stops there and the method returns -1 even if a match lies
                    // further on.
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            TSource current = enumerator.Current;
                            if (predicate(current))
                            {
                                return index;
                            }

                            index++;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
                return -1;
            }

            return -1;
        }
    }
}
