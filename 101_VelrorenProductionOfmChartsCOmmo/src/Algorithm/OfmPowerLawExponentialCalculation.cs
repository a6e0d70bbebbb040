/*
 * Wraps the power-law exponential decline qi·exp(−Dinf·t − (D1/n)·t^n) behind ICalculation and
 * IDeclineCurveCalculation. Each of its four parameters carries floor and ceiling constraints that
 * an optimizer such as MultiphaseGradientDescent can apply. SolveOptimizeParameters instead fits
 * by EnhancePle's sampled search. Fitted values can be returned as an array or as
 * PowerlawParameters, and the named path stores and reads them under qi, Dinf, Di and n. Points
 * are stored as given, with no time conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    public class OfmPowerLawExponentialCalculation : ICalculation, IDeclineCurveCalculation
    {
        public string Tag { get; protected set; }

        public string CalculationTypeName => "Power Law";

        public DataPoint[] Points { get; private set; }

        public List<Parameter> Parameters { get; private set; }

        public OfmPowerLawExponentialCalculation(string tag = null)
        {
            InitializeCalculation(tag);
        }

        public OfmPowerLawExponentialCalculation(DataPoint[] points, string tag = null)
        {
            Points = points;
            InitializeCalculation(tag);
        }

        private void InitializeCalculation(string tag)
        {
            Tag = tag;
            Parameters = new List<Parameter>();
            
            var conatraints1 = new List<Constraint>()
            {
                new Constraint(Constraint.ConstraintType.Floor, 10),
                new Constraint(Constraint.ConstraintType.Ceiling, 1.0E15)
            };
            // qi's bounds of [10, 1e15] match the clamp EnhancePle.Fit puts on qi.
            var param1 = new Parameter("qi", 500, 0, conatraints1, true);
            Parameters.Add(param1);

            var conatraints2 = new List<Constraint>()
            {
                new Constraint(Constraint.ConstraintType.Floor, 1.0E-9),
                new Constraint(Constraint.ConstraintType.Ceiling, 1),
            };
            var param2 = new Parameter("Dinf", 1.0E-9, 1, conatraints2, true);
            Parameters.Add(param2);

            var conatraints3 = new List<Constraint>()
            {
                new Constraint(Constraint.ConstraintType.Floor, 1.0E-4),
                new Constraint(Constraint.ConstraintType.Ceiling, 1),
            };
            var param3 = new Parameter("D1", 0.05, 1, conatraints3, true);
            Parameters.Add(param3);

            var conatraints4 = new List<Constraint>()
            {
                new Constraint(Constraint.ConstraintType.Floor, 0.02),
                new Constraint(Constraint.ConstraintType.Ceiling, 1),
            };
            // N's range of [0.02, 1] matches the 0.02 + 0.98·s mapping EnhancePle uses when grid
            // values lie in [0, 1].
            var param4 = new Parameter("N", 1, 5, conatraints4, true);
            Parameters.Add(param4);

        }

        public double ErrorFunction(double[] parameterValues)
        {
            // Returns the square root of the summed squared residuals. EnhancePle.FitError uses
            // the plain sum, which ranks candidates the same way because the square root is
            // increasing.
            return PowerLawExponentialErr(parameterValues[0], parameterValues[1], parameterValues[2],
                    parameterValues[3]);
        }

        public double Function(double[] parameterValues, double time)
        {
            // The array order is qi, Dinf, D1, n, matching the Parameters list and
            // SolveOptimizeParameters.
            double q1 = parameterValues[0];
            double dInf = parameterValues[1];
            double d1 = parameterValues[2];
            double n = parameterValues[3];

            double result = PowerLawExponential(time, q1, dInf, d1, n);

            return result;
        }

        public void SetResult(double[] parameterValues)
        {
            Utility.PrintResults("Power law", Parameters, parameterValues);
        }

        public Tuple<double[], double[]> FunctionBounds(double[] initialParameters, double tailPercentile)
        {
            return null;
        }

        public double[] SolveOptimizeParameters()
        {
            // The DataSet is built from Points' times and rates in their stored order, so Points
            // must be set first.
            var set = new DataSet(Points.Select(x => x.Time).ToArray(), Points.Select(x => x.ProductionRate).ToArray());
            var result = EnhancePle.Fit(set);

            // Values are returned in the same qi, Dinf, D1, N order that ErrorFunction and
            // Function index.
            return new[] { result.Qi, result.Dinf, result.D1, result.N };
        }

        public static double PowerLawExponential(double t, double qi, double dinf, double d1, double n)
        {
            var result = qi * Math.Exp(-dinf * t - (d1 / n) * Math.Pow(t, n));

            return result;
        }

        private double PowerLawExponentialErr(double qi, double dinf, double d1, double n)
        {
            double errToBeat = 0;

            foreach (var point in Points)
            {
                double fit = PowerLawExponential(point.Time, qi, dinf, d1, n);
                double actual = point.ProductionRate;
                double err = fit - actual;

                errToBeat += (err * err);
            }

            return Math.Sqrt(errToBeat);
        }

        public double DeclineCalculationValue(double t, double[] parameters)
        {
            var qi = parameters[0];
            var Dinf = parameters[1];
            // The array overload takes the same slot order as Function.
            var Di = parameters[2];
            var n = parameters[3];

            var powerLawExponential = PowerLawExponential(t, qi, Dinf, Di, n);

            return powerLawExponential;
        }

        public void LoadDataPoints(IEnumerable<DataPoint> points)
        {
            Points = points.ToArray();
        }

        /// <summary>
        /// Reads the keys written by GetOptimizeParameters: qi, Dinf, Di and n.
        /// </summary>
        public double DeclineCalculationValue(double t, ParameterBase parameters)
        {
            var qi = parameters.GetValue("qi");
            var Dinf = parameters.GetValue("Dinf");
            var Di = parameters.GetValue("Di");
            var n = parameters.GetValue("n");

            var powerLawExponential = PowerLawExponential(t, qi, Dinf, Di, n);

            return powerLawExponential;
        }

        public ParameterBase GetOptimizeParameters()
        {
            var value = SolveOptimizeParameters();

            PowerlawParameters parameters = new PowerlawParameters();
            // Array slot 2 (D1) is stored under Di and slot 3 under n, the names
            // DeclineCalculationValue reads back.
            parameters.SetValue("qi",value[0]);
            parameters.SetValue("Dinf",value[1]);
            parameters.SetValue("Di",value[2]);
            parameters.SetValue("n",value[3]);

            return parameters;
        }
    }
}
