/*
 * Holds three coordinate-system objects: a header record with type, status, code, ID, name and
 * authority strings, and two header-owning classes. One is a transformation between two geographic
 * systems and the other is an area unit with a scale factor. Each object is built one of two ways.
 * The public constructors and the fromArgs wrappers validate arguments, and fromString tokenizes
 * text and hands the token list to the object's parse method. The toString methods rebuild
 * bracketed text from the same parts. Authority objects are created lazily from the header code,
 * and Delete tears down every owned child object.
 */
namespace ESRI.ArcGIS.PE {
    using System;

    /// <summary>
    /// Plain record of identifying data shared by every object through its mHdr field; the owning
    /// objects read and write it only through these getters and setters.
    /// </summary>
    public class PeHeader {
        /// <summary>
        /// Kind of object this header belongs to, fixed by the owner's init (geogtran and areaunit
        /// pass different values).
        /// </summary>
        internal int mType;

        /// <summary>
        /// Authority code; starts at -1, and owners only build an authority object from the header
        /// when this is greater than zero.
        /// </summary>
        internal int mCode;

        /// <summary>
        /// Set to 1 by the owners' argument constructors and to 2 by their parse methods; 0 until
        /// either runs.
        /// </summary>
        internal int mStatus;

        internal int mID;

        internal string mName;

        internal string mAuthName;

        internal string mAuthVersion;

        /// <summary>
        /// Only the type is supplied; the code of -1 keeps getAuth on owning objects returning null
        /// until setCode gives a positive code.
        /// </summary>
        public PeHeader(int type) {
            mType = type;
            mStatus = 0x0;
            mCode = -1;
            mID = 0x0;
            mName = null;
            mAuthName = null;
            mAuthVersion = null;
        }

        /// <summary>
        /// Drops only the string references; the numeric fields keep their values.
        /// </summary>
        public void Delete() {
            mName = null;
            mAuthName = null;
            mAuthVersion = null;
        }

        /// <summary>
        /// Strings are immutable in C#, so sharing the same references between the copy and the
        /// source is enough for an independent copy.
        /// </summary>
        public PeHeader clone() {
            return new PeHeader(mType) {
                mStatus = mStatus,
                mCode = mCode,
                mID = mID,
                mName = mName,
                mAuthName = mAuthName,
                mAuthVersion = mAuthVersion
            };
        }

        public int getType() {
            return mType;
        }

        public int getStatus() {
            return mStatus;
        }

        public int getID() {
            return mID;
        }

        public string getName() {
            return mName;
        }

        public int getCode() {
            return mCode;
        }

        public string getAuthName() {
            return mAuthName;
        }

        public string getAuthVersion() {
            return mAuthVersion;
        }

        public void setType(int type) {
            mType = type;
        }

        public void setStatus(int status) {
            mStatus = status;
        }

        public void setID(int id) {
            mID = id;
        }

        public void setName(string s) {
            mName = s;
        }

        /// <summary>
        /// Code, authority name and authority version are always replaced together, so a partial
        /// authority record can't be set through this API.
        /// </summary>
        public void setCode(int code, string authName, string authVersion) {
            mCode = code;
            mAuthName = authName;
            mAuthVersion = authVersion;
        }
    }

