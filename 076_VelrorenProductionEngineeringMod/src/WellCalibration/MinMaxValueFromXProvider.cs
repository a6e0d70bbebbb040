/*
 * Derives a min/max range from the initial value scaled by (1 - x) and (1 + x), with the same two
 * products feeding both bounds.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    using System;

    public class MinMaxValueFromXProvider : IMinMaxValueProvider
    {
        private readonly double xValue;

        protected double xFactor => this.xValue;

        public MinMaxValueFromXProvider(double x)
        {
            this.xValue = x;
        }

        public virtual double MinValue(double initialValue)
        {
            // Taking the smaller product keeps the bounds ordered for negative values: x 0.25 with
            // initial 4 gives [3, 5], and with -4 gives [-5, -3].
            return Math.Min(X1(initialValue), X2(initialValue));
        }

        public virtual double MaxValue(double initialValue)
        {
            return Math.Max(X1(initialValue), X2(initialValue));
        }

        private double X1(double value)
        {
            return value * (1 - this.xFactor);
        }

        private double X2(double value)
        {
            return value * (1 + this.xFactor);
        }
    }
}
