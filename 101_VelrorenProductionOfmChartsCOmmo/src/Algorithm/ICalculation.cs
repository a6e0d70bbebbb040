using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    /// <summary>
    /// Contract for a fitted model; parameter arrays follow the order of Parameters.
    /// </summary>
    public interface ICalculation
    {
        string Tag { get; }

        string CalculationTypeName { get; }

        DataPoint[] Points { get; }

        List<Parameter> Parameters { get; }
        double ErrorFunction(double[] parameterValues);
        double Function(double[] parameterValues, double time);
        void SetResult(double[] parameterValues);
        /// <summary>
        /// Implementations may return null.
        /// </summary>
        Tuple<double[], double[]> FunctionBounds(double[] initialParameters, double tailPercentile);
        double[] SolveOptimizeParameters();
    }
}