    public partial class PeGeogtran
        : PeObject {
        /// <summary>
        /// Cached authority, filled either by parse, by setAuth, or lazily by getAuth from the
        /// header code.
        /// </summary>
        private PeAuthority mAuthority;

        private PeMetadata mMetadata;

        /// <summary>
        /// Source and target geographic systems; parse assigns the first and second geogcs elements
        /// in text order to these.
        /// </summary>
        private PeGeogcs mGeogcs1;

        private PeGeogcs mGeogcs2;

        private PeMethod mMethod;

        /// <summary>
        /// Sixteen-slot table indexed by each parameter's list entry index, so a parameter's
        /// position comes from PeParmList, not from its order in the text.
        /// </summary>
        private PeParameter[] mParameters;

        /// <summary>
        /// Constants produced by the method's constant function; only present between a successful
        /// loadConstants and unloadConstants or Delete.
        /// </summary>
        private PeConstants mGTconstants;

        /// <summary>
        /// 0 when nothing is loaded, 1 after constants were loaded, 2 when the method has no
        /// constant function, -1 when that function returned null.
        /// </summary>
        private int mConstStatus;

        /// <summary>
        /// Resets every field and gives the object a fresh header of type 0x80; constructors and
        /// parse rely on this before filling fields in.
        /// </summary>
        private void init() {
            mHdr = new PeHeader(0x80);
            mAuthority = null;
            mMetadata = null;
            mGeogcs1 = null;
            mGeogcs2 = null;
            mMethod = null;
            mParameters = null;
            mGTconstants = null;
            mConstStatus = 0x0;
        }

        /// <summary>
        /// Leaves an empty object for fromString and clone to fill; used before parse or direct
        /// field assignment.
        /// </summary>
        internal PeGeogtran() {
            init();
        }

        /// <summary>
        /// Validation runs before init, so an invalid call throws without touching any state; a
        /// null name is allowed, but a name of 80 or more characters is rejected.
        /// </summary>
        public PeGeogtran(string name, PeGeogcs geogcs1, PeGeogcs geogcs2, PeMethod method, PeParameter[] parameters) {
            if ((((null) != (name)) && ((0x50) <= (name.Length)))) {
                throw new PeProjectionException("PeGeogtran()", 0x162, name);
            }

            if ((null) == (geogcs1)) {
                throw new PeProjectionException("PeGeogtran()", 0x14c);
            }

            if ((null) == (geogcs2)) {
                throw new PeProjectionException("PeGeogtran()", 0x14d);
            }

            if ((null) == (method)) {
                throw new PeProjectionException("PeGeogtran()", 0x14f);
            }

            if ((null) == (parameters)) {
                throw new PeProjectionException("PeGeogtran()", 0x14a);
            }

            init();
            // The name is stored after lookup against the geogtran synonym list, so getName may
            // return a different string from the one passed in.
            mHdr.setName(PeSynonym.lookup(name, PeGeogtranSyns.getList()));
            mHdr.setStatus(0x1);
            mAuthority = null;
            mGeogcs1 = geogcs1;
            mGeogcs2 = geogcs2;
            mMethod = method;
            mParameters = parameters;
            mGTconstants = null;
        }

        /// <summary>
        /// Same checks as the constructor, but any PeProjectionException becomes a null return
        /// instead of propagating.
        /// </summary>
        public static PeGeogtran fromArgs(string name, PeGeogcs geogcs1, PeGeogcs geogcs2, PeMethod method, PeParameter[] parameters) {
            PeGeogtran geogtran = null;
            try {

                geogtran = new PeGeogtran(name, geogcs1, geogcs2, method, parameters);

            } catch (PeProjectionException) {
                geogtran = null;
            }

            return geogtran;
        }

        /// <summary>
        /// Returns null for a null string, when the token list reports a nonzero parse result, or
        /// when parse throws; otherwise the object built from the first token onward.
        /// </summary>
        public static PeGeogtran fromString(string str) {
            PeGeogtran geogtran = null;
            try {

                if ((null) == (str)) {
                    throw new PeProjectionException("PeGeogtran.fromString()", 0x1c8);
                }

                PeTokenList tokenlist = new PeTokenList();
                if ((0x0) == (tokenlist.parse(str, "geogtran"))) {
                    geogtran = new PeGeogtran();
                    geogtran.parse(tokenlist, 0x0);
                    tokenlist.Delete();
                }

            } catch (PeProjectionException) {
                geogtran = null;
            }


            return geogtran;
        }

        /// <summary>
        /// Children are cloned deeply; the parameter copy always has 16 slots and empty slots stay
        /// null, while loaded constants are not copied and must be reloaded on the clone.
        /// </summary>
        public override PeObject clone() {
            PeGeogtran geogtran = new PeGeogtran();
            geogtran.mHdr = mHdr.clone();
            geogtran.mAuthority = (((null) == (mAuthority)) ? null : ((PeAuthority) (mAuthority.clone())));
            geogtran.mMetadata = (((null) == (mMetadata)) ? null : ((PeMetadata) (mMetadata.clone())));
            geogtran.mGeogcs1 = ((PeGeogcs) (mGeogcs1.clone()));
            geogtran.mGeogcs2 = ((PeGeogcs) (mGeogcs2.clone()));
            geogtran.mMethod = ((PeMethod) (mMethod.clone()));
            geogtran.mParameters = new PeParameter[0x10];
            geogtran.mGTconstants = null;
            for (int i = 0x0; (i) < (0x10); i++) {
                if ((null) == (mParameters[i])) {
                    geogtran.mParameters[i] = null;
                } else {
                    geogtran.mParameters[i] = ((PeParameter) (mParameters[i].clone()));
                }
            }
            return geogtran;
        }

        /// <summary>
        /// Each child is deleted before its reference is cleared, and the header is cleared too, so
        /// the object must not be used after this call.
        /// </summary>
        public override void Delete() {
            mHdr.Delete();
            mHdr = null;
            if ((null) != (mAuthority)) {
                mAuthority.Delete();
            }


            mAuthority = null;
            if ((null) != (mMetadata)) {
                mMetadata.Delete();
            }


            mMetadata = null;
            if ((null) != (mGeogcs1)) {
                mGeogcs1.Delete();
            }


            mGeogcs1 = null;
            if ((null) != (mGeogcs2)) {
                mGeogcs2.Delete();
            }


            mGeogcs2 = null;
            if ((null) != (mMethod)) {
                mMethod.Delete();
            }


            mMethod = null;
            if ((null) != (mGTconstants)) {
                mGTconstants.Delete();
            }


            mGTconstants = null;
            if ((null) != (mParameters)) {
                for (int i = 0x0; (i) < (0x10); i++) {
                    if ((null) != (mParameters[i])) {
                        mParameters[i].Delete();
                        mParameters[i] = null;
                    }

                }
            }


            mParameters = null;
        }

        /// <summary>
        /// Type check before the cast lets callers compare against any PeObject; a different
        /// subclass or null yields false.
        /// </summary>
        public override bool isEqual(PeObject peobj) {
            return (((null) != (peobj)) && (peobj is PeGeogtran)) && (isEqual(((PeGeogtran) (peobj))));
        }

        /// <summary>
        /// Parameter tables must match slot by slot, with the same slots empty and equal parameters
        /// elsewhere, before names, both geographic systems and the method are compared; authority
        /// and metadata take no part in equality.
        /// </summary>
        public bool isEqual(PeGeogtran geogtran) {
            if ((null) != (geogtran)) {
                if ((((null) != (mParameters)) && ((null) == (geogtran.mParameters))) || (((null) == (mParameters)) && ((null) != (geogtran.mParameters)))) {
                    return false;
                }


                if ((null) != (mParameters)) {
                    for (int i = 0x0; (i) < (0x10); i++) {
                        if ((((null) == (mParameters[i])) && ((null) != (geogtran.mParameters[i]))) || (((null) != (mParameters[i])) && ((null) == (geogtran.mParameters[i])))) {
                            return false;
                        }

                        if (((null) != (mParameters[i])) && (!mParameters[i].isEqual(geogtran.mParameters[i]))) {
                            return false;
                        }

                    }
                }

                return ((((PeString.equals(getName(), geogtran.getName())) && (mGeogcs1.isEqual(geogtran.mGeogcs1))) && (mGeogcs2.isEqual(geogtran.mGeogcs2))) && (mMethod.isEqual(geogtran.mMethod)));
            }

            return false;
        }

        public override string toString() {
            return toString(0x0);
        }

        /// <summary>
        /// Bit 0x2 adds the authority and passes the mode on unchanged; bit 0x1 alone adds the
        /// authority here but clears both low bits for children, e.g. mode 0x1 becomes 0 for the
        /// nested elements; bit 0x4000 leaves metadata out.
        /// </summary>
        public override string toString(int mode) {
            PeAuthority peauthority = null;
            int imode = mode;
            if (0x0 != (imode & 0x2)) {
                peauthority = getAuth();
            } else if (0x0 != (imode & 0x1)) {
                peauthority = getAuth();
                imode &= -0x4;
            }

            // Output order is fixed: name, first and second geographic system, method, then
            // parameters in slot order, then metadata, then authority, closed by a bracket.
            string str = (("geogtran".ToUpper() + "[\"") + getName()) + (("\"," + mGeogcs1.toString(imode)) + (("," + mGeogcs2.toString(imode)) + ("," + mMethod.toString(imode))));
            if ((null) != (mParameters)) {
                for (int i = 0x0; (i) < (0x10); i++) {
                    if ((null) != (mParameters[i])) {
                        str = (str + ",") + mParameters[i].toString(imode);
                    }
                }
            }

            if (((null) != (mMetadata)) && (0x0 == (imode & 0x4000))) {
                str = (str + ",") + mMetadata.toString(imode);
            }

            if ((null) != (peauthority)) {
                str = (str + ",") + peauthority.toString(imode);
            }

            str += "]";
            return str;
        }

        /// <summary>
        /// Lazy: a cached authority is returned as is; otherwise one is built from the header only
        /// when its code is positive, and a failed build leaves the cache null so the next call
        /// tries again.
        /// </summary>
        public override PeAuthority getAuth() {
            if ((null) != (mAuthority)) {
                return mAuthority;
            }


            if ((0x0) < (mHdr.getCode())) {
                try {

                    mAuthority = new PeAuthority(mHdr);

                } catch (PeProjectionException) {
                    mAuthority = null;
                }


                return mAuthority;
            }


            return null;
        }

        /// <summary>
        /// Any previous authority is deleted before the new one is stored, so the object takes
        /// ownership of the argument.
        /// </summary>
        public override void setAuth(PeAuthority authority) {
            if ((null) != (mAuthority)) {
                mAuthority.Delete();
            }


            mAuthority = authority;
        }

        public PeGeogcs getGeogcs1() {
            return mGeogcs1;
        }

        public PeGeogcs getGeogcs2() {
            return mGeogcs2;
        }

        public PeMethod getMethod() {
            return mMethod;
        }

        public PeParameter[] getParameters() {
            return mParameters;
        }

        public PeMetadata getMetadata() {
            return mMetadata;
        }

        /// <summary>
        /// A null argument is ignored and keeps the current metadata; a non-null one replaces and
        /// deletes the old value.
        /// </summary>
        public void setMetadata(PeMetadata metadata) {
            if ((null) != (metadata)) {
                if ((null) != (mMetadata)) {
                    mMetadata.Delete();
                }


                mMetadata = metadata;
            }

        }

        /// <summary>
        /// Unloads first so repeated calls don't stack constants; the constant function receives
        /// the name of the parameter in slot 15. The result is true both when constants load and
        /// when the method has no constant function, false only when the function returns null.
        /// </summary>
        public bool loadConstants() {
            bool flag = false;
            unloadConstants();
            PeGTConstFunction gTConstFunc = mMethod.getGTConstFunc();
            if ((null) != (gTConstFunc)) {
                string name = mParameters[0xf].getName();
                mGTconstants = gTConstFunc(name);
                if ((null) != (mGTconstants)) {
                    mConstStatus = 0x1;
                    flag = true;
                } else {
                    mConstStatus = -1;
                    flag = false;
                }
            } else {
                mConstStatus = 0x2;
                flag = true;
            }

            return flag;
        }

        /// <summary>
        /// Status returns to 0 only when constants were actually held; a status of -1 or 2 remains
        /// after this call.
        /// </summary>
        public void unloadConstants() {
            if ((null) != (mGTconstants)) {
                mGTconstants.Delete();
                mGTconstants = null;
                mConstStatus = 0x0;
            }

        }

        public int getConstStatus() {
            return mConstStatus;
        }

        internal PeConstants getGTConstants() {
            return mGTconstants;
        }

        /// <summary>
        /// Consumes the subtree whose root token is at start and returns the index just past it,
        /// which lets an enclosing parser continue from there. Required children are two geogcs and
        /// one method; authority, metadata and method may each appear once, parameters are placed
        /// by list index, and unknown keywords are skipped with their subtrees.
        /// </summary>
        internal int parse(PeTokenList tl, int start) {
            PeAuthority peauthority = null;
            PeMetadata pemetadata = null;
            PeGeogcs pegeogcs = null;
            PeGeogcs pegeogcs2 = null;
            PeMethod pemethod = null;
            PeParameter[] peparameterArray = null;
            string gtranName = null;
            int next = 0x0;
            if ((start) >= (tl.getSize())) {
                throw new PeProjectionException("PeGeogtran.parse()", 0x1ce, PeConvert.itoa(start));
            }


            peparameterArray = new PeParameter[0x10];
            for (int k = 0x0; (k) < (0x10); k++) {
                peparameterArray[k] = null;
            }

            // The subtree ends at the first later token whose level is not deeper than the root's;
            // e.g. root at level 1 with tokens at levels 2, 2, 3, 1 ends at the fourth.
            int level = tl.getLevel(start);
            int i = start + 0x1;
            while ((i) < (tl.getSize())) {
                if ((tl.getLevel(i)) <= (level)) {
                    break;
                }


                i++;
            }

            int end = i;
            int count = end - start;
            // At least the keyword and the name token are needed; fewer means an empty element.
            if ((0x2) > (count)) {
                throw new PeProjectionException("PeGeogtran.parse()", 0x1cb);
            }

            if (!PeString.equals(tl.getString(start), "geogtran")) {
                throw new PeProjectionException("PeGeogtran.parse()", 0x1d2, "geogtran");
            }

            start++;
            // The name must be a direct child of the keyword, one level deeper, not nested
            // further.
            if ((tl.getLevel(start)) > ((level + 0x1))) {
                throw new PeProjectionException("PeGeogtran.parse()", 0x1d1);
            }

            gtranName = tl.getString(start);
            start++;
            int j;
            for (j = start; (j) < (end); j = next) {
                // Every token examined here must be at least one level below the root; the skip
                // loop below keeps j on sibling elements.
                if ((tl.getLevel(j)) < ((level + 0x1))) {
                    throw new PeProjectionException("PeGeogtran.parse()", 0x1cc);
                }


                if (PeString.equals(tl.getString(j), "authority")) {
                    if ((null) != (peauthority)) {
                        throw new PeProjectionException("PeGeogtran.parse()", 0x193);
                    }


                    peauthority = new PeAuthority();
                    next = peauthority.parse(tl, j);
                    continue;
                }


                if (PeString.equals(tl.getString(j), "metadata")) {
                    if ((null) != (pemetadata)) {
                        throw new PeProjectionException("PeGeogtran.parse()", 0x1d8);
                    }


                    pemetadata = new PeMetadata();
                    next = pemetadata.parse(tl, j);
                    continue;
                }

                if (PeString.equals(tl.getString(j), "geogcs")) {
                    // A third geogcs element is an error; the first one seen fills the source slot
                    // and the second the target slot.
                    if (((null) != (pegeogcs)) && ((null) != (pegeogcs2))) {
                        throw new PeProjectionException("PeGeogtran.parse()", 0x196);
                    }


                    if ((null) == (pegeogcs)) {
                        pegeogcs = new PeGeogcs();
                        next = pegeogcs.parse(tl, j);
                        continue;
                    }


                    pegeogcs2 = new PeGeogcs();
                    next = pegeogcs2.parse(tl, j);
                    continue;
                }

                if (PeString.equals(tl.getString(j), "method")) {
                    if ((null) != (pemethod)) {
                        throw new PeProjectionException("PeGeogtran.parse()", 0x19a);
                    }


                    pemethod = new PeMethod();
                    next = pemethod.parse(tl, j);
                    continue;
                }

                if (PeString.equals(tl.getString(j), "parameter")) {
                    PeParameter peparameter = new PeParameter();
                    next = peparameter.parse(tl, j);
                    string name = peparameter.getName();
                    PeParmListEntry entry = PeParmList.getEntry(name);
                    if ((null) == (entry)) {
                        throw new PeProjectionException("PeGeogtran.parse()", 0x1a7);
                    }


                    // The parameter's list entry must carry bit 0x80, the same value init gives
                    // this object's header type, or the parameter is rejected.
                    if (0x0 == (entry.mType & 0x80)) {
                        throw new PeProjectionException("PeGeogtran.parse()", 0x1a8);
                    }


                    int mIndex = entry.mIndex;
                    // A second parameter mapping to an occupied slot is rejected with its name, so
                    // each slot holds at most one parameter.
                    if ((null) != (peparameterArray[mIndex])) {
                        throw new PeProjectionException("PeGeogtran.parse()", 0x19b, name);
                    }


                    peparameterArray[mIndex] = peparameter;
                    continue;
                }


                // Unrecognized element: advance past it and all deeper tokens to the next sibling.
                for (next = (j + 0x1); (next) < (end); next++) {
                    if ((tl.getLevel(next)) <= (tl.getLevel(j))) {
                        break;
                    }

                }
            }

            // Checks run only after the whole subtree is read, so missing parts are reported
            // regardless of their order in the text.
            if ((null) == (pegeogcs)) {
                throw new PeProjectionException("PeGeogtran.parse()", 0x1b2);
            }


            if ((null) == (pegeogcs2)) {
                throw new PeProjectionException("PeGeogtran.parse()", 0x1b3);
            }


            if ((null) == (pemethod)) {
                throw new PeProjectionException("PeGeogtran.parse()", 0x1b7);
            }


            // Fields are assigned only after every check passes, so a throw leaves the object as
            // init left it.
            mHdr.setName(PeSynonym.lookup(gtranName, PeGeogtranSyns.getList()));
            mHdr.setStatus(0x2);
            mAuthority = peauthority;
            mMetadata = pemetadata;
            mGeogcs1 = pegeogcs;
            mGeogcs2 = pegeogcs2;
            mMethod = pemethod;
            mParameters = peparameterArray;
            return end;
        }
    }

