namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    using System.Collections.Generic;
    using System.Linq;

    using Velroren.Ocean.UI.WellboreSchematic;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Public Tubular String
    /// </summary>
    public class PipesimTubularString : TubularString
    {
        private readonly bool _isDualString;

        private readonly WellString _wellString;

        /// <summary>
        /// The bottom casing depth, used to calculate the <see cref="LongTubingBendedSection"/> if <see cref="_isDualString"/> is true.
        /// </summary>
        private readonly double _casingLength;

        /// <summary>
        /// TubularString Constructor
        /// </summary>
        /// <param name="ws">Well String</param>
        /// <param name="isDualString">True if Well String has dual strings</param>
        /// <param name="casingLength">casing length</param>
        public PipesimTubularString(WellString ws, bool isDualString, double casingLength)
        {
            this._wellString = ws;
            this._isDualString = isDualString;
            this._casingLength = casingLength;
        }

        /// <summary>
        /// The bottom depth for calculating offsets.
        /// </summary>
        /// <remarks>For drawing some tubing, the string may technically have a very deep bottom depth because
        /// it curves to meet the bottom of the well. Offsetting these drawings will look wrong.
        /// Override this function to return the correct depth.</remarks>
        public override double BottomDepthForOffsetCalculation
        {
            get
            {
                // A single-string well always uses its own bottom depth.
                if (!this._isDualString)
                {
                    return this.BottomDepth;
                }

                switch (this.TubularType)
                {
                    case TubularType.LongTubingString:
                        // In a dual well, the long tubing's bottom depth runs through the bend to
                        // the well bottom. The long tubing therefore measures offsets to the
                        // tubing-only length instead.
                        return this._wellString.CalcTotalLengthTubingOnly();
                    default:
                        return this.BottomDepth;
                }
            }
        }

        /// <summary>
        /// Bottom offset of the tubing.
        /// </summary>
        /// <param name="offset">Diameter based bottom offset of tubing.</param>
        /// <returns>IEnumerable of tubing bottom offsets.</returns>
        /// <remarks>Explicitly set the offset for long tubings regardless of if it is within a valid range.</remarks>
        public override IEnumerable<OffsetEntry> BottomOffset(double offset)
        {
            var bendingSection = default(LongTubingBendedSection);
            if (!this.LongTubingShouldIncludeABendedSection(out bendingSection))
            {
                return base.BottomOffset(offset);
            }

            // The offset falls from its full value at the section top to zero at the section
            // bottom. This pulls the tubing back to the centre.
            var offsets = new List<OffsetEntry>
                              {
                                  new OffsetEntry(bendingSection.TopMd, offset),
                                  new OffsetEntry(bendingSection.BottomMd, 0)
                              };
            // Sorted so the entries ascend by depth, whichever end is shallower.
            return offsets.OrderBy(o => o.Depth);
        }

        public bool InLongTubingBendingRange(double md, bool excludeStartEnd = true)
        {
            var bendingSection = default(LongTubingBendedSection);
            return this.LongTubingShouldIncludeABendedSection(out bendingSection)
                   && bendingSection.IsWithin(md, excludeStartEnd);
        }

        public DoubleRange LongTubingBendingSectionRange()
        {
            var bendingSection = default(LongTubingBendedSection);
            // Returns null when there is no valid bend, so callers must handle null.
            return !this.LongTubingShouldIncludeABendedSection(out bendingSection) ? null : bendingSection.Range;
        }

        /// <summary>
        /// For dual Long Tubing, the bending section needs to be added.
        /// </summary>
        /// <param name="bendedSection">the bended section calculated from this top string</param>
        /// <returns>true if this tubularString is Long Tubing and is with dual strings</returns>
        /// <remarks>Should not check <see cref="BaseTubularString.IsWithinValidRange"/>, because the design is not completed.</remarks>
        private bool LongTubingShouldIncludeABendedSection(out LongTubingBendedSection bendedSection)
        {
            bendedSection = null;
            // Only the long tubing of a dual well bends, and only when an adjacent string exists.
            if (!this._isDualString || !this.IsLongTubing)
            {
                return false;
            }

            var bottomString = this.GetAdjacentString();
            if (bottomString == null)
            {
                return false;
            }

            bendedSection = new LongTubingBendedSection(
                this._wellString.CalcTotalLengthTubingOnly(),
                bottomString.BottomDepth,
                this._casingLength);
            // An invalid section returns false but leaves a non-null out value, so callers must
            // ignore the out value whenever the result is false.
            return bendedSection.IsValid;
        }
    }
}
