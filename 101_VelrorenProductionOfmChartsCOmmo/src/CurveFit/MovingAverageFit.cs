/*
 * Builds a simple moving average over windows of Length consecutive points, in list order.
 * CalculateFitLine stores the averaged list. GetFitLine returns that same list whatever window it
 * is given, so the result is empty until CalculateFitLine has run. The label shows only the window
 * length, because the R2 part is always blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Common.CurveFit
{
    class MovingAverageFit : CurveFitType
    {
        public int Length { get; set; }
        private List<Point> movingAverage;

        internal MovingAverageFit()
        {
            Length = 5;
            movingAverage = new List<Point>();
        }

        public override string Name
        {
            get { return RegressionMethod.MovingAverage.ToString(); }
        }

        public override void CalculateFitLine(List<Point> points)
        {
            this.movingAverage = new List<Point>();
            if (Length < 0)
            {
                return;
            }

            if (Length == 0)
            {
                // A zero length makes the caller's own list the result, not a copy.
                this.movingAverage = points;
                return;
            }

            if (Length > points.Count)
            {
                return;
            }

            // Keeps a sliding sum, dropping the oldest Y and adding the next at each step. With
            // Length 3 and Y values 1, 2, 3, 4, the sum 6 gives 2 at the third x, then 6 − 1 + 4 =
            // 9 gives 3 at the fourth.
            double sum = points.Take(Length).Sum(p => p.Y);
            if (Length > 0)
            {
                this.movingAverage.Add(new Point(points[Length - 1].X, sum / Length));
                for (int i = Length; i < points.Count; i++)
                {
                    sum -= points[i - Length].Y;
                    sum += points[i].Y;
                    this.movingAverage.Add(new Point(points[i].X, sum / Length));
                }
            }
        }

        public override List<Point> GetFitLine(double startX, double endX, double startY, double endY, int numberOfPoints)
        {
            return this.movingAverage;
        }

        public override string GetEquation(string name, bool showName, bool showEquation, bool showR2)
        {
            string equation = "Length = " + Length;
            string r2 = string.Empty;
            return this.BuildLabel(name, equation, r2, showName, showEquation, showR2);
        }
    }
}