    /// <summary>
    /// Static lookup table of built-in area units, each with a numeric code, a name and a factor;
    /// the Square_Meter entry has factor 1.0, so every factor is relative to it.
    /// </summary>
    internal class PeAreaunitTbl {
        public PeAreaunitTbl() {
        }

        /// <summary>
        /// Codes are not in ascending order, so lookups scan the whole array rather than indexing
        /// or searching by code.
        /// </summary>
        internal static PeUnitTblEntry[] list = new PeUnitTblEntry[]{new PeUnitTblEntry(109402, "Acre", 4046.8564224), new PeUnitTblEntry(109403, "Acre_US", 4046.87260987425), new PeUnitTblEntry(109463, "Are", 100.0), new PeUnitTblEntry(109401, "Hectare", 10000.0), new PeUnitTblEntry(109461, "Square_150_Kilometers", 2.25E+10), new PeUnitTblEntry(109460, "Square_50_Kilometers", 2.5E+9), new PeUnitTblEntry(109451, "Square_Centimeter", 0.0001), new PeUnitTblEntry(109444, "Square_Chain", 404.68564224000005), new PeUnitTblEntry(109424, "Square_Chain_Benoit_1895_A", 404.6849341289498), new PeUnitTblEntry(109428, "Square_Chain_Benoit_1895_B", 404.68493792602754), new PeUnitTblEntry(109416, "Square_Chain_Clarke", 404.67838076760535), new PeUnitTblEntry(109420, "Square_Chain_Sears", 404.68423895571647), new PeUnitTblEntry(109448, "Square_Chain_Sears_1922_Truncated", 404.683871963536), new PeUnitTblEntry(109411, "Square_Chain_US", 404.6872609874253), new PeUnitTblEntry(109450, "Square_Decimeter", 0.010000000000000002), new PeUnitTblEntry(109408, "Square_Fathom", 3.34450944), new PeUnitTblEntry(109405, "Square_Foot", 0.09290304), new PeUnitTblEntry(109430, "Square_Foot_1865", 0.09290354800069446), new PeUnitTblEntry(109423, "Square_Foot_Benoit_1895_A", 0.0929028774400711), new PeUnitTblEntry(109427, "Square_Foot_Benoit_1895_B", 0.09290287831176021), new PeUnitTblEntry(109441, "Square_Foot_British_1936", 0.09290349665192114), new PeUnitTblEntry(109407, "Square_Foot_Clarke", 0.09290137299531805), new PeUnitTblEntry(109440, "Square_Foot_Gold_Coast", 0.09290286332673177), new PeUnitTblEntry(109431, "Square_Foot_Indian", 0.09290274144751023), new PeUnitTblEntry(109432, "Square_Foot_Indian_1937", 0.09290207073852812), new PeUnitTblEntry(109433, "Square_Foot_Indian_1962", 0.09290279616016), new PeUnitTblEntry(109434, "Square_Foot_Indian_1975", 0.09290273520025), new PeUnitTblEntry(109419, "Square_Foot_Sears", 0.09290271785025629), new PeUnitTblEntry(109447, "Square_Foot_Sears_1922_Truncated", 0.09290263360044447), new PeUnitTblEntry(109406, "Square_Foot_US", 0.09290341161327487), new PeUnitTblEntry(109453, "Square_Inch", 0.00064516), new PeUnitTblEntry(109454, "Square_Inch_US", 0.0006451625806477421), new PeUnitTblEntry(109414, "Square_Kilometer", 1000000.0), new PeUnitTblEntry(109445, "Square_Link", 0.040468564224000005), new PeUnitTblEntry(109425, "Square_Link_Benoit_1895_A", 0.040468493412894976), new PeUnitTblEntry(109429, "Square_Link_Benoit_1895_B", 0.04046849379260275), new PeUnitTblEntry(109417, "Square_Link_Clarke", 0.040467838076760534), new PeUnitTblEntry(109421, "Square_Link_Sears", 0.04046842389557164), new PeUnitTblEntry(109449, "Square_Link_Sears_1922_Truncated", 0.0404683871963536), new PeUnitTblEntry(109412, "Square_Link_US", 0.040468726098742525), new PeUnitTblEntry(109404, "Square_Meter", 1.0), new PeUnitTblEntry(109410, "Square_Meter_German", 1.000027193184865), new PeUnitTblEntry(109465, "Square_Micrometer", 1E-12), new PeUnitTblEntry(109413, "Square_Mile_US", 2589998.4703195216), new PeUnitTblEntry(109452, "Square_Millimeter", 1E-6), new PeUnitTblEntry(109466, "Square_Nanometer", 1E-18), new PeUnitTblEntry(109409, "Square_Nautical_Mile", 3429904.0), new PeUnitTblEntry(109458, "Square_Nautical_Mile_UK", 3434290.937856), new PeUnitTblEntry(109457, "Square_Nautical_Mile_US", 3434528.1495040003), new PeUnitTblEntry(109464, "Square_Point", 1.2445216049382715E-7), new PeUnitTblEntry(109455, "Square_Rod", 25.292852640000003), new PeUnitTblEntry(109456, "Square_Rod_US", 25.29295381171408), new PeUnitTblEntry(109459, "Square_Smoot", 2.89612324), new PeUnitTblEntry(109439, "Square_Statute_Mile", 2589988.110336), new PeUnitTblEntry(109462, "Square_Vara_TX", 0.7168473118308245), new PeUnitTblEntry(109442, "Square_Yard", 0.83612736), new PeUnitTblEntry(109422, "Square_Yard_Benoit_1895_A", 0.83612589696064), new PeUnitTblEntry(109426, "Square_Yard_Benoit_1895_B", 0.836125904805842), new PeUnitTblEntry(109415, "Square_Yard_Clarke", 0.8361123569578626), new PeUnitTblEntry(109435, "Square_Yard_Indian", 0.836124673027592), new PeUnitTblEntry(109436, "Square_Yard_Indian_1937", 0.8361186366467529), new PeUnitTblEntry(109437, "Square_Yard_Indian_1962", 0.8361251654414399), new PeUnitTblEntry(109438, "Square_Yard_Indian_1975", 0.83612461680225), new PeUnitTblEntry(109418, "Square_Yard_Sears", 0.8361244606523066), new PeUnitTblEntry(109446, "Square_Yard_Sears_1922_Truncated", 0.8361237024040001), new PeUnitTblEntry(109443, "Square_Yard_US", 0.8361307045194736)};
    }

