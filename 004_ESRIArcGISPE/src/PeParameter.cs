namespace ESRI.ArcGIS.PE
{
    /// <summary>The PeParameter class contains value and methods for dealing with information about the parameters of various 
    /// geographic and projected coordinate systems. For example, the parameter false easting (with a 
    /// value of 0). Only the name and value of the parameter are known. It is used to hold various global lists and the results of a query. To find
    /// the index, use the getIndex method.
    /// </summary>
    public partial class PeParameter : PeObject
    {
        PeAuthority mAuthority;
        // parameter values
        double mValue;

        /// <summary>
        /// Every constructor and clone() call this first, so no field keeps a value from an earlier
        /// state.
        /// </summary>
        private void init()
        {
            mHdr = new PeHeader(32768);
            mAuthority = null;
            mValue = 0.0;
        }

        /// <summary>
        /// Initializes a new instance of the class PeParameter
        /// The constructor that takes two arguments, the name and the
        /// value of the parameter, is the public constructor for
        /// PeParameter objects.  Other constructors
        /// exist, but for internal use only.
        /// </summary>
        /// <remarks>
        /// Names of parameters come from the EPSG tables.  They are found in an 
        /// EPSG document, IOGP Publication 373-7-2 – Geomatics Guidance Note Number 7 part 2 
        /// or Geodetic Parameter Registry Technical Manual Version 7.18.1 – July 2015
        /// </remarks>
        /// <param name="name">The name of the parameter. You can use the synonm for its name or the official name.</param>
        /// <param name="value">The value of the parameter</param>
        public PeParameter(
            string name,
            double value)
        {
            // Names of 80 or more characters are rejected before any header exists. A null name
            // passes this check.
            if ((name != null) && (name.Length >= 80)) {
                throw new PeProjectionException("PeParameter()", 354, name);
            }
            init();
            // The name goes through the parameter synonym list before it is stored, so a synonym
            // and the official name are stored the same way.
            mHdr.setName(PeSynonym.lookup(name, PeParameterSyns.getList()));
            mHdr.setStatus((int) PeResolution.PE_RO_NATURE_VALUE);
            mAuthority = null;
            mValue = value;
            // Runs last, once the name and value are stored, because it is handed the finished
            // object.
            PeParmList.setCode(this);
        }

        /// <summary>
        /// Leaves the name unset. fromString and clone() fill the fields right after this.
        /// </summary>
        internal PeParameter() 
        {
            init();
        }

        /// <summary>
        /// Returns null instead of throwing when the constructor rejects the arguments, such as a
        /// name of 80 or more characters.
        /// </summary>
        public static PeParameter fromArgs(
            string name,
            double value)
        {
            PeParameter peparm = null;
			try {
                peparm = new PeParameter(name, value);
			}
			catch (PeProjectionException) {
				peparm = null;
			}
			return peparm;
        }

        /// <summary>
        /// The method fromString - static creation method
        /// The method that creates a PeParameter object from a KCS
        /// string describing the parameter.
        /// </summary>
        /// <param name="str">The KCS string parameter definition. It starts with the word "parameter".  Case does not matter.</param>
        /// <returns>Returns a PeParameter</returns>
        public static PeParameter fromString(string str)
        {
            PeParameter parm = null;
			try {
				if (str == null) {
					throw new PeProjectionException("PeParameter.fromString()", 456);
				}
				PeTokenList tl = new PeTokenList();
				// A nonzero result from the token parse leaves parm null, so the method returns
				// null without an exception.
				if (tl.parse(str, "parameter") == 0) {
					parm = new PeParameter();
					parm.parse(tl, 0);
					tl.Delete();
				}
			}
			catch (PeProjectionException) {
				parm = null;
			}
			return parm;
        }

        // methods
        /// <summary>
        /// Method: clone
        /// This method implements a virtual copy constructor, creating
        /// a deep copy of the object.
        /// </summary>
        /// <returns>Returns the PeObject base class, which can be cast to a PeParameter object</returns>
        public override PeObject clone()
        {
			// The authority and header are cloned rather than shared, so deleting the copy leaves
			// the original's authority intact.
			PeParameter peobj = new PeParameter ();
			peobj.mValue = this.mValue;
			peobj.mHdr = mHdr.clone();
			peobj.mAuthority = (mAuthority == null) ? (PeAuthority) null : (PeAuthority) mAuthority.clone();
			return peobj;
		}

        /// <summary>
        /// Method: Delete
        /// Deletes the contents of the parameter. This method can be called directly, but it is better to call the PeDelete method.
        /// </summary>
        /// <remarks>
        /// The Pe geometry classes do not destroy themselves.  To destroy them, you must call the PeDelete method,
        /// which dispatches the address of the object to its Delete method. It is dangerous to
        /// call Delete directly because there are cases where you might not own the object.  Usually, 
        /// objects are owned by PeCoordinateSystems, PeGeometrys or PeGraphics, and when these owning objects 
        /// are deleted, the owned objects must also be deleted.
        /// </remarks>
        public override void Delete()
        {
            // The header becomes null here, so getAuth() on a deleted object dereferences null.
            // The object must not be used after Delete.
            mHdr.Delete();
            mHdr = null;
            if (mAuthority != null) {
                mAuthority.Delete();
            }
            mAuthority = null;
        }

        /// <summary>
        /// Method: isEqual(base)
        /// Compares this parameter with another object of unknown type and returns
        /// true if they are identical.  
        /// </summary>
        /// <param name="peobj">The PeObject to compare</param>
        /// <returns>Returns true if the two objects are identical</returns>
        public override bool isEqual(PeObject peobj)
        {
            if (peobj != null && peobj is PeParameter) {
                return isEqual((PeParameter) peobj);
            }
            return false;
        }

        /// <summary>
        /// Method: isEqual(derived)
        /// Compares this parameter with a parameter of known type and returns
        /// true if they are identical.  
        /// </summary>
        /// <param name="param">The parameter to compare</param>
        /// <returns>Returns true if the two parameters are identical</returns>
        public bool isEqual(
            PeParameter param)
        {
            // Only the name and value are compared. The authority plays no part, so two parameters
            // with different authorities can be equal.
            if ((param != null) && PeString.equals(getName(), param.getName()) && PeMacros.PE_EQ(mValue, param.mValue)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Method: toString()
        /// Produces a KCS (keyword string) that describes the current state of 
        /// the parameter.
        /// </summary>
        /// <remarks> The method toString used without arguments produces a
        /// string with default values.
        /// </remarks>
        /// <returns>Returns a string that describes this parameter</returns>
        public override string toString()
        {
            return toString(0);
        }

        /// <summary>
        /// Method: toString(mode)
        /// Produces a KCS (keyword string) that describes the current state of 
        /// the parameter object.
        /// </summary>
        /// <remarks> 
        /// The toString method with an argument takes flags that select a 
        /// shorter or longer version of the string.
        /// </remarks>
        /// <param name="mode">The flags for the type of string desired; 0 for the default string</param>
        /// <returns>Returns a string that describes this parameter</returns>
        public override string toString(int mode)
        {
            PeAuthority auth = null;
            // Bit 2 adds the authority and passes the mode on unchanged. Bit 1 alone adds it but
            // clears bits 1 and 2 first. For example, mode 1 calls authority.toString(0), and mode
            // 3 calls authority.toString(3).
            int intmode = mode;
            if ((intmode & 2) != 0)
            {
                auth = getAuth();
            }
            else if ((intmode & 1) != 0)
            {
                auth = getAuth();
                intmode &= ~3;
            }
            // The form is PARAMETER["name",value], with ",AUTHORITY[...]" inserted before the
            // closing bracket when an authority is present. The value is unquoted.
            string result = "parameter".ToUpper() + "[\"" + getName() + "\"," + PeConvert.dtoa(mValue);
            if (auth != null)
            {
                result += ("," + auth.toString(intmode));
            }
            result += "]";
            return result;
        }

        /// <summary>
        /// The getAuth method returns the authority object of the object.
        /// </summary>
        /// <returns>PeAuthority</returns>
        public override PeAuthority getAuth() 
        {
            // The authority is built lazily from the header only when the code is positive, and
            // then cached. A failed build leaves the field null, so the next call tries again.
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
        /// The setAuth method sets the authority object of the object.
        /// </summary>
        /// <param name="authority">The new PeAuthority</param>
        public override void setAuth(
            PeAuthority authority) 
        {
            // The previous authority is deleted, so a caller must not keep using it. The new one
            // is owned by this parameter from now on.
            if (mAuthority != null) {
                mAuthority.Delete();
            }
            mAuthority = authority;
        }

        /// <summary>Method: getValue
        /// Returns the current value of a parameter.
        /// </summary>
        public double getValue()
        {
            return mValue;
        }

        /// <summary>Method: setValue
        /// Sets the value of a parameter.
        /// </summary>
        /// <param name="value">The new value</param>
        public void setValue(double value)
        {
            mValue = value;
        }

        /// <summary>Method: setName
        /// Sets the name of a parameter.
        /// </summary>
        /// <param name="name">The new name</param>
        public void setName(string name)
        {
            mHdr.setName(name);
        }

        /// <summary>
        /// The method getIndex() retrieves the global canonical index number for the 
        /// parameter in question.
        /// </summary>
        /// <remarks>
        /// Names of parameters come from the EPSG tables.  They are found in an 
        /// EPSG document, IOGP Publication 373-7-2 – Geomatics Guidance  Note Number 7 part 2 
        /// or Geodetic Parameter Registry Technical Manual Version 7.18.1 – July 2015.
        /// </remarks>
        /// <returns>Returns the parameter's number</returns>
        public int getIndex()
        {
            return PeParmList.getIndex(getCode());
        }

        // internal functions
        internal int parse(PeTokenList tl, int start)
		{
            PeAuthority authority = null;
            string name = null;
			double value = 0.0;
            int level, end;
            int chunkIndex, chunkLength;
			int returnStart = 0;
            // The start index must lie inside the token list.
            if (start >= tl.getSize())
            {
                throw new PeProjectionException("PeParameter.parse()", 462, PeConvert.itoa(start));
            }
            // find end of my brackets
            level = tl.getLevel(start);
            // The chunk ends at the first later token whose level is not deeper than the
            // keyword's.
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
            // A parameter needs at least the keyword, name and value tokens, so a chunk of fewer
            // than three tokens is an error.
            chunkLength = end - start;
            // verify string
            if (chunkLength < 3)
            {
                throw new PeProjectionException("PeParameter.parse()", 459);
            }
            if (!PeString.equals(tl.getString(start), "parameter"))
            {
                throw new PeProjectionException("PeParameter.parse()", 466, "parameter");
            }
            start++;
            // The name must be a direct child of the keyword.
            if (tl.getLevel(start) > level + 1) 
            {
                throw new PeProjectionException("PeParameter.parse()", 465);
            }
            name = tl.getString(start);
            start++;
            // The value is taken by position as the token after the name. Its level is not
            // checked.
            value = PeConvert.atod(tl.getString(start));
            start++;
			// look for authority
            chunkIndex = start;
            // Among the remaining children, at most one AUTHORITY is allowed (a second one
            // throws). Any other keyword is skipped along with all its deeper tokens.
            while (chunkIndex < end)
            {
                if (tl.getLevel(chunkIndex) < level + 1) {
					throw new PeProjectionException("PeParameter.parse()", 460);
				}
                if (PeString.equals(tl.getString(chunkIndex), "authority"))
                {
                    if (authority != null)
                    {
                        throw new PeProjectionException("PeParameter.parse()", 403);
                    }
                    authority = new PeAuthority();
                    returnStart = authority.parse(tl, chunkIndex);
                }
                else
                {
                    // skip the unknown keyword and its contents
                    returnStart = chunkIndex + 1;
                    // Advances past every token nested under the unknown keyword.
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
            mHdr.setName(PeSynonym.lookup(name, PeParameterSyns.getList()));
            mHdr.setStatus(2);
            mAuthority = authority;
            mValue = value;
            PeParmList.setCode(this);
			// State changes only after the whole chunk has parsed, so an exception above leaves
			// this object unchanged.
			return end;
		}
    };
}
