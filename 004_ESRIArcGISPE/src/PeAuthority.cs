/******************************************************************************
MODULE LONG NAME:       Authority
MODULE SHORT NAME:      pauth

MODULE DESCRIPTION:
    This module implements the PeAuthority class. The purpose of
    the class is to define external authorities and such.
******************************************************************************/

using System;

namespace ESRI.ArcGIS.PE {

    /**
     * Class for defining external authorities and such. For example, coordinate
     * systems can be defined relative to proposed PeAuthority with External 
     * identifier. 
     */
    public class PeAuthority : PeObject {
        /// <summary>
        /// Every constructor runs init first, so a fresh object has an authority header and no
        /// version until one is assigned.
        /// </summary>
        private const int ePefPeAuthority = 65536;
        private const int ePeStatObjFlags = 1;
        private const int ePeStatParsObj = 2;
        private const int ePeMaxParsName = 80;
        private const int ePeStringAuthority = 4;
        private const int ePeOk = 0;
        private const int ePeErrInvalidAuthority = 320;
        private const int ePeErrLongParsName = 354;
        private const int ePeErrObjCode = 311;
        private const int ePeErrNullParameterString = 456;
        private const int ePeErrInternal = 462;
        private const int ePeErrTokensParams = 459;
        private const int ePeErrTokenString = 466;

        //
        // Public methods 
        //
        private string mVersion;

        /*+++++
        ** METHOD: private void init() {
        **
        ** PARAMETERS:
        **
        ** DESCRIPTION: Initialize members
        */
        private void init() {
            mHdr = new PeHeader(ePefPeAuthority);
            mVersion = null;
        }


        /*+++++
        ** METHOD: Hidden default authority constructor
        **
        ** PARAMETERS:
        **
        ** DESCRIPTION: Construct an empty PeAuthority object
        */
        internal PeAuthority()
        {
            // This leaves the object with no name or code. fromString and clone fill them in
            // afterwards.
            init();
        }


        /*+++++
        ** METHOD: Hidden authority constructor from header
        **
        ** PARAMETERS:
        ** internal PeAuthority(PeHeader hdr) {
        **
        ** DESCRIPTION: Construct a new PeAuthority object
        **
        ** PARAMETERS: 
        **     - hdr -- PeHeader header
        */
        internal PeAuthority(PeHeader hdr) {
            init();
            // A header with no authority name gives an authority called CUSTOM. The header's code
            // and version are still taken over.
            mHdr.setName(hdr.getAuthName() == null ? "CUSTOM" : hdr.getAuthName());
            mHdr.setStatus(ePeStatObjFlags);
            mHdr.setCode(hdr.getCode(), null, null);
            mVersion = hdr.getAuthVersion();
        }

        /*+++++
        ** METHOD: Default Authority constructor
        **
        ** PARAMETERS:
        **      public PeAuthority(string name, int code, string version);
        **
        ** DESCRIPTION: Construct a new PeAuthority with given parameters.
        **
        ** PARAMETERS: (param type and direction)
        **     - name(I): name for authority, cannot be null
        **     - code(I):  external code for authority
        **     - version(I):  version number of authority model
        */
        public PeAuthority(string name, int code, string version) {
            if (name == null)
                throw new PeProjectionException("PeAuthority()", ePeErrInvalidAuthority);

            // Names of 80 characters or more are rejected, so the longest accepted name has 79
            // characters.
            if (name.Length >= ePeMaxParsName)
                throw new PeProjectionException("PeAuthority()", ePeErrLongParsName, name);

            // Zero and negative codes are rejected, and the error reports the code as text.
            if (code <= 0)
                throw new PeProjectionException("PeAuthority()", ePeErrObjCode, PeConvert.itoa(code));

            // An absent or empty version is filled in only for the names ESRI and EPSG. Any other
            // name keeps the version as given, whether null or empty.
            if ((version == null) || (version.Length == 0)) {
                if (PeString.equals(name, "ESRI")) {
                    version = "10.3.1";
                } else if (PeString.equals(name, "EPSG")) {
                    version = "8.6.2";
                }
            }
            // The header is set up only after every check has passed. Status ePeStatObjFlags marks
            // an object built from arguments; parse uses ePeStatParsObj instead.
            init();
            mHdr.setName(name);
            mHdr.setStatus(ePeStatObjFlags);
            mHdr.setCode(code, null, null);
            mVersion = version;
        }

