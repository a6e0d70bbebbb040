/*
 * A straight 3D segment with a colour, used to paint the colour runs of one line along the
 * geometry of another. The two-point constructor stores the start and the direction, so PointAt
 * can interpolate by a fraction from 0 to 1. The length-only constructor carries no positions and
 * serves only as a length and colour share. Combine walks the outer segments and the inner colour
 * runs together on scales normalised to 1, cutting outer segments wherever an inner run ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OIV.Inventor;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class LineSegment
    {
        private readonly SbVec3f direction;
        private readonly SbVec3f startPosition;
        /// <summary>
        /// Read only by IsEndPoint.
        /// </summary>
        private SbVec3f endPosition;

        public readonly uint Color;
        public readonly double Length;

        public LineSegment(SbVec3f startLocation, SbVec3f endLocation, uint color = 0)
        {
            startPosition = startLocation;
            endPosition = endLocation;
            direction = new SbVec3f(endLocation.X - startLocation.X, endLocation.Y - startLocation.Y,
                endLocation.Z - startLocation.Z);
            Length = direction.Length();
            Color = color;
        }

        /// <summary>
        /// Carries no positions, so it is used only for its Length and Color, as in Normalize and
        /// the default run in Combine.
        /// </summary>
        public LineSegment(double length, uint color)
        {
            Length = length;
            Color = color;
        }

        public static IEnumerable<LineSegment> Combine(IReadOnlyCollection<LineSegment> outerSegmentCollection,
            IReadOnlyCollection<LineSegment> innerSegmentCollection, uint defaultColor)
        {
            var outerTotalLength = outerSegmentCollection.Sum(x => x.Length);
            var innerTotalLength = innerSegmentCollection.Sum(x => x.Length);
            // When either side has no length, the other side's geometry is copied in the default
            // colour.
            if (innerTotalLength <= 0)
            {
                foreach (var s in outerSegmentCollection)
                {
                    yield return new LineSegment(s.PointAt(0), s.PointAt(1), defaultColor);
                }
            }
            else if (outerTotalLength <= 0)
            {
                foreach (var s in innerSegmentCollection)
                {
                    yield return new LineSegment(s.PointAt(0), s.PointAt(1), defaultColor);
                }
            }
            else
            {
                // The inner collection is non-empty here because its total length is positive.
                var innerEnumerator = innerSegmentCollection.GetEnumerator();
                innerEnumerator.MoveNext();

                // Both sides are divided by their totals, so lengths in different units can be
                // compared.
                var innerSegment = innerEnumerator.Current.Normalize(innerTotalLength);
                var innerOffset = 0.0;

                foreach (var outerSegment in outerSegmentCollection)
                {
                    var outerOffset = 0.0;
                    var outerLength = outerSegment.Length / outerTotalLength;
                    // While the rest of this outer segment is longer than the rest of the current
                    // run, a piece ending where the run ends is emitted. With outer normalised
                    // lengths 0.25 and 0.75 and runs 0.5 (A) and 0.5 (B): outer 1 is all A; outer
                    // 2 is A up to fraction 1/3, then B to 1.
                    while (outerLength - outerOffset > innerSegment.Length - innerOffset)
                    {
                        var startFraction = outerOffset / outerLength;
                        var innerResidual = innerSegment.Length - innerOffset;
                        var endFraction = (outerOffset + innerResidual) / outerLength;
                        yield return new LineSegment(outerSegment.PointAt(startFraction),
                            outerSegment.PointAt(endFraction), innerSegment.Color);
                        // If the runs are used up before the outer line ends, for example through
                        // rounding, a run of length 1 in the default colour covers the rest.
                        innerSegment = innerEnumerator.MoveNext()
                            ? innerEnumerator.Current.Normalize(innerTotalLength)
                            : new LineSegment(1.0, defaultColor);
                        innerOffset = 0;
                        outerOffset += innerResidual;
                    }

                    var outerResidual = outerLength - outerOffset;
                    yield return new LineSegment(outerSegment.PointAt(outerOffset / outerLength),
                        outerSegment.PointAt(1), innerSegment.Color);

                    // The tail of this outer segment used up part of the current run, so the next
                    // outer segment starts that far into it.
                    innerOffset += outerResidual;
                }
            }
        }

        public LineSegment Normalize(double totalLength)
        {
            return new LineSegment(Length / totalLength, Color);
        }

        /// <summary>
        /// An offset of 0 gives the start and 1 the end; values outside that range extrapolate
        /// along the same line.
        /// </summary>
        public SbVec3f PointAt(double offset)
        {
            return new SbVec3f(
                (float)(startPosition.X + (direction.X) * offset),
                (float)(startPosition.Y + (direction.Y) * offset),
                (float)(startPosition.Z + (direction.Z) * offset));
        }

        public bool IsEndPoint(Coordinates2D<OivCT> point)
        {
            // Compares only X and Y against either end, within 0.0001; Z is ignored.
            return ((Math.Abs(point.X - endPosition.X) <= 0.0001) && (Math.Abs(point.Y - endPosition.Y) <= 0.0001)) ||
                   ((Math.Abs(point.X - startPosition.X) <= 0.0001) && (Math.Abs(point.Y - startPosition.Y) <= 0.0001));
        }
    }
}
