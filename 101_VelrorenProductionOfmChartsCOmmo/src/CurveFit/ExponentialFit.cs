// Written for this build: the scatter chart's fit series offers this regression
// (RegressionMethod.Exponential) but no part holds it. It follows PowerLawFit beside it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.CurveFit
{
    /// <summary>
    /// y = a e^(b x), fitted by least squares on ln y; points with y at or below zero are left out.
    /// </summary>
    internal class ExponentialFit : CurveFitType
    {
        public double A;
        public double B;
        public double RSquared;

        public override string Name => RegressionMethod.Exponential.ToString();

        public override void CalculateFitLine(List<Point> points)
        {
            var logPoints = points.Where(p => !double.IsNaN(p.X) && !double.IsInfinity(p.X) && p.Y > 0 && !double.IsInfinity(p.Y))
                .Select(p => new Point(p.X, Math.Log(p.Y))).ToList();
            double intercept;
            LeastSquares.Line(logPoints, out intercept, out B);
            A = Math.Exp(intercept);
            RSquared = LeastSquares.RSquared(points, x => A * Math.Exp(B * x));
        }

        public override List<Point> GetFitLine(double startX, double endX, double startY, double endY, int numberOfPoints)
        {
            return LeastSquares.Sample(x => A * Math.Exp(B * x), startX, endX, startY, endY, numberOfPoints);
        }

        public override string GetEquation(string name, bool showName, bool showEquation, bool showR2)
        {
            string equation = "y = " + A.ToFitDisplayText() + "e^(" + B.ToFitDisplayText() + "x)";
            string r2 = "R2=" + RSquared.ToFitDisplayText();
            return this.BuildLabel(name, equation, r2, showName, showEquation, showR2);
        }
    }

    /// <summary>
    /// y = a + b ln(x), fitted by least squares on ln x; points with x at or below zero are left
    /// out.
    /// </summary>
    internal class LogarithmicFit : CurveFitType
    {
        public double A;
        public double B;
        public double RSquared;

        public override string Name => RegressionMethod.Logarithmic.ToString();

        public override void CalculateFitLine(List<Point> points)
        {
            var logPoints = points.Where(p => p.X > 0 && !double.IsInfinity(p.X) && !double.IsNaN(p.Y) && !double.IsInfinity(p.Y))
                .Select(p => new Point(Math.Log(p.X), p.Y)).ToList();
            LeastSquares.Line(logPoints, out A, out B);
            RSquared = LeastSquares.RSquared(points, x => A + B * Math.Log(x));
        }

        public override List<Point> GetFitLine(double startX, double endX, double startY, double endY, int numberOfPoints)
        {
            return LeastSquares.Sample(x => A + B * Math.Log(x), startX, endX, startY, endY, numberOfPoints);
        }

        public override string GetEquation(string name, bool showName, bool showEquation, bool showR2)
        {
            string equation = "y = " + A.ToFitDisplayText() + " + " + B.ToFitDisplayText() + "ln(x)";
            string r2 = "R2=" + RSquared.ToFitDisplayText();
            return this.BuildLabel(name, equation, r2, showName, showEquation, showR2);
        }
    }

    /// <summary>
    /// The least squares line and the fit measures the transformed fits share.
    /// </summary>
    internal static class LeastSquares
    {
        public static void Line(IList<Point> points, out double intercept, out double slope)
        {
            var n = points.Count;
            var sumX = points.Sum(p => p.X);
            var sumY = points.Sum(p => p.Y);
            var sumXY = points.Sum(p => p.X * p.Y);
            var sumXX = points.Sum(p => p.X * p.X);
            slope = (n * sumXY - sumX * sumY) / (n * sumXX - sumX * sumX);
            intercept = (sumY - slope * sumX) / n;
        }

        /// <summary>
        /// 1 - (residual sum of squares / total sum of squares) over the points with finite values.
        /// </summary>
        public static double RSquared(IEnumerable<Point> points, Func<double, double> fit)
        {
            var valid = points.Where(p => !double.IsNaN(p.Y) && !double.IsNaN(fit(p.X)) && !double.IsInfinity(fit(p.X))).ToList();
            if (valid.Count == 0)
            {
                return 0;
            }

            var mean = valid.Average(p => p.Y);
            var total = valid.Sum(p => (p.Y - mean) * (p.Y - mean));
            var residual = valid.Sum(p => (p.Y - fit(p.X)) * (p.Y - fit(p.X)));
            return 1 - residual / total;
        }

        /// <summary>
        /// Points of the fitted curve from startX to endX; y outside startY..endY is NaN.
        /// </summary>
        public static List<Point> Sample(Func<double, double> fit, double startX, double endX, double startY, double endY, int numberOfPoints)
        {
            var result = new List<Point>();
            var dx = (endX - startX) / numberOfPoints;
            if (dx <= 0)
            {
                return result;
            }

            for (var x = startX; x < endX; x += dx)
            {
                var y = fit(x);
                result.Add(new Point(x, y > endY || y < startY ? double.NaN : y));
            }

            return result;
        }
    }
}
