/*
 * Smooths the cell sizes along a chain of pipes so that neighbouring cells, across pipe joints as
 * well, differ as little as possible, while each non-fixed pipe keeps its total length. Discretize
 * works on log cell sizes. It runs a projected gradient descent on the sum of squared differences
 * between neighbouring log sizes, using an exact line search and a rescaling step that restores
 * each pipe's length. After that it adds a cell to a pipe wherever a joint jumps by more than
 * about a factor of two, and it repeats the whole process. CellL2L finally splits runs of cells
 * that are longer than the maximum. The pipes' work arrays and two flat lists of all cells are the
 * state shared between these stages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALDEREL.Olga.PipeDiscretization
{
    public abstract class PipeDiscretization
    {
        protected PipeDiscretization()
        {
        }

        /// <summary>
        /// Changes the pipes in the list in place and replaces every non-fixed pipe with a new
        /// PipeDef. Every cell length must be positive, because the method takes logarithms of
        /// them.
        /// </summary>
        public static void Discretize(List<PipeDef> pipeList, int minN, double maxL, int maxN)
        {
            int pipeCount = pipeList.Count;

            // An empty list is returned untouched.
            if (pipeCount < 1)
                return;

            int numOfRemesh = 0;

            // discretize
            vector<double> iLog = new vector<double>();
            // Each pass starts from even cells. A pass repeats while the remesh step added cells
            // and the total stays below maxN.
            do
            {
                iLog.Clear();

                // count how many sections the current pipeline has
                for (int i = 0; i < pipeCount; ++i)
                {
                    PipeDef pipe = pipeList[i];
                    if (!pipe.Fixed)
                    {
                        // Rebuilds the pipe evenly with at least as many cells as it had. This
                        // keeps a cell appended by the previous remesh, and it also resizes the
                        // work arrays to match.
                        pipeList[i] = new PipeDef(pipe.Length, minN > pipe.Count ? minN : pipe.Count, maxL);
                        pipe = pipeList[i];
                    }

                    // iLog is the flat list of log sizes for every cell in pipeline order, so a
                    // pipe's cell k sits at IndexFixed + k.
                    pipe.IndexFixed = iLog.Count;
                    for (int k = 0; k < pipe.Count; ++k)
                    {
                        // From here until the conversion back, SectionLengths of pipes that are not
                        // fixed holds log sizes, not lengths.
                        double logSize = Math.Log(pipe.SectionLengths[k]);
                        // Fixed pipes keep their real lengths; only their logs go into iLog.
                        if (!pipe.Fixed)
                            pipe.SectionLengths[k] = logSize;

					    // store cell sizes in log scale in a stack contaner for easy indexation
                        iLog.push_back(logSize);
                    }
                }

                // uniformity of discretization
                vector<double> frobNorm = new vector<double>();
                int iter = 0;
                double alpha = 0.0;
                double stabilityCoef = 0.0;
                // Repeats until the residual norm falls to 1e-3 or below, the step alpha is no
                // longer above 1e-3 (zero and negative values included), or 200 steps have run.
                do
                {
                    // discretization criterion
                    int cc = 0;
                    vector<double> tempContainer = new vector<double>();
                    for (int i = 0; i < pipeCount; ++i)
                    {
                        PipeDef pipei = pipeList[i];

                        // tempContainer lists the gradients of non-fixed cells only, so
                        // IndexNonFixed is this pipe's offset in that list and in frobNorm.
                        pipei.IndexNonFixed = tempContainer.Count;

                        // cc walks the flat iLog index, so fixed cells are skipped but still count
                        // as neighbours.
                        if (pipei.Fixed)
                        {
                            cc += pipei.Count;
                        }
                        else
                        {

                            int ii = 0;
                            while (ii < pipei.Count)
                            {
                                // This is the gradient of the sum of (y[c+1] - y[c])² over the
                                // whole pipeline, with one-sided forms at its two ends. For logs
                                // 1, 2, 4 the middle cell gets 2·(4 - 1 - 4) = -2.
                                if (cc == 0)
                                {
                                    pipei.Dydx[ii] = 2.0 * (iLog[cc] - iLog[cc + 1]);
                                }
                                else if (cc + 1 == iLog.Count)
                                {
                                    pipei.Dydx[ii] = 2.0 * (iLog[cc] - iLog[cc - 1]);
                                }
                                else
                                {
                                    pipei.Dydx[ii] = 2.0 * (2.0 * iLog[cc] - iLog[cc - 1] - iLog[cc + 1]);
                                }

                                tempContainer.push_back(pipei.Dydx[ii]);
                                ii++;
                                cc++;
                            }
                        }
                    }

                    for (int i = 0; i < pipeCount - 1; ++i)
                    {
                        PipeDef pipei = pipeList[i];
                        PipeDef pipen = pipeList[i + 1];
                        if (!pipei.Fixed || !pipen.Fixed)
                        {
                            int k = pipen.IndexFixed - 1;
                            int kNonFixed = pipen.IndexNonFixed - 1;

                            if (!pipei.Fixed)
                            {
                                tempContainer[kNonFixed] += 0.0 * (iLog[k] - iLog[k + 1]);
                                pipei.Dydx[pipei.Count - 1] = tempContainer[kNonFixed];
                            }

                            if (!pipen.Fixed)
                            {
                                tempContainer[kNonFixed + 1] += 0.0 * (iLog[k + 1] - iLog[k]);
                                pipen.Dydx[0] = tempContainer[kNonFixed + 1];
                            }
                        }
                    }

                    // dgdx:
                    for (int i = 0; i < pipeCount; ++i)
                    {
                        PipeDef pipei = pipeList[i];
                        if (!pipei.Fixed)
                        {
                            for (int k = 0; k < pipei.Count; ++k)
                            {
                                // Gradient of the length constraint Σexp(y) = Length with respect
                                // to each log size, which is just the cell length.
                                pipei.Dgdx[k] = Math.Exp(pipei.SectionLengths[k]);
                            }
                        }
                    }

                    // Multiplier:
                    for (int i = 0; i < pipeCount; ++i)
                    {
                        PipeDef pipei = pipeList[i];
                        if (!pipei.Fixed)
                        {
                            double chi = 0.0;
                            double z = 0.0;
                            for (int k = 0; k < pipei.Count; ++k)
                            {
                                chi += -(pipei.Dgdx[k] * pipei.Dydx[k]);
                                z += pipei.Dgdx[k] * pipei.Dgdx[k];
                            }
                            // Least-squares multiplier that makes the corrected gradient Dydx +
                            // Multiplier·Dgdx orthogonal to Dgdx, so a step along it leaves the
                            // pipe length unchanged to first order.
                            pipei.Multiplier = chi / z;
                        }
                    }

                    // residual32:
                    double sumFSqr = 0.0;
                    for (int i = 0; i < pipeCount; ++i)
                    {
                        PipeDef pipei = pipeList[i];
                        if (!pipei.Fixed)
                        {
                            for (int k = 0; k < pipei.Count; ++k)
                            {
                                // Residual that vanishes once the constrained gradient is zero.
                                double f = pipei.Dydx[k] * (pipei.Dydx[k] + pipei.Multiplier * pipei.Dgdx[k]);
                                sumFSqr += f * f;
                            }
                        }
                    }

                    double frobenius = Math.Sqrt(sumFSqr);
                    // A NaN norm also fails the test and so ends the loop.
                    if (!(Math.Abs(frobenius) > 1.0E-3))
                    {
                        break;
                    }


                    // delx:
                    frobNorm.Clear();
                    // Scales the direction by the residual norm and negates it for descent.
                    double muk = -1.0 / frobenius;
                    for (int i = 0; i < pipeCount; ++i)
                    {
                        PipeDef pipei = pipeList[i];
                        if (!pipei.Fixed)
                        {
                            for (int k = 0; k < pipei.Count; ++k)
                            {
                                pipei.DelX[k] = muk * (pipei.Dydx[k] + pipei.Multiplier * pipei.Dgdx[k]);

                                frobNorm.push_back(pipei.DelX[k]);
                            }
                        }
                    }

                    // alpha
                    double chi1 = 0.0;
                    // chi1 and z1 collect Σx·z and Σz², where x is a neighbour difference of log
                    // sizes and z is how a step changes that difference. Then alpha = -chi1/z1
                    // minimizes Σ(x + αz)², the exact line search for this quadratic.
                    double z1 = 0.0;
                    for (int i = 0; i < pipeCount; ++i)
                    {
                        PipeDef pipei = pipeList[i];
                        if (!pipei.Fixed)
                        {
                            // The last pipe has no following neighbour, so only its inner pairs
                            // count. These are read from its own log sizes.
                            if (i == pipeCount - 1)
                            {
                                for (int k = 0; k < pipei.Count - 1; ++k)
                                {
                                    double z = pipei.DelX[k] - pipei.DelX[k + 1];
                                    double x = pipei.SectionLengths[k] - pipei.SectionLengths[k + 1];
                                    chi1 += z * x;
                                    z1 += z * z;
                                }
                            }
                            else
                            {
                                for (int k = 0; k < pipei.Count; ++k)
                                {
                                    double z;
                                    // A fixed next pipe does not move, so the difference across
                                    // the joint changes only by this cell's step.
                                    if (k == pipei.Count - 1 && pipeList[i + 1].Fixed)
                                        z = pipei.DelX[k];
                                    else
                                        z = frobNorm[pipei.IndexNonFixed + k] - frobNorm[pipei.IndexNonFixed + k + 1];
                                    double x = iLog[pipei.IndexFixed + k] - iLog[pipei.IndexFixed + k + 1];
                                    chi1 += z * x;
                                    z1 += z * z;

                                }
                            }

                            // Joint with a fixed previous pipe: that neighbour stays put, so the
                            // difference y[prev] - y[0] changes by -DelX[0].
                            if (i > 0 && pipeList[i - 1].Fixed)
                            {
                                double z = -pipei.DelX[0];
                                double x = iLog[pipei.IndexFixed - 1] - iLog[pipei.IndexFixed];
                                chi1 += z * x;
                                z1 += z * z;
                            }
                        }
                    }

                    for (int i = 0; i < pipeCount; ++i)
                    {
                        PipeDef pipei = pipeList[i];
                        if (!pipei.Fixed)
                        {
                            for (int k = 0; k < pipei.Count; ++k)
                            {
                                if (i < pipeCount - 1)
                                {
                                    double z;
                                    if (!pipeList[i + 1].Fixed)
                                        z = frobNorm[pipei.IndexNonFixed + k] - frobNorm[pipei.IndexNonFixed + k + 1];
                                    else
                                        z = frobNorm[pipei.IndexNonFixed + k];
                                    double x = iLog[pipei.IndexFixed + k] - iLog[pipei.IndexFixed + k + 1];
                                    chi1 += stabilityCoef * z * x;
                                    z1 += stabilityCoef * z * z;
                                }

                                if (i > 0 && pipeList[i - 1].Fixed)
                                {
                                    double z = -pipei.DelX[0];
                                    double x = iLog[pipei.IndexFixed - 1] - iLog[pipei.IndexFixed];
                                    chi1 += stabilityCoef * z * x;
                                    z1 += stabilityCoef * z * z;
                                }
                            }
                        }
                    }

                    // do not stabilize for now
                    alpha = -chi1 / z1;

                    // update the coordinates iLog = iLog + alpha*frobNorm;
                    iter++;
                    // Takes the step and keeps iLog equal to the pipe's log sizes, because the
                    // next gradient reads iLog.
                    for (int i = 0; i < pipeCount; ++i)
                    {
                        PipeDef pipei = pipeList[i];
                        if (!pipei.Fixed)
                        {
                            for (int k = 0; k < pipei.Count; ++k)
                            {
                                pipei.SectionLengths[k] += alpha * pipei.DelX[k];
                                iLog[pipei.IndexFixed + k] = pipei.SectionLengths[k];
                            }
                        }
                    }

                    // exponent back to x
                    double delta = 0.0;
                    for (int i = 0; i < pipeCount; ++i)
                    {
                        PipeDef pipei = pipeList[i];
                        if (!pipei.Fixed)
                        {
                            // sumFSqr is reused here to hold the pipe's summed cell lengths.
                            sumFSqr = 0.0;
                            for (int k = 0; k < pipei.Count; ++k)
                            {
                                sumFSqr += Math.Exp(pipei.SectionLengths[k]);
                            }

                            // Shifting every log by log(soll) scales the cells so they add up to
                            // Length again. For example, cells 2 and 3 with Length 10 give soll 2,
                            // which makes them 4 and 6.
                            double soll = pipei.Length / sumFSqr;

                            delta = soll > delta ? soll : delta;

                            for (int k = 0; k < pipei.Count; ++k)
                            {
                                pipei.SectionLengths[k] += Math.Log(soll);
                                iLog[pipei.IndexFixed + k] = pipei.SectionLengths[k];
                            }
                        }
                    }
                } while (alpha > 1.0E-3 && iter < 200);


                // convert back to x scale
                iter = 0;
                // From here iLog holds real lengths, not logs, and the remesh ratios below rely on
                // that.
                for (int i = 0; i < pipeCount; ++i)
                {
                    PipeDef pipei = pipeList[i];
                    for (int k = 0; k < pipei.Count; ++k)
                    {
                        if (!pipei.Fixed)
                            pipei.SectionLengths[k] = Math.Exp(pipei.SectionLengths[k]);
                        iLog[pipei.IndexFixed + k] = pipei.SectionLengths[k];
                    }
                }


                // remesh the g.p. == < 2. dx remesh if needed
                numOfRemesh = 0;
                // k is the first cell of the next pipe, so iLog[k - 1] and iLog[k] are the two
                // cells that meet at the joint.
                for (int i = 0; i < pipeCount - 1; ++i)
                {
                    PipeDef pipei = pipeList[i];
                    PipeDef pipen = pipeList[i + 1];

                    int k = pipen.IndexFixed;

                    // True when the left cell is more than 2^1.01 ≈ 2.014 times the right one, for
                    // example 6.0 against 2.5. The larger side gets a cell.
                    if (Math.Log(iLog[k - 1] / iLog[k]) > 1.01 * Math.Log(2.0))
                    {
                        // The +1 guard keeps iLog.Count + numOfRemesh below maxN, so the outer
                        // loop runs again after any addition. Its rebuild then replaces the
                        // zero-length cell that resize appended.
                        if (!pipei.Fixed && (int)iLog.Count + numOfRemesh + 1 < maxN)
                        {
                            numOfRemesh++;
                            pipei.SectionLengths.resize(pipei.Count + 1);
                        }
                    }
                    else if (Math.Log(iLog[k] / iLog[k - 1]) > 1.01 * Math.Log(2.0))
                    {
                        if (!pipen.Fixed && (int)iLog.Count + numOfRemesh + 1 < maxN)
                        {
                            numOfRemesh++;
                            pipen.SectionLengths.resize(pipen.Count + 1);
                        }
                    }
                }
            } while (numOfRemesh > 0 && (int)iLog.Count + numOfRemesh < maxN); 

            // Runs once after smoothing on the final real lengths.
            CellL2L(pipeList, maxL);
        }

        /// <summary>
        /// Splits each run of cells longer than 1.1 · maxCellLength in every non-fixed pipe into
        /// equal cells that are no longer than maxCellLength, keeping the run's total length.
        /// </summary>
        static void CellL2L(IEnumerable<PipeDef> pipeList, double maxCellLength)
        {
            foreach (var pipe in pipeList)
            {
                if (!pipe.Fixed)
                {
                    bool remesh = true;
                    // i carries over between passes, so each scan resumes where the previous run
                    // ended. The cells inserted there are all short enough.
                    int i = 0;
                    while (remesh)
                    {
                        double length = 0.0;
                        int it = 0;
                        int startIndex = pipe.Count;
                        int endIndex = pipe.Count;
                        while (i < pipe.Count)
                        {
                            // A run starts at the first long cell and ends at the first following
                            // cell under the limit, or at the pipe's end.
                            if ((pipe.SectionLengths[i] > 1.1 * maxCellLength) && (it == 0))
                            {
                                startIndex = i;
                                it++;
                            }

                            if (pipe.SectionLengths[i] < 1.1*maxCellLength && it == 1)
                            {
                                endIndex = i;
                                break;   
                            }

                            if (it == 1)
                            {
                                length += pipe.SectionLengths[i];
                            }
                            i++;
                        }

                        if (length > 0.0)
                        {
                            // For example, with maxCellLength 1, the run 2.5 and 3.0 sums to 5.5,
                            // giving 6 cells of about 0.917.
                            int newCellCount = (int)(length / maxCellLength) + 1;
                            double newCellSize = (double)(length / (newCellCount));

                            // remesh within the new sizes (part of pipe that is longer than max)
                            int newCount = newCellCount - endIndex + startIndex;
                            // newCellCount is always larger than the run's cell count, since each
                            // cell in the run exceeds 1.1 · maxCellLength. So newCount is
                            // positive, and the inserted cells plus the old run are overwritten as
                            // newCellCount equal cells.
                            double[] newCell = new double[newCount];
                            pipe.SectionLengths.InsertRange(startIndex, newCell);
                            for (int k = startIndex; k < startIndex + newCellCount; ++k)
                            {
                                pipe.SectionLengths[k] = newCellSize;
                            }
                        }
                        else
                        {
                            // A scan that finds no long cell ends the work on this pipe.
                            remesh = false;
                        }
                    }
                }
            }
        }
    }
}
