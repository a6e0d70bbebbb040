using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE {

    /**
     * Codes indexing a PETR method
     */
    public class PeMethListEntry {
        /// <summary>
        /// The fields are set only by the constructor. The forward and inverse delegates and the
        /// constant and default builders carry out the method.
        /// </summary>
        internal int mCode;
        internal string mAuthName;
        internal string mAuthVersion;
        internal string mName;
        internal PeMethodFunction mFwd;
        internal PeMethodFunction mInv;
        internal PeGTConstFunction mGTconstfunc;
        internal PeGTDefaultsFunction mGTdefaultsfunc;

        /// <summary>
        /// The entry stores exactly what it is given. Any delegate may be null when the method has
        /// no such function.
        /// </summary>
        internal PeMethListEntry(int code, string authName, string authVersion, string name,
            PeMethodFunction fwd, PeMethodFunction inv, PeGTConstFunction gtconstfunc,
            PeGTDefaultsFunction gtdefaultsfunc) {
            mCode = code;
            mAuthName = authName;
            mAuthVersion = authVersion;
            mName = name;
            mFwd = fwd;
            mInv = inv;
            mGTconstfunc = gtconstfunc;
            mGTdefaultsfunc = gtdefaultsfunc;
        }

        /**
         * Return this Method's EPSG code
         * @return Integer code
         */
        public int getCode() {
            return mCode;
        }

        /**
         * Return this Method's name
         * @return String Name
         */
        public string getName() {
            return mName;
        }

        /**
         * Return this Method's authority name. This is usually the string "EPSG"
         * @return String Authority Name
         */
        public string getAuthName() {
            return mAuthName;
        }

        /**
         * Return this Method's authority version number
         * @return String Authority Version
         */
        public string getAuthVersion() {
            return mAuthVersion;
        }
    }
}
