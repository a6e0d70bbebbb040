/*
 * Wraps the Arps decline curve, with parameters qi, Di and b, behind ICalculation and
 * IDeclineCurveCalculation. Rates come from ArpsRate, which picks the exponential, harmonic or
 * hyperbolic form from b, and cumulative volumes come from ArpsRateCumFromTime. Finding best-fit
 * parameters is delegated to OfmArps.RateTimeBestFit, and the result can be returned as an array
 * or as ArpsParameters keyed by name. ErrorFunction scores parameter arrays against Points, which
 * must first be set by a constructor or LoadDataPoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Velroren.Production.Ofm.Charts.COmmon.Algorithm;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    public class OfmArpsCalculation : ICalculation, IDeclineCurveCalculation
    {
        public string Tag { get; protected set; }

        public string CalculationTypeName => "Arps";

        public DataPoint[] Points { get; set; }

        public List<Parameter> Parameters { get; private set; }

        public OfmArpsCalculation(string tag = null)
        {
            InitializeCalculation(tag);
        }

        public OfmArpsCalculation(DataPoint[] points, string tag = null)
        {
            Points = points;
            InitializeCalculation(tag);
        }

        private void InitializeCalculation(string tag)
        {
            Tag = tag;
            // Order matters here: ErrorFunction, Function and DeclineCalculationValue read qi, Di
            // and b by index 0, 1 and 2.
            Parameters = new List<Parameter>()
            {
                new Parameter("qi", 0, 0, null, true),
                new Parameter("Di", 0, 0, null, true),
                new Parameter("b", 0, 0, null, true)
            };
        }

        public double ErrorFunction(double[] parameterValues)
        {
            // Returns the square root of the summed squared residuals, not a mean.
            return ArpsErr(Points, parameterValues[0], parameterValues[1], parameterValues[2]);
        }

        public double Function(double[] parameterValues, double time)
        {
            return ArpsRate(time, parameterValues[0], parameterValues[1], parameterValues[2]);
        }

        public void SetResult(double[] parameterValues)
        {
            Utility.PrintResults("Arps", Parameters, parameterValues);
        }

        public Tuple<double[], double[]> FunctionBounds(double[] initialParameters, double tailPercentile)
        {
            return null;
        }

        public double[] SolveOptimizeParameters()
        {
            
            OfmArps.ArpsParams? Param;
            double RMSErr;
            OfmArps.RateTimeBestFit(Points.Select(p => new Regression.Point(p.Time, p.ProductionRate)).ToList(), out Param, out RMSErr);

            // When no fit is found, the parameters' initial values are returned instead.
            if (!Param.HasValue)
                return Parameters.Select(p => p.InitialValue).ToArray();

            return new[] { Param.Value.qi, Param.Value.d, Param.Value.b };
        }

        /// <summary>
        /// di is divided by 30.4368, the same factor DeclineCalculationCum uses to turn months into
        /// days, and days is then taken in days. Negative days give zero for both outputs.
        /// </summary>
        private static void ArpsRateCumFromTime(double days, double q0, double di, double b, out double qinst, out double cum)
        {
            qinst = 0;
            cum = 0;
            if (days < 0) return;
            var rate30days = di / 30.4368;

            if (b.Equals(0) && rate30days.Equals(0))
            {
                qinst = q0;
                cum = qinst * days;
                return;
            }
            // With b = 0 this is exponential decline. For example, q0 = 100 with a daily rate of 1
            // gives qinst ≈ 36.79 after one day and cum ≈ 63.21.
            if (b.Equals(0))
            {
                qinst = q0 * Math.Exp(-rate30days * days);
                cum = (q0 - qinst) / rate30days;
                return;
            }
            var poww = b * rate30days * days;
            // The base 1 + b·D·t must stay positive for the fractional power. When it does not, or
            // the rate is zero, both outputs stay 0.
            if (poww > -1 && !rate30days.Equals(0))
            {
                qinst = 1 + b * rate30days * days;
                qinst = Math.Pow(qinst, 1 / b);
                qinst = q0 / qinst;
                // b = 1 is harmonic decline, whose cumulative is logarithmic because the general
                // formula divides by 1 − b.
                if (b.Equals(1))
                {
                    cum = q0 * Math.Log(1 + poww) / rate30days;
                    return;
                }
                cum = q0 * (1 - Math.Pow(1 + poww, 1 - 1 / b)) / (1 - b) / rate30days;
            }
        }

        public static double ArpsCum(double days, double q0, double di, double b)
        {
            double qinst, cum;
            ArpsRateCumFromTime(days, q0, di, b, out qinst, out cum);
            return cum;
        }

        public static double ArpsRate(double t, double q0, double di, double b)
        {
            // A b below 1e-10 takes the exponential limit, where 1/b would overflow. A b within
            // 1e-10 of 1 uses the harmonic form directly.
            if (b < 1e-10)
            {
                return Math.Exp(-t * di) * q0;
            }

            if (b < 1.0000000001 && b > 0.9999999999)
            {
                return q0 / (1 + di * t);
            }

            return q0 / Math.Pow((1 + b * di * t), 1 / b);
        }

        private static double ArpsErr(IEnumerable<DataPoint> points, double q0, double d, double b)
        {
            double errToBeat = 0;

            foreach (var point in points)
            {
                double fit = ArpsRate(point.Time, q0, d, b);
                double actual = point.ProductionRate;
                var err = fit - actual;
                errToBeat += (err * err);
            }

            return Math.Sqrt(errToBeat);
        }

        public double DeclineCalculationValue(double t, double[] parameters)
        {
            double q0 = parameters[0];
            double d = parameters[1];
            double b = parameters[2];

            return ArpsRate(t, q0, d, b);

        }

        public void LoadDataPoints(IEnumerable<DataPoint> points)
        {
            Points = points.ToArray();
        }

        public double DeclineCalculationValue(double t, ParameterBase parameters)
        {
            double q0 = parameters.GetValue("qi");
            double d =  parameters.GetValue("Di");
            double b =  parameters.GetValue("b");

            return ArpsRate(t, q0, d, b);
        }

        public double DeclineCalculationCum(double m, ParameterBase parameters)
        {
            // m is in months, and 30.4368 days per month converts it to days for ArpsCum.
            double days = m * 30.4368;

            double q0 = parameters.GetValue("qi");
            double d = parameters.GetValue("Di");
            double b = parameters.GetValue("b");

            return ArpsCum(days, q0, d, b);
        }

        public ParameterBase GetOptimizeParameters()
        {
            double[] values = this.SolveOptimizeParameters();

            // The values go under the same qi, Di and b keys that the ParameterBase overloads read
            // back.
            ArpsParameters parameters = new ArpsParameters();
            parameters.SetValue("qi",values[0]);
            parameters.SetValue("Di",values[1]);
            parameters.SetValue("b",values[2]);

            return parameters;
        }
    }
}
