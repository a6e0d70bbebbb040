using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// A longitude/latitude box: left and right longitudes, south and north latitudes, with the
    /// prime meridian and angular unit factor they are given in.
    /// </summary>
    public class PeGCSExtent
    {
        private double mLlon;
        private double mSlat;
        private double mRlon;
        private double mNlat;
        private double mPrimem;
        private double mFactor;

        public PeGCSExtent()
        {
        }

        public PeGCSExtent(PeGCSExtent other)
        {
            mLlon = other.mLlon;
            mSlat = other.mSlat;
            mRlon = other.mRlon;
            mNlat = other.mNlat;
            mPrimem = other.mPrimem;
            mFactor = other.mFactor;
        }

        public PeGCSExtent(double slat, double llon, double nlat, double rlon, double primem, double factor)
        {
            mSlat = slat;
            mLlon = llon;
            mNlat = nlat;
            mRlon = rlon;
            mPrimem = primem;
            mFactor = factor;
        }

        public double getLLon() { return mLlon; }
        public double getSLat() { return mSlat; }
        public double getRLon() { return mRlon; }
        public double getNLat() { return mNlat; }
        public double getPrimem() { return mPrimem; }
        public double getFactor() { return mFactor; }
        public void setLLon(double v) { mLlon = v; }
        public void setSLat(double v) { mSlat = v; }
        public void setRLon(double v) { mRlon = v; }
        public void setNLat(double v) { mNlat = v; }
        public void setPrimem(double v) { mPrimem = v; }
        public void setFactor(double v) { mFactor = v; }

        public bool isEqual(PeGCSExtent other)
        {
            return other != null && PeMacros.PE_EQ(mLlon, other.mLlon) && PeMacros.PE_EQ(mSlat, other.mSlat) && PeMacros.PE_EQ(mRlon, other.mRlon) && PeMacros.PE_EQ(mNlat, other.mNlat) && PeMacros.PE_EQ(mPrimem, other.mPrimem) && PeMacros.PE_EQ(mFactor, other.mFactor);
        }

        /// <summary>
        /// How a requested box a meets a box b, both taken to Greenwich degrees: NONE (0) when they
        /// are apart, FULL (4) when b holds all of a, PARTIAL1 (3) when a holds all of b, PARTIAL2
        /// (2) when they only overlap, UNKNOWN (1) when either is missing. A box whose right
        /// longitude is below its left one crosses the 180th meridian. The common part goes to
        /// result when it is given and they meet.
        /// </summary>
        public static int gcs_extent_intersect(PeGCSExtent a, PeGCSExtent b, PeGCSExtent result)
        {
            if (a == null || b == null)
            {
                return PeDefs.PE_EXTENT_INTERSECT_UNKNOWN;
            }
            double[] ba = degrees(a);
            double[] bb = degrees(b);
            // Moves b by whole turns to the side of a where they overlap most.
            double best = -1.0, shift = 0.0;
            for (int k = -1; k <= 1; k++)
            {
                double overlap = Math.Min(ba[2], bb[2] + 360.0 * k) - Math.Max(ba[0], bb[0] + 360.0 * k);
                if (overlap > best)
                {
                    best = overlap;
                    shift = 360.0 * k;
                }
            }
            double llon = Math.Max(ba[0], bb[0] + shift), rlon = Math.Min(ba[2], bb[2] + shift);
            double slat = Math.Max(ba[1], bb[1]), nlat = Math.Min(ba[3], bb[3]);
            if (llon > rlon || slat > nlat)
            {
                return PeDefs.PE_EXTENT_INTERSECT_NONE;
            }
            if (result != null)
            {
                result.mLlon = llon;
                result.mSlat = slat;
                result.mRlon = rlon;
                result.mNlat = nlat;
                result.mPrimem = 0.0;
                result.mFactor = PeDefs.PE_PI180;
            }
            bool bHoldsA = bb[0] + shift <= ba[0] && ba[2] <= bb[2] + shift && bb[1] <= ba[1] && ba[3] <= bb[3];
            bool aHoldsB = ba[0] <= bb[0] + shift && bb[2] + shift <= ba[2] && ba[1] <= bb[1] && bb[3] <= ba[3];
            if (bHoldsA)
            {
                return PeDefs.PE_EXTENT_INTERSECT_FULL;
            }
            return aHoldsB ? PeDefs.PE_EXTENT_INTERSECT_PARTIAL1 : PeDefs.PE_EXTENT_INTERSECT_PARTIAL2;
        }

        /// <summary>The box as [left, south, right, north] in Greenwich degrees, right not below left.</summary>
        private static double[] degrees(PeGCSExtent e)
        {
            double f = e.mFactor > 0.0 ? e.mFactor / PeDefs.PE_PI180 : 1.0;
            double l = (e.mLlon + e.mPrimem) * f;
            double r = (e.mRlon + e.mPrimem) * f;
            if (r < l)
            {
                r += 360.0;
            }
            return new double[] { l, e.mSlat * f, r, e.mNlat * f };
        }
    }
}
