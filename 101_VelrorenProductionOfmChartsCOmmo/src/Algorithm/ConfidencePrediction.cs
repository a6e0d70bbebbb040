/*
 * Computes per-point prediction bands around a least-squares line and uses them to flag which
 * values fall inside. Usable points are picked from the inputs and optionally taken as log10, then
 * fitted with Regression.LeastSquaresFit. Each band half-width combines a t quantile, the residual
 * variance from SteYX and the point's distance from the mean x. ConfidenceInterval turns log bands
 * back into Y units, the DateTime overloads first turn dates into month numbers, and
 * ConfidenceIntervalFilterResult checks each original value against its band. Results keep input
 * order, with (NaN, NaN) for excluded points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    public static class ConfidencePrediction
    {
        /// <summary>
        /// Calculates the inverse T distribution
        /// </summary>
        public static double InverseTDistribution(double t, int df)
        {
            // A new chart is built on each call only to reach its DataManipulator statistics, and
            // it is not kept.
            var temp = new Chart();
            return temp.DataManipulator.Statistics.InverseTDistribution(t, df);
        }
        /// <summary>
        /// Returns the residual variance (Syy - Sxy²/Sxx) / (n - 2), not its square root;
        /// ConfidenceIntervalLog takes the root itself. Mismatched lengths or any NaN in Y give
        /// NaN. Example: x = 1,2,3 and y = 1,3,2 give Sxy = 1, Sxx = 2 and Syy = 2, so (2 - 0.5) /
        /// 1 = 1.5.
        /// </summary>
        public static double SteYX(double[] yArray, double[] xArray)
        {
            if (yArray.Length != xArray.Length)
            {
                return Double.NaN;
            }
            if (yArray.Any(Double.IsNaN))
            {
                return Double.NaN;
            }
            var avgY = yArray.Average();
            var avgX = xArray.Average();
            var sumXmuMulYmu = 0.0;
            var sumXmu2 = 0.0;
            var sumYmu2 = 0.0;
            for (var i = 0; i < yArray.Length; i++)
            {
                sumXmuMulYmu += (xArray[i] - avgX) * (yArray[i] - avgY);
                sumXmu2 += (xArray[i] - avgX) * (xArray[i] - avgX);
                sumYmu2 += (yArray[i] - avgY) * (yArray[i] - avgY);
            }
            return (sumYmu2 - (sumXmuMulYmu * sumXmuMulYmu) / sumXmu2) / (yArray.Length - 2);
        }
        /// <summary>
        /// Calculates the confidence interval
        /// </summary>
        /// <param name="confidenceLevel">The predefined confidence level</param>
        /// <param name="yOrigArray">Inliers in Y</param>
        /// <param name="xOrigArray">Inliers in X</param>
        /// <param name="useLog">Use logarithmic adaptation</param>
        public static IEnumerable<Tuple<double, double>> ConfidenceIntervalLog(double confidenceLevel,
            double[] yOrigArray, double[] xOrigArray, bool useLog)
        {
            var x = new List<double>();
            var y = new List<double>();
            // Sized to the full input so every original index gets an entry; excluded points keep
            // (NaN, NaN).
            var res = new Tuple<double, double>[yOrigArray.Length];
            var index = new List<int>();
            for (var i = 0; i < yOrigArray.Length; i++)
            {
                // Points whose Y is NaN, equals -99.999 or is exactly zero are left out of the
                // fit; leaving out zero also keeps Log10 from producing negative infinity.
                if (Double.IsNaN(yOrigArray[i]) || Math.Abs(yOrigArray[i] - -99.999) < double.Epsilon || Math.Abs(yOrigArray[i] - 0) == 0)
                {
                    res[i] = new Tuple<double, double>(Double.NaN, Double.NaN);
                    continue;
                }
                x.Add(xOrigArray[i]);
                y.Add(yOrigArray[i]);
                index.Add(i);
            }
            var xArray = x.ToArray();
            var yArray = y.ToArray();
            if (yArray.Any(Double.IsNaN))
            {
                return new List<Tuple<double, double>>();
            }
            // Below three usable points the n - 2 degrees of freedom would not be positive, so an
            // empty list is returned instead of a per-point array.
            if (yArray.Length < 3 || xArray.Length < 3)
            {
                return new List<Tuple<double, double>>();
            }
            var confidenceInterval = InverseTDistribution(1 - confidenceLevel, yArray.Length - 2);

            var actualYArray = yArray;
            if (useLog)
            {
                // In log mode the fit, the residual variance and the bands are all computed on
                // log10(y), so the bounds returned from this method are log10 values.
                actualYArray = yArray.Select(Math.Log10).ToArray();
            }


            var steyx = SteYX(actualYArray, xArray);
            var xAvg = xArray.Sum() / xArray.Length;
            // Sxx, the sum of squared x deviations, which every point's half-width uses.
            var sum = xArray.Select(x2 => (x2 - xAvg) * (x2 - xAvg)).Sum();
            var lsmRes = Regression.LeastSquaresFit(xArray, actualYArray);
            var curve = xArray.Select(x3 => x3 * lsmRes.Slope + lsmRes.Intercept).ToArray();
            for (var i = 0; i < actualYArray.Length; i++)
            {
                // Prediction half-width is t * sqrt(s² * (1 + 1/n + (x0 - x̄)² / Sxx)). Here x0 is
                // the point's own x value, xArray[i].
                var interval = confidenceInterval * Math.Sqrt(steyx *
                                                              (1 + 1.0 / actualYArray.Length +
                                                               (xArray[i] - xAvg) * (xArray[i] - xAvg) /
                                                               sum));
                var low1 = curve[i] - interval;
                var high1 = curve[i] + interval;
                // index maps the i-th kept point back to its original position, which restores
                // input order.
                res[index[i]] = new Tuple<double, double>(low1, high1);
            }
            return res;
        }
        public static IEnumerable<Tuple<double, double>> ConfidenceInterval(double confidenceLevel, double[] yArray,
            double[] xArray, bool useLog = true)
        {
            // With useLog the bounds arrive as log10 values, and 10^ turns them back into Y units
            // while excluded entries stay NaN. The Select is lazy, so it runs again on each
            // enumeration.
            var res = ConfidenceIntervalLog(confidenceLevel, yArray, xArray, useLog);
            if (useLog)
            {
                res = res.Select(x => double.IsNaN(x.Item1)
                                      ? new Tuple<double, double>(Double.NaN, Double.NaN)
                                      : new Tuple<double, double>(Math.Pow(10, x.Item1), Math.Pow(10, x.Item2)));
            }
            return res;
        }
        public static IEnumerable<Tuple<double, double>> ConfidenceInterval(double confidenceLevel,
            double[] yArray, DateTime[] xArray)
        {
            if (yArray.Length < 3 || xArray.Length < 3)
            {
                return new List<Tuple<double, double>>();
            }
            var startDate = xArray[0];
            // Dates become month numbers counted from the first element, which maps to 1, and the
            // day part is a fraction of that date's own month length. Example: a start of 15 Jan
            // and a date of 20 Mar give 2 + 5/31 + 1 ≈ 3.16.
            var xArr = xArray.Select(x => (x.Year - startDate.Year) * 12 +
                (x.Month - startDate.Month) +
                (x.Day - startDate.Day) / (double)(DateTime.DaysInMonth(x.Year, x.Month)) + 1d).ToArray();
            
            // Calls the double overload with its default useLog = true, so these bands are always
            // fitted in log space.
            return ConfidenceInterval(confidenceLevel, yArray, xArr);
        }
        public static bool[] ConfidenceIntervalFilterResult(double confidenceLevel,
            double[] yArray, DateTime[] xArray)
        {
            if (yArray.Length < 3 || xArray.Length < 3)
            {
                return Enumerable.Repeat(true, yArray.Length).ToArray();
            }
            var startDate = xArray[0];
            var xArr = xArray.Select(x => (x.Year - startDate.Year) * 12 +
                (x.Month - startDate.Month) +
                (x.Day - startDate.Day) / (double)(DateTime.DaysInMonth(x.Year, x.Month)) + 1d).ToArray();
            var res = ConfidenceInterval(confidenceLevel, yArray, xArr).ToArray();
            // An empty result means there were too few usable points, and every value is then
            // reported as inside.
            if (res.Length < yArray.Length)
            {
                return Enumerable.Repeat(true, yArray.Length).ToArray();
            }
            var result = new bool[yArray.Length];
            for (var i = 0; i < yArray.Length; i++)
            {
                // Excluded points carry NaN bounds, so both comparisons fail and those points are
                // reported as false.
                if (res[i].Item1 <= yArray[i] && yArray[i] <= res[i].Item2)
                {
                    result[i] = true;
                }
            }
            return result;
        }
    }
}
