/*
 * Compares doubles at four-decimal precision: values count as equal when they match exactly or
 * round to the same four-decimal value, and the GreaterThan and LessThan checks compare the
 * rounded values.
 */
using System;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	internal static class DoubleUtil
	{
		internal static bool AreClose(double value1, double value2)
		{
			return value1 == value2 || DoubleUtil.Round(value1) == DoubleUtil.Round(value2);
		}

		internal static bool GreaterThanOrClose(double value1, double value2)
		{
			return (value1 > value2) || DoubleUtil.AreClose(value1, value2);
		}

		internal static bool LessThanOrClose(double value1, double value2)
		{
			return (value1 < value2) || DoubleUtil.AreClose(value1, value2);
		}

		internal static bool GreaterThan(double value1, double value2)
		{
			return DoubleUtil.Round(value1) > DoubleUtil.Round(value2);
		}

		internal static bool LessThan(double value1, double value2)
		{
			return DoubleUtil.Round(value1) < DoubleUtil.Round(value2);
		}


		internal static double Round(double value)
		{
			// Closeness depends on rounding boundaries: 1.00004 and 1.00006 differ by only 0.00002
			// but round to 1.0000 and 1.0001, so they are not close.
			return Math.Round(value, 4);
		}
	}
}
