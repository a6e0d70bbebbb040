/*
 * Water cut range: when DataHelper.AlmostLessThanOrEqualTo puts the initial value at or below 0.1,
 * it is widened by 0.03 with the minimum floored at 0. Above 0.1 it is widened by 0.05 with the
 * maximum capped at 1. For example, 0.02 gives 0 to 0.05, 0.5 gives 0.45 to 0.55, and 0.98 gives
 * 0.93 to 1.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public class MinMaxForWaterCutValueProvider : IMinMaxValueProvider
	{
		public double MinValue(double initialValue)
		{
			if (DataHelper.AlmostLessThanOrEqualTo(initialValue, 0.1))
			{
				return Math.Max(0, initialValue - 0.03);
			}
			return initialValue - 0.05;
		}

		public double MaxValue(double initialValue)
		{
			if (DataHelper.AlmostLessThanOrEqualTo(initialValue, 0.1))
			{
				return initialValue + 0.03;
			}
			return Math.Min(1, initialValue + 0.05);
		}
	}
}
