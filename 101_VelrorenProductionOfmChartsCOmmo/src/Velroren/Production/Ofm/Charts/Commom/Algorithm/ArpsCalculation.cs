/*
 * Fits an Arps decline curve to production data by gradient descent and evaluates the fitted
 * curve. The raw-array methods read values by position in the order qi, Di, b, while the
 * ParameterBase methods use the names "qi", "Di" and "b". SolveOptimizeParameters builds a
 * starting guess from log regressions and passes this object to MultiphaseGradientDescent.Run,
 * which can score trials through ErrorFunction.
 */
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using System;
using System.Collections.Generic;
using System.Linq;
using static Velroren.Production.Ofm.Charts.Common.Algorithm.Regression;

namespace Velroren.Production.Ofm.Charts.Commom.Algorithm
{
    /// <summary>
    /// This calculation use the ARPS model to calculate the declining.
    /// </summary>
    public class ArpsCalculation : ICalculation, IDeclineCurveCalculation
    {
        /// <summary>
        /// Min B parameter
        /// </summary>
        private const double bMin = 0.0;
        /// <summary>
        /// Max B parameter
        /// </summary>
        private const double bMax = 4.0;


        public string Tag
        {
            get;
            protected set;
        }

        public string CalculationTypeName
        {
            get { return "ARPS"; }
        }

        public DataPoint[] Points
        {
            get;
            private set;
        }

        public List<Parameter> Parameters
        {
            get;
            private set;
        }

       
        /// <summary>
        /// Points stays null here, so LoadDataPoints must run before ErrorFunction or
        /// SolveOptimizeParameters.
        /// </summary>
        public ArpsCalculation(string tag = null)
        {
            this.InitializeCalculation(tag);
        }

       
        public ArpsCalculation(DataPoint[] points, string tag = null)
        {
            this.Points = points;
            this.InitializeCalculation(tag);
        }

       


        /// <summary>
        /// The order of adding sets the positions qi = 0, Di = 1, b = 2, which ErrorFunction,
        /// Function and SolveOptimizeParameters rely on; b is bounded to [bMin, bMax].
        /// </summary>
        private void InitializeCalculation(string tag)
        {
            this.Tag = tag;
            this.Parameters = new List<Parameter>();
            List<Constraint> qiConstraints = new List<Constraint>() { new Constraint(Constraint.ConstraintType.Floor, 0.01) };
            Parameter qi = new Parameter("qi", 1, 3000, qiConstraints, true);
            this.Parameters.Add(qi);
            List<Constraint> diConstraints = new List<Constraint>() { new Constraint(Constraint.ConstraintType.Floor, 0.001), new Constraint(Constraint.ConstraintType.Ceiling, 10) };
            Parameter di = new Parameter("Di", 1, 3, diConstraints, true);
            this.Parameters.Add(di);
            List<Constraint> bConstraints = new List<Constraint>() { new Constraint(Constraint.ConstraintType.Floor, bMin), new Constraint(Constraint.ConstraintType.Ceiling, bMax) };
            Parameter b = new Parameter("b", 1, 5, bConstraints, true);
            this.Parameters.Add(b);
        }

        /// <summary>
        /// Square root of the summed squared residuals, not divided by the point count.
        /// </summary>
        public double ErrorFunction(double[] parameterValues)
        {
            return ArpsErr(Points, parameterValues[0], parameterValues[1], parameterValues[2]);
        }

        public double Function(double[] parameterValues, double time)
        {
            return Arps(time, parameterValues[0], parameterValues[1], parameterValues[2]);
        }

        public void SetResult(double[] parameterValues)
        {
            Utility.PrintResults("Arps", this.Parameters, parameterValues);
        }

        public Tuple<double[], double[]> FunctionBounds(double[] initialParameters, double tailPercentile)
        {
               return null;
        }

        /// <summary>
        /// Rates at or below e^-5, about 0.0067, are dropped so that their logs stay finite. qi is
        /// guessed as e^intercept of log rate against time, and Di keeps its initial value. b
        /// becomes -1/slope of log rate against ln(1 + qi·Di·t), unless that slope is within 1e-5
        /// of zero, where -1/slope would blow up.
        /// </summary>
        public double[] SolveOptimizeParameters()
        {
            double logEpsilon = Math.Exp(-5);

            double[] initialGuess = Parameters.Select(p => p.InitialValue).ToArray();

            var points = Points.Where(p => p.ProductionRate > logEpsilon).ToArray();
            LeastSquaresResult results = Regression.LeastSquaresFit(points.Select(p => new Regression.Point(p.Time, Math.Log(p.ProductionRate))).ToArray());
            initialGuess[0] = Math.Exp(results.Intercept);


          

            var GuessPoint = points.Select(p => Math.Log(1.0 + initialGuess[0] * initialGuess[1] * p.Time)).ToArray();


           
            var GuessLogarthmic = points.Select(p => Math.Log(p.ProductionRate)).ToArray();
            Regression.LeastSquaresResult linearResults = Regression.LeastSquaresFit(GuessPoint, GuessLogarthmic);

            if (Math.Abs(linearResults.Slope) > Math.Pow(10, -5))
            {
                initialGuess[2] = -1 / linearResults.Slope;
            }

            var result = MultiphaseGradientDescent.Run(this, initialGuess, 500, 10, 0.01, 0.1, 0.5, 0.9, 1);
            return result;
        }

        /// <summary>
        /// Negative b also takes the exponential branch. Example: t = 10, q0 = 100, di = 0.1, b =
        /// 0.5 give 100 / 1.5² ≈ 44.44.
        /// </summary>
        public static double Arps(double t, double q0, double di, double b)
        {
            if (b < 0.0000000001)
            {
                return Math.Exp(-t * di) * q0;
            }
            else if (b < 1.0000000001 && b > 0.9999999999)
            {
                return q0 / (1.0 + di * t);
            }
            else
            {
                return q0 / Math.Pow(1 + b * di * t, 1 / b);
            }

        }

        private static double ArpsErr(IEnumerable<DataPoint> points, double q0, double d, double b)
        {
            double err = 0;
            foreach (DataPoint p in points)
            {
                double Q = Arps(p.Time, q0, d, b);
                double D = p.ProductionRate;
                double diff = Q - D;
                err += diff * diff;
            }
            return Math.Sqrt(err);
        }

        public double DeclineCalculationValue(double t,double[] parameters)
        {
            var qi = parameters[0];
            var di = parameters[1];
            var b = parameters[2];
            return Arps(t, qi, di, b);

        }

        public void LoadDataPoints(IEnumerable<DataPoint> points)
        {
            this.Points = points.ToArray();
        }

        /// <summary>
        /// These names must match those written by GetOptimizeParameters.
        /// </summary>
        public double DeclineCalculationValue(double t, ParameterBase parameters)
        {
            var qi = parameters.GetValue("qi");
            var di = parameters.GetValue("Di");
            var b = parameters.GetValue("b");
            return Arps(t, qi, di, b);
        }

        /// <summary>
        /// Each call reruns the full solve; nothing is cached.
        /// </summary>
        public ParameterBase GetOptimizeParameters()
        {
            var parameterValues = this.SolveOptimizeParameters();
            var result = new ArpsParameters();
            result.SetValue("qi", parameterValues[0]);
            result.SetValue("Di", parameterValues[1]);
            result.SetValue("b", parameterValues[2]);
            return result;
        }
    }
}
