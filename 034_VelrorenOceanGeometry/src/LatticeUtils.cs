using System;
using System.Globalization;
using System.Text;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Class containing utility functions for Lattice.
    /// </summary>
    public static class LatticeUtils
    {
        /// <summary>
        /// Add 90 degrees to the rotations of <paramref name="lattice"/>.
        /// </summary>
        /// <param name="lattice">The lattice to be rotated.</param>
        public static ILattice Rotate(ILattice lattice)
        {
            ArgumentValidation.CheckForNullReference(lattice, "lattice");
            IGeometryCorners c = lattice.Corners;
            return new LatticeInfo(c.Size(1), c.Size(0),
                                   c.WorldX(1), c.WorldY(1),
                                   c.WorldX(2), c.WorldY(2),
                                   c.WorldX(0), c.WorldY(0),
                                   c.AnnotCrossline(1), c.AnnotInline(1),
                                   c.AnnotCrossline(3), c.AnnotInline(3),
                                   c.AnnotationValid);
        }

        /// <summary>
        /// Flip the <paramref name="lattice"/> along its first point.
        /// </summary>
        /// <param name="lattice">The lattice to be fliped.</param>
        public static ILattice Flip(ILattice lattice)
        {
            ArgumentValidation.CheckForNullReference(lattice, "lattice");
            IGeometryCorners c = lattice.Corners;
            return new LatticeInfo(c.Size(1), c.Size(0),
                                   c.WorldX(0), c.WorldY(0),
                                   c.WorldX(3), c.WorldY(3),
                                   c.WorldX(1), c.WorldY(1),
                                   c.AnnotCrossline(0), c.AnnotInline(0),
                                   c.AnnotCrossline(2), c.AnnotInline(2),
                                   c.AnnotationValid);
        }

        /// <summary>
        /// Check if the rotations are similar (difference less than 45 degrees).
        /// </summary>
        /// <param name="a">Lattice A</param>
        /// <param name="b">Lattice B</param>
        private static bool RotationIsSimilar(ILattice a, ILattice b)
        {
            double diff = a.Single.RotationI - b.Single.RotationI;
            diff *= 180.0/Math.PI; // convert from Radians to Degrees.
            // The difference in radians can be anywhere in (-2π, 2π), so one shift of 360 is
            // enough to bring it into [0, 360).
            if (diff < 0) // bring back into range 0 to 360 degrees.
            {
                diff += 360.0;
            }
            // This means within 45 degrees either way, counting wrap-around, so 350 degrees is
            // treated as close to 0.
            return diff < 45.0 || diff >= 315.0;
        }

        /// <summary>
        /// Rotate the <paramref name="lattice"/> sequentially and return the version most similar to <paramref name="reference"/>.
        /// </summary>
        /// <param name="lattice">The lattice to be rotated.</param>
        /// <param name="reference">The reference lattice.</param>
        /// <param name="mustKeepAnnotation">If true, match only the ones with annotation.</param>
        public static ILattice Rotate(ILattice lattice, ILattice reference, bool mustKeepAnnotation)
        {
            ArgumentValidation.CheckForNullReference(reference, "reference");
            ILattice retval = lattice;
            bool flip = false;
            // If the handedness differs, no number of quarter turns can match the reference, so it
            // is corrected once before the loop.
            if (reference.Single.IsClockwise != retval.Single.IsClockwise)
            {
                // put into same orientation to start
                retval = Flip(Rotate(retval));
            }
            // At most four quarter turns are tried. If none is close enough, the lattice passed in
            // is returned unchanged, even after the handedness correction.
            for (int irot = 0; irot < 4; ++irot)
            {
                if (RotationIsSimilar(retval, reference))
                {
                    // When annotation must be kept, only matches reached after an even number of
                    // quarter turns are accepted. The flag alternates on every turn.
                    if (!flip || !mustKeepAnnotation)
                    {
                        return retval;
                    }
                }
                retval = Rotate(retval);
                flip = !flip;
            }

            return lattice;
        }

        /// <summary>
        /// Return distance (in world units) between corners of two lattices.
        /// </summary>
        /// <param name="one">First lattice.</param>
        /// <param name="two">Second lattice.</param>
        /// <returns>Distance in world units.</returns>
        public static double WorldDistance(ILattice one, ILattice two)
        {
            ArgumentValidation.CheckForNullReference(one, "one");
            ArgumentValidation.CheckForNullReference(two, "two");
            double retval = 0;
            IGeometryCorners c1 = one.Corners, c2 = two.Corners;
            // This is the largest per-axis difference over all four corners, a Chebyshev-style
            // distance, not a Euclidean one.
            for (int i = 0; i < 4; ++i)
            {
                retval = Math.Max(retval, Math.Abs(c1.WorldX(i) - c2.WorldX(i)));
                retval = Math.Max(retval, Math.Abs(c1.WorldY(i) - c2.WorldY(i)));
            }
            return retval;
        }

        /// <summary>
        /// Return distance (in annotation units) between corners of two lattices.
        /// </summary>
        /// <param name="one">First lattice.</param>
        /// <param name="two">Second lattice.</param>
        /// <returns>Distance in annotation units.</returns>
        public static float AnnotDistance(ILattice one, ILattice two)
        {
            ArgumentValidation.CheckForNullReference(one, "one");
            ArgumentValidation.CheckForNullReference(two, "two");
            float retval = 0;
            IGeometryCorners c1 = one.Corners, c2 = two.Corners;
            for (int i = 0; i < 4; ++i)
            {
                // As with WorldDistance, this is the maximum absolute difference over corners and
                // axes.
                retval = Math.Max(retval, Math.Abs(c1.AnnotInline(i) - c2.AnnotInline(i)));
                retval = Math.Max(retval, Math.Abs(c1.AnnotCrossline(i) - c2.AnnotCrossline(i)));
            }
            return retval;
        }

        /// <summary>
        /// Convert a floating point ratio input into a finite rational number,
        /// where the numerator and denominatr are constrained within certain limits.
        /// </summary>
        /// <param name="input">The floating point number to be converted.</param>
        /// <param name="numerator">Output numerator value.</param>
        /// <param name="denominator">Output denominator value.</param>
        /// <param name="limit1">Limit the denominator of the fraction.</param>
        /// <param name="limit2">Limit the numerator of the fraction.</param>
        /// <param name="maxmag">Limit the magnitude of larger numbers.</param>
        public static void GetRatio(
            double input, out int numerator, out int denominator,
            int limit1, int limit2, int maxmag)
        {
            // The sign is handled by recursion, so the search below only ever sees positive
            // values.
            if (input < 0)
            {
                GetRatio(-input, out numerator, out denominator,
                         limit1, limit2, maxmag);
                numerator = -numerator;
            }
            else if ((double) input == 0)
            {
                numerator = 0;
                denominator = 1;
            }
            else if (input < 1)
            {
                // A value below one is inverted, and the numerator and denominator trade places.
                // For example, 0.25 becomes 4/1 and is returned as 1/4.
                GetRatio(1.0/input, out denominator, out numerator,
                         limit1, limit2, maxmag);
            }
            else if (Math.Floor(0.5 + input) >= maxmag)
            {
                numerator = (int) Math.Floor(0.5 + input);
                denominator = 1;
            }
            else
            {
                double bestdiff = 1;
                numerator = denominator = 1;
                // Each denominator up to limit1 is tried, keeping the closest one whose numerator
                // stays within limit2. Denominator 1 is always accepted as the starting candidate.
                for (int d = 1; d <= limit1; ++d)
                {
                    int n = (int) Math.Floor(0.5 + input*d);
                    // As d grows, the numerator only grows, so once it passes limit2 no larger
                    // denominator can qualify.
                    if (d > 1 && n > limit2)
                        break;
                    double diff = Math.Abs(input*d - n);
                    if (d == 1 || (diff < bestdiff && n <= limit2))
                    {
                        bestdiff = diff;
                        denominator = d;
                        numerator = n;
                    }
                }
                for (int d = denominator; d > 1; --d)
                {
                    if ((numerator%d == 0) && (denominator%d == 0))
                    {
                        numerator = numerator%d;
                        denominator = denominator%d;
                    }
                }
            }
        }

        /// <summary>
        /// Get bounding box corners of lattice on the i-j grid of another lattice.
        /// </summary>
        /// <param name="thisLattice">The lattice that lies within i-j grid of <paramref name="refLattice"/>.</param>
        /// <param name="refLattice">The reference lattice, where operations are carried out in i-j space.</param>
        /// <param name="minI">(output) Smallest "i" corner of <paramref name="thisLattice"/> in i-j units of <paramref name="refLattice"/>.</param>
        /// <param name="maxI">(output) Largest "i" corner of <paramref name="thisLattice"/> in i-j units of <paramref name="refLattice"/>.</param>
        /// <param name="minJ">(output) Smallest "j" corner of <paramref name="thisLattice"/> in i-j units of <paramref name="refLattice"/>.</param>
        /// <param name="maxJ">(output) Largest "j" corner of <paramref name="thisLattice"/> in i-j units of <paramref name="refLattice"/>.</param>
        private static bool CornersInRef(
            ILattice thisLattice, ILattice refLattice,
            out double minI, out double maxI,
            out double minJ, out double maxJ)
        {
            // Rotating to match the reference first means corner 0 and corner 2 of this lattice
            // can be read as the min and max of the bounding box below.
            thisLattice = Rotate(thisLattice, refLattice, false);
            double[] iArr = new double[]
                                {
                                    thisLattice.Corners.WorldX(default(int)),
                                    thisLattice.Corners.WorldX(1),
                                    thisLattice.Corners.WorldX(2),
                                    thisLattice.Corners.WorldX(3)
                                };
            double[] jArr = new double[]
                                {
                                    thisLattice.Corners.WorldY(default(int)),
                                    thisLattice.Corners.WorldY(1),
                                    thisLattice.Corners.WorldY(2),
                                    thisLattice.Corners.WorldY(3)
                                };
            refLattice.Operations.WorldToIndex(iArr, jArr);
            // The corners of the rotated lattice are expected to lie along rows and columns of the
            // reference grid: corners 0 and 1 share j, 1 and 2 share i, and so on. A lattice that
            // is skewed or rotated relative to the reference fails this 0.1-cell test.
            if (Math.Abs(jArr[0] - jArr[1]) > 0.1
                || Math.Abs(iArr[1] - iArr[2]) > 0.1
                || Math.Abs(jArr[2] - jArr[3]) > 0.1
                || Math.Abs(iArr[3] - iArr[0]) > 0.1)
            {
                // On failure the outputs form an empty range (max below min), and false tells the
                // caller not to use them.
                minI = minJ = 0;
                maxI = maxJ = -1;
                return false;
            }
            // After Rotate, corner 0 is taken as the low end and corner 2 as the high end in both
            // i and j of the reference.
            minI = iArr[0];
            maxI = iArr[2];
            minJ = jArr[0];
            maxJ = jArr[2];
            return true;
        }

        /// <summary>
        /// Compute intersection of two lattices such that the returned value
        /// is as large as possible without including points in which either
        /// of the two input lattice does not lie.
        /// </summary>
        /// <param name="a">Input lattice A.</param>
        /// <param name="b">Input lattice B.</param>
        /// <param name="reference">The reference lattice, which defines
        /// the sampling scheme (e.g. lattice stride).</param>
        /// <param name="sampling">Policy for subsampling.</param>
        /// <returns>The intersected lattice, or null if lattices don't intersect (i.e. if one is completely
        /// outside the bounds of the other).</returns>
        public static ILattice Intersect(
            ILattice a, ILattice b, ILattice reference,
            LatticeSampling sampling)
        {
            ILattice retval = null;

            // Only the sampling modes other than Coarse and Fine are handled. Those two throw
            // rather than fall back to another policy.
            if (sampling == LatticeSampling.Coarse)
            {
                throw new NotSupportedException();
            }
            else if (sampling == LatticeSampling.Fine)
            {
                throw new NotSupportedException();
            }
            else
            {
                double iMinA, iMaxA, jMinA, jMaxA, iMinB, iMaxB, jMinB, jMaxB;
                // Both lattices must line up with the reference grid. If either fails
                // CornersInRef, the result is null.
                if (CornersInRef(a, reference, out iMinA, out iMaxA, out jMinA, out jMaxA)
                    && CornersInRef(b, reference, out iMinB, out iMaxB, out jMinB, out jMaxB))
                {
                    double iMin = Math.Max(iMinA, iMinB);
                    double iMax = Math.Min(iMaxA, iMaxB);
                    double jMin = Math.Max(jMinA, jMinB);
                    double jMax = Math.Min(jMaxA, jMaxB);
                    if (sampling != LatticeSampling.TwoByTwo)
                    {
                        // shrink bounding box in order to remove non-overlapping points.
                        iMin = Math.Ceiling(iMin - 0.1);
                        iMax = Math.Floor(iMax + 0.1);
                        jMin = Math.Ceiling(jMin - 0.1);
                        jMax = Math.Floor(jMax + 0.1);
                    }
                    // An intersection that is thinner than about one tenth of a cell in either
                    // direction counts as no overlap, and the result stays null.
                    if (iMax - iMin > 0.1 && jMax - jMin > 0.1)
                    {
                        double[] iArr = new double[]
                                            {
                                                iMin, iMax, iMax, iMin
                                            };
                        double[] jArr = new double[]
                                            {
                                                jMin, jMin, jMax, jMax
                                            };
                        // These are separate copies because the index-to-world and
                        // index-to-annotation conversions overwrite their input arrays.
                        double[] iArr2 = new double[]
                                            {
                                                iMin, iMax, iMax, iMin
                                            };
                        double[] jArr2 = new double[]
                                            {
                                                jMin, jMin, jMax, jMax
                                            };
                        // compute geometry of intersection
                        reference.Operations.IndexToWorld(iArr, jArr);
                        reference.Operations.IndexToAnnot(iArr2, jArr2);
                        float[] annotI = new float[]
                                             {
                                                 (float) iArr2[0],
                                                 (float) iArr2[1],
                                                 (float) iArr2[2],
                                                 (float) iArr2[3]
                                             };
                        float[] annotJ = new float[]
                                             {
                                                 (float) jArr2[0],
                                                 (float) jArr2[1],
                                                 (float) jArr2[2],
                                                 (float) jArr2[3]
                                             };
                        // With TwoByTwo sampling, the box is not snapped and only its corners are
                        // kept, so the result always has 2 by 2 points.
                        int sizeI = 2, sizeJ = 2;
                        if (sampling != LatticeSampling.TwoByTwo)
                        {
                            // The point count along each axis is the snapped span plus one. For
                            // example, i from 3 to 7 gives 5 points.
                            sizeI = (int) Math.Floor(iMax - iMin + 0.1) + 1;
                            sizeJ = (int) Math.Floor(jMax - jMin + 0.1) + 1;
                        }
                        retval = new LatticeInfo(
                            sizeI, sizeJ,
                            iArr, jArr, annotI, annotJ,
                            reference.Single.AnnotationValid);
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Return true if two lattices have the same strides in
        /// i and j directions.  If so, don't compute anything but
        /// attempt to return the subsampling factors input to
        /// GetSubsampleFactors.
        /// </summary>
        /// <param name="refLattice">The full-resolution reference lattice.</param>
        /// <param name="subLattice">Coarse-strided lattice to be tested
        /// to make sure it matches the reference lattice.</param>
        /// <param name="ixBeg">The beginning-inline subsampling factor.</param>
        /// <param name="ixEnd">The ending-inline subsampling factor.</param>
        /// <param name="ixInc">The inline subsampling factor.</param>
        /// <param name="cyBeg">The beginning-crossline subsampling factor.</param>
        /// <param name="cyEnd">The ending-crossline subsampling factor.</param>
        /// <param name="cyInc">The crossline subsampling factor.</param>
        /// <returns>True if the sublattice could be represented as a fractional
        /// sampling of the reference lattice (i.e. x % strideX == 0 and y % strideY == 0).</returns>
        public static bool GetSubsampleFactors(
            ILattice refLattice,
            ILattice subLattice,
            out int ixBeg, out int ixEnd, out int ixInc,
            out int cyBeg, out int cyEnd, out int cyInc)
        {
            ixEnd = cyEnd = ixBeg = cyBeg = 0;
            cyInc = ixInc = 1;

            double[] iArr = new double[]
                                {
                                    // corners.
                                    0,
                                    subLattice.Single.SizeI - 1,
                                    subLattice.Single.SizeI - 1,
                                    0,

                                    // origin and two perturbations.
                                    0,
                                    1,
                                    1,
                                    0
                                };
            double[] jArr = new double[]
                                {
                                    // corners.
                                    0,
                                    0,
                                    subLattice.Single.SizeJ - 1,
                                    subLattice.Single.SizeJ - 1,

                                    // origin and two perturbations.
                                    0,
                                    0,
                                    1,
                                    1
                                };
            subLattice.Operations.IndexToWorld(iArr, jArr);
            refLattice.Operations.WorldToIndex(iArr, jArr);

            // if the resulting coords are not near integer then no fractional factors can be found.
            if (Math.Abs(jArr[0] - jArr[1]) > 0.1
                || Math.Abs(iArr[1] - iArr[2]) > 0.1
                || Math.Abs(jArr[2] - jArr[3]) > 0.1
                || Math.Abs(iArr[3] - iArr[0]) > 0.1)
            {
                return false;
            }
            foreach (double i in iArr)
            {
                // Each index must lie within about 0.1 of a whole number. The 0.05 offset makes
                // values just below an integer, such as 2.97, floor to 3 and pass.
                if (i - Math.Floor(i + 0.05) > 0.1) return false;
            }
            foreach (double j in jArr)
            {
                if (j - Math.Floor(j + 0.05) > 0.1) return false;
            }
            ixBeg = (int) Math.Floor(0.5 + iArr[0]);
            ixEnd = (int) Math.Floor(0.5 + iArr[2]);
            // Elements 4 and 6 hold sub-lattice index (0,0) and (1,1) mapped into the reference,
            // so their difference is the stride per sub-lattice step. For example, 0 and 3 give an
            // increment of 3.
            ixInc = (int) Math.Floor(0.5 + iArr[6] - iArr[4]);
            cyBeg = (int) Math.Floor(0.5 + jArr[0]);
            cyEnd = (int) Math.Floor(0.5 + jArr[2]);
            cyInc = (int) Math.Floor(0.5 + jArr[6] - jArr[4]);
            // With a negative increment the sub-lattice runs backwards through the reference, so
            // begin and end are swapped. This keeps the same convention that ApplySubsampleFactors
            // undoes.
            if (ixInc < 0)
            {
                Algorithm.Swap(ref ixBeg, ref ixEnd);
            }
            if (cyInc < 0)
            {
                Algorithm.Swap(ref cyBeg, ref cyEnd);
            }
            // The end factors are returned as a count of points trimmed from the far edge of the
            // reference, not as an absolute index. For example, SizeI 100 and last index 90 give
            // ixEnd 9.
            ixEnd = refLattice.Single.SizeI - 1 - ixEnd;
            cyEnd = refLattice.Single.SizeJ - 1 - cyEnd;
            // This is a round trip through ApplySubsampleFactors. A mismatch in size or corners
            // means the two methods disagree, which is reported as an internal error rather than
            // returned as false.
            ILattice test = ApplySubsampleFactors(refLattice, ixBeg, ixEnd, ixInc, cyBeg, cyEnd, cyInc);
            if (!EqualSizes(subLattice, test)
                || !EqualWorldCorners(subLattice, test))
            {
                throw new BadLatticeException(Resources.LatticeInternalRoundtripFailed);
            }
            return true;
        }


        /// <summary>
        /// Given subsampling factors, produce a lattice which represents a fractional sampling
        /// of the reference lattice.
        /// </summary>
        /// <param name="refLattice">The full-resolution reference lattice.</param>
        /// <param name="ixBeg">The beginning-inline subsampling factor.</param>
        /// <param name="ixEnd">The ending-inline subsampling factor.</param>
        /// <param name="ixInc">The inline subsampling factor.</param>
        /// <param name="cyBeg">The beginning-crossline subsampling factor.</param>
        /// <param name="cyEnd">The ending-crossline subsampling factor.</param>
        /// <param name="cyInc">The crossline subsampling factor.</param>
        public static ILattice ApplySubsampleFactors(
            ILattice refLattice,
            int ixBeg, int ixEnd, int ixInc,
            int cyBeg, int cyEnd, int cyInc)
        {
            // This reverses the trimming convention of GetSubsampleFactors, turning the trim count
            // back into an absolute end index. The swaps below must follow it in the same order.
            ixEnd = refLattice.Single.SizeI - 1 - ixEnd;
            cyEnd = refLattice.Single.SizeJ - 1 - cyEnd;
            if (ixInc < 0)
            {
                Algorithm.Swap(ref ixBeg, ref ixEnd);
            }
            if (cyInc < 0)
            {
                Algorithm.Swap(ref cyBeg, ref cyEnd);
            }
            // The division truncates, so an end that is not a whole number of strides away is cut
            // back to the last reachable point. For example, begin 0, end 10 and increment 3 give
            // 4 points.
            int sizeI = Math.Abs(ixEnd - ixBeg)/Math.Abs(ixInc) + 1;
            int sizeJ = Math.Abs(cyEnd - cyBeg)/Math.Abs(cyInc) + 1;
            double[] iNew = new double[]
                                {
                                    ixBeg, ixEnd, ixEnd, ixBeg
                                };
            double[] jNew = new double[]
                                {
                                    cyBeg, cyBeg, cyEnd, cyEnd
                                };
            // Separate copies are made because IndexToWorld and IndexToAnnot convert their arrays
            // in place.
            double[] iNew2 = new double[]
                                 {
                                     ixBeg, ixEnd, ixEnd, ixBeg
                                 };
            double[] jNew2 = new double[]
                                 {
                                     cyBeg, cyBeg, cyEnd, cyEnd
                                 };
            refLattice.Operations.IndexToWorld(iNew, jNew);
            refLattice.Operations.IndexToAnnot(iNew2, jNew2);
            // Only corners 0, 1 and 3 give the world frame. Annotation comes from the opposite
            // corners 0 and 2.
            ILattice retval = new LatticeInfo(sizeI, sizeJ,
                                              iNew[0], jNew[0], iNew[1],
                                              jNew[1], iNew[3], jNew[3],
                                              (float) iNew2[0], (float) jNew2[0],
                                              (float) iNew2[2], (float) jNew2[2],
                                              refLattice.Single.AnnotationValid);
            return retval;
        }


        /// <summary>
        /// Returns true if the x-y coordinates of the four lattice corners
        /// are identified as equal (i.e. within 0.1 * r).
        /// The value of r is defined as:
        ///    r = min(RMSa, RMSb), where
        ///    RMSa = sqrt(spacingA.I^2, spacingA.J^2)
        ///    RMSb = sqrt(spacingB.I^2, spacingB.J^2)
        /// </summary>
        public static bool EqualWorldCorners(ILattice latticeOne, ILattice latticeTwo)
        {
            // The tolerance scales with grid spacing: one tenth of the smaller cell diagonal. For
            // example, spacings of 3 and 4 give a diagonal of 5 and a tolerance of 0.5.
            double epsilon = 0.1*
                             Math.Min(Algorithm.Hypotenuse(latticeOne.Single.SpacingI, latticeOne.Single.SpacingJ),
                                      Algorithm.Hypotenuse(latticeTwo.Single.SpacingI, latticeTwo.Single.SpacingJ));
            return WorldDistance(latticeOne, latticeTwo) <= epsilon;
        }

        /// <summary>
        /// Returns true if the annot coordinates of the lattice corners
        /// are identical (within 0.1 unit) AND the AnnotationValid flags are identical.
        /// </summary>
        private static bool EqualAnnotCorners(ILattice latticeOne, ILattice latticeTwo)
        {
            // If neither lattice has valid annotation, the stored annotation values are ignored
            // and the lattices count as equal.
            if (!latticeOne.Single.AnnotationValid && !latticeTwo.Single.AnnotationValid)
            {
                return true;
            }
            if (latticeOne.Single.AnnotationValid != latticeTwo.Single.AnnotationValid)
            {
                return false;
            }
            return AnnotDistance(latticeOne, latticeTwo) <= 0.1;
        }

        /// <summary>
        /// Returns true if the i-j sizes of the two input lattices are identical.
        /// </summary>
        public static bool EqualSizes(ILattice latticeOne, ILattice latticeTwo)
        {
            ArgumentValidation.CheckForNullReference(latticeOne, "latticeOne");
            ArgumentValidation.CheckForNullReference(latticeTwo, "latticeTwo");
            return latticeOne.Single.SizeI == latticeTwo.Single.SizeI
                   && latticeOne.Single.SizeJ == latticeTwo.Single.SizeJ;
        }

        /// <summary>
        /// If the lattices have rotated annotation, then return true if the
        /// annotation coordinates have the same linear relationship between
        /// the lattices.
        /// </summary>
        public static bool EqualAnnotation(ILattice latticeOne, ILattice latticeTwo)
        {
            bool retval = true;
            // Null is accepted here. If neither lattice has valid annotation, the result is true.
            // If only one does, the result is false.
            if ((latticeOne != null && latticeOne.Single.AnnotationValid)
                || (latticeTwo != null && latticeTwo.Single.AnnotationValid))
            {
                if (latticeOne == null || !latticeOne.Single.AnnotationValid
                    || latticeTwo == null || !latticeTwo.Single.AnnotationValid)
                {
                    retval = false;
                }
                else
                {
                    // The corners of both lattices are packed into one array of eight points, so a
                    // single pair of transforms tests them all.
                    double[] ia = new double[8];
                    double[] ja = new double[8];
                    double[] dai = new double[8];
                    double[] daj = new double[8];
                    for (int i = 0; i < 4; ++i)
                    {
                        // stack corners upon themselves so transform can be singular along one axis.
                        dai[i] = ia[i] = latticeOne.Corners.AnnotInline(i);
                        daj[i] = ja[i] = latticeOne.Corners.AnnotCrossline(i);
                        dai[i + 4] = ia[i + 4] = latticeTwo.Corners.AnnotInline(i);
                        daj[i + 4] = ja[i + 4] = latticeTwo.Corners.AnnotCrossline(i);
                    }
                    // convert the coordinates into world units of latticeOne.
                    latticeOne.Operations.AnnotToWorld(ia, ja);
                    // convert the coordinates back into annotation units of latticeTwo.
                    latticeTwo.Operations.WorldToAnnot(ia, ja);
                    // compare the transformed coordinates with the original.
                    for (int i = 0; i < 8; ++i)
                    {
                        if (Math.Abs(ia[i] - dai[i]) > 0.1
                            || Math.Abs(ja[i] - daj[i]) > 0.1)
                        {
                            retval = false;
                        }
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Set the annotation values for the <paramref name="lattice"/> so that
        /// it annotation is the same as <paramref name="refLattice"/>, if possible.
        /// If the lattices are incompatible the returned reference will be null.
        /// </summary>
        public static ILattice MakeSameAnnotation(ILattice lattice, ILattice refLattice)
        {
            // The result stays null when the world corners of the lattice do not line up with the
            // reference annotation axes.
            ILattice retval = null;
            if (lattice != null)
            {
                // With no usable reference, the lattice's own corners are copied and annotation is
                // marked invalid.
                if (refLattice == null || !refLattice.Single.AnnotationValid)
                {
                    // depends on World only
                    retval = new LatticeInfo(
                        lattice.Corners.Size(default(int)),
                        lattice.Corners.Size(1),
                        lattice.Corners.WorldX(default(int)),
                        lattice.Corners.WorldY(default(int)),
                        lattice.Corners.WorldX(1),
                        lattice.Corners.WorldY(1),
                        lattice.Corners.WorldX(3),
                        lattice.Corners.WorldY(3),
                        lattice.Corners.AnnotInline(default(int)),
                        lattice.Corners.AnnotCrossline(default(int)),
                        lattice.Corners.AnnotInline(2),
                        lattice.Corners.AnnotCrossline(2),
                        false);
                }
                else
                {
                    double[] iArr = new double[4];
                    double[] jArr = new double[4];
                    for (int i = 0; i < 4; ++i)
                    {
                        iArr[i] = lattice.Corners.WorldX(i);
                        jArr[i] = lattice.Corners.WorldY(i);
                    }
                    refLattice.Operations.WorldToAnnot(iArr, jArr);
                    // Annotation can only be carried over if corners 0 and 3 share an inline and
                    // corners 0 and 1 share a crossline in the reference annotation, to within
                    // 0.1.
                    if (Math.Abs(iArr[0] - iArr[3]) < 0.1
                        && Math.Abs(jArr[0] - jArr[1]) < 0.1)
                    {
                        for (int i = 0; i < 4; ++i)
                        {
                            // Values are rounded to one decimal place to remove conversion noise
                            // before storage.
                            iArr[i] = Math.Round(iArr[i]*10)/10;
                            jArr[i] = Math.Round(jArr[i]*10)/10;
                        }
                        retval = new LatticeInfo(
                            lattice.Corners.Size(default(int)),
                            lattice.Corners.Size(1),
                            lattice.Corners.WorldX(default(int)),
                            lattice.Corners.WorldY(default(int)),
                            lattice.Corners.WorldX(1),
                            lattice.Corners.WorldY(1),
                            lattice.Corners.WorldX(3),
                            lattice.Corners.WorldY(3),
                            (float) iArr[0],
                            (float) jArr[0],
                            (float) iArr[2],
                            (float) jArr[2],
                            true);
                    }
                }
                // This post-check requires the new lattice to agree with the reference annotation.
                // A disagreement is raised as an internal error, not returned as null.
                if (retval != null
                    && refLattice != null
                    && !EqualAnnotation(retval, refLattice))
                {
                    throw new BadLatticeException(Resources.LatticeInternalPostConditionFailed);
                }
            }
            return retval;
        }


        /// <summary>
        /// Format the <paramref name="lattice"/> using the invariant culture.
        /// </summary>
        /// <param name="lattice">The lattice to be formatted.</param>
        /// <returns>A string representation of <paramref name="lattice"/>.</returns>
        public static string Format(ILattice lattice)
        {
            // The lattice itself must implement both corner and single geometry interfaces. A null
            // lattice also ends up in this throw.
            IGeometryCorners corners = lattice as IGeometryCorners;
            if (corners == null)
            {
                throw new NullReferenceException("Error in IGeometryCorners while composing format");
            }
            IGeometrySingle geom = lattice as IGeometrySingle;
            if (geom == null)
            {
                throw new NullReferenceException("Error in IGeometrySingle while composing format");
            }
            StringBuilder retval =
                new StringBuilder().AppendFormat(CultureInfo.InvariantCulture,
                                                 "clockwise={0} annot={1} annotclockwise={2}\n",
                                                 geom.IsClockwise, corners.AnnotationValid,
                                                 geom.AnnotClockwise);
            for (int i = 0; i < 4; ++i)
            {
                retval.AppendFormat(CultureInfo.InvariantCulture,
                                    "X={0,10:G8} Y={1,10:G8} I={2,8:G6} C={3,8:G6} Sz={4,5} Spc={5,6:G4} Rot={6,6:G4}\n",
                                    corners.WorldX(i), corners.WorldY(i),
                                    corners.AnnotInline(i), corners.AnnotCrossline(i),
                                    corners.Size(i), (i%2 == 0) ? geom.SpacingI : geom.SpacingJ,
                                    ((i%2 == 0)
                                         ? geom.RotationI
                                         : geom.RotationJ)*180.0/Math.PI);
            }
            return retval.ToString();
        }
    }
}
