/*
 * Factory record for a linear unit: a header plus display, plural and abbreviated names, a
 * conversion factor and a reference code, with factor and code starting at 0.
 */
using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Summary description for PeFactoryObjLinunit.
    /// </summary>
    public class PeFactoryObjLinunit : PeFactoryObj
    {
        public String mDisplay;
        public String mPlural;
        public String mAbbr;
        public double mFactor;
        public int mRefcode;

        public PeFactoryObjLinunit() {
            mHdr = new PeHeader(PeFactoryType.LINUNIT);
            mFactor = 0.0;
            mRefcode = 0;
        }

        /// <summary>
        /// The header is cloned, while the string fields share their references with the source.
        /// </summary>
        public override PeFactoryObj clone() {
            PeFactoryObjLinunit fob = new PeFactoryObjLinunit();
            fob.mHdr = mHdr.clone();
            fob.mDisplay = mDisplay;
            fob.mPlural = mPlural;
            fob.mAbbr = mAbbr;
            fob.mFactor = mFactor;
            fob.mRefcode = mRefcode;
            return fob;
        }
    }
}