        /*+++++
        ** METHOD: Builtin authority constructor from arguments
        **
        ** PARAMETERS: (param type and direction)
        **      PeAuthority PeAuthority.fromArgs(string name, int code, string version)
        **
        ** DESCRIPTION: Construct a new PeAuthority from arguments.
        **
        ** PARAMETERS: (param type and direction)
        **      - name(I): name for authority, cannot be null
        **      - code(I):  external code for authority
        **      - version(I):  version number of authority model
        **
        */
        public static PeAuthority fromArgs(string name, int code, string version) {
            // The rules are the same as for the public constructor, but a rejection gives null
            // instead of a PeProjectionException, so callers must test the result.
            PeAuthority authority = null;
            try
            {
                authority = new PeAuthority(name, code, version);
            }
            catch (PeProjectionException)
            {
                authority = null;
            }
            return authority;
        }

        /*+++++
        ** METHOD: Builtin authority constructor from string
        **
        ** PARAMETERS: (param type and direction)
        **      PeAuthority PeAuthority.fromString(string str)
        **
        ** DESCRIPTION: Construct a new PeAuthority from string parameters.
        **
        ** PARAMETERS: (param type and direction)
        **      - str(I): parameter string of authority
        **
        */
        public static PeAuthority fromString(string str) {
            PeAuthority authority = null;
            try
            {
                // The exception here only serves to reach the catch below. Null input, like a
                // rejected element, ends in a null result.
                if (str == null)
                    throw new PeProjectionException("PeAuthority.fromString()", ePeErrNullParameterString);

                PeTokenList tl = new PeTokenList();
                // An object is built only when the status is ePeOk. Any other status leaves the
                // result null.
                if (tl.parse(str, "authority") == ePeOk)
                {
                    authority = new PeAuthority();
                    authority.parse(tl, 0);
                    tl.Delete();
                }
            }
            catch (PeProjectionException)
            {
                authority = null;
            }
            return authority;
        }


        /*+++++
        ** METHOD:      public override PeObject clone()
        **
        ** PARAMETERS:  clone(O) - New object clone 
        ** DESCRIPTION: Return a duplicate of object
        */
        public override PeObject clone() {
            // The initializer runs after the parameterless constructor's init, so the header that
            // init created is replaced by a clone of this one. The version reference is copied as
            // is.
            return new PeAuthority { mVersion = mVersion, mHdr = mHdr.clone() };
        }


        /*+++++
        ** METHOD: public void delete()
        **
        ** PARAMETERS: -
        **
        ** DESCRIPTION: Delete a PeObject object.
        */
        public override void Delete() {
            // After this call getCode throws NullReferenceException, because it reads mHdr.
            mHdr = null;
            mVersion = null;
        }


        /*+++++
        ** METHOD:          getCode()
        **
        ** PARAMETERS:      getCode(O) - External code of structure
        **
        ** DESCRIPTION:     Return external code of parameters structure.
        */
        public override int getCode() {
            return mHdr.getCode();
        }



        /*+++++
        ** METHOD: public void setCode(int code, string authName, string authVersion)
        **
        ** PARAMETERS: -
        **
        ** DESCRIPTION: Do not allow user to override code of a user defined object.
        */
        public override void setCode(int code, string authName, string authVersion) {
        }



        /*+++++
        ** METHOD: public boolean isEqual(PeObject peobj)
        ** METHOD: public boolean isEqual(PeAuthority cls)
        **
        ** PARAMETERS: -
        **
        ** DESCRIPTION: Check if this object is equal to another one.
        */
        public override bool isEqual(PeObject peobj)
        {
            if (peobj == null)
                return false;
            if (!(peobj is PeAuthority))
                return false;
            return isEqual((PeAuthority)peobj);
        }