    public class PeAreaunit
        : PeObject {
        /// <summary>
        /// Display, plural and abbreviation texts; only the five-argument constructor, parse,
        /// setRefcode and clone set them.
        /// </summary>
        private string mDisplay;

        private string mPlural;

        private string mAbbr;

        private PeAuthority mAuthority;

        /// <summary>
        /// Scale of this unit; the public constructors and parse reject values that are zero or
        /// negative.
        /// </summary>
        private double mFactor;

        /// <summary>
        /// Reference code set only through setRefcode; init and the constructors leave it 0 and
        /// parse does not change it.
        /// </summary>
        private int mRefcode;

        /// <summary>
        /// Fresh header of type 0x4000000 and zeroed factor; string fields are not touched here.
        /// </summary>
        private void init() {
            mHdr = new PeHeader(0x4000000);
            mAuthority = null;
            mFactor = 0.0;
            mRefcode = 0x0;
        }

        /// <summary>
        /// Every name is routed through the area unit synonym list before it is stored, from both
        /// constructors and parse.
        /// </summary>
        private string fixName(string name) {
            name = PeSynonym.lookup(name, PeAreaunitSyns.getList());
            return name;
        }

        internal PeAreaunit() {
            init();
        }

        /// <summary>
        /// Rejects a name of 80 or more characters and any factor not above zero before calling
        /// init; display text is not set by this overload.
        /// </summary>
        public PeAreaunit(string name, double factor) {
            if ((((null) != (name)) && ((0x50) <= (name.Length)))) {
                throw new PeProjectionException("PeAreaunit()", 0x162, name);
            }


            if ((factor) <= (0.0)) {
                throw new PeProjectionException("PeAreaunit()", 0x130, PeConvert.dtoa(factor));
            }


            init();
            mHdr.setName(fixName(name));
            mHdr.setStatus(0x1);
            mPlural = null;
            mAbbr = null;
            mAuthority = null;
            mFactor = factor;
            mRefcode = 0x0;
        }

        public PeAreaunit(string name, string display, string plural, string abbr, double factor) {
            if ((((null) != (name)) && ((0x50) <= (name.Length)))) {
                throw new PeProjectionException("PeAreaunit()", 0x162, name);
            }


            if ((factor) <= (0.0)) {
                throw new PeProjectionException("PeAreaunit()", 0x130, PeConvert.dtoa(factor));
            }


            init();
            mHdr.setName(fixName(name));
            mHdr.setStatus(0x1);
            mDisplay = display;
            mPlural = plural;
            mAbbr = abbr;
            mAuthority = null;
            mFactor = factor;
            mRefcode = 0x0;
        }

        /// <summary>
        /// Both fromArgs overloads turn a constructor exception into a null return.
        /// </summary>
        public static PeAreaunit fromArgs(string name, double factor) {
            PeAreaunit areaunit = null;
            try {

                areaunit = new PeAreaunit(name, factor);

            } catch (PeProjectionException) {
                areaunit = null;
            }

            return areaunit;
        }

        public static PeAreaunit fromArgs(string name, string display, string plural, string abbr, double factor) {
            PeAreaunit areaunit = null;
            try {

                areaunit = new PeAreaunit(name, display, plural, abbr, factor);

            } catch (PeProjectionException) {
                areaunit = null;
            }

            return areaunit;
        }

        /// <summary>
        /// Null input, a nonzero token parse result or a parse exception each give null.
        /// </summary>
        public static PeAreaunit fromString(string str) {
            PeAreaunit areaunit = null;
            try {

                if ((null) == (str)) {
                    throw new PeProjectionException("PeAreaunit.fromString()", 0x1c8);
                }


                PeTokenList tokenlist = new PeTokenList();
                if ((0x0) == (tokenlist.parse(str, "areaunit"))) {
                    areaunit = new PeAreaunit();
                    areaunit.parse(tokenlist, 0x0);
                    tokenlist.Delete();
                }

            } catch (PeProjectionException) {
                areaunit = null;
            }

            return areaunit;
        }

        /// <summary>
        /// Copies all fields, with a cloned header and authority, so the copy shares no mutable
        /// child with the source.
        /// </summary>
        public override PeObject clone() {
            return new PeAreaunit() {
                mDisplay = mDisplay,
                mPlural = mPlural,
                mAbbr = mAbbr,
                mFactor = mFactor,
                mRefcode = mRefcode,
                mHdr = mHdr.clone(),
                mAuthority = (((null) == (mAuthority)) ? null : ((PeAuthority) (mAuthority.clone())))
            };
        }

        public override void Delete() {
            mDisplay = null;
            mPlural = null;
            mAbbr = null;
            mHdr.Delete();
            mHdr = null;
            if ((null) != (mAuthority)) {
                mAuthority.Delete();
            }


            mAuthority = null;
        }

        public override bool isEqual(PeObject peobj) {
            return (((null) != (peobj)) && (peobj is PeAreaunit)) && (isEqual(((PeAreaunit) (peobj))));
        }

        /// <summary>
        /// Only name and factor decide equality, the factor through PeMacros.PE_EQ; display texts,
        /// refcode and authority are ignored.
        /// </summary>
        public bool isEqual(PeAreaunit areaunit) {
            return ((null) != (areaunit)) && ((PeString.equals(getName(), areaunit.getName())) && (PeMacros.PE_EQ(mFactor, areaunit.mFactor)));
        }

        public override string toString() {
            return toString(0x0);
        }

        /// <summary>
        /// Authority bits work as in the geogtran: 0x2 includes it with the mode unchanged, 0x1
        /// includes it with the low bits cleared. Bit 0x40 in the caller's mode adds display,
        /// plural and abbreviation as quoted strings; a null one prints as empty quotes because C#
        /// concatenation treats null as empty.
        /// </summary>
        public override string toString(int mode) {
            PeAuthority peauthority = null;
            int imode = mode;
            if (0x0 != (imode & 0x2)) {
                peauthority = getAuth();
            } else if (0x0 != (imode & 0x1)) {
                peauthority = getAuth();
                imode &= -0x4;
            }

            string str = (("areaunit".ToUpperInvariant() + "[\"") + getName()) + ("\"," + PeConvert.dtoa(mFactor));
            if (0x0 != (mode & 0x40)) {
                str += ",\"";
                str += mDisplay;
                str += "\"";
                str += ",\"";
                str += mPlural;
                str += "\"";
                str += ",\"";
                str += mAbbr;
                str += "\"";
            }

            if ((null) != (peauthority)) {
                str = (str + ",") + peauthority.toString(imode);
            }

            str += "]";
            return str;
        }

        /// <summary>
        /// Same lazy pattern as the geogtran: cached value first, otherwise built from a positive
        /// header code, null when the code is not positive or construction throws.
        /// </summary>
        public override PeAuthority getAuth() {
            if ((null) != (mAuthority)) {
                return mAuthority;
            }


            if ((0x0) < (mHdr.getCode())) {
                try {

                    mAuthority = new PeAuthority(mHdr);

                } catch (PeProjectionException) {
                    mAuthority = null;
                }


                return mAuthority;
            }


            return null;
        }

        public override void setAuth(PeAuthority authority) {
            if ((null) != (mAuthority)) {
                mAuthority.Delete();
            }


            mAuthority = authority;
        }

        public double getUnitFactor() {
            return mFactor;
        }

        public string getDisplay() {
            return mDisplay;
        }

        public string getPlural() {
            return mPlural;
        }

        public string getAbbr() {
            return mAbbr;
        }

        /// <summary>
        /// Returns the index just past the areaunit subtree; needs at least the keyword, a name and
        /// a factor above zero. Later leaf tokens fill display, plural and abbreviation in order,
        /// at most one authority is allowed, and other elements with children are skipped.
        /// </summary>
        internal int parse(PeTokenList tl, int start) {
            PeAuthority peauthority = null;
            string name = null;
            string display = null;
            string plural = null;
            string abbr = null;
            double factor = 0.0;
            int next = 0x0;
            if ((start) >= (tl.getSize())) {
                throw new PeProjectionException("PeAreaunit.parse()", 0x1ce, PeConvert.itoa(start));
            }


            int level = tl.getLevel(start);
            int i = start + 0x1;
            while ((i) < (tl.getSize())) {
                if ((tl.getLevel(i)) <= (level)) {
                    break;
                }


                i++;
            }

            int end = i;
            int count = end - start;
            // Three tokens minimum: keyword, name and factor.
            if ((0x3) > (count)) {
                throw new PeProjectionException("PeAreaunit.parse()", 0x1cb);
            }

            if (!PeString.equals(tl.getString(start), "areaunit")) {
                throw new PeProjectionException("PeAreaunit.parse()", 0x1d2, "areaunit");
            }

            start++;
            if ((tl.getLevel(start)) > ((level + 0x1))) {
                throw new PeProjectionException("PeAreaunit.parse()", 0x1d1);
            }

            name = tl.getString(start);
            start++;
            // The factor is the token right after the name; a zero or negative result stops
            // parsing before any field is changed.
            factor = PeConvert.atod(tl.getString(start));
            if ((factor) <= (0.0)) {
                throw new PeProjectionException("PeAreaunit.parse()", 0x1a6, PeConvert.dtoa(factor));
            }


            start++;
            int j;
            for (j = start; (j) < (end); j = next) {
                if (PeString.equals(tl.getString(j), "authority")) {
                    if ((null) != (peauthority)) {
                        throw new PeProjectionException("PeAreaunit.parse()", 0x193);
                    }


                    peauthority = new PeAuthority();
                    next = peauthority.parse(tl, j);
                    continue;
                }


                bool hasChildren = false;
                // A token counts as having children only when the next token inside the subtree is
                // deeper than it.
                if ((((j + 0x1) < (end)) && ((tl.getLevel(j + 0x1)) > (tl.getLevel(j)))) == (true)) {
                    hasChildren = true;
                }


                if ((hasChildren) == (false)) {
                    // Leaf tokens fill display, then plural, then abbreviation; any further leaf
                    // overwrites abbreviation, so the last extra one wins.
                    if ((null) == (display)) {
                        display = tl.getString(j);
                    } else if ((null) == (plural)) {
                        plural = tl.getString(j);
                    } else {
                        abbr = tl.getString(j);
                    }


                    next = (j + 0x1);
                    continue;
                }


                for (next = (j + 0x1); (next) < (end); next++) {
                    if ((tl.getLevel(next)) <= (tl.getLevel(j))) {
                        break;
                    }

                }
            }

            // All fields are committed together at the end, with status 2 marking a parsed object.
            mHdr.setName(fixName(name));
            mHdr.setStatus(0x2);
            mAuthority = peauthority;
            mDisplay = display;
            mPlural = plural;
            mAbbr = abbr;
            mFactor = factor;
            return end;
        }

        /// <summary>
        /// Linear scan returning the first entry with a matching code, or null when none matches.
        /// </summary>
        private static PeUnitTblEntry find_entry(PeUnitTblEntry[] tbl, int code) {
            for (int i = 0x0; (i) < (tbl.Length); i++) {
                if ((tbl[i].code) == (code)) {
                    return tbl[i];
                }

            }

            return null;
        }

        /// <summary>
        /// Unknown codes give NaN instead of throwing; e.g. code 109401 (Hectare) gives 10000.0.
        /// </summary>
        public static double getAreaunitFactorFromCode(int areaunit_code) {
            PeUnitTblEntry entry = find_entry(PeAreaunitTbl.list, areaunit_code);
            if ((null) == (entry)) {
                return double.NaN;
            }


            return entry.value;
        }

        /// <summary>
        /// Multiplying an area in the first unit by this ratio expresses it in the second; e.g.
        /// Acre to Hectare is 4046.8564224 / 10000.0 = 0.40468564224. NaN if either code is
        /// unknown.
        /// </summary>
        public static double getAreaunitConversionFactorFromCodes(int from_areaunit_code, int to_areaunit_code) {
            PeUnitTblEntry entry = find_entry(PeAreaunitTbl.list, from_areaunit_code);
            PeUnitTblEntry entry2 = find_entry(PeAreaunitTbl.list, to_areaunit_code);
            if (((null) == (entry)) || ((null) == (entry2))) {
                return double.NaN;
            }


            return (entry.value) / (entry2.value);
        }

        /// <summary>
        /// Same ratio as the code-based version but from the instances' own factors; NaN if either
        /// argument is null.
        /// </summary>
        public static double getAreaunitConversionFactor(PeAreaunit from_areaunit, PeAreaunit to_areaunit) {
            if (((null) == (from_areaunit)) || ((null) == (to_areaunit))) {
                return double.NaN;
            }


            return (from_areaunit.getUnitFactor()) / (to_areaunit.getUnitFactor());
        }

        /// <summary>
        /// Null text arguments keep the existing values, so callers can change only the code and
        /// some of the texts.
        /// </summary>
        public void setRefcode(int refcode, string display, string plural, string abbr) {
            mRefcode = refcode;
            if ((null) != (display)) {
                mDisplay = display;
            }


            if ((null) != (plural)) {
                mPlural = plural;
            }


            if ((null) != (abbr)) {
                mAbbr = abbr;
            }

        }

        public int getRefcode() {
            return mRefcode;
        }
    }
}
