/*
 * Runs the members of a compound transform one after another over the same point arrays, each
 * wrapped in its own TransformEntry. The constructor decides each member's direction and, when the
 * whole chain runs reversed and reordering is allowed, its position. Convert then tracks which
 * points survive every step and sets the rest to NaN.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    class ConcatenatedTransformEntry : TransformEntry
    {
        /// <summary>
        /// Member entries, in the order Convert applies them.
        /// </summary>
        protected List<TransformEntry> m_Entries;

        public ConcatenatedTransformEntry(CompoundTransformImpl compoundTransform, bool useReverse, bool canReverseOrder)
            : base(compoundTransform, useReverse)
        {
            m_Entries = new List<TransformEntry>();
            int i = 0;
            foreach (ICartographicTransform I in compoundTransform.CartographicTransforms)
            {
                CartographicTransformImpl ctib = I as CartographicTransformImpl;
                if (ctib != null)
                {
                    // A member's direction is the chain direction XOR the member's own reverse
                    // flag; for example, a reversed chain over a member flagged reversed runs that
                    // member forward. The index advances only for members that are
                    // CartographicTransformImpl.
                    bool reverse = useReverse ^ compoundTransform.UsesReverseTransform(i++);
                    TransformEntry te = new TransformEntry(ctib, reverse);

                    // Inserting at the front reverses the member order when the chain runs
                    // backwards, so the last member is applied first.
                    if (useReverse & canReverseOrder)
                        m_Entries.Insert(0, te);
                    else
                        m_Entries.Add(te);
                }
            }
        }


        /// <summary>
        /// The point count comes from Z.Length, so XY must have at least that many rows.
        /// </summary>
        public override int Convert(double[,] XY, double[] Z, ref String whatHappened)
        {
            whatHappened += "CascadeTransform:" + m_Entries.Count + " entries";

            int n = Z.Length;
            double[,] XYscratch = new double[n, 2];
            double[] Zscratch = new double[n];
            bool[] scratchIsValid = new Boolean[n];

            for (int J = 0; J < n; ++J)
            {
                scratchIsValid[J] = true;
            }

            int converted = 0;

            for (int I = 0; I < m_Entries.Count; ++I)
            {
                // Takes a snapshot before each step, so points the step left untouched can be told
                // apart afterwards.
                for (int J = 0; J < n; ++J)
                {
                    XYscratch[J, 0] = XY[J, 0];
                    XYscratch[J, 1] = XY[J, 1];
                    Zscratch[J] = Z[J];
                }

                converted = m_Entries[I].Convert(XY, Z, ref whatHappened);

                // Points are checked only after a partial step. A point whose values are exactly
                // as before counts as failed, is set to NaN and is never counted again.
                if (converted < n)
                {
                    for (int J = 0; J < n; ++J)
                    {

                        //  if incomplete, invalidate those that failed
                        if (scratchIsValid[J] && XY[J, 0] == XYscratch[J, 0] && XY[J, 1] == XYscratch[J, 1] && Z[J] == Zscratch[J])
                        {
                            scratchIsValid[J] = false;
                            XY[J, 0] = double.NaN;
                            XY[J, 1] = double.NaN;
                            Z[J] = double.NaN;
                        }
                    }
                }
            }
            // The count returned is no more than the number of points valid through the whole chain.
            int validCount = 0;
            for (int J = 0; J < n; ++J)
            {
                if (scratchIsValid[J])
                    ++validCount;
            }
            // Example: if the last step reports 10 of 10 but 2 points failed an earlier step, the
            // result is 8.
            return Math.Min(converted, validCount);
        }
    }
}