        public bool isEqual(PeAuthority authority)
        {
            if (authority == null)
                return false;
            // Only the name and the code are compared, and the version is ignored. An authority
            // with version 8.6.2 equals one with no version when name and code match.
            if (!PeString.equals(getName(), authority.getName()))
                return false;

            if (getCode() != authority.getCode())
                return false;

            return true;
        }


        /*+++++
        ** METHOD: string toString()
        **
        ** PARAMETERS:  -
        **
        ** DESCRIPTION: Construct a parameter string of PeAuthority.
        */
        public override string toString()
        {
            // Mode 0 never includes the version.
            return toString(0);
        }

        public override string toString(int mode)
        {
            string name = getName();

            // The version is appended only when the mode has the ePeStringAuthority bit (4) set
            // and the version is non-empty. Example: name EPSG, version 8.6.2 and code 1234 give
            // AUTHORITY["EPSG:8.6.2",1234] in mode 4 and AUTHORITY["EPSG",1234] in mode 0.
            if (((mode & ePeStringAuthority) != 0) && (mVersion != null) && (mVersion.Length > 0))
            {
                name = name + ":" + getVersion();
            }
            string str = "authority".ToUpperInvariant() + "[\"" + name + "\"," + getCode() + "]";
            return str;
        }

        /// <summary>
        /// An authority has no authority of its own. This always returns null, and setAuth ignores
        /// its argument.
        /// </summary>
        public override PeAuthority getAuth()
        {
            return null;
        }

        public override void setAuth(PeAuthority authority)
        {
            return;
        }


        /*+++++
        ** METHOD: getVersion
        **
        ** PARAMETERS:
        **
        ** DESCRIPTION: Get PeAuthority version.
        */
        public string getVersion() {
            return mVersion;
        }


        //
        // Hidden methods
        //

        /*+++++
        ** METHOD:
        **          int parse(PeTokenList tl, int start)
        **
        ** PARAMETERS:  tl(I/O) - token list
        **              start(I) - start index
        **              return(O) - next index
        **
        ** DESCRIPTION: Parse a parameter string and fill out the object.
        */
        internal int parse(PeTokenList tl, int start) {
            string authName = null;
            string authVersion = null;
            int code;

            if (start >= tl.getSize())
            {
                // start must index an existing token. The error carries start as text.
                throw new PeProjectionException("PeAuthority.parse()", ePeErrInternal, PeConvert.itoa(start));
            }

            // The element runs from start up to, but not including, the first later token whose
            // level is no deeper than start's. end is that index, or the list size when there is
            // none.
            int lvl = tl.getLevel(start);
            int i;
            for (i = start + 1; i < tl.getSize(); i++)
            {
                if (tl.getLevel(i) <= lvl)
                    break;

            }
            int end = i;
            int siz = end - start;
            // Keyword, name and code are all required. Further tokens inside the span are skipped,
            // because the method returns end regardless.
            if (siz < 3)
            {
                throw new PeProjectionException("PeAuthority.parse()", ePeErrTokensParams);
            }

            if (PeString.equals(tl.getString(start), "authority") == false)
            {
                throw new PeProjectionException("PeAuthority.parse()", ePeErrTokenString, "authority");
            }
            start++;

            authName = tl.getString(start);
            start++;

            code = PeConvert.atoi(tl.getString(start));

            // Text after the first colon becomes the version, so EPSG:8.6.2 gives name EPSG and
            // version 8.6.2. A colon at position 0 is not split, and the whole string stays the
            // name.
            i = authName.IndexOf(':');
            if (i > 0)
            {
                authVersion = authName.Substring(i + 1);
                authName = authName.Substring(0, i);
            }
            // Unlike the public constructor, no name-length or positive-code check applies here.
            // The version is also passed to the header.
            mHdr.setName(authName);
            mHdr.setStatus(ePeStatParsObj);
            mHdr.setCode(code, null, authVersion);
            mVersion = authVersion;

            // Returning end lets the caller resume after this element's nested tokens.
            return end;
        }

    }
}
