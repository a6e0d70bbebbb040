/*
 * Chooses readable linear axis bounds, a major and minor step, and an interval count for the span
 * low..high. The constructor does all the work and leaves the results in the properties. It tries
 * interval counts from maxNumTicks down to 1 and stops at the first count whose rounded bounds
 * need no more than maxNumTicks steps.
 */
using System;

namespace Velroren.Production.Ofm.Charts.Common.Helpers
{
    public class AxisNumericScaleCalculator
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double Interval { get; set; }
        public double MinorInterval { get; set; }
        public int NumIntervals { get; set; }

        private double RoundDown(double low, double inc)
        {
            return Math.Floor(low/inc)*inc;
        }

        private double RoundUp(double high, double low, double inc)
        {
            return Math.Ceiling((high - low)/inc)*inc + low;
        }

        public AxisNumericScaleCalculator(double low, double high, int maxNumTicks)
        {
            // Covers a span under 1e-8, which includes high below low. This fallback gives 0 to 10
            // times maxNumTicks with step 10, using maxNumTicks before the clamp below.
            if (double.IsNaN(low) || double.IsNaN(high) || double.IsInfinity(low) || double.IsInfinity(high) || (high - low) < 1/100000000.0)
            {
                Minimum = 0;
                Interval = 10;
                MinorInterval = 5;
                NumIntervals = maxNumTicks;
                Maximum = Interval*NumIntervals;
                return;
            }
            var steps = new[] { .1, .15, .2, .25, .3, .4, .5, .6, .75, .8, 1 };
            // Runs parallel to steps and gives the minor step for each major step.
            var submult = new[] { .02, .03, .04, .05, .06, .1, .1, .15, .15, .20, .25 };

            if (maxNumTicks <= 5) maxNumTicks = 5;

            for (var v = maxNumTicks; v > 0; v--)
            {

                var interim1 = (high - low)/v;
                var expo1 = (int) Math.Ceiling(Math.Log10(interim1));
                var power1 = Math.Pow(10, expo1);
                var retStep = 0.0;
                var retSubstep = 0.0;
                // Picks the first step at least interim1. Because the exponent is rounded up,
                // interim1 is at most power1, so the last entry always fits. Example: low 0, high
                // 37, v 5 gives interim1 7.4 and power1 10, so the step is 7.5 with minor step
                // 1.5, and the axis runs 0 to 37.5 over 5 intervals.
                for (var w = 0; w < steps.Length; w++)
                {
                    retStep = power1*steps[w];
                    retSubstep = power1*submult[w];
                    if ((interim1 - retStep) < 1/100000000.0)
                        break;
                }
                // The minimum snaps to a step multiple. The maximum is a whole number of steps
                // above the snapped minimum.
                var retmin = RoundDown(low, retStep);
                var retMax = RoundUp(high, retmin, retStep);
                // Adding 0.5 before truncating absorbs floating error in the division.
                var n = (int) (.5 + (retMax - retmin)/retStep);
                if (n > maxNumTicks)
                {
                    // Snapping low down can add an interval beyond the limit, so the next pass
                    // tries fewer, coarser intervals.
                    continue;
                }
                Minimum = retmin;
                Maximum = retMax;
                Interval = retStep;
                MinorInterval = retSubstep;
                NumIntervals = n;
                return;
            }
            // Reached only when no interval count fits. The raw bounds then become a single
            // interval.
            Minimum = low;
            Maximum = high;
            Interval = high - low;
            MinorInterval = Interval;
            NumIntervals = 1;
        }
    }
}
