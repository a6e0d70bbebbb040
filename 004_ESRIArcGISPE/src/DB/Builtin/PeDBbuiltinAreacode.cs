/*
 * Stores one area-of-use record, made of a name, a code and four bounding values, and looks
 * records up by code. find runs a binary search over the table from PeDBbuiltinAreacodeDat, which
 * must be sorted ascending by code for the search to work.
 */
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.PE.DB.Builtin
{
    /// <summary>
    /// area of use code class
    /// </summary>
    internal class PeDBbuiltinAreacode
    {
        internal string mName = null;
        internal int mAreacode = 0;
        internal double mSlat = 0.0;
        internal double mNlat = 0.0;
        internal double mLlon = 0.0;
        internal double mRlon = 0.0;

        internal PeDBbuiltinAreacode(string name, int areacode, double slat, double nlat, double llon, double rlon)
        {
            this.mName = name;
            this.mAreacode = areacode;
            this.mSlat = slat;
            this.mNlat = nlat;
            this.mLlon = llon;
            this.mRlon = rlon;
        }

        /// <summary>
        /// Builds a probe that carries only the code, so CodeCompare can match it against full
        /// table rows.
        /// </summary>
        private PeDBbuiltinAreacode(int code)
        {
            this.mAreacode = code;
        }
        
        internal static PeDBbuiltinAreacode find(int code)
        {
            PeDBbuiltinAreacode[] theList = PeDBbuiltinAreacodeDat.getList();
            if (theList == null || theList.Length == 0)
            {
                return null;
            }
            // A code below the first row or above the last cannot be in a sorted table, so null is
            // returned without searching.
            if (code < theList[0].mAreacode || code > theList[theList.Length - 1].mAreacode)
            {
                return null;
            }
            PeDBbuiltinAreacode pnt = new PeDBbuiltinAreacode(code);
            // A negative index means no row has the code; Array.BinarySearch returns the bitwise
            // complement of the insertion point in that case.
            int i = Array.BinarySearch<PeDBbuiltinAreacode>(theList, 0, theList.Length, pnt, new CodeCompare());
            if (i >= 0)
                return theList[i];
            return null;
        }
        private class CodeCompare : IComparer<PeDBbuiltinAreacode>
        {
            #region IComparer<PeDBbuiltinAreacode> Members

            public int Compare(PeDBbuiltinAreacode p1, PeDBbuiltinAreacode p2)
            {
                return (p1.mAreacode - p2.mAreacode);
            }

            #endregion
        }
    }
}
