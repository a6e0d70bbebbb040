/*
 * Wraps Duong's decline model, rate = q1·t(a,m) + qinf with t(a,m) = t^−m·exp(a/(1−m)·(t^(1−m) −
 * 1)), behind ICalculation and IDeclineCurveCalculation. Fitting runs in three steps. First,
 * cumulative production is built from the rates, and an exponential fit of rate/cumulative against
 * time gives a and m. Next, a linear fit of rate against t(a,m) gives q1 and qinf. Last, the time
 * of the highest modeled rate and a following slope of t(a,m) define a straight-line start. Times
 * loaded through LoadDataPoints are converted with MonthsToDays, and DeclineCalculationValue
 * converts its time the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.DataCache;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    public class OfmDuongCalculation : ICalculation, IDeclineCurveCalculation
    {
        public string Tag { get; protected set; }

        public string CalculationTypeName => "Duong";

        public DataPoint[] Points { get; private set; }

        public List<Parameter> Parameters { get; private set; }

        public OfmDuongCalculation(string tag = null)
        {
            InitializeCalculation(tag);
        }

        public OfmDuongCalculation(DataPoint[] points, string tag = null)
        {
            // Unlike LoadDataPoints, this keeps only strictly positive times and does not convert
            // them.
            DataPoint[] cleanedPoints = points.Where(t => t.Time > 0 && t.ProductionRate > 0).ToArray();
            Points = cleanedPoints;
            InitializeCalculation(tag);
        }

        private void InitializeCalculation(string tag)
        {
            Tag = tag;
            Parameters = new List<Parameter>()
            {
                new Parameter("a", 0, 0, null, true),
                new Parameter("m", 0, 0, null, true),
                new Parameter("q1", 0, 0, null, true),
                new Parameter("qinf", 0, 0, null, true),
                new Parameter("initialTime", 0, 0, null, false),
                new Parameter("initialSlope", 0, 0, null, false)
            };
        }

        public double ErrorFunction(double[] parameterValues)
        {
            return DuongErr(Points, parameterValues[0], parameterValues[1], parameterValues[2], parameterValues[3],
                parameterValues[4], parameterValues[5]);
        }

        public double Function(double[] parameterValues, double time)
        {
            double paramOne = parameterValues[0];
            double paramTwo = parameterValues[1];
            double paramThree = parameterValues[2];
            double paramFour = parameterValues[3];
            double paramFive = parameterValues[4];
            double paramSix = parameterValues[5];

            return Duong(time, paramOne, paramTwo, paramThree , paramFour, paramFive , paramSix);
        }

        public void SetResult(double[] parameterValues)
        {
            Utility.PrintResults("Duong's", Parameters, parameterValues);
        }

        public Tuple<double[], double[]> FunctionBounds(double[] initialParameters, double tailPercentile)
        {
            return null;
        }

        public double[] SolveOptimizeParameters()
        {
            // Two points are the minimum. With fewer, null is returned and GetOptimizeParameters
            // yields an unset DuongParameters.
            if (Points.Length < 2)
                return null;

            double a,
                m;
            RegressionForAm(Points, out a, out m);

            double q1,
                qinf;
            RegressionForQiQinf(Points, a, m, out q1, out qinf);

            double initialTime,
                tAMslope;
            EvaluateInitialTimeAndSlope(Points, a, m, q1, qinf, out initialTime, out tAMslope);

            return new[] { a, m, q1, qinf, initialTime, tAMslope };
        }

        public static void EvaluateInitialTimeAndSlope(IList<DataPoint> points, double a, double m, double q1,
            double qinf,
            out double initialTime, out double tAMslope)
        {
            List<double> taMvalues = new List<double>(points.Count);

            for (int i = 0; i < points.Count; i++)
            {
                taMvalues.Add(EvaluateT(points[i].Time, a, m));
            }

            // These are the modeled rates q1·t(a,m) + qinf at each data time, and IndexOf picks
            // the first point where the largest occurs.
            List<double> changeInRateValues = taMvalues.Select(t => q1*t + qinf).ToList();

            var documentsMaxValue = changeInRateValues.Max();
            var index = changeInRateValues.IndexOf(documentsMaxValue);

            initialTime = index >= 0 && index < changeInRateValues.Count ? points[index].Time : 0;

            tAMslope = 0;
            // The slope uses the two points after the peak, not the peak itself: for times 1, 2,
            // 3, 4 with the peak at index 0 it is (t(3) − t(2)) / 1. A peak at either of the last
            // two points leaves the slope at 0, and equal times leave the difference undivided.
            if (index < changeInRateValues.Count - 2)
            {
                double dt = points[index + 1].Time;
                double dtPlusOne = points[index + 2].Time;

                var denominator = dtPlusOne - dt;
                var divisor = EvaluateT(dtPlusOne, a, m) - EvaluateT(dt, a, m);

                if (denominator != 0)
                {
                    divisor /= denominator;
                }

                tAMslope = divisor;
            }
        }

        private static void RegressionForQiQinf(IList<DataPoint> points, double a, double m, out double q1, out double qinf)
        {
            // The first point is left out of this fit, and TaM[i − 1] lines up with points[i].
            double[] TaM = Enumerable.Range(1, points.Count - 1).Select(
                i => EvaluateT(points[i].Time, a, m)
                ).ToArray();

            var result = Regression.LeastSquaresFit(
                Enumerable.Range(1, points.Count - 1).Select(
                        i => new Regression.Point(TaM[i - 1], points[i].ProductionRate)
                    ).ToArray()
                );

            q1 = result.Slope;
            qinf = result.Intercept;
        }

        private static void RegressionForAm(IList<DataPoint> points, out double a, out double m)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            double[] gp = new double[points.Count]; //Convert production rate to cumulative production
            // This is left-rectangle integration: the first rate is taken to hold from time 0, and
            // each later rate holds until the next time.
            gp[0] = points[0].ProductionRate * points[0].Time;
            for (int i = 0; i < points.Count - 1; i++)
            {
                gp[i + 1] = gp[i] + points[i].ProductionRate * (points[i + 1].Time - points[i].Time);
            }

            // qDivGp[i − 1] holds rate/cumulative for point i, and a cumulative below 1e-10 gives
            // 0 instead of dividing.
            double[] qDivGp = Enumerable.Range(1, points.Count - 1).Select(
                        i => gp[i] < 1e-10 ? 0 : points[i].ProductionRate / gp[i]
                    ).ToArray();

            // The range stops one short, so the last ratio is not fitted. For example, points (1,
            // 100), (2, 80), (3, 60) give cumulatives 100, 200 and 280, and the only fitted pair
            // is (2, 0.4).
            Regression.LeastSquaresResult result = Regression.LeastSquaresExponentialFit(
                     Enumerable.Range(0, qDivGp.Length - 1).Select(
                        i => new Regression.Point(points[i + 1].Time, qDivGp[i])
                    ).ToArray(), true);

            // Calculate parameters for Duong's model
            a = result.Intercept;
            m = result.Slope;
        }

        public static double Duong(double t, double a, double m, double q1, double qinf, double initialTime = 0, double initialSlope = 0)
        {
            double tAm;
            // Before initialTime the curve is a straight line in t through t(a,m) at initialTime,
            // with slope initialSlope.
            if (t < initialTime)
            {
                tAm = EvaluateT(initialTime, a, m) + initialSlope * (t - initialTime);
            }
            else
            {
                tAm = EvaluateT(t, a, m);
            }
            return q1 * tAm + qinf;
        }

        private static double EvaluateT(double t, double a, double m)
        {
            double inner = Math.Pow(t, 1 - m) - 1;
            inner *= a / (1 - m);

            // Times near zero return 0, so t^−m is never evaluated at 0.
            if (t < 1e-10)
                return 0;

            return Math.Pow(t, -m) * Math.Exp(inner);
        }

        private static double DuongErr(IEnumerable<DataPoint> points, double a, double m, double q1, double qinf,
            double initialTime = 0,
            double initialSlope = 0)
        {
            double errToBeat = 0;

            foreach (var point in points)
            {
                double fit = Duong(point.Time, a, m, q1, qinf, initialTime, initialSlope);
                double actual = point.ProductionRate;
                double err = fit - actual;

                errToBeat += (err * err);
            }
            
            // Returns the square root of the summed squared residuals, not a mean.
            return Math.Sqrt(errToBeat);
        }

        public void LoadDataPoints(IEnumerable<DataPoint> points)
        {
            // Zero times are kept here, and EvaluateT maps them to 0.
            var cleanedPoints = points.Where(t => t.Time >= 0 && t.ProductionRate > 0).ToArray();
            var changedPoints = cleanedPoints.Select(x => new DataPoint(x.Time.MonthsToDays(), (x.ProductionRate))).ToArray();

            Points = changedPoints.ToArray();
        }

        public double DeclineCalculationValue(double t, ParameterBase parameters)
        {
            var a = parameters.GetValue("a");
            var m = parameters.GetValue("m");
            var q1 = parameters.GetValue("q1");
            var qinf = parameters.GetValue("qinf");
            var initialTime = parameters.GetValue("initialTime");
            var initialSlope = parameters.GetValue("initialSlope");

            // t is converted with MonthsToDays to match the times stored by LoadDataPoints.
            var days = t.MonthsToDays();

            return Duong(days, a, m, q1, qinf, initialTime, initialSlope);
        }

        public ParameterBase GetOptimizeParameters()
        {
            var par = SolveOptimizeParameters();
            DuongParameters parameters = new DuongParameters();

            if (par == null)
                return parameters;

            parameters.SetValue("a", par[0]);
            parameters.SetValue("m", par[1]);
            parameters.SetValue("q1", par[2]);
            parameters.SetValue("qinf", par[3]);
            parameters.SetValue("initialTime", par[4]);
            parameters.SetValue("initialSlope", par[5]);

            return parameters;
        }
    }
}
