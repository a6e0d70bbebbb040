/*
 * Fits y = A·x^B to chart points by least squares on ln x and ln y, then draws and labels the
 * curve. CalculateFitLine drops NaN and infinite coordinates and passes the rest to
 * PowerLawRegression, which also skips points whose logarithm is not finite. It then scores the
 * fit. GetFitLine and GetEquation read A, B and RSquared, which stay zero until a fit has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.CurveFit
{
    class PowerLawFit : CurveFitType
    {
        public double A;
        public double B;
        public double RSquared;

        public override string Name
        {
            get { return RegressionMethod.PowerLaw.ToString(); }
        }

        public override void CalculateFitLine(List<Point> points)
        {
            var xlist = new List<double>();
            var ylist = new List<double>();

            foreach (var p in points)
            {
                if (!Double.IsNaN(p.X) && !Double.IsNaN(p.Y) && !Double.IsInfinity(p.X) && !Double.IsInfinity(p.Y))
                {
                    xlist.Add(p.X);
                    ylist.Add(p.Y);
                }
            }
            // Last valid index, or -1 when nothing passed the filter, so no index of an empty
            // array is read.
            int maxSlope = Math.Min(xlist.Count, ylist.Count) - 1;
            PowerLawRegression(xlist.ToArray(), ylist.ToArray(), 0, maxSlope, out A, out B);
            // R squared is measured on the raw values of the points used for fitting, the kept
            // points with positive x and y, not on their log values.
            RSquared = ComputeRSquared(xlist.Zip(ylist, (x, y) => new Point(x, y)).Where(p => p.X > 0 && p.Y > 0).ToList(), A, B);
        }

        public override List<Point> GetFitLine(double startX, double endX, double startY, double endY, int numberOfPoints)
        {
            var result = new List<Point>();

            // Samples the same way as the linear fit. Math.Pow of a negative x with a fractional B
            // gives NaN, which fails both window tests and is added as it is.
            Double dx = (endX - startX) / numberOfPoints;
            if (dx <= 0)
            {
                return result;
            }
            Double x = startX;
            while (x < endX)
            {
                Double y = A * Math.Pow(x, B);
                if (y > endY || y < startY)
                {
                    result.Add(new Point(x, Double.NaN));
                }
                else
                {
                    result.Add(new Point(x, y));
                }

                x += dx;
            }

            return result;
        }

        public override string GetEquation(string name, bool showName, bool showEquation, bool showR2)
        {
            string equation = "y = " + A.ToFitDisplayText() + "x^" + B.ToFitDisplayText();
            string r2 = "R2=" + RSquared.ToFitDisplayText();
            return this.BuildLabel(name, equation, r2, showName, showEquation, showR2);
        }

        private void PowerLawRegression(double[] xArray, double[] yArray, int start, int end, out double a, out double b)
        {
            double sumOfX = 0;
            double sumOfY = 0;
            double sumOfXY = 0;
            double sumOfXSq = 0;
            double ssX = 0;
            double den = 0;
            int n = 0;

            for (int i = start; i <= end; ++i)
            {
                // Math.Log gives −Infinity for zero and NaN for negatives, so points whose x or y
                // is not positive are left out here.
                var x = Math.Log(xArray[i]);
                if (Double.IsNaN(x) || Double.IsInfinity(x))
                {
                    continue;
                }
                var y = Math.Log(yArray[i]);
                if (Double.IsNaN(y) || Double.IsInfinity(y))
                {
                    continue;
                }
                sumOfX += x;
                sumOfY += y;
                sumOfXY += x * y;
                sumOfXSq += x * x;
                n += 1;
            }

            ssX = n * sumOfXY - (sumOfX * sumOfY);
            den = n * sumOfXSq - (sumOfX * sumOfX);
            // B is the slope and ln A the intercept of the log-log line. For (1, 2) and (2, 8): ln
            // x = 0, 0.693 and ln y = 0.693, 2.079, so B = 1.386/0.693 = 2 and A = e^0.693 = 2,
            // giving y = 2x^2. With no usable points n is 0, and both come out NaN.
            b = ssX / den;
            a = Math.Exp((sumOfY - b * sumOfX) / n);
        }

        double GetY(double x, double a, double b)
        {
            double result = a * Math.Pow(x, b);
            return result;
        }

        /// <summary>
        /// Uses the same 1 − residual/total sum of squares as the polynomial fit, with residuals
        /// taken against A·x^B on the raw scale. An empty list returns 0.
        /// </summary>
        public double ComputeRSquared(List<Point> points, double a, double b)
        {
            if (points.Count == 0)
            {
                return 0;
            }
            double ymean = points.Sum(p => p.Y) / points.Count;
            double denominator = points.Sum(p => (p.Y - ymean) * (p.Y - ymean));
            double numerator = points.Sum(p => (p.Y - GetY(p.X, a, b)) * (p.Y - GetY(p.X, a, b)));
            // A fit worse than the mean gives a negative value, such as 1 - 1.5 = -0.5.
            double result = 1 - numerator / denominator;
            return result;
        }
    }
}
