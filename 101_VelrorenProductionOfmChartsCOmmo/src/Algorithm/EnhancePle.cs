/*
 * Fits the rate curve qi·exp(−Dinf·t − (D1/n)·t^n) to a DataSet by exhaustive sampling, not by
 * iteration. qi is fixed at the largest observed value. Dinf and D1 are each swept across nine
 * decade bands in nested loops, with 100 samples per band pair drawn from three precomputed grids
 * and n drawn alongside them. FitError scores each candidate by summed squared residuals through
 * Evaluate, and the lowest score is kept. The winning curve is evaluated at the data times, and
 * its R2 comes from a least-squares line through those modeled points.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    public static class EnhancePle
    {
        /// <summary>
        /// Find an appropriate fit using a sampled search
        /// </summary>
        public static Result Fit(DataSet ds)
        {
            // Sample grid (to avoid sampling in a spiral around the lines)
            double[] sA = Regression.GenerateSamplingGrid(100, 0);
            double[] sB = Regression.GenerateSamplingGrid(100, 1);
            double[] sC = Regression.GenerateSamplingGrid(100, 2);

            int aIter = 0, bIter = 0;

            double qi = ds.Values.Max();
            // Max throws on an empty value array. The clamp keeps qi within [10, 1e15], so a peak
            // of 4 becomes 10.
            qi = Math.Max(Math.Min(qi, 1.0E15), 10.0);

            // Track best fit
            double bestDinf = 0;
            double bestD1 = 0;
            double bestN = 1;
            double bestError = Double.MaxValue;

            // dInf and d1 bound the current Dinf band. After each outer pass the band moves up one
            // decade, giving [0, 1e-8], [1e-8, 1e-7], and so on up to [0.1, 1] over the nine
            // passes.
            double dInf = 0;
            double d1 = 1.0E-8;

            for (int iDInf = 0; iDInf < 9; iDInf++)
            {
                // tD1 and d1Scale bound the D1 band in the same decade pattern, restarted at [0,
                // 1e-8] for every Dinf band.
                double tD1 = 0;
                double d1Scale = 1.0E-8;

                aIter++;
                // For each d1
                for (int iD1 = 0; iD1 < 9; iD1++)
                {

                    bIter++;
                    // do a random search
                    for (int i = 0; i < 100; i++)
                    {
                        // A grid value of 0 gives the band's upper bound and a value of 1 gives
                        // its lower bound.
                        double thisDinf = dInf * sA[i] + d1 * (1.0 - sA[i]);
                        // Offsetting the grid index by the pass counters pairs different sample
                        // values on each pass, and the modulo keeps the index within the 100-entry
                        // grids.
                        double thisD1 = tD1 * sB[(aIter + i) % 100] + d1Scale * (1.0 - sB[(aIter + i) % 100]);
                        // n is 0.02 plus 0.98 times the grid value, so a grid value of 0.5 gives n
                        // = 0.51.
                        double n = 0.02 + 0.98 * sC[(bIter + i) % 100];
                        double fitError = FitError(ds, qi, thisDinf, thisD1, n);

                        // The comparison is strict, so on ties the earliest candidate is kept.
                        if (fitError < bestError)
                        {
                            bestDinf = thisDinf;
                            bestD1 = thisD1;
                            bestN = n;
                            bestError = fitError;
                        }
                    }

                    tD1 = d1Scale;
                    d1Scale *= 10;
                }

                dInf = d1;
                d1 *= 10;
            }

            // Fit
            var fit = new List<Tuple<double, double>>();
            for (var t = 0; t < ds.Times.Length; ++t)
            {
                fit.Add(new Tuple<double, double>(ds.Times[t], Evaluate(qi, bestDinf, bestD1, bestN, ds.Times[t])));
            }
            
            return new Result
            {
                Qi = qi,
                Dinf = bestDinf,
                D1 = bestD1,
                N = bestN,
                R2 = Regression.LeastSquaresFit(fit).R2,
            };
        }

        public static double FitError(DataSet set, double qi, double dinf, double d1, double n)
        {
            double errToBeat = 0;

            for (int i = 0; i < set.Times.Length; ++i)
            {
                double fit = Evaluate(qi, dinf, d1, n, set.Times[i]);
                double err = set.Values[i] - fit;
                errToBeat += (err * err);
            }

            return errToBeat;
        }

        private static double Evaluate(double qi, double dinf, double d1, double n, double t)
        {
            return qi * Math.Exp(-dinf * t - (d1 / n) * Math.Pow(t, n));
        }

        public struct Result
        {
            public double Qi;
            public double Dinf;
            public double D1;
            public double N;
            public double R2;
        }
    }
}
