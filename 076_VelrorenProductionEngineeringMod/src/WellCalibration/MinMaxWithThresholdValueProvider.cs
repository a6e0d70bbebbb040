/*
 * Gives a calibration range that scales with the initial value at or above a threshold and falls
 * back to fixed default bounds below it. Both bounds use the same DataHelper.AlmostLessThan test
 * with the stored digit count, so they switch between modes together.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public class MinMaxWithThresholdValueProvider : IMinMaxValueProvider
    {
        private readonly double xFactor;
        private readonly double initialValueThreshold;
        private readonly double defaultBelowThresholdMinValue;
        private readonly double defaultBelowThresholdMaxValue;
        /// <summary>
        /// Digit count passed to DataHelper.AlmostLessThan as its tolerance; the constructor
        /// defaults it to 5.
        /// </summary>
        private readonly int numOfToleranceDigits;

        private double x => this.xFactor;
        private double initThreshold => this.initialValueThreshold;
        private double defMinValueBelowThreshold => this.defaultBelowThresholdMinValue;
        private double defMaxValueBelowThreshold => this.defaultBelowThresholdMaxValue;
        private int tol => this.numOfToleranceDigits;

        public MinMaxWithThresholdValueProvider(
            double x,
            double threshold,
            double minBelowLimit,
            double maxBelowLimit,
            int numOfToleranceDigits = 5)
        {
            this.xFactor = x;
            this.initialValueThreshold = threshold;
            this.defaultBelowThresholdMinValue = minBelowLimit;
            this.defaultBelowThresholdMaxValue = maxBelowLimit;
            this.numOfToleranceDigits = numOfToleranceDigits;
        }

        public double MinValue(double initialValue)
        {
            // Example with x 0.1 and threshold 1: initial 10 gives 10 * 0.9 = 9 here and 11 from
            // MaxValue, while initial 0.5 gives the two below-threshold defaults instead.
            if (!DataHelper.AlmostLessThan(initialValue, this.initThreshold, this.tol))
            {
                return initialValue * (1 - this.x);
            }
            else
            {
                // Provide default range if InitialValue is smaller than the threshold
                return this.defMinValueBelowThreshold;
            }
        }

        public double MaxValue(double initialValue)
        {
            // Mirrors MinValue with the (1 + x) factor; keep both threshold tests identical so a
            // scaled bound is never paired with a default one.
            if (!DataHelper.AlmostLessThan(initialValue, this.initThreshold, this.tol))
            {
                return initialValue * (1 + this.x);
            }
            else
            {
                // Provide default range if InitialValue is smaller than the threshold
                return this.defMaxValueBelowThreshold;
            }
        }
    }
}
