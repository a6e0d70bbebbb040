using System;
using System.Linq;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Sets short dual tubing strings and the long tubing beside them apart inside their outer
    /// string: the short string to the right, the long string to the left, each with a clearance
    /// of a twentieth of its own OD to the outer wall. Strings with offsets are left alone.
    /// </summary>
    [Obsolete("Not recommended to use")]
    public class ShortDualTubingOffSetCalculator : OffSetCalculator
    {
        public ShortDualTubingOffSetCalculator(Wellbore wellbore)
            : base(wellbore)
        {
        }

        public override bool CanCalculate()
        {
            return Wellbore.VerticalView.TubularStrings.Any(ts => ts.IsShortDualTubing);
        }

        protected override void DoCalculate()
        {
            foreach (var shortString in Wellbore.VerticalView.TubularStrings.Where(ts => ts.IsShortDualTubing).ToList())
            {
                Offset(shortString, false);
                var longString = shortString.GetAdjacentString();
                if (longString != null)
                {
                    Offset(longString, true);
                }
            }
        }

        private static void Offset(TubularString tubularString, bool left)
        {
            if (tubularString.HasUserSetOffsets || tubularString.Offsets.Count != 0)
            {
                return;
            }

            var outerString = tubularString.GetOuterTubularStringAtDepth(tubularString.TopDepth);
            if (outerString == null)
            {
                return;
            }

            tubularString.OffsetDualString(outerString.GetMinID(tubularString.TopDepth), tubularString.PrimaryOD / 20, left);
        }
    }
}
