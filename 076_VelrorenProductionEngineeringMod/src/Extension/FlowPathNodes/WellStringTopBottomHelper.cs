/*
 * Works out measured-depth extents for a borehole's casing, first and second tubing strings and
 * tail pipe, and answers depth questions against them. The constructor reads the borehole once and
 * fixes every depth and range. Single-string wells copy the first tubing values into the
 * second-tubing values, while dual or concentric wells overwrite them from the secondary string.
 * The inner/outer and shorter/longer members are views over the first/second values. Perforation
 * split queries depend on SetFlowPathPerforationHelper having been called first, and the packer
 * and flowing-unit lists are built on first access and then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{

    /// <summary>
    /// Object that calculate well tubing/casing setting depths, top & bottom, single & dual.
    /// </summary>
    public class WellStringTopBottomHelper : IWellTubingInfo, ICloneable
    {
        public bool HasTailPipe { get; }
        public bool IsDualString { get; }
        public bool IsConcentricString { get; }
        public bool IsDualOrConcentric { get { return IsDualString || IsConcentricString; } }
        public bool IsSingleString { get; }
        public double TopFirstTubing { get; }
        /// <summary>
        /// Applies only to concentric strings; both checks use tolerant comparisons, so bottoms
        /// that are almost equal make this and InnerIsShorterThanOuter both false.
        /// </summary>
        public bool InnerIsLongerThanOuter => IsConcentricString && BottomInnerTubing.AlmostGreaterThan(BottomOuterTubing);
        public bool InnerIsShorterThanOuter => IsConcentricString && BottomInnerTubing.AlmostLessThan(BottomOuterTubing);
        public double TopSecondTubing { get; }
        public double BottomFirstTubing { get; }
        public double BottomSecondTubing { get; }
        public double TopInnerTubing => TopFirstTubing;
        public double TopOuterTubing => TopSecondTubing;
        public double BottomInnerTubing => BottomFirstTubing;
        public double BottomOuterTubing => BottomSecondTubing;
        public double TopCasing { get; }
        public double BottomCasing { get; }
        public WellString Casing { get; }
        public WellString FirstTubing { get; }
        public WellString SecondTubing { get; }
        public WellString InnerTubing => FirstTubing;
        public WellString OuterTubing => SecondTubing;
        public TubingSection FirstTailPipe { get; }
        public FlowPathPerforationHelper FlowPathPerforationHelper { get; private set; }
        /// <summary>
        /// For single or concentric strings the bottoms are compared, and a tie picks SecondTubing
        /// as shorter. For a single string both properties refer to the same string. Dual strings
        /// are not compared: SecondTubing is always shorter. Example: concentric with inner bottom
        /// 3000 and outer bottom 2800 gives 3000 &gt;= 2800, so the shorter tubing is SecondTubing
        /// (outer) and LongerTubing gives FirstTubing.
        /// </summary>
        public WellString ShorterTubing => !IsDualString
            ? (BottomFirstTubing.AlmostGreaterThanOrEqualTo(BottomSecondTubing)
                ? SecondTubing
                : FirstTubing)
            : SecondTubing;
        public WellString LongerTubing => !IsDualString
            ? (BottomFirstTubing.AlmostGreaterThanOrEqualTo(BottomSecondTubing)
                ? FirstTubing
                : SecondTubing)
            : FirstTubing;
        /// <summary>
        /// Uses the same choice as ShorterTubing/LongerTubing, so each returned depth belongs to
        /// the string those properties return.
        /// </summary>
        public double BottomShorterTubing => !IsDualString
            ? (BottomFirstTubing.AlmostGreaterThanOrEqualTo(BottomSecondTubing)
                ? BottomSecondTubing
                : BottomFirstTubing)
            : BottomSecondTubing;
        public double BottomLongerTubing => !IsDualString
            ? (BottomFirstTubing.AlmostGreaterThanOrEqualTo(BottomSecondTubing)
                ? BottomFirstTubing
                : BottomSecondTubing)
            : BottomFirstTubing;
        public WellHead Well { get; }
        [CanBeNull]
        public DoubleRange TailPipeRange { get; }
        [CanBeNull]
        public DoubleRange ShortLongRange { get; }
        [CanBeNull]
        public DoubleRange FirstTubingRange { get; }
        [CanBeNull]
        public DoubleRange InnerTubingRange => FirstTubingRange;
        [CanBeNull]
        public DoubleRange OuterTubingRange => SecondTubingRange;
        [CanBeNull]
        public DoubleRange SecondTubingRange { get; }

        /// <summary>
        /// A null borehole returns at once and leaves every depth 0, every flag false, and all
        /// strings and ranges null.
        /// </summary>
        public WellStringTopBottomHelper(Borehole borehole)
        {
            if (borehole == null)
            {
                return;
            }

            Well = borehole.WellHead;
            IsDualString = Well.IsDualString();
            IsConcentricString = Well.IsConcentricTubing();
            IsSingleString = borehole.TubingConfig == TubingConfigType.SingleString;
            Casing = borehole.CasingWellString;
            // The first tubing is the first well string whose section type is Tubing. It stays
            // null when there is none, and then no tubing depths or ranges are set.
            FirstTubing = borehole.WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.Tubing);
            // In a single string the second tubing is the same object as the first, so the
            // two-string properties still return a string.
            SecondTubing = IsSingleString ? FirstTubing : borehole.SecondaryTubingWellString;

            if (FirstTubing != null)
            {
                FirstTailPipe = FirstTubing.FirstTailPipe;
                // A tail pipe counts only on an advanced-type well. TailPipeRange below is built
                // whether or not the well is advanced.
                HasTailPipe = Well.IsAdvancedType() && FirstTailPipe != null;

                if (FirstTubing.IsValidTubing && FirstTubing.ValidOrderedSections.Any())
                {
                    TopFirstTubing = FirstTubing.ValidOrderedSections.First().TopMeasuredDepth;
                    BottomFirstTubing = FirstTubing.CalcTotalLengthTubingOnly();
                    // The second tubing starts equal to the first, so a single string, or a dual
                    // well whose secondary string is invalid, reports equal bottoms that the
                    // shorter/longer logic treats as a tie.
                    TopSecondTubing = TopFirstTubing;
                    BottomSecondTubing = BottomFirstTubing;
                    FirstTubingRange = new DoubleRange(TopFirstTubing, BottomFirstTubing);
                }

                if (!IsSingleString && SecondTubing != null && SecondTubing.IsValidTubing && SecondTubing.ValidOrderedSections.Any())
                {
                    TopSecondTubing = SecondTubing.ValidOrderedSections.First().TopMeasuredDepth;
                    BottomSecondTubing = SecondTubing.CalcTotalLengthTubingOnly();
                    // The range runs from the first bottom to the second bottom in that order, not
                    // sorted by which one is shallower. It is set only here, so single strings
                    // have no short-long range.
                    ShortLongRange = new DoubleRange(BottomFirstTubing, BottomSecondTubing);
                    SecondTubingRange = new DoubleRange(TopSecondTubing, BottomSecondTubing);
                }
            }

            if (Casing != null && Casing.IsValidCasing && Casing.ValidOrderedSections.Any())
            {
                TopCasing = Casing.ValidOrderedSections.First().TopMeasuredDepth;
                BottomCasing = Casing.CalcTotalLengthCasingString(true);
            }

            if (FirstTailPipe != null && FirstTubing != null)
            {
                double topTailPipe = FirstTailPipe.TopMeasuredDepth;
                double bottomTailPipe = FirstTubing.CalcTotalLengthTailPipeString();
                TailPipeRange = new DoubleRange(topTailPipe, bottomTailPipe);
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow: the clone shares the WellString objects, the perforation
        /// helper and any packer or flowing-unit lists already cached.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public FlowPathPerforationHelper SetFlowPathPerforationHelper(IEnumerable<Perforation> perforations, bool bothWellStringsAreFlowing, Func<Perforation, double?> methodToCalcPerfSplitDepth)
        {
            // The helper receives this instance, so it works from the depths fixed in the
            // constructor. A later call replaces the helper that HasExtraSplit and the split check
            // read.
            FlowPathPerforationHelper = new FlowPathPerforationHelper(this, perforations, bothWellStringsAreFlowing, methodToCalcPerfSplitDepth);
            return FlowPathPerforationHelper;
        }

        /// <summary>
        /// Note you must have called the function SetFlowPathPerforationHelper() to determine if extra split is created or not.
        /// </summary>
        /// <param name="perforation"></param>
        /// <returns></returns>
        public bool PerforationIsSplitDueToShortLongSameDirection(Perforation perforation)
        {
            // Without a helper the method answers "not split" rather than failing.
            if (FlowPathPerforationHelper == null)
            {
                return false;
            }

            return FlowPathPerforationHelper.SplitDepth(perforation) != null;
        }

        /// <summary>
        /// Note you must have called the function SetFlowPathPerforationHelper() to determine if extra split is created or not.
        /// </summary>
        public bool HasExtraSplit => FlowPathPerforationHelper != null && FlowPathPerforationHelper.HasExtraSplit;

        public bool IsWithinLongAndShort(double depth)
        {
            // A single string has no interval between a short and a long bottom, so every depth is
            // outside it.
            if (!IsDualOrConcentric)
            {
                return false;
            }

            if (depth.IsNaN() || ShortLongRange == null)
            {
                return false;
            }

            return ShortLongRange.IsWithin(depth);
        }

        public bool IsWithinFirstTubing(double depth)
        {
            if (depth.IsNaN() || FirstTubingRange == null)
            {
                return false;
            }

            return FirstTubingRange.IsWithin(depth);
        }

        public bool IsWithinSecondTubing(double depth)
        {
            if (depth.IsNaN() || SecondTubingRange == null)
            {
                return false;
            }

            return SecondTubingRange.IsWithin(depth);

        }

        private IEnumerable<Packer> _activePackers;
        /// <summary>
        /// The list is read from the casing once and reused afterwards, so later changes to the
        /// casing's packers are not seen.
        /// </summary>
        public IEnumerable<Packer> ActivePackers => _activePackers ?? (_activePackers = Casing.ActivePackers);

        private IEnumerable<Equipment> _shorterFlowingUnits;
        private IEnumerable<Equipment> _longerFlowingUnits;

        /// <summary>
        /// Each list is computed on first read per instance. ShorterTubing and LongerTubing depend
        /// only on values fixed at construction, so the cached lists match them.
        /// </summary>
        public IEnumerable<Equipment> ShorterFlowingUnits => _shorterFlowingUnits ?? (_shorterFlowingUnits = GetFlowingUnits(ShorterTubing));
        public IEnumerable<Equipment> LongerFlowingUnits => _longerFlowingUnits ?? (_longerFlowingUnits = GetFlowingUnits(LongerTubing));

        private IEnumerable<Equipment> GetFlowingUnits(WellString ws)
        {
            // Types are matched with GetType against this exact list, so subclasses of these
            // equipment types are not counted as flowing units.
            var supportedFlowTypes = new List<Type> { typeof(SlidingSleeve), typeof(FlowControlValve) };
            if (Well.UseGasliftValve)
            {
                // The GaslLift in valve should be added to RSV closed after Nodal Analysis determined the GLV is the path or a intermediate depth.
                supportedFlowTypes.Add(typeof(GasLiftInjection));
            }

            // Takes active equipment within the string's range, leaves out tail-pipe equipment,
            // orders it by depth and builds a list. The type filter below keeps that depth order.
            var flowingUnit = ws.EquipmentsInRangeNotTailPipeOrderedByDepth().Where(WellString.IsEquipmentActive).ToList();

            // The result is a deferred filter over the list built above, so it is evaluated again
            // on each enumeration but always over that same list.
            IEnumerable<Equipment> allValves = flowingUnit.Where(e => supportedFlowTypes.Contains(e.GetType())).Where(WellString.IsEquipmentActive);

            return allValves;
        }
    }
}
