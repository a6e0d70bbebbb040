namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    using System;

    /// <summary>
    /// In addition to <see cref="MinMaxValueFromXProvider"/>, also make sure the MinMax value can't exceed specific limits.
    /// Use <see cref="double.NaN"/> (which is default value) to disable the limits.
    /// </summary>
    public class MinMaxValueFromXProviderWithLimits : MinMaxValueFromXProvider
    {
        private readonly double minValueLimit;

        private readonly double maxValueLimit;

        private double minLimit => this.minValueLimit;

        private double maxLimit => this.maxValueLimit;

        public MinMaxValueFromXProviderWithLimits(double x, double minValueLimit, double maxValueLimit)
            : base(x)
        {
            this.minValueLimit = minValueLimit;
            this.maxValueLimit = maxValueLimit;
        }

        public override double MinValue(double initialValue)
        {
            double value = base.MinValue(initialValue);

            return !DataHelper.IsNaN(this.minLimit) ? Math.Max(value, this.minLimit) : value;
        }

        public override double MaxValue(double initialValue)
        {
            double value = base.MaxValue(initialValue);

            return !DataHelper.IsNaN(this.maxLimit) ? Math.Min(value, this.maxLimit) : value;
        }
    }
}
