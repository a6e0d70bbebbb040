/*
 * Answers length and depth questions about the tubing and casing strings of the one borehole given
 * at construction. Length properties return 0 when the relevant string fails its validity check,
 * so an invalid string never contributes a computed length. Depth checks test whether a depth
 * falls in the range of any tubing-only section of a chosen string, and the combined checks are
 * built from that single test.
 */
using System;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Object = System.Object;

    public class WellStringLengthHelper
    {
        private readonly Borehole borehole;

        public WellStringLengthHelper(Borehole borehole)
        {
            this.borehole = borehole;
        }

        public bool ValidMainStringTubing
        {
            get { return borehole.TubingWellString.IsValidTubing; }
        }

        public bool ValidSecondaryStringTubing
        {
            get
            { return borehole.SecondaryTubingWellString.IsValidTubing; }
        }

        public double MainStringTubingLength
        {
            get
            {
                // An invalid main tubing string gives 0 instead of a computed length; the
                // secondary length and InvalidTubingLengths follow the same convention.
                if (!ValidMainStringTubing) return 0;
                return borehole.TubingWellString.CalcTotalLengthTubingOnly();
            }
        }

        public double SecondaryStringTubingLength
        {
            get
            {
                if (!ValidSecondaryStringTubing) return 0;
                return borehole.SecondaryTubingWellString.CalcTotalLengthTubingOnly();
            }
        }

        public double TubingTopMeasuredDepth
        {
            get
            {
                if (!ValidMainStringTubing) return 0;
                // The first of the valid sections, in their ordered sequence, supplies the top
                // measured depth.
                return borehole.TubingWellString.ValidOrderedSections.First().TopMeasuredDepth;
            }
        }

        public bool InvalidTubingLengths
        {
            // True when the secondary string's length is greater than the main one within the
            // helper's tolerance. Because an invalid string counts as 0, a valid secondary string
            // with an invalid main string compares its length against 0.
            get { return DataHelper.AlmostGreaterThan(SecondaryStringTubingLength, MainStringTubingLength); }
        }

        public double CasingStringTubingLength
        {
            get
            {
                if (!borehole.CasingWellString.IsValidCasing) return 0;
                return borehole.CasingWellString.CalcTotalLengthCasingString(true);
            }
        }
        
        public bool HasTailPipe
        {
            get
            {
                // True when any valid well string has a first tail pipe; an empty list of valid
                // strings gives false.
                return borehole.GetValidWellStrings().FirstOrDefault(ws => ws.FirstTailPipe != null) != null;
            }
        }

        public bool IsDualString
        {
            get { return borehole.WellHead.IsDualString(); }
        }

        public bool IsConcentricTubing
        {
            get { return borehole.WellHead.IsConcentricTubing(); }
        }

        public bool IsDepthWithinShortTubing(double depth)
        {
            return IsDepthWithin(borehole.ShortWellString, depth);
        }

        public bool IsDepthWithinOuterTubing(double depth)
        {
            return IsDepthWithin(borehole.OuterWellString, depth);
        }

        public bool IsDepthWithinLongTubing(double depth)
        {
            return IsDepthWithin(borehole.LongWellString, depth);
        }

        public bool IsDepthWithinInnerTubing(double depth)
        {
            return IsDepthWithin(borehole.InnerWellString, depth);
        }

        public bool IsDepthWithinBothTubing(double depth)
        {
            return IsDepthWithin(borehole.TubingWellString, depth) && IsDepthWithin(borehole.SecondaryTubingWellString, depth);
        }

        public bool IsDepthWithinLongestTubingOnly(double depth)
        {
            // Within the longest tubing string but not inside both the main and secondary strings.
            // For example, depth 1500 with main tubing down to 2000 and secondary tubing down to
            // 1200 gives true when the main string is the longest.
            return IsDepthWithin(borehole.GetLongestTubingString(), depth) && !IsDepthWithinBothTubing(depth);
        }

        public bool IsDepthWithinTubingOrTailPipe(double depth)
        {
            // The tail pipe part of the test uses only the main tubing string.
            return IsDepthWithin(borehole.GetLongestTubingString(), depth) || IsDepthWithinTailPipe(depth);
        }

        public bool IsDepthWithinTailPipe(double depth)
        {
            return borehole.TubingWellString.IsDepthWithinTailPipe(depth);
        }

        private bool IsDepthWithin(Velroren.Production.Engineering.Model.StandardDomain.WellString wellString, double depth)
        {
            // True when any tubing-only section's range contains the depth; a string with no such
            // sections gives false.
            return wellString.TubingSectionsOnly.Any(section => section.Range.IsWithin(depth));
        }
    }
}
