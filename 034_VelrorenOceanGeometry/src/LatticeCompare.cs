/*
 * Compares a sub lattice against a reference lattice and records how they relate, as inline and
 * crossline begin, end and increment values plus a set of flags. The constructor takes the six
 * range values from LatticeUtils.GetSubsampleFactors and sets Incompatible when that call returns
 * false, in which case the other relation flags stay false. Otherwise it derives each flag from
 * the signs and sizes of those values. ToString reports every set flag followed by both ranges.
 */
using System;
using System.Globalization;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    public class LatticeCompare
    {
        private readonly int inlineBegin;
        private readonly int inlineEnd;
        private readonly int inlineIncrement = 1;
        private readonly int crosslineBegin;
        private readonly int crosslineEnd;
        private readonly int crosslineIncrement = 1;
        private readonly bool incompatible;
        private readonly bool renumbered;
        private readonly bool noOverlap;
        private readonly bool partOutside;
        private readonly bool smallerArea;
        private readonly bool subsampled;
        private readonly bool flipped;
        private readonly bool identical;

        public int InlineBegin => inlineBegin;
        public int InlineEnd   => inlineEnd;
        public int InlineIncrement => inlineIncrement;
        public int CrosslineBegin  => crosslineBegin;
        public int CrosslineEnd    => crosslineEnd;
        public int CrosslineIncrement => crosslineIncrement;
        public bool Incompatible => incompatible;
        public bool Renumbered   => renumbered;
        public bool NoOverlap => noOverlap;
        public bool PartOutside => partOutside;
        public bool SmallerArea => smallerArea;
        public bool Subsampled  => subsampled;
        public bool Flipped => flipped;
        public bool Identical => identical;

        public LatticeCompare(ILattice refLattice, ILattice subLattice)
        {
            incompatible = !LatticeUtils.GetSubsampleFactors(refLattice, subLattice,
                                                   out inlineBegin, out inlineEnd,
                                                   out inlineIncrement,
                                                   out crosslineBegin, out crosslineEnd,
                                                   out crosslineIncrement);
            if (!incompatible)
            {
                renumbered = !LatticeUtils.EqualAnnotation(refLattice, subLattice);
                // No overlap when any inline offset is below minus the sub lattice's SizeI, or any
                // crossline offset is below minus its SizeJ; for example, SizeI 100 and
                // inlineBegin -101 gives noOverlap.
                noOverlap = inlineBegin < (-subLattice.Single.SizeI) ||
                            inlineEnd   < (-subLattice.Single.SizeI) ||
                            crosslineBegin < (-subLattice.Single.SizeJ) ||
                            crosslineEnd   < (-subLattice.Single.SizeJ);
                // Both flags require overlap and can be true together, for example inlineBegin -5
                // with crosslineEnd 3.
                partOutside = !noOverlap && (inlineBegin  < 0 || inlineEnd   < 0 || crosslineBegin < 0 || crosslineEnd < 0);
                smallerArea = !noOverlap && (inlineBegin  > 0 || inlineEnd   > 0 || crosslineBegin > 0 || crosslineEnd > 0);
                // A step of -2 counts as both subsampled and flipped.
                subsampled = Math.Abs(inlineIncrement) != 1 || Math.Abs(crosslineIncrement) != 1;
                flipped = inlineIncrement < 0 || crosslineIncrement < 0;
            }
            // Computed outside the if, so an incompatible comparison is never identical.
            identical = !incompatible && !renumbered && !smallerArea && !partOutside &&
                        !noOverlap && !subsampled && !flipped;
        }

        public override string ToString()
        {
            // Each set flag adds a word with a trailing space; with none set, the text starts at "
            // ix(".
            return string.Format(CultureInfo.InvariantCulture,
                    "{0}{1}{2}{3}{4}{5}{6}{7} ix({8},{9},{10}) cy({11},{12},{13})",
                    incompatible ? "Incompatible " : "",
                    renumbered ? "Renumbered " : "",
                    noOverlap ? "NoOverlap " : "",
                    partOutside ? "PartOutside " : "",
                    smallerArea ? "SmallerArea " : "",
                    subsampled ? "Subsampled " : "",
                    flipped ? "Flipped " : "",
                    identical ? "Identical " : "",
                    inlineBegin, inlineEnd, inlineIncrement,
                    crosslineBegin, crosslineEnd, crosslineIncrement);
        }
    }
}
