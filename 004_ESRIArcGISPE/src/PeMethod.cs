using System;
namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// The PeMethod class contains value and methods for dealing with the mathematical information
    /// that describes a map projection or a geographic coordinate system.
    /// For example, equirectangular or mercator.
    /// </summary>
    ///<exclude/>
    public class PeMethod : PeObject
    {
        PeAuthority mAuthority;

        // member variables
        PeMethodFunction mForward;
        PeMethodFunction mInverse;
        PeGTConstFunction mGTconstfunc;

        private void init()
        {
            mHdr = new PeHeader(4096);
            mAuthority = null;
            mForward = null;
            mInverse = null;
            mGTconstfunc = null;
        }

        /// <summary>
        /// The constructor for PeMethod that takes the name of the object.
        /// The list of methods is in PeMethList.  It is a global map that
        /// links the name of the method with the functions necessary to 
        /// do the forward and inverse calculations.  
        /// </summary>
        /// <param name="name">The name of the method</param>
        public PeMethod(
            string name)
        {
            // An unknown method name throws before any state is built. fromArgs turns that
            // exception into null.
            PeMethListEntry entry = PeMethList.getEntry(name);
            if (entry == null)
            {
                throw new PeProjectionException("PeMethod()", 305);
            }
            init();
            mHdr.setName(PeSynonym.lookup(name, PeMethodSyns.getList()));
            mHdr.setStatus((int) PeResolution.PE_RO_NATURE_VALUE);
            // Runs after the name is stored, since the lookup is given this object.
            PeMethList.fillMethod(this);
        }

        internal PeMethod() 
        {
            init();
        }
        /// <summary>
        /// Forward and inverse functions are required. The GT constant function may be null, in
        /// which case getGTConstFunc falls back to the global list.
        /// </summary>
        internal PeMethod(
            string name,
            PeMethodFunction forward,
            PeMethodFunction inverse,
            PeGTConstFunction gtConstfunc)
        {
            // Same 80-character name limit as the public PeParameter constructor.
            if ((name != null) && (name.Length >= 80))
            {
                throw new PeProjectionException("PeMethod()", 354);
            }
            if ((forward == null) || (inverse == null))
            {
                throw new PeProjectionException("PeMethod()", 340);
            }
            init();
            mHdr.setName(PeSynonym.lookup(name, PeMethodSyns.getList()));
            mHdr.setStatus((int) PeResolution.PE_RO_NATURE_VALUE);
            mForward = forward;
            mInverse = inverse;
            mGTconstfunc = gtConstfunc;
        }

        /// <summary>
        /// Returns null instead of throwing for a name that is not in the method list.
        /// </summary>
        public static PeMethod fromArgs(
            string name)
        {
            PeMethod pemethod = null;
			try {
                pemethod = new PeMethod(name);
			}
			catch (PeProjectionException) {
				pemethod = null;
			}
			return pemethod;
        }

        /// <summary>
        /// The fromString - static creation method
        /// The static method that creates a PeMethod object from a KCS string
        /// describing the method.
        /// </summary>
        /// <param name="str">The KCS string definition of the method starting with the word "Method".  Case does not matter.</param>
        /// <returns>Returns an object of type PeMethod</returns>
        public static PeMethod fromString(
            string str)
        {
            PeMethod peMethod = null;
			try {
				if (str == null) {
					throw new PeProjectionException("PeMethod.fromString()", 456);
				}
				PeTokenList tl = new PeTokenList();
				// A nonzero parse result leaves peMethod null, so the method returns null without
				// an exception.
				if (tl.parse(str, "method") == 0) {
					peMethod = new PeMethod();
					peMethod.parse(tl, 0);
					tl.Delete();
				}
			}
			catch (PeProjectionException) {
				peMethod = null;
			}
			return peMethod;
        }

        // cloning methods
        /// <summary>
        /// Method clone 
        /// Creates a deep copy of the object.
        /// </summary>
        /// <returns>A PeObject, which can be cast to the PeMethod class</returns>
        public override PeObject clone()
        {
			PeMethod peobj = new PeMethod ();
			// The function delegates are shared between the copies. The header and authority are
			// cloned.
			peobj.mForward = this.mForward;
			peobj.mInverse = this.mInverse;
			peobj.mGTconstfunc = this.mGTconstfunc;
			peobj.mHdr = mHdr.clone();
			peobj.mAuthority = (mAuthority == null) ? (PeAuthority) null : (PeAuthority) mAuthority.clone();
			return peobj;
		}

        // destructor methods
        /// <summary>
        /// Method: Delete
        /// The method that deletes the contents of the Method Object.
        /// This method can be called directly, but it is better to call the PeDelete method.
        /// </summary>
        /// <remarks>
        /// The Pe geometry classes are not self destructing.  To destroy them, you must call the PeDelete method,
        /// which picks the address of the object to its destructor. It is dangerous to
        /// call Delete directly because there are cases where you might not own the object.  Usually, 
        /// objects are owned by PeCoordinateSystems, PeGeometrys or PeGraphics, and when the owning objects 
        /// are deleted, the owned objects must also be Deleted.
        /// </remarks>
        public override void Delete()
        {
            mHdr.Delete();
            mHdr = null;
            if (mAuthority != null) {
                mAuthority.Delete();
            }
            mAuthority = null;
            mForward = null;
            mInverse = null;
            mGTconstfunc = null;
        }

        // comparison methods
        public override bool isEqual(PeObject peobj)
        {
            if (peobj != null && peobj is PeMethod) {
                return isEqual((PeMethod) peobj);
            }
            return false;
        }

        /// <summary>
        /// Methods are equal when their names match. Functions and authority are not compared.
        /// </summary>
        public bool isEqual(PeMethod method)
        {

            if ((method != null) && PeString.equals(getName(), method.getName()))
                return true;

            else return false;
        }

        // string methods
        public override string toString()
        {
            return toString(0);
        }

        public override string toString(
            int mode)
        {
            PeAuthority authority = null;

            // The mode bits work as in PeParameter.toString: bit 2 passes the mode on, and bit 1
            // alone clears bits 1 and 2 before the authority is written.
            int intmode = mode;
            if ((intmode & 2) != 0)
            {
                authority = getAuth();
            }
            else if ((intmode & 1) != 0)
            {
                authority = getAuth();
                intmode &= ~3;
            }

            // The form is METHOD["name"], with no value, plus an optional AUTHORITY.
            string result = "method".ToUpper() + "[\"" + getName()
                + "\"";
            if (authority != null)
            {
                result += ("," + authority.toString(intmode));
            }
            result += "]";
            return result;
        }


        /// <summary>
        /// The authority is built lazily from the header when the code is positive, and cached.
        /// After a failure it stays null and the build is retried on the next call.
        /// </summary>
        public override PeAuthority getAuth() 
        {
            if (mAuthority != null)
            {
                return mAuthority;
            }
            if (mHdr.getCode() > 0)
            {
				try {
                    mAuthority = new PeAuthority (mHdr);
				}
				catch (PeProjectionException) {
					mAuthority = null;
				}
				return mAuthority;
            }
            return null;
        }

        /// <summary>
        /// The old authority is deleted, and the new one becomes owned by this method.
        /// </summary>
        public override void setAuth(
            PeAuthority authority) 
        {
            if (mAuthority != null) {
                mAuthority.Delete();
            }
            mAuthority = authority;
        }

        // preference methods
        /// <summary>
        /// Method: getDefaults
        /// This method builds a list of parameters necessary to accomplish the map projection
        /// with its proper method.  The array is allocated by the caller and is filled
        /// with default parameters.  The caller is responsible for deleting the parameters when
        /// they are no longer needed. It is a necessary but not sufficient test to see
        /// if the combination of method and parameters is sufficient to perform the map projection.
        /// </summary>
        /// <param name="parms">An array of PeParameter.  It is assumed to be of size 16, the maximum
        /// number of parameters a projection may have.  If the array is not of the correct size, the method
        /// fails.</param>
        /// <returns>The method returns the number of parameters actually filled in.</returns>
        public int getDefaults(
            PeParameter[] parms)
        {
            // The array must have exactly 16 slots, otherwise -1 is returned. All slots are
            // cleared first, so any slot the defaults function skips stays null.
            if (parms == null || parms.Length != 16) {
                return -1;
            }
            for (int i = 0; i < 16; i++) {
                parms[i] = null;
            }
            PeGTDefaultsFunction func = PeMethList.getDefaultsFunc(this);
            // A method without a defaults function yields 0 parameters, not an error.
            if (func == null) {
                return 0;
            }
            return func(parms);
        }

        // execution methods
        internal PeMethodFunction getForward()
        {
            // Functions set in the constructor take precedence. Otherwise they are looked up in
            // the global method list on every call.
            if (mForward != null)
            {
                return mForward;
            }
            return PeMethList.getForward(this);
        }
        internal PeMethodFunction getInverse()
        {
            if (mInverse != null)
            {
                return mInverse;
            }
            return PeMethList.getInverse(this);
        }
        internal PeGTConstFunction getGTConstFunc()
        {
            if (mGTconstfunc != null)
            {
                return mGTconstfunc;
            }
            return PeMethList.getGTconstfunc(this);
        }

        // internal functions
        internal int parse(PeTokenList tl, int start)
		{
            PeAuthority authority = null;
            string name = null;
            int level, end;
            int chunkIndex, chunkLength;
			int returnStart = 0;
            if (start >= tl.getSize())
            {
                throw new PeProjectionException("PeMethod.parse()", 462, PeConvert.itoa(start));
            }
            // find end of my brackets
            level = tl.getLevel(start);
            chunkIndex = start + 1;
            while (chunkIndex < tl.getSize())
            {
                if (tl.getLevel(chunkIndex) <= level)
                {
                    break;
                }
                chunkIndex++;
            }
            end = chunkIndex;
            chunkLength = end - start;
            // verify string
            if (chunkLength < 2)
            {
                throw new PeProjectionException("PeMethod.parse()", 459);
            }
            if (!PeString.equals(tl.getString(start), "method"))
            {
                throw new PeProjectionException("PeMethod.parse()", 466, "method");
            }
            start++;
            if (tl.getLevel(start) > level + 1) 
            {
                throw new PeProjectionException("PeMethod.parse()", 465);
            }
            name = tl.getString(start);
            start++;
			// look for authority
            chunkIndex = start;
            // Same child rules as PeParameter.parse: at most one AUTHORITY, and other keywords are
            // skipped with their contents.
            while (chunkIndex < end)
            {
                if (tl.getLevel(chunkIndex) < level + 1) {
					throw new PeProjectionException("PeMethod.parse()", 460);
				}
                if (PeString.equals(tl.getString(chunkIndex), "authority"))
                {
                    if (authority != null)
                    {
                        throw new PeProjectionException("PeMethod.parse()", 403);
                    }
                    authority = new PeAuthority();
                    returnStart = authority.parse(tl, chunkIndex);
                }
                else
                {
                    // skip the unknown keyword and its contents
                    returnStart = chunkIndex + 1;
                    while (returnStart < end)
                    {
                        if (tl.getLevel(returnStart) <= tl.getLevel(chunkIndex))
                        {
                            break;
                        }
                        returnStart++;
                    }
                }
                chunkIndex = returnStart;
            }
            // update state
            mHdr.setName(name);
            mHdr.setStatus(2);
            mAuthority = authority;
            PeMethList.fillMethod(this);
            return end;
		}
    };
}
