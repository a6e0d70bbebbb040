/*
 * Treats the members of a compound transform as alternative candidates and tries them in their
 * stored order; the order is never reversed. Each candidate runs on a scratch copy of the source
 * points. A point it changes to non-NaN values is copied to the caller's arrays and taken out of
 * the search, and the loop stops once every point is converted. Points no candidate converted end
 * up as NaN, and the return value counts the converted points.
 */
using System;
using System.Text;
using ESRI.ArcGIS.PE;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    class FallbackTransformEntry : ConcatenatedTransformEntry
    {
        public FallbackTransformEntry(CompoundTransformImpl compoundTransform, bool useReverse)
            : base(compoundTransform, useReverse, false)
        {
        }

        public override int Convert(double[,] XY, double[] Z, ref String whatHappened)
        {
            whatHappened += "FallbackTransform:" + m_Entries.Count + " candidates; ";
            int n = Z.Length;
            int converted = 0;

            // copy the supplied points to a scratch pad, so our scratch pad holds source points
            double[,] XYscratch = new double[n, 2];
            double[] Zscratch = new double[n];
            // note which points are converted
            bool[] scratchIsConverted = new Boolean[n];
            for (int J = 0; J < n; ++J)
            {
                XYscratch[J, 0] = XY[J, 0];
                XYscratch[J, 1] = XY[J, 1];
                Zscratch[J] = Z[J];
                scratchIsConverted[J] = false;
            }

            for (int I = 0; I < m_Entries.Count; ++I)
            {
                // A candidate reporting zero converted points is not examined. Whatever it wrote
                // into the scratch pad still stays there for later candidates.
                if (m_Entries[I].Convert(XYscratch, Zscratch, ref whatHappened) > 0)
                {
                    //  those that completed count as converted
                    for (int J = 0; J < n; ++J)
                    {
                        // Points at latitude 90 are passed through untransformed.
                        if (XYscratch[J, 1] == 90)
                        {
                            // Such a point counts once but is not copied out, so XY and Z keep
                            // their input values for it.
                            if (!scratchIsConverted[J])
                            {
                                scratchIsConverted[J] = true;
                                ++converted;
                            }
                            continue;
                        }

                        if (!scratchIsConverted[J])
                        {
                            // A point counts as converted when the candidate produced non-NaN X
                            // and Y that differ from the caller's values, which still hold the
                            // source at this stage. The scratchIsConverted flag keeps it from
                            // being taken again.
                            if (!double.IsNaN(XYscratch[J, 0]) && !double.IsNaN(XYscratch[J, 1]) && (XY[J, 0] != XYscratch[J, 0] || XY[J, 1] != XYscratch[J, 1] || Z[J] != Zscratch[J]))
                            {
                                scratchIsConverted[J] = true;

                                //  copy answers out to full set
                                XY[J, 0] = XYscratch[J, 0];
                                XY[J, 1] = XYscratch[J, 1];
                                Z[J] = Zscratch[J];

                                // destroy scratch, zealously:
                                XYscratch[J, 0] = double.NaN;
                                XYscratch[J, 1] = double.NaN;
                                Zscratch[J] = double.NaN;
                                ++converted;
                            }
                        }
                    }
                    // Stops once every point is converted, skipping the remaining candidates.
                    if (converted >= n)
                        break;
                }
            }

            for (int J = 0; J < n; ++J)
            {
                if (!scratchIsConverted[J])
                {
                    //  if incomplete, invalidate those that failed
                    XY[J, 0] = double.NaN;
                    XY[J, 1] = double.NaN;
                    Z[J] = double.NaN;
                }
            }
            // The count includes points passed through at latitude 90.
            return converted;
        }
    }
}
