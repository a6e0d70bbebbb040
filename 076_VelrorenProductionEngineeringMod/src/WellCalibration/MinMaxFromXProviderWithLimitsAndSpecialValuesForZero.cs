/*
 * Range provider that defers to MinMaxValueFromXProviderWithLimits for nonzero initial values.
 * When DataHelper.AlmostEqual treats the initial value as 0, it returns fixed bounds given at
 * construction instead. The first three constructor arguments go to the base unchanged, and the
 * last two are used only for the zero case.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public class MinMaxFromXProviderWithLimitsAndSpecialValuesForZero : MinMaxValueFromXProviderWithLimits
	{
		private readonly double _minForZero;

		private readonly double _maxForZero;

		public MinMaxFromXProviderWithLimitsAndSpecialValuesForZero(double x, double minValueLimit, double maxValueLimit, double minForZero, double maxForZero) : base(x, minValueLimit, maxValueLimit)
		{
			_minForZero = minForZero;
			_maxForZero = maxForZero;
		}

		public override double MinValue(double initialValue)
		{
			if (!DataHelper.AlmostEqual(initialValue, 0))
			{
				return base.MinValue(initialValue);
			}
			return _minForZero;
		}

		public override double MaxValue(double initialValue)
		{
			if (!DataHelper.AlmostEqual(initialValue, 0))
			{
				return base.MaxValue(initialValue);
			}
			return _maxForZero;
		}
	}
}
