using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Table of horizontal transformation method entries; it is read elsewhere.
    /// </summary>
    internal class PeHTMethListTable
    {
        internal static PeHTMethListEntry[] mList = {
	               				PeHtmAffineParametric.vector,
	               				PeHtm2DProjectiveParametric.vector
	};
    }

    /// <summary>
    /// Class <c>PeVTMethod</c> is a class to maintain the definition of a
    /// vertical transformation  between two vertical coordinate systems.
    /// </summary>
    /// <since version="9.3" />

    public class PeVTMethod : PeObject
    {
        /// <summary>
        /// <c>init</c> is an initialization method that assigns initial values to the class data.
        /// </summary>
        /// <since version="9.3" />
        private void init()
        {
            // Initialize the header.
            mHdr = new PeHeader(1048576);
            mAuthority = null;
            mForward = null;
            mInverse = null;
            mVTconstfunc = null;
        }

        private PeAuthority mAuthority;

        private PeVTMethodFunction mForward;
        private PeVTMethodFunction mInverse;
        private PeVTConstFunction mVTconstfunc;


        /// <summary>
        /// Used by fromString and clone, which fill the fields themselves afterwards.
        /// </summary>
        internal PeVTMethod()
        {
            init();
        }
        /// <summary>
        /// Constructor given a name of a predefined, supported vertical transformation.
        /// </summary>
        /// <param name="name">Name of the vertical transformation to be searched for / created.</param>
        /// <since version="9.3" />
        public PeVTMethod(string name)
        {
            // Fails before init so no header is built for an unknown name.
            PeVTMethListEntry listentry = PeVTMethList.getEntry(name);
            if (listentry == null)
                throw new PeProjectionException("PeVTMethod()", (int)PeErrorCode.CreateVertTransFromName);
            // Initialize the header.
            init();
            // Stores the canonical name, so a synonym such as "EGM96_bl" is kept as "EGM96".
            mHdr.setName(PeSynonym.lookup(name, PeVTMethodSyns.getList()));
            mHdr.setStatus(1);
            PeVTMethList.fillVTMethod(this);
        }

        internal PeVTMethod(string name, PeVTMethodFunction forward, PeVTMethodFunction inverse,
            PeVTConstFunction vtConstfunc)
        {
            // Names of 80 characters or more are rejected; a null name is allowed and becomes an
            // empty string through lookup.
            if (name != null && name.Length >= 80)
                throw new PeProjectionException("PeVTMethod()", (int)PeErrorCode.CreateVertMethodNameTooLong);
            // Forward and inverse functions are both required; the constant function may be null.
            if (forward == null || inverse == null)
                throw new PeProjectionException("PeVTMethod()", (int)PeErrorCode.CreateVertMethodNull);
            init();
            mHdr.setName(PeSynonym.lookup(name, PeVTMethodSyns.getList()));
            mHdr.setStatus(1);
            mForward = forward;
            mInverse = inverse;
            mVTconstfunc = vtConstfunc;
        }
        /// <summary>
        /// <c>fromArgs</c> is a static method that creates a new instance of the vertical transformation
        /// method from its name.
        /// </summary>
        /// <param name="name"> Name of the vertical transformation to be searched for / created.</param>
        /// <returns>PeVTMethod instance</returns>
        /// <since version="9.3" />
        public static PeVTMethod fromArgs(string name)
        {
            // Returns null instead of throwing for an unknown name.
            PeVTMethod pvt = null;
            try
            {
                pvt = new PeVTMethod(name);
            }
            catch (PeProjectionException)
            {
                pvt = null;
            }

            return pvt;
        }

        /// <summary>
        /// <c>fromString</c> is a static method that creates a new instance of the vertical transformation
        /// method from a "string" representation of a vertical transformation method.
        /// </summary>
        /// <param name="str">"String" representation of a vertical transformation method.</param>
        /// <returns>PeVTMethod instance</returns>
        /// <since version="9.3" />
        public static PeVTMethod fromString(string str)
        {
            PeVTMethod pvt = null;
            try
            {
                if (str == null)
                    throw new PeProjectionException("PeVTMethod.fromString()", (int)PeErrorCode.CreateVertMethodStrNull);

                PeTokenList tl = new PeTokenList();
                // A nonzero parse result leaves pvt null, so malformed text returns null just like
                // a thrown parse error.
                if (0 == tl.parse(str, "vtmethod"))
                {
                    pvt = new PeVTMethod();
                    pvt.parse(tl, 0);
                    tl.Delete();
                }
            }
            catch (PeProjectionException)
            {
                pvt = null;
            }
            return pvt;
        }

        /// <summary>
        /// <c>clone</c> is a method that returns an exact copy of a PeVTMethod instance
        /// </summary>
        /// <returns>PeVTMethod instance</returns>
        /// <since version="9.3" />
        public override PeObject clone()
        {
            // Function delegates are shared with the source; header and authority are cloned so
            // the copy can be deleted separately.
            return new PeVTMethod()
            {
                mForward = this.mForward,
                mInverse = this.mInverse,
                mVTconstfunc = this.mVTconstfunc,
                mHdr = this.mHdr.clone(),
                mAuthority = (mAuthority == null ? null : (PeAuthority)mAuthority.clone()),
            };

        }

        /// <summary>
        /// <c>Delete</c> is a method that clears a PeVTMethod instance of any values.
        /// </summary>
        /// <since version="9.3" />
        public override void Delete()
        {
            mHdr.Delete();
            mHdr = null;
            if (mAuthority != null)
                mAuthority.Delete();
            mAuthority = null;

            mForward = null;
            mInverse = null;
            mVTconstfunc = null;
        }

        /// <summary>
        /// <c>isEqual</c> is a method that determines if two instances of vertical methods are equal
        /// or approximately equivalent.
        /// </summary>
        /// <param name="peobj">A PeVTMethod instance to compare against the current instance of PeVTMethod.</param>
        /// <returns>True of the PeVTMethod instances are equal or approximately equivalent.</returns>
        /// <since version="9.3" />
        public override bool isEqual(PeObject peobj)
        {
            return (peobj != null && (peobj is PeVTMethod) && isEqual((PeVTMethod)peobj));

        }

        /// <summary>
        /// <c>isEqual</c> is a method that determines if two instances of vertical methods are equal
        /// or approximately equivalent.
        /// </summary>
        /// <param name="vtmethod">A PeVTMethod instance to compare against the current instance of PeVTMethod.</param>
        /// <returns>True of the PeVTMethod instances are equal or approximately equivalent.</returns>
        /// <since version="9.3" />
        public bool isEqual(PeVTMethod vtmethod)
        {
            // Quit if "vtmethod" is null.
            if (vtmethod == null)
                return false;

            // Equality compares names only; authority and functions are ignored.
            if (!PeString.equals(this.getName(), vtmethod.getName()))
                return false;

            return true;
        }

        /// <summary>
        /// <c>toString</c> is a method that returns a description of the vertical transformation method
        /// as a string of text (without primary, alias, & authority keys)
        /// </summary>
        /// <returns>String of text/value pairs describing the vertical transformation method.</returns>
        /// <since version="9.3" />
        public override string toString()
        {
            return toString(0);
        }



        /// <summary>
        /// <c>toString</c> is a method that returns a description of the vertical transformation method
        /// as a string of text (with a specified level of information to return)
        /// </summary>
        /// <returns>String of text/value pairs describing the vertical transformation method.</returns>
        /// <since version="9.3" />
        public override string toString(int mode)
        {
            PeAuthority authority = null;

            // Bit 2 includes the authority with flags passed through; bit 1 alone includes it but
            // clears bits 1 and 2 before formatting it. With mode 0 the result is just
            // VTMETHOD["name"].
            int flags = mode;
            if ((flags & 2) != 0)
                authority = getAuth();
            else if ((flags & 1) != 0)
            {
                authority = getAuth();
                flags &= ~3;
            }
            string str = "VTMETHOD" + "[\"" + this.getName() + "\"";
            if (authority != null)
                str += "," + authority.toString(flags);
            str += "]";

            return str;
        }

        /// <summary>
        /// <c>getAuth</c> is a method that returns the authority code of a vertical transformation method.
        /// </summary>
        /// <returns>PeAuthority instance.</returns>
        /// <since version="9.3" />
        public override PeAuthority getAuth()
        {
            // Return existing authority entry, if it exists.
            if (mAuthority != null)
                return mAuthority;

            // Return new authority entry, if authority key exists.
            if (this.mHdr.getCode() > 0)
            {
                try
                {
                    mAuthority = new PeAuthority(mHdr);
                }
                catch (PeProjectionException)
                {
                    mAuthority = null;
                }
                return mAuthority;
            }
            // Else return null.
            else return null;

        }

        /// <summary>
        /// <c>setAuth</c> is a method that specifies an authority code and sets it to a vertical transformation method.
        /// </summary>
        /// <param name="authority">PeAuthority instance.</param>
        /// <since version="9.3" />
        public override void setAuth(PeAuthority authority)
        {
            // Release existing authority entry, if it exists.
            if (mAuthority != null)
                mAuthority.Delete();
            // Takes ownership of the given object; the previous one is deleted first, so passing
            // the current authority back would delete it.
            mAuthority = authority;
        }


        /// <summary>
        /// Returns the array of parameters as defined by an instance of coordinate system.
        /// </summary>
        /// <param name="parms">Array to hold the parameters of the vertical transformation method.</param>
        /// <returns>Integer value of an error code (ideally >= 0).</returns>
        /// <since version="9.3" />
        public int getDefaults(PeParameter[] parms)
        {
            // Callers must pass exactly 16 slots; all are cleared before the defaults function
            // fills them.
            if (parms == null || parms.Length != 16)
                // function parameter likely incorrect
                return ((int)PeErrorCode.WARNING_DEFAULT_PARAMS);

            for (int i = 0; i < 16; i++)
                parms[i] = null;

            PeVTDefaultsFunction fn = PeVTMethList.getDefaultsFunc(this);  // Parameter priming function
            if (fn == null)
                return ((int)PeErrorCode.NULL);

            return fn(parms);
        }

        internal PeVTMethodFunction getForward()
        {
            // Functions given at construction take priority over the method table entry.
            if (mForward != null)
                return mForward;
            return PeVTMethList.getForward(this);
        }
        internal PeVTMethodFunction getInverse()
        {
            if (mInverse != null)
                return mInverse;
            return PeVTMethList.getInverse(this);
        }

        internal PeVTConstFunction getVTConstFunc()
        {
            if (mVTconstfunc != null)
                return mVTconstfunc;
            return PeVTMethList.getVTconstfunc(this);
        }

        internal int parse(PeTokenList tl, int start)
        {
            PeAuthority auth = null;
            string name = null;
            int level, finish, length;
            int p = 0;

            // Parses one VTMETHOD element starting at token start and returns the index just past
            // it.
            if (start >= tl.getSize())
            {
                throw new PeProjectionException("PeVTMethod.parse()", (int)PeErrorCode.ParseVertMethod, PeConvert.itoa(start));
            }

            level = tl.getLevel(start);

            int test = start + 1;
            int i = 0;

            // The element ends at the first token whose nesting level is no deeper than the
            // keyword's.
            for (; test < tl.getSize(); test++)
                if (tl.getLevel(test) <= level)
                    break;

            finish = test;

            length = finish - start;
            // Needs at least the keyword and a name.
            if (length < 2)
                throw new PeProjectionException("PeVTMethod.parse()", (int)PeErrorCode.ParseVertMethodInsufLength);

            if (!PeString.equals(tl.getString(start), "vtmethod"))
                throw new PeProjectionException("PeVTMethod.parse()", (int)PeErrorCode.ParseVertMethodSyntError, "vtmethod");
            start++; // Advance position.

            if (tl.getLevel(start) > level + 1)
                throw new PeProjectionException("PeVTMethod.parse()", (int)PeErrorCode.ParseVertMethodInsufLength1);

            name = tl.getString(start);
            start++;	// Advance past name.

            // Only one authority is accepted; other child elements are skipped whole so unknown
            // keywords do not abort parsing.
            for (i = start; i < finish; i = p)
            {
                if (tl.getLevel(i) < level + 1)
                    throw new PeProjectionException("PeVTMethod.parse()", (int)PeErrorCode.ParseVertMethodLowLevel);
                if (PeString.equals(tl.getString(i), "authority"))
                {
                    if (auth != null)
                        throw new PeProjectionException("PeVTMethod.parse()", (int)PeErrorCode.DuplicateAuthority);
                    auth = new PeAuthority();
                    p = auth.parse(tl, i);
                }
                else
                {
                    // Skip to end of element.
                    for (p = i + 1; p < finish; p++)
                        if (tl.getLevel(p) <= tl.getLevel(i))
                            break;
                }
            }

            mHdr.setName(PeSynonym.lookup(name, PeVTMethodSyns.getList()));
            // Status 2 marks an object built from text, versus 1 for one built from a name.
            mHdr.setStatus(2);
            mAuthority = auth;
            PeVTMethList.fillVTMethod(this);
            return (finish);
        }
    }
}
