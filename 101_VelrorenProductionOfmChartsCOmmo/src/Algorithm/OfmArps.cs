/*
 * Fits Arps decline curves to rate-versus-time points and keeps the best of three candidate fits.
 * RateTimeBestFit drops near-zero rates and then runs three fits: an exponential fit, a hyperbolic
 * fit that searches its exponent, and a fit with the exponent fixed at 1. Each fit straightens the
 * curve on log rate and uses the least-squares routine from Regression. Each fit then scores its
 * parameters through ArpsCoefOfDeterTime, which evaluates the curve with
 * ArpsRateCumulativeFromTime. No state is shared between calls.
 */
using static Velroren.Production.Ofm.Charts.Common.Algorithm.Regression;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.COmmon.Algorithm
{
    public class OfmArps
    {
        /// <summary>
        /// Immutable after construction; b of 0 means exponential decline and b of 1 harmonic, as
        /// ArpsRateCumulativeFromTime treats them.
        /// </summary>
        public struct ArpsParams
        {
            public double qi { get; private set; }
            public double d { get; private set; }
            public double b { get; private set; }

            public ArpsParams(double qi, double d, double b)
            {
                this.qi = qi;
                this.d = d;
                this.b = b;
            }
        }

        /// <summary>
        /// Despite the Err names, the scores are goodness of fit, so the largest wins; ties favour
        /// exponential, then the searched hyperbolic fit, then b = 1. pearson is the winner's
        /// log-space regression R². If no branch matches, for example when a score is NaN, it
        /// returns 0 and para stays null.
        /// </summary>
        public static double RateTimeBestFit(IList<Point> points, out ArpsParams? para, out double pearson)
        {
            pearson = 0;
            para = default(ArpsParams?);

            // Every fit takes the log of Y, which is infinite at zero and NaN below it.
            List<Point> pFilter = points.Where(p => p.Y > 1e-5).ToList();

            double ePearson, hPearson, hbPearson;
            ArpsParams? ePara, hPara, hbPara;

            double exponentialErr = RateTimeExpFit(pFilter, out ePara, out ePearson);

            double hErr = RateTimeHypFit(pFilter, out hPara, out hPearson);

            double hbErr = RateTimeHypFitWithB(pFilter, 1, out hbPara, out hbPearson);

            if (ePara != null && exponentialErr >= hErr && exponentialErr >= hbErr)
            {
                para = ePara;
                pearson = ePearson;
                return exponentialErr;
            }
            else if (hPara != null && hErr >= exponentialErr && hErr >= hbErr)
            {
                para = hPara;
                pearson = hPearson;
                return hErr;
            }
            else if (hbPara != null && hbErr >= hErr && hbErr >= exponentialErr)
            {
                para = hbPara;
                pearson = hbPearson;
                return hbErr;
            }

            return 0;
        }

        /// <summary>
        /// Negative times, and hyperbolic cases with d of 0 or 1 + b·d·t ≤ -1, leave rate and
        /// cumulative at 0. Example: qi = 100, d = 0.1, b = 0 and time = 10 give rate = 100·e^-1 ≈
        /// 36.79 and cumulative ≈ (100 - 36.79) / 0.1 ≈ 632.1.
        /// </summary>
        private static void ArpsRateCumulativeFromTime(double time, double qi, double d, double b, out double rate, out double cumulative)
        {
            rate = 0;
            cumulative = 0;

            if (time < 0)
            {
                return;
            }

            if (b == 0 && d == 0)
            {
                rate = qi;
                cumulative = rate * time;
            }
            else if (b == 0)
            {
                rate = qi * Math.Exp(-d * time);
                cumulative = (qi - rate) / d;
            }
            else
            {
                double x = b * d * time;
                if (x > -1 && d != 0)
                {
                    rate = qi / Math.Pow(1 + x, 1 / b);
                    if (b == 1)
                    {
                        // The general formula divides by 1 - b, so b = 1 needs its own log form.
                        cumulative = qi * Math.Log(1 + x) / d;
                    }
                    else
                    {
                        cumulative = qi * (1 - Math.Pow(1 + x, 1 - 1 / b)) / (d * (1 - b));
                    }
                }
            }
        }

        /// <summary>
        /// Score is 1 - Σ(model - R)² / ΣR², with the raw sum of squares rather than the spread
        /// about the mean in the denominator. Poor fits can score below 0. An empty list or a
        /// non-positive ΣR² gives 0, and lists of different lengths throw.
        /// </summary>
        private static double ArpsCoefOfDeterTime(IList<double> pT, IList<double> pR, double qi, double d, double b)
        {
            if (pT.Count != pR.Count)
            {
                throw new Exception();
            }
            double total = 0;
            double residual = 0;

            for (int ui = 0; ui < pT.Count; ++ui)
            {
                double R = pR[ui];
                double A, N;

                ArpsRateCumulativeFromTime(pT[ui], qi, d, b, out A, out N);

                double diff = (A - R);
                diff *= diff;

                residual += diff;
                total += (R * R);
            }

            if (total > 0)
            {
                return (1.0 - residual / total);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// ln q = ln qi - d·t is a line in time, so qi = e^intercept and d = -slope; for example
        /// intercept ln 100 and slope -0.1 give qi = 100, d = 0.1.
        /// </summary>
        private static double RateTimeExpFit(IList<Point> points, out ArpsParams? para, out double pearson)
        {
            LeastSquaresResult result = LeastSquaresFit(points.Select(p => new Point(p.X, Math.Log(p.Y))).ToList());
            pearson = result.R2;
            para = new ArpsParams(Math.Exp(result.Intercept), -result.Slope, 0);

            return ArpsCoefOfDeterTime(points.Select(p => p.X).ToArray(),
                                       points.Select(p => p.Y).ToArray(),
                                       para.Value.qi,
                                       para.Value.d,
                                       para.Value.b);
        }

        /// <summary>
        /// With D = b·d, ln q = ln qi - (1/b)·ln(1 + D·t), so a line of log rate against ln(1 +
        /// D·t) gives b = -1/slope. D is searched for the largest R² of that line. Any trial with
        /// R² ≤ 0 or a non-negative slope aborts with score 0 and para null.
        /// </summary>
        private static double RateTimeHypFit(IList<Point> points, out ArpsParams? para, out double pearson)
        {
            double hypStartingB = 0.5;
            // Chosen so the first trial, min + 0.5, lands at 1e-10.
            double hypMinAllowedB = 0.0000000001 - hypStartingB;
            double hypMaxAllowedB = 50;
            double hypFitTol = 0.0000005;

            double Di1 = 0, Di2 = 0;
            double hypOptR2 = 0;

            pearson = 0;
            para = default(ArpsParams?);

            double[] logRates = points.Select(p => Math.Log(p.Y)).ToArray();

            Di1 = hypMinAllowedB + hypStartingB;

            LeastSquaresResult lsFit = LeastSquaresFit(points.Select(p => Math.Log(1 + Di1 * p.X)).ToArray(), logRates);

            hypOptR2 = lsFit.R2;

            if (lsFit.R2 <= 0 || lsFit.Slope >= 0)
            {
                return 0;
            }

            Di2 = Di1 + hypFitTol;

            lsFit = LeastSquaresFit(points.Select(p => Math.Log(1 + Di2 * p.X)).ToArray(), logRates);
            double upR2 = lsFit.R2;

            if (lsFit.R2 <= 0 || lsFit.Slope >= 0)
            {
                return 0;
            }

            // R² at D and D + hypFitTol acts as a finite-difference slope. The search steps up by
            // 0.5 while R² still rises. Example: if R² rises at 1e-10 and 0.5 but not at 1.0, the
            // bracket becomes about [0.5, 1.0 + 5e-7].
            while (upR2 > hypOptR2)
            {
                hypMinAllowedB = Di1;
                Di1 = hypMinAllowedB + hypStartingB;

                lsFit = LeastSquaresFit(points.Select(p => Math.Log(1 + Di1 * p.X)).ToArray(), logRates);
                hypOptR2 = lsFit.R2;

                if (lsFit.R2 <= 0 || lsFit.Slope >= 0)
                {
                    return 0;
                }

                Di2 = Di1 + hypFitTol;

                lsFit = LeastSquaresFit(points.Select(p => Math.Log(1 + Di2 * p.X)).ToArray(), logRates);
                upR2 = lsFit.R2;

                if (lsFit.R2 <= 0 || lsFit.Slope >= 0)
                {
                    return 0;
                }
            }

            hypMaxAllowedB = Di2;

            // If R² already fell at the first trial, the lower bound is still negative, so it is
            // raised to keep D positive.
            if (hypMinAllowedB < 0)
            {
                hypMinAllowedB = 1e-010;
            }

            int iter;
            // Bisects on the sign of the R² slope until the bracket is under 1e-6 wide or 100
            // passes run.
            for (iter = 0; iter < 100; ++iter)
            {
                Di1 = 0.5 * (hypMinAllowedB + hypMaxAllowedB);

                lsFit = LeastSquaresFit(points.Select(p => Math.Log(1 + Di1 * p.X)).ToArray(), logRates);
                hypOptR2 = lsFit.R2;

                if (lsFit.R2 <= 0 || lsFit.Slope >= 0)
                {
                    return 0;
                }

                if (Math.Abs(hypMaxAllowedB - hypMinAllowedB) < 0.000001)
                {
                    break;
                }

                Di2 = Di1 + hypFitTol;

                lsFit = LeastSquaresFit(points.Select(p => Math.Log(1 + Di2 * p.X)).ToArray(), logRates);
                double testR2 = lsFit.R2;

                if (lsFit.R2 <= 0 || lsFit.Slope >= 0)
                {
                    return 0;
                }

                if (testR2 > hypOptR2)
                {
                    hypMinAllowedB = Di1;
                }
                else
                {
                    hypMaxAllowedB = Di2;
                }

            }

            pearson = hypOptR2;

            // Example: slope -2 and D = 0.2 give b = 0.5 and d = 0.2 / 0.5 = 0.4.
            double dterm = -1 / lsFit.Slope;
            para = new ArpsParams(Math.Exp(lsFit.Intercept), Di1 / dterm, dterm);

            return ArpsCoefOfDeterTime(points.Select(p => p.X).ToArray(),
                                       points.Select(p => p.Y).ToArray(),
                                       para.Value.qi,
                                       para.Value.d,
                                       para.Value.b);
        }

        /// <summary>
        /// With b fixed, searches d so that log rate against ln(1 + b·d·t) has slope -1/b, as the
        /// Arps form requires. It returns 0 with para null when a trial has R² ≤ 0, when the slope
        /// at d = 1e-7 is already above -1/b, or when d passes 100000 without reaching the target.
        /// </summary>
        private static double RateTimeHypFitWithB(IList<Point> points, double b, out ArpsParams? para, out double pearson)
        {
            double Di0 = 0.0000001;
            double Di1 = 100000;
            double Di = Di0;

            //Compute minimum bound for D
            double[] x0 = points.Select(p => Math.Log(1 + b * Di * p.X)).ToArray();
            double[] y = points.Select(p => Math.Log(p.Y)).ToArray();

            LeastSquaresResult result = LeastSquaresFit(x0, y);
            double err = result.R2;

            pearson = 0;
            para = default(ArpsParams?);

            if (result.Slope + 1 / b > 0 || err <= 0)
            {
                return 0;
            }
            double res = result.Slope;
            double resUpper;

            // Each pass tries ten times the lower bound. A trial whose slope is still below -1/b
            // becomes the new lower bound, and the first one at or above it, within 1e-6, becomes
            // the upper bound.
            while (true)
            {
                Di = 10 * Di0;

                double[] x = points.Select(p => Math.Log(1 + b * Di * p.X)).ToArray();

                result = LeastSquaresFit(x, y);
                err = result.R2;

                if (err <= 0 || (Di0 >= Di1 && Math.Abs(result.Slope + 1 / b) > 0.000001))
                {
                    return 0;
                }
                if (result.Slope + 1 / b > -1e-6)
                {
                    Di1 = Di;
                    resUpper = result.Slope;
                    break;
                }
                else
                {
                    Di0 = Di;
                    res = result.Slope;
                }
            }

            //Finding optimal D
            int i;
            // Each trial sits 0.618 of the way from the bound whose slope is farther from -1/b,
            // toward the nearer bound. It then replaces the bound on its side of -1/b.
            for (i = 0; Math.Abs(result.Slope + 1 / b) > 0.00001 && Math.Abs(Di1 - Di0) > 0.000001 && i < 100; i++)
            {
                if (Math.Abs(res + 1 / b) > Math.Abs(resUpper + 1 / b))
                {
                    Di = Di0 + 0.618 * (Di1 - Di0);
                }
                else
                {
                    Di = Di1 - 0.618 * (Di1 - Di0);
                }

                double[] x = points.Select(p => Math.Log(1 + b * Di * p.X)).ToArray();

                result = LeastSquaresFit(x, y);
                err = result.R2;

                if (result.Slope < -1 / b)
                {
                    Di0 = Di;
                    res = result.Slope;
                }
                else
                {
                    Di1 = Di;
                    resUpper = result.Slope;
                }
            }

            // Values come from the last trial, which is the expansion's final trial when this loop
            // never ran.
            pearson = err;
            para = new ArpsParams(Math.Exp(result.Intercept), Di, b);

            return ArpsCoefOfDeterTime(points.Select(p => p.X).ToArray(),
                                       points.Select(p => p.Y).ToArray(),
                                       para.Value.qi,
                                       para.Value.d,
                                       para.Value.b);
        }
    }
}
