using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    /// <summary>
    /// Fits the stretched-exponential decline q(t) = qi * exp(-(t/tau)^n) to production-rate
    /// points; Points must be loaded before fitting or error evaluation.
    /// </summary>
    public class OfmStretchedExponentialCalculation : ICalculation, IDeclineCurveCalculation
    {
        public string Tag { get; protected set; }
        public string CalculationTypeName => "SEPD";

        public DataPoint[] Points { get; private set; }
        public List<Parameter> Parameters { get; private set; }

        public OfmStretchedExponentialCalculation(string tag = null)
        {
            InitializeCalculation(tag);
        }
        
        /// <summary>
        /// The array is kept as given, not copied.
        /// </summary>
        public OfmStretchedExponentialCalculation(DataPoint[] points, string tag = null)
        {
            Points = points;
            InitializeCalculation(tag);
        }

        private void InitializeCalculation(string tag)
        {
            Tag = tag;
            Parameters = new List<Parameter>();

            var qiConstraints = new List<Constraint>
            {
                new Constraint(Constraint.ConstraintType.Floor, 1E-9d),
                new Constraint(Constraint.ConstraintType.Ceiling, 1E+10d)
            };
            // Parameter order qi, Tau, N matches the index order used by ErrorFunction, Function
            // and DeclineCalculationValue.
            var qi = new Parameter("qi", 1E6, 0, qiConstraints, true);
            Parameters.Add(qi);

            var tauConstraints = new List<Constraint>
            {
                new Constraint(Constraint.ConstraintType.Floor, 1E-2d),
                new Constraint(Constraint.ConstraintType.Ceiling, 10000d)
            };
            var tau = new Parameter("Tau", 1E0, 50, tauConstraints, true);
            Parameters.Add(tau);

            var nConstraints = new List<Constraint>
            {
                new Constraint(Constraint.ConstraintType.Floor, 6E-3),
                new Constraint(Constraint.ConstraintType.Ceiling, 1E0d)
            };
            var n = new Parameter("N", 5E-1, 5, nConstraints, true);
            Parameters.Add(n);
        }

        /// <summary>
        /// Expects at least three values in the order qi, tau, n.
        /// </summary>
        public double ErrorFunction(double[] parameterValues)
        {
            return StretchedExponentialErr(parameterValues[0], parameterValues[1], parameterValues[2]);
        }

        public double Function(double[] parameterValues, double time)
        {
            return StretchedExponential(time, parameterValues[0], parameterValues[1], parameterValues[2]);
        }

        public void SetResult(double[] parameterValues)
        {
            Utility.PrintResults("Stretched exponential", Parameters, parameterValues);
        }

        /// <summary>
        /// Always returns null; callers must handle a missing bounds result.
        /// </summary>
        public Tuple<double[], double[]> FunctionBounds(double[] initialParameters, double tailPercentile)
        {
            return null;
        }

        /// <summary>
        /// Fits by EnhancedSepd and returns values in the order qi, tau, n; throws if Points was
        /// never set.
        /// </summary>
        public double[] SolveOptimizeParameters()
        {
            var sepd = EnhancedSepd.Fit(new DataSet(
                Points.Select(x => x.Time).ToArray(),
                Points.Select(x => x.ProductionRate).ToArray()));

            return new[] { sepd.Qi, sepd.Tau, sepd.N };
        }

        /// <summary>
        /// Example: t = 50, qi = 1000, tau = 50, n = 0.5 gives 1000 * exp(-1), about 368.
        /// </summary>
        public static double StretchedExponential(double t, double qi, double tau, double n)
        {
            return qi * Math.Exp(-Math.Pow(t / tau, n));
        }
        
        /// <summary>
        /// Returns the square root of the summed squared residuals, so it grows with the point
        /// count rather than averaging.
        /// </summary>
        private double StretchedExponentialErr(double qi, double tau, double n)
        {
            double errorSum = 0.0;
            foreach (DataPoint point in Points)
            {
                var x = StretchedExponential(point.Time, qi, tau, n);
                var y = point.ProductionRate;
                var diff = x - y;
                errorSum += diff * diff;
            }

            return Math.Sqrt(errorSum);
        }

        public double DeclineCalculationValue(double t, double[] parameters)
        {
            var qi = parameters[0];
            var tau = parameters[1];
            var n = parameters[2];

            return StretchedExponential(t, qi, tau, n);
        }

        public void LoadDataPoints(IEnumerable<DataPoint> points)
        {
            Points = points.ToArray();
        }

        /// <summary>
        /// Keys are case-sensitive; a missing key yields NaN, which makes the result NaN.
        /// </summary>
        public double DeclineCalculationValue(double t, ParameterBase parameters)
        {
            var qi = parameters.GetValue("qi");
            var tau = parameters.GetValue("Tau");
            var n = parameters.GetValue("n");

            return StretchedExponential(t, qi, tau, n);
        }

        /// <summary>
        /// Stores the fitted values under the same keys that DeclineCalculationValue reads.
        /// </summary>
        public ParameterBase GetOptimizeParameters()
        {
            var values = SolveOptimizeParameters();
            var parameters = new SepdParameters();
            parameters.SetValue("qi", values[0]);
            parameters.SetValue("Tau", values[1]);
            parameters.SetValue("n", values[2]);
            return parameters;
        }
    }
}
