/*
 * Fits a least-squares straight line to chart points and draws it. CalculateFitLine drops points
 * with NaN or infinite coordinates, regresses the rest, and writes RSquared, Intercept and Slope.
 * GetFitLine and GetEquation only read those fields, which stay zero until a fit has run.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.CurveFit
{
    internal class LinearFit : CurveFitType
    {
        public double RSquared;
        public double Intercept;
        public double Slope;

        public override string Name
        {
            get { return RegressionMethod.Linear.ToString(); }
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
            // The filtered lists always have equal length, so this is the last index, or -1 when no
            // point passed the filter; with none passed, no index is read.
            int maxSlope = Math.Min(xlist.Count, ylist.Count) - 1;
            LinearRegression(xlist.ToArray(), ylist.ToArray(), 0, maxSlope, out RSquared, out Intercept, out Slope);
        }

        public override List<Point> GetFitLine(double startX, double endX, double startY, double endY, int numberOfPoints)
        {
            var result = new List<Point>();

            // Steps numberOfPoints equal widths from startX, stopping before endX, so 0 to 10 with
            // 5 points gives x = 0, 2, 4, 6, 8. A reversed or empty range makes dx zero or
            // negative and returns no points.
            Double dx = (endX - startX) / numberOfPoints;
            if (dx <= 0)
            {
                return result;
            }
            Double x = startX;
            while (x < endX)
            {
                Double y = Slope * x + Intercept;
                // A y value outside the window is stored as NaN, so every sampled x still gets an
                // entry in the list.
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
            string equation = "y = " + Slope.ToFitDisplayText() + "x + " + Intercept.ToFitDisplayText();
            string r2 = "R2=" + RSquared.ToFitDisplayText();
            return this.BuildLabel(name, equation, r2, showName, showEquation, showR2);
        }

        /// <summary>
        /// Builds the least-squares line and Pearson r from running sums over indexes start to end
        /// inclusive. For (0,1), (1,3), (2,5): n=3, Σx=3, Σy=9, Σxy=13, Σx²=5 and Σy²=35. That
        /// gives ssX = 39−27 = 12, slope = 12/6 = 2, intercept = (9−6)/3 = 1 and r = 12/√(6·24) =
        /// 1. With no points n is 0, and the divisions give NaN without throwing.
        /// </summary>
        private static void LinearRegression(double[] xArray, double[] yArray, int start, int end, out double rsquared, out double intercept, out double slope)
        {
            double sumOfX = 0;
            double sumOfY = 0;
            double sumOfXY = 0;
            double sumOfXSq = 0;
            double sumOfYSq = 0;
            double ssX = 0;
            int n = 0;

            for (int i = start; i <= end; ++i)
            {
                double x = xArray[i];
                double y = yArray[i];
                sumOfX += x;
                sumOfY += y;
                sumOfXY += x * y;
                sumOfXSq += x * x;
                sumOfYSq += y * y;
                n += 1;
            }

            ssX = (double)n * sumOfXY - sumOfX * sumOfY;
            double den = ((n * sumOfXSq) - sumOfX * sumOfX) * ((n * sumOfYSq) - sumOfY * sumOfY);
            double r = ssX / Math.Sqrt(den);
            slope = ssX / ((n * sumOfXSq) - sumOfX * sumOfX);
            intercept = (sumOfY - slope * sumOfX) / n;
            rsquared = r * r;
        }
    }
}
