/*
 * Shifts each string holding a pump sub sideways by a fraction of the sub's OD, then sizes the
 * next item below to the sub's bottom thread. Strings with user-set offsets or existing offset
 * entries are left untouched. The work runs through the base Calculate inside one wellbore update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.UI.WellboreSchematic;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    [Obsolete("Not recommended to use")]
    public class PumpSubOffSetCalculator : OffSetCalculator
    {
        public PumpSubOffSetCalculator(Wellbore wellbore) : base(wellbore)
        {
        }

        private bool HasPumpSubs
        {
            get
            {
                return GetItemsOfType<PumpSub>().Any();
            }
        }

        public override bool CanCalculate()
        {
            return HasPumpSubs;
        }

        protected override void DoCalculate()
        {
            AlignStringsBelowPumpSub(GetItemsOfType<PumpSub>());
        }

        private void AlignStringsBelowPumpSub(IEnumerable<PumpSub> pumpSubs)
        {
            foreach (var psub in pumpSubs)
            {
                // User-set offsets take precedence, and such a string is skipped.
                if (psub.TubularString != null && !psub.TubularString.HasUserSetOffsets)
                {
                    AlignPumpSubLongString(psub);
                }
            }
        }

        private void AlignPumpSubLongString(PumpSub psub)
        {
            // A string that already has any offset entry is skipped as well.
            if (psub.TubularString == null || psub.TubularString.Offsets.Count != 0) return;

            // GetToolOffset gives 0.05 × OD, or 0 with no outer string. The negated value is
            // added, e.g. -0.325 for OD 6.5.
            var offset = GetToolOffset(psub, psub.TubularString);

            psub.TubularString.AddOffsetEntries(-offset);

            SetThreadSizeOfItemBelowPumpSub(psub);
        }

        /// <summary>
        /// Snaps the first string item deeper than the pump sub, skipping packers and hangers,
        /// to the sub's bottom thread size. Nothing happens when there is no such item.
        /// </summary>
        private static void SetThreadSizeOfItemBelowPumpSub(PumpSub psub)
        {
            // FirstOrDefault takes the first match in the collection's own order.
            psub.TubularString.TubularItems.Where(titem => titem.TubularItemType != TubularItemType.Packer
                                                                                            && !(titem is TubingHanger) &&
                                                                                            titem.TopDepth > psub.TopDepth)
                                                                        .FirstOrDefault()?
                                                                        .SnapToTopThreadSize(psub.BottomThreadSize);
        }
    }
}
