/*
 * Offset calculator that runs only when the wellbore holds at least one DualFlowHead. For each
 * head, it gives the head's tubular string a single offset entry of minus the tool offset. A
 * string is left as it is when there is none, when its user has set offsets, or when it already
 * has entries.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Obsolete offset calculator, kept for backward compatibility.
    /// </summary>
    [System.Obsolete("Not recommended to use")]
    public class DualFlowHeadOffSetCalculator : OffSetCalculator
    {
        public DualFlowHeadOffSetCalculator(Wellbore wellbore)
            : base(wellbore)
        {
        }

        private bool HasDualFlowHeads
        {
            get
            {
                return GetItemsOfType<DualFlowHead>().Any();
            }
        }

        public override bool CanCalculate()
        {
            return HasDualFlowHeads;
        }
        
        protected override void DoCalculate()
        {
            AlignStringsBelowDualFlowHead(GetItemsOfType<DualFlowHead>());
        }

        private void AlignStringsBelowDualFlowHead(IEnumerable<DualFlowHead> dualFlowHeads)
        {
            foreach (var dualFlowHead in dualFlowHeads)
            {
                // Heads with no string, or whose offsets were set by the user, are skipped.
                if (dualFlowHead.TubularString != null && !dualFlowHead.TubularString.HasUserSetOffsets)
                {
                    AlignDualFlowHeadString(dualFlowHead);
                }
            }
        }

        private void AlignDualFlowHeadString(DualFlowHead dualFlowHead)
        {
            // A string that already has offset entries is left alone, so this does nothing to it.
            if (dualFlowHead.TubularString == null || dualFlowHead.TubularString.Offsets.Count != 0)
            {
                return;
            }

            var length = GetToolOffset(dualFlowHead, dualFlowHead.TubularString);
            // The tool offset of the head within its string is applied negated.
            dualFlowHead.TubularString.AddOffsetEntries(-length);
        }
    }
}
