using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    public static class Regression
    {
        public struct Point
        {
            public double X;
            public double Y;
            
            public Point(double x, double y) 
            {
                X = x;
                Y = y;
            }

            public override string ToString()
            {
 	            return $"{X}, {Y}";
            }
        }

        public struct LeastSquaresResult
        {
            public double R2;
            public double Slope;
            public double Intercept;
        }

        public static LeastSquaresResult LeastSquaresFit(IList<double> x, IList<double> y)
        {
            // Both lists must have equal length; a mismatch throws a bare Exception with no
            // message.
            if (x.Count != y.Count)
                throw new Exception();

            var dataPoints = Enumerable.Range(0, x.Count).Select(i => new Point(x[i], y[i])).ToList();

            return LeastSquaresFit(dataPoints);
        }

        /// <summary>
        /// Empty input returns zero slope, intercept and R2; the same happens when all X or all Y
        /// are equal, because a denominator is zero.
        /// </summary>
        public static LeastSquaresResult LeastSquaresFit(IList<Point> points)
        {
            var result = new LeastSquaresResult();

            if (points.Count < 1)
                return result;

            var sumX = 0.0;
            var sumY = 0.0;
            var sumXY = 0.0;
            var sumXsq = 0.0;
            var sumYsq = 0.0;

            for (var i = 0; i < points.Count; i++)
            {
                sumX += points[i].X;
                sumY += points[i].Y;
                sumXY += points[i].X * points[i].Y;
                sumXsq += points[i].X * points[i].X;
                sumYsq += points[i].Y * points[i].Y;
            }

            // Standard least-squares sums; R2 is the squared Pearson correlation. Example:
            // (0,1),(1,3),(2,5) gives slope 2, intercept 1, R2 1.
            var numerator = (points.Count * sumXY) - (sumX * sumY);
            var denom1 = (points.Count * sumXsq) - (sumX * sumX);
            var denom2 = (points.Count * sumYsq) - (sumY * sumY);

            if (!double.IsNaN(denom1) && !double.IsNaN(denom2) && 
                MathUtility.IsNotEqual(denom1, 0) && MathUtility.IsNotEqual(denom2, 0))
            {
                result.Slope = numerator / denom1;
                result.Intercept = (sumY - result.Slope * sumX) / points.Count;
                result.R2 = numerator * numerator / (denom1 * denom2);
            }

            return result;
        }

        /// <summary>
        /// Fits ln(y) against x, or against ln(x) when useLogX is set; points at or below e^-10 are
        /// dropped because the log would be undefined or extreme.
        /// </summary>
        public static LeastSquaresResult LeastSquaresExponentialFit(IList<Point> points, bool useLogX = false)
        {
            var epsilon = Math.Exp(-10);

            List<Point> logPoints;
            if(useLogX)
                logPoints = points.Where(p => p.X > epsilon && p.Y > epsilon).Select(p => new Point(Math.Log(p.X), Math.Log(p.Y))).ToList();
            else
                logPoints = points.Where(p => p.Y > epsilon).Select(p => new Point(p.X, Math.Log(p.Y))).ToList();

            var leastSquares = LeastSquaresFit(logPoints);
            // The intercept is returned as exp of the log intercept and the slope is negated, so a
            // declining curve yields a positive slope.
            return new LeastSquaresResult
            {
                Intercept = Math.Exp(leastSquares.Intercept),
                R2        = leastSquares.R2,
                Slope     =-leastSquares.Slope
            };
        }

        /// <summary>
        /// Returns the squared correlation of the two lists; constant input divides by zero and
        /// gives NaN.
        /// </summary>
        public static double CoefficientOfDeterminant(IList<double> y, IList<double> x)
        {
            if (x.Count != y.Count)
                throw new Exception($"Number of test values: {y.Count}, number of regression values: {x.Count}");
                        
            var avgY = 0.0;
            var avgX = 0.0;

            for (var i = 0; i < y.Count; i++)
            {
                avgY += y[i];
                avgX += x[i];
            }

            avgY /= x.Count;
            avgX /= y.Count;

            var sumUp = 0.0;
            var sumDownY = 0.0;
            var sumDownX = 0.0;

            for (var i = 0; i < y.Count; i++)
            {
                sumUp += (y[i] - avgY) * (x[i] - avgX);
                sumDownY += (y[i] - avgY) * (y[i] - avgY);
                sumDownX += (x[i] - avgX) * (x[i] - avgX);
            }

            var r2 = (sumUp * sumUp) / (sumDownY * sumDownX);
            return r2;
        }

        /// <summary>
        /// Same computation as the Point overload, for tuple input.
        /// </summary>
        public static LeastSquaresResult LeastSquaresFit(IList<Tuple<double, double>> points)
        {
            var result = new LeastSquaresResult();

            if (points.Count < 1)
                return result;

            var sumX = 0.0;
            var sumY = 0.0;
            var sumXY = 0.0;
            var sumXsq = 0.0;
            var sumYsq = 0.0;

            foreach (var point in points)
            {
                sumX += point.Item1;
                sumY += point.Item2;
                sumXY += point.Item1 * point.Item2;
                sumXsq += point.Item1 * point.Item1;
                sumYsq += point.Item2 * point.Item2;
            }

            var numerator = (points.Count * sumXY) - (sumX * sumY);
            var denom1 = (points.Count * sumXsq) - (sumX * sumX);
            var denom2 = (points.Count * sumYsq) - (sumY * sumY);

            if (!double.IsNaN(denom1) && !double.IsNaN(denom2) && 
                MathUtility.IsNotEqual(denom1, 0) && MathUtility.IsNotEqual(denom2, 0))
            {
                result.Slope = numerator / denom1;
                result.Intercept = (sumY - result.Slope * sumX) / points.Count;
                result.R2 = numerator * numerator / (denom1 * denom2);
            }

            return result;
        }

        /// <summary>
        /// Builds a 32-bit value from eight 4-bit pieces of a linear congruential sequence; seed is
        /// advanced in place, so equal seeds repeat the same sequence.
        /// </summary>
        private static uint DeterministicRand32(ref uint seed)
        {
            var rand = 0u;
            for (var i = 0; i < 8; i++)
            {
                rand <<= 4;
                seed = seed * 1103515245 + 33;
                rand += (seed >> 7) & 0xF;
            }
            return rand;
        }

        /// <summary>
        /// Returns size evenly spaced values from 0 to 1 in a shuffled order that is fixed for a
        /// given offset. Size 1 yields NaN from 0/0; size 0 yields an empty array.
        /// </summary>
        public static double[] GenerateSamplingGrid(uint size, uint offset)
        {
            var samples = new double[size];
            var seed = 37 + offset;

            for (var i = 0; i < size; i++)
            {
                samples[i] = i / (size - 1f);
            }

            // Performs 10 * size swaps, each pairing a sequential slot with a pseudo-random one.
            for (var i = 0; i < size * 10; i++)
            {
                var t1 = (uint)(i % size);
                var t2 = DeterministicRand32(ref seed) % size;
                if (t1 != t2)
                {
                    var temp = samples[t1];
                    samples[t1] = samples[t2];
                    samples[t2] = temp;
                }
            }

            return samples;
        }
    }
}
