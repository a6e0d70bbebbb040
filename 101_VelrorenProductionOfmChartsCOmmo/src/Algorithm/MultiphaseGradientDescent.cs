/*
 * Minimizes an ICalculation's ErrorFunction by coordinate descent. Each iteration nudges one
 * variable parameter, estimates its slope by a forward difference, steps against it, clamps the
 * value with the parameter's constraints, and keeps the step only if the error drops. Phases
 * repeat the iteration sweep with the momentum state reset, using kApprox in the first and last
 * phase and k otherwise, and the learning rate decays as kx/(iter+1)^scheduleExp. The values array
 * is updated in place and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    public class MultiphaseGradientDescent
    {
        public static double[] Run(ICalculation calc, double[] initialValues = null, int maxIters = 500, int maxPhases = 10, double k = 0.01, double kApprox = 0.1, double scheduleExp = 0.5, double momentum = 0.9, double gradScale = 1.0)
        {
            if (initialValues == null)
                initialValues = calc.Parameters.Select(p => p.InitialValue).ToArray();

            // param is the same array as initialValues, so an array supplied by the caller is
            // modified.
            double[] param = initialValues;

            // Only parameters with a positive ScaleRange are varied, and paramIndexes maps each
            // one to its position in calc.Parameters.
            Parameter[] variables = calc.Parameters.Where(p => p.ScaleRange > 0).ToArray();
            int nVars = variables.Count();
            if (nVars == 0)
                throw new Exception("No parameters to work with");

            int i = 0;
            var paramIndexes = new int[nVars];
            for (int j = 0; j < calc.Parameters.Count; j++)
            {
                if (variables.Contains(calc.Parameters[j]))
                {
                    paramIndexes[i++] = j;
                }
            }

            double err0 = calc.ErrorFunction(param);

            for (int phase = 0; phase < maxPhases; phase++)
            {
                var dX = new double[calc.Parameters.Count].Select(p => 0.0).ToArray();
                var lastGradients = new double[calc.Parameters.Count].Select(p => 0.0).ToArray();
                double kx = phase == 0 || phase == maxPhases - 1 ? kApprox : k;

                for (int iter = 0; iter < maxIters; iter++)
                {
                    // Adding phase rotates the starting parameter, so with three variables phase 1
                    // starts at the second one.
                    int xi = paramIndexes[(iter + phase) % nVars];
                    // With kx = 0.1 and scheduleExp = 0.5, iteration 3 uses 0.1/√4 = 0.05.
                    double learningRate = kx / Math.Pow(iter + 1, scheduleExp);

                    double previous = param[xi];
                    param[xi] += 0.001;
                    double err1 = calc.ErrorFunction(param);
                    // err0 always describes the values currently kept, since rejected steps are
                    // rolled back below.
                    double magnitude = gradScale * ((err1 - err0) / 0.001);

                    // A signed log10(1+|g|) compresses large slopes, so 99 becomes 2 and −99
                    // becomes −2.
                    magnitude = (magnitude > 0)
                        ? Math.Log10(1 + magnitude)
                        : -Math.Log10(1 - magnitude);

                    double gradient = -magnitude * learningRate * calc.Parameters[xi].ScaleRange;

                    // Momentum blends in the previous step only when the slope keeps its sign.
                    // lastGradients starts at zero, so the first step for each parameter in a
                    // phase is plain.
                    if (lastGradients[xi] * magnitude > 0)
                        gradient = dX[xi] * momentum + (1 - momentum) * gradient;
                    param[xi] = previous + gradient;
                    dX[xi] = gradient;
                    lastGradients[xi] = magnitude;

                    EnforceConstraints(calc.Parameters, param, xi);

                    double err = calc.ErrorFunction(param);
                    if (err < err0)
                    {
                        err0 = err;
                    }
                    else
                    {
                        param[xi] = previous;
                    }
                }
            }

            return param;
        }

        /// <summary>
        /// Repeats passes over the selected parameter's constraints until one pass finds none
        /// violated, so a value pushed out of one bound by enforcing another is checked again.
        /// </summary>
        static void EnforceConstraints(IReadOnlyList<Parameter> parameters, IList<double> pv, int selParam)
        {
            Parameter param = parameters[selParam];
            if (param.Constraints == null) return;

            bool done;
            do
            {
                done = true;
                for (int i = 0; i < param.Constraints.Length; ++i)
                {
                    param = parameters[selParam];
                    if (param.Constraints[i].IsViolated(pv[selParam]))
                    {
                        param = parameters[selParam];
                        pv[selParam] = param.Constraints[i].Enforce(pv[selParam]);
                        done = false;
                    }
                }
            } while (!done);
        }
    }
}
