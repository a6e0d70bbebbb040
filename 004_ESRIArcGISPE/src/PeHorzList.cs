/*
 * Finds the horizon, PCS defaults, info and min/max functions for a projection by matching its
 * code against the static table PeHorzListTable.mList. Each getter resolves the entry with
 * getEntry and returns one of its function fields, or null when no entry has that code.
 */
namespace ESRI.ArcGIS.PE {
    /**
    Internal list of horizon functions and PCS defaults parsing functions for all projections which support them.
    */
    internal class PeHorzList {

        /* find list entry */
        private static PeHorzListEntry getEntry(int code) {
            // Linear scan where the first entry with a matching code wins, so later duplicates are
            // never reached; no match gives null.
            int i;
            for(i=0; i<PeHorzListTable.mList.Length; i++) {
                if(code==PeHorzListTable.mList[i].mCode) return PeHorzListTable.mList[i];
            }
            return null;
        }

        /// <summary>
        /// projection.getCode() is called directly, so the projection must not be null.
        /// </summary>
        internal static PeHorizonFunction getHorizonGCS(PeProjection projection) {
            PeHorzListEntry entry = getEntry(projection.getCode());
            if(entry!=null) return entry.mHorizonGCS;
            else return null;
        }

        internal static PeHorizonFunction getHorizonPCS(PeProjection projection) {
            PeHorzListEntry entry = getEntry(projection.getCode());
            if(entry!=null) return entry.mHorizonPCS;
            else return null;
        }

        internal static PeHorizonFunction getHorizonGCSRaster(PeProjection projection) {
            PeHorzListEntry entry = getEntry(projection.getCode());
            if(entry!=null) return entry.mHorizonGCSRaster;
            else return null;
        }

        internal static PeHorizonFunction getHorizonPCSRaster(PeProjection projection) {
            PeHorzListEntry entry = getEntry(projection.getCode());
            if(entry!=null) return entry.mHorizonPCSRaster;
            else return null;
        }

        internal static PePCSDefaultsFunction getDefaultsFunc(PeProjection projection) {
            PeHorzListEntry entry = getEntry(projection.getCode());
            if(entry!=null) return entry.mPCSdefaultsfunc;
            else return null;
        }

        internal static PePCSInfoFunction getInfoFunc(PeProjection projection) {
            PeHorzListEntry entry = getEntry(projection.getCode());
            if(entry!=null) return entry.mPCSinfofunc;
            else return null;
        }

        internal static PePCSMinMaxFunction getMinMaxFunc(PeProjection projection) {
            PeHorzListEntry entry = getEntry(projection.getCode());
            if(entry!=null) return entry.mPCSminmaxfunc;
            else return null;
        }
    }
}
