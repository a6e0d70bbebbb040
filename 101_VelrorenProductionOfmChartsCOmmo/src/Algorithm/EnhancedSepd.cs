/*
 * Fits the stretched-exponential curve qi·exp(−(t/tau)^n) to a DataSet by sampling. qi is the peak
 * observed value clamped to [1e-9, 1e10]. tau is swept over doubling bands starting at [0.01,
 * 0.02], and n is paired with it from a second grid, 200 samples per band. FitError's summed
 * squared residuals choose the best pair. The chosen curve is evaluated at the data times, and its
 * R2 is taken from a least-squares line through those points.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    public class EnhancedSepd
    {
        public static Result Fit(DataSet set)
        {
            // Sample grid (to avoid sampling in a spiral around the lines)
            double[] sA = Regression.GenerateSamplingGrid(200, 0);
            double[] sB = Regression.GenerateSamplingGrid(200, 1);

            int aIter = 0;

            // These defaults are returned if no sample scores below Double.MaxValue, for example
            // when every error is NaN.
            double n = 0.5;
            double tauUB = 1.0;

            double qi = set.Values.Max();
            qi = Math.Max(Math.Min(qi, 1.0E10), 1.0E-9);

            // Track best fit
            double bestError = Double.MaxValue;

            var thisTauScale = 0.01;
            var nextTauScale = 0.02;

            // For each tau
            while (thisTauScale < 10000)
            {
                aIter++;

                // do a random search
                for (int i = 0; i < 200; i++)
                {
                    // Each tau is interpolated between the band's bounds, and the band's upper
                    // bound becomes the next band's lower bound.
                    var thisTau = thisTauScale * sA[i] + nextTauScale * (1.0 - sA[i]);
                    // A grid value of 0 gives n = 1 and a grid value of 1 gives n = 0.006. The
                    // index offset by aIter pairs different tau and n samples on each band.
                    var thisN = 0.006 * sB[(aIter + i) % 200] + 1.0 * (1.0 - sB[(aIter + i) % 200]);
                    var fitError = FitError(set, qi, thisTau, thisN);

                    if (fitError < bestError)
                    {
                        tauUB = thisTau;
                        n = thisN;
                        bestError = fitError;
                    }
                }

                thisTauScale = nextTauScale;
                nextTauScale *= 2.0;
            }

            // Fit
            var fit = new List<Tuple<double, double>>();
            for (var t = 0; t < set.Times.Length; ++t)
            {
                fit.Add(new Tuple<double, double>(set.Times[t], Evaluate(qi, tauUB, n, set.Times[t])));
            }

            return new Result
            {
                Qi = qi,
                Tau = tauUB,
                N = n,
                R2 = Regression.LeastSquaresFit(fit).R2,
            };
        }

        public static double FitError(DataSet set, double qi, double tau, double n)
        {
            double errToBeat = 0;

            for (var i = 0; i < set.Times.Length; ++i)
            {
                double fit = Evaluate(qi, tau, n, set.Times[i] );
                double err = set.Values[i] - fit;
                errToBeat += (err * err);
            }

            return errToBeat;
        }

        /// <summary>
        /// SEPD Equation
        /// </summary>
        private static double Evaluate(double qi, double tau, double n, double t)
        {
            return qi * Math.Exp(-Math.Pow(t / tau, n));
        }

        public struct Result
        {
            public double Qi;
            public double Tau;
            public double N;
            public double R2;
        }
    }
}
