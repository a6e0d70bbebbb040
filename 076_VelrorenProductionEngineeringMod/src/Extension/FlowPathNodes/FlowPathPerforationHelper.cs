using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    /// <summary>
    /// Represents a helper class for handling a split perforation.  The perforation must intersect 
    /// both well strings in a dual completion and is split at the point where it may first intersect
    /// the second well string.  At that location a PerSplit node will appear in the active well string;
    /// this is a node that does not appear in the combined ChokeAnalysis, but each well string will
    /// be analyzed independently with the PerSplit nodes as their downstream boundary conditions.
    /// </summary>
    public class FlowPathPerforationHelper
    {
        /// <summary>
        /// Private collection of perforations that have an additional split due to the dual completion.
        /// </summary>
        private readonly Dictionary<int, double> _splitDepths = new Dictionary<int, double>();

        /// <summary>
        /// Private WellStringTopBottomHelper instance that defines the arrangement of the currently-analyzed dual completion.
        /// </summary>
        private readonly WellStringTopBottomHelper _helper;

        /// <summary>
        /// Private indicator that if true, then two well strings are producing
        /// and we compute a location for a state variables break point for each well string. If
        /// the perforation does not straddle the packer depth, we will not compute a split,
        /// and there will be one node, not two.  If false, it doesn't matter since only the 
        /// active well string is being analyzed so at most one break point will be computed.
        /// </summary>
        private readonly bool _bothWellStringsAreFlowing;

        /// <summary>
        /// Private reference to the collection of perforations defining the interval to be solved in the active well string.
        /// </summary>
        private readonly IEnumerable<Perforation> _perfs;

        /// <summary>
        /// Private reference to the completed depth range between the bottoms of the two tubing strings.
        /// </summary>
        private readonly DoubleRange _completionRange;

        /// <summary>
        /// Private reference to the perforation that is to be split at the boundary between the tubing strings.
        /// It is only set if there is both a perforation and the potential for a split site within the range spanned by two well strings.
        /// </summary>
        private Perforation _currentPerforation;

        /// <summary>
        /// Private reference to the shallower end of the perforation range considered for the split.
        /// </summary>
        private double _splitLocationShallowerPerfDepth;

        /// <summary>
        /// Private reference to the deeper end of the perforation range considered for the split.
        /// </summary>
        private double _splitLocationDeeperPerfDepth;

        /// <summary>
        /// Private reference to the depth used as the lower boundary of the first tubing string when computing the split.
        /// </summary>
        private double _packerSplit;

        /// <summary>
        /// Private function for generating the default perforation split point, the site of a second split node in the combined ChokeAnalysis.
        /// </summary>
        private Func<Perforation, double?> _methodToCalcPerfSplitDepth;


        /// <summary>
        /// Private accessor for the helper defining the arrangement of the currently-analyzed dual completion.
        /// </summary>
        private WellStringTopBottomHelper Helper { get { return _helper; } }

        /// <summary>
        /// Private accessor for the indicator that the well is dual and both tubing strings are active.
        /// </summary>
        private bool BothWellStringsAreFlowing { get { return _bothWellStringsAreFlowing; } }

        /// <summary>
        /// Private accessor for the collection of perforations defining the interval to be solved in the active well string.
        /// </summary>
        private IEnumerable<Perforation> Perforations { get { return _perfs; } }

        /// <summary>
        /// Private accessor for the completed depth range between the bottoms of the two tubing strings.
        /// </summary>
        private DoubleRange CompletionRange { get { return _completionRange; } }

        /// <summary>
        /// Private accessor for the perforation that is to be split at the boundary between the tubing strings.
        /// It is only set if there is both a perforation and the potential for a split site within the range spanned by two well strings.
        /// </summary>
        private Perforation CurrentPerforation { get { return _currentPerforation; } set { _currentPerforation = value; } }

        /// <summary>
        /// Private accessor for the shallower end of the perforation range considered for the split.
        /// </summary>
        private double SplitLocationShallowerPerfDepth { get { return _splitLocationShallowerPerfDepth; } set { _splitLocationShallowerPerfDepth = value; } }

        /// <summary>
        /// Private accessor for the deeper end of the perforation range considered for the split.
        /// </summary>
        private double SplitLocationDeeperPerfDepth { get { return _splitLocationDeeperPerfDepth; } set { _splitLocationDeeperPerfDepth = value; } }

        /// <summary>
        /// Private accessor for the depth used as the lower boundary of the first tubing string when computing the split.
        /// </summary>
        private double PackerSplitDepth { get { return _packerSplit; } set { _packerSplit = value; } }

        /// <summary>
        /// Private accessor for the function for generating the default perforation split point, the site of a second split node in the combined ChokeAnalysis.
        /// </summary>
        private Func<Perforation, double?> MethodToCalcPerfSplitDepth { get { return _methodToCalcPerfSplitDepth; } set { _methodToCalcPerfSplitDepth = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="helper">Object defining the arrangement of the currently-analyzed dual completion.</param>
        /// <param name="perforations">Collection of perforations defining the interval to be solved in the active well string.</param>
        /// <param name="bothWellStringsAreFlowing">Indicator that producing from both well strings.</param>
        /// <param name="methodToCalcPerfSplitDepth">Function for generating the default perforation split point, the site of a second split node in the combined ChokeAnalysis.</param>
        public FlowPathPerforationHelper(WellStringTopBottomHelper helper, IEnumerable<Perforation> perforations, bool bothWellStringsAreFlowing, Func<Perforation, double?> methodToCalcPerfSplitDepth)
        {
            _helper = helper;
            _perfs = perforations;
            _bothWellStringsAreFlowing = bothWellStringsAreFlowing;
            // The range runs from the bottom of the first tubing to the bottom of the second, so
            // every packer, valve and perforation test against it depends on both bottoms being
            // set before construction.
            _completionRange = new DoubleRange(Helper.BottomFirstTubing, Helper.BottomSecondTubing);

            // A null delegate falls back to PickCVSplitDepth, which reads the split-location
            // fields set by IsElibibleForSplit, so the default must only run after that check
            // succeeds.
            MethodToCalcPerfSplitDepth = methodToCalcPerfSplitDepth ?? new Func<Perforation, double?>(PickCVSplitDepth);
            // IsElibibleForSplit also sets CurrentPerforation and the split-location and
            // packer-split depths, so it must run before the split-depth delegate.
            if (!IsElibibleForSplit())
            {
                return;
            }

            // The delegate can decline a split by returning null; the perforation reference is
            // then dropped so no stale split remains.
            var splitLocation = MethodToCalcPerfSplitDepth(CurrentPerforation);
            if (!splitLocation.HasValue)
            {
                CurrentPerforation = null;
                _splitDepths.Clear();
                return;
            }

            // Only one perforation is ever stored here, because eligibility requires exactly one
            // candidate.
            _splitDepths[CurrentPerforation.Id] = splitLocation.Value;
            // This check runs after the split is stored because it may remove it again.
            VerifyTubingStringPackerAreaDoesNotContainPackers();
        }

        /// <summary>
        /// Public method that returns the perforation split point, the site of a second split node in the combined ChokeAnalysis.
        /// If the perforation does not require a split returns null.
        /// </summary>
        /// <param name="perf">perforation to check</param>
        /// <returns> nullable value of a split depth, or null if no split noeded </returns>
        public double? SplitDepth(Perforation perf)
        {
            double splitdepth;

            // Perforations are matched by Id, not by reference, so a copy with the same Id finds
            // the same split.
            if(_splitDepths.TryGetValue(perf.Id, out splitdepth))
            {
                return splitdepth;
            }

            return null;
        }

        /// <summary>
        /// Indicator that the choke analysis will have three nodes in its strain, with a state variable break at the deepest and a PERSPLIT node at the
        /// deeper depth point of the perforation range within the completion interval.
        /// </summary>
        public bool HasExtraSplit
        {
            get
            {
                // The extra split exists only when a split is stored and no flow control valve
                // moved the packer split away from the bottom of the first tubing.
                return _splitDepths.Count > 0 && DataHelper.AlmostEqual(PackerSplitDepth, Helper.BottomFirstTubing);
            }
        }

        /// <summary>
        /// Private method that drops the split if an active packer within the completion range lies above the perforation,
        /// or if no active flow control valve of the first tubing lies between the bottom of the second tubing and the first packer below the perforation.
        /// </summary>
        private void VerifyTubingStringPackerAreaDoesNotContainPackers()
        {
            // Only active packers with a real depth inside the range between the two tubing
            // bottoms are considered; a packer outside that range never cancels the split.
            var sameContainerPackers = Helper.Casing.EquipmentsInRangeNotTailPipe().OfType<Packer>().Where(e => e.IsActive && e.Location != null && DataHelper.IsNotNaN(e.Location.Depth) && CompletionRange.IsWithin(e.Location.Depth));

            if (!sameContainerPackers.Any())
            {
                return;                
            }
            // A packer shallower than the top of the perforation separates it from the upper
            // string, so the split is dropped.
            if (sameContainerPackers.Any(p => DataHelper.AlmostLessThan(p.Location.Depth, CurrentPerforation.Location.Depth)))
            {
                _splitDepths.Clear();
                return;
            }

            // This takes the first qualifying packer in the order the equipment is listed, not
            // necessarily the shallowest one below the perforation.
            var deepPacker = sameContainerPackers.FirstOrDefault(p => DataHelper.AlmostGreaterThan(p.Location.Depth, CurrentPerforation.Location.DownholeLocation.BottomMeasuredDepth));

            if(deepPacker == null)
            {
                return;
            }
            
            // Between the bottom of the second tubing and that packer, the first tubing needs an
            // open valve to carry its share of the perforation's flow.
            var splitArea = new DoubleRange(Helper.BottomSecondTubing, deepPacker.Location.Depth);

            var flowValves = Helper.FirstTubing.EquipmentsInRangeNotTailPipe().OfType<FlowControlValve>().Where(e => e.IsActive && e.Location != null && DataHelper.IsNotNaN(e.Location.Depth));
            var flowValveMDs = flowValves.Where(f => splitArea.IsWithin(f.Location.Depth)).OrderBy(f => f.Location.Depth);

            if (!flowValveMDs.Any())
            {
                // With no such valve the first tubing cannot receive flow there, so the split is
                // cleared.
                _splitDepths.Clear();
                return;
            }
        }

        /// <summary>
        /// The split point divides the perforated span in proportion to the two flow lengths.
        /// Example: shallower end 1000, deeper end 1100, bottom of second tubing 1000, packer split
        /// 1200. That gives pwratio 200/100 = 2, ivp 100/3, and a split at about 1066.7.
        /// </summary>
        private double? PickCVSplitDepth(Perforation caio)
        {
            // A split is only computed for distributed completions in a dual or concentric well;
            // otherwise null tells the constructor not to split.
            if(!caio.IsDistributedCompletion())
            {
                return (double?)null;
            }
            if (!Helper.IsDualOrConcentric)
            {
                return (double?)null;
            }

            double h = Helper.BottomSecondTubing;
            double packerDepth = PackerSplitDepth;
            double l_pktpkr = packerDepth - SplitLocationShallowerPerfDepth;

            // If the deeper end equals the bottom of the second tubing, this length is zero and
            // the ratio below becomes infinite or NaN.
            double perfLength = SplitLocationDeeperPerfDepth - h;
            double ppsl = SplitLocationDeeperPerfDepth - SplitLocationShallowerPerfDepth;

            double pwratio = l_pktpkr / perfLength;
            double ivp = ppsl / (1.0 + pwratio);
            double l_ivpx = ppsl - ivp;
            return SplitLocationShallowerPerfDepth + l_ivpx;
        }

        /// <summary>
        /// Determines if the current configuration of well and perforations necessitates the creation of an extra split node.
        /// Returns the above and sets the CurrentPeforation property to the perforation selected in the case of a mult-perforation solve and more than one
        /// eligible perforation, or the single perf in the case of a single split point perforation.  Where the split will occur there is no actual node, only a node
        /// to break and recombine the state variable chain at the top and bottom of the tubular strings is created.
        /// </summary>
        /// <returns></returns>
        private bool IsElibibleForSplit()
        {
            // With one string flowing only the active string is analyzed, so it never needs a
            // split.
            if(!BothWellStringsAreFlowing)
            {
                return false;
            }

            var eligiblePeformations = FindEligiblePerforationsForSplit();

            // Zero candidates need no split; two or more are treated as ambiguous and also get
            // none. The loop that counts them leaves CurrentPerforation set to the last
            // eligible perforation.
            if (eligiblePeformations != 1)
	        {
                return false;
	        }
            
            // Strings flowing in opposite directions cannot share one perforation through a split.
            if (Helper.IsDualOrConcentric && Helper.FirstTubing.FlowDirectionType != Helper.SecondTubing.FlowDirectionType)
            {
                return false;
            }

            var packerDepths = Helper.Casing.ActivePackers.Where(e => e.Location != null).Select(e => e.Location.Depth);
            var packerDepthsAreFlowRanges = packerDepths.Where(d => CompletionRange.IsWithin(d));

            if (packerDepthsAreFlowRanges.Any(d => DataHelper.AlmostLessThan(d, CurrentPerforation.Location.Depth)))
            {
                return false;
            }

            // These are depths of active flow control valves in the first tubing, sorted
            // shallowest first, so First and Last below mean shallowest and deepest.
            var cvDepths = Helper.FirstTubing.EquipmentsInRangeNotTailPipe().OfType<FlowControlValve>().Where(e => e.IsActive && e.Location != null && DataHelper.IsNotNaN(e.Location.Depth))
                .Select(e => e.Location.Depth).Where(d => DataHelper.IsNotNaN(d)).Select(d => d).OrderBy(d => d);
            
            // The range is built deeper end first; this relies on DoubleRange.IsWithin accepting
            // either end order.
            var perfRange = new DoubleRange(SplitLocationDeeperPerfDepth, SplitLocationShallowerPerfDepth);
            var packerWithinPerf = packerDepthsAreFlowRanges.Where(d => perfRange.IsWithin(d)).OrderBy(d => d);
            if (packerWithinPerf.Any())
            {
                // With a packer inside the perforation, the deeper split bound moves up to the
                // deepest valve above that packer; if there is no such valve there is no split.
                var cvsBelowPacker = cvDepths.Where(d => DataHelper.AlmostLessThan(d, packerWithinPerf.First()));
                if (!cvsBelowPacker.Any()) 
                { 
                    return false; 
                }
                SplitLocationDeeperPerfDepth = cvsBelowPacker.Last();
            }
            
            // The default lower boundary of the first string is its bottom, unless a valve lies
            // deeper than the split zone.
            PackerSplitDepth = Helper.BottomFirstTubing;
            var cvsBelowTheTubingStringBreak = cvDepths.Where(d => DataHelper.AlmostGreaterThan(d, SplitLocationDeeperPerfDepth));
            if (cvsBelowTheTubingStringBreak.Any())
            {
                PackerSplitDepth = cvsBelowTheTubingStringBreak.First();
            }

            // These are packers at or below the deeper split bound. If there are none, the
            // shallowest valve below the top of the split zone becomes the boundary.
            var insideSataller = packerDepthsAreFlowRanges.Where(p => DataHelper.AlmostGreaterThanOrEqualTo(p, SplitLocationDeeperPerfDepth));
            if (!insideSataller.Any())
            {
                var perfshallEst = cvDepths.Where(f => DataHelper.AlmostGreaterThan(f, SplitLocationShallowerPerfDepth));
                if (perfshallEst.Any())
                {
                    PackerSplitDepth = perfshallEst.First();
                }
				return FindCrossingOrTailPipeShallower();
            }
            var nextBelowSplitDepth = new DoubleRange(Helper.BottomSecondTubing, insideSataller.Last());
            var cvsBelowAnotherHalfOfDualCompletion = cvDepths.Where(f => nextBelowSplitDepth.IsWithin(f)).OrderBy(f => f);
            if (cvsBelowAnotherHalfOfDualCompletion.Any())
            {
                // Otherwise the deepest valve between the bottom of the second tubing and the last
                // such packer wins.
                PackerSplitDepth = cvsBelowAnotherHalfOfDualCompletion.Last();
            }

            return FindCrossingOrTailPipeShallower();
        }

        private bool FindCrossingOrTailPipeShallower()
        {
            // The search range spans both strings from the shallower top to the deeper of the
            // packer split and the bottom of the second tubing.
            var range1 = new DoubleRange(Helper.TopFirstTubing, PackerSplitDepth);
            var range2 = new DoubleRange(Helper.TopSecondTubing, Helper.BottomSecondTubing);
            var rangeHighest = Math.Max(range1.End, range2.End);
            var rangeLowest = Math.Min(range1.Start, range2.Start);
            var findRange = new DoubleRange(rangeLowest, rangeHighest);
            // Both split bounds are clamped into that range before the test, so later calculations
            // use the clamped values.
            if (DataHelper.AlmostGreaterThan(SplitLocationDeeperPerfDepth, rangeHighest))
            {
                SplitLocationDeeperPerfDepth = rangeHighest;
            }
            if (DataHelper.AlmostLessThan(SplitLocationShallowerPerfDepth, rangeLowest))
            {
                SplitLocationShallowerPerfDepth = rangeLowest;
            }
            // The perforation qualifies if either end falls inside the combined tubing range.
            return findRange.IsWithin(SplitLocationShallowerPerfDepth) || findRange.IsWithin(SplitLocationDeeperPerfDepth);
        }

        /// <summary>
        /// If the well has dual completion, fidn all the perforations that lie in the area with both tubulars.  While iterating, the
        /// CurrentPerforation property and the split location properties are set from each eligible perforation.
        /// </summary>
        /// <returns> number of eligigble perforations </returns>
        private int FindEligiblePerforationsForSplit()
        {
            int eligiblePerforations = 0;
            if (!Helper.IsDualOrConcentric)
            {
                return eligiblePerforations;
            }
               
            //Concentric tubing with the inner string shorter than the outer: no split
            if (Helper.IsConcentricString && Helper.InnerIsShorterThanOuter)
            {
                return eligiblePerforations;
            }
            

            foreach (Perforation perforation in Perforations)
            {
				// Each perforation is clipped to the range between the tubing bottoms, for example
				// depth 900 to 1100 between bottoms 1000 and 1200 gives 1000 to 1100.
				double shallower = Math.Max(Helper.BottomSecondTubing, perforation.Location.Depth);
				double deeper = Math.Min(Helper.BottomFirstTubing, perforation.Location.DownholeLocation.BottomMeasuredDepth);

                //Only a perforation that extends over a depth range between the tubing bottoms can be split
                if (!DataHelper.AlmostGreaterThanOrEqualTo(shallower, deeper))
                {
                    if (CompletionRange.IsWithin(shallower))
                    {
                        eligiblePerforations++;
                    }
                    else if (perforation.IsDistributedCompletion() && CompletionRange.IsWithin(deeper))
                    {
                        eligiblePerforations++;
                    }
                    else
                    {
                        continue;
                    }
                    CurrentPerforation = perforation;
                    SplitLocationShallowerPerfDepth = shallower;
                    SplitLocationDeeperPerfDepth = deeper;
                    continue;
                }                
            }
            return eligiblePerforations;
        }
    }
}
