/*
 * Liquid PI range that widens the initial value by the fraction 0.0009 × PI^-0.285, which grows as
 * PI shrinks, then clamps the bounds to fixed limits. For example, PI 1e-5 gives a fraction near
 * 0.024, so roughly 9.76e-6 to 1.024e-5. At very small PI the fraction exceeds 1 and the minimum
 * falls to the lower limit.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public class MinMaxForWellPiLiquidPIValueProvider : IMinMaxValueProvider
	{
		public double MinValue(double initialValue)
		{
			return Math.Max(2.668884E-21, initialValue * (1.0 - GetPercentageToApply(initialValue)));
		}

		public double MaxValue(double initialValue)
		{
			return Math.Min(0.0002668884, initialValue * (1.0 + GetPercentageToApply(initialValue)));
		}

		private static double GetPercentageToApply(double liquidPI)
		{
			return 0.0009 * Math.Pow(liquidPI, -0.285);
		}
	}
}
