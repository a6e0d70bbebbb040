using System;
using System.Globalization;
using ESRI.ArcGIS.PE.DB.Builtin;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Number and text conversions. The plain forms always use en-US, so text written on one
    /// machine reads back on another. The _ld forms follow the current culture.
    /// </summary>
    public class PeConvert
    {
        private const bool left = true;
        private const bool right = false;

        /// <summary>
        /// Returns ndig '0' characters. ndig must not be negative, because PadRight throws on a
        /// negative width.
        /// </summary>
        private static string zeroes(int ndig)
        {
            string result = "";
            return result.PadRight(ndig, '0');
        }
        /// <summary>
        /// Builds one side of a custom numeric format with ndig placeholders. The left side gives
        /// "##0" for 3, so at least one integer digit shows. The right side gives "0##" for 3, so
        /// at least one decimal digit shows. ndig must be at least 1.
        /// </summary>
        private static string numfmt(int ndig,bool isLeft)
        {
            string result = "";
            if (isLeft) 
                return result.PadRight(ndig-1,'#') + "0";
            return "0" + result.PadRight(ndig-1,'#');
        }
        /// <summary>
        /// Only the first character of the separator is used, so the searches below assume a
        /// one-character separator.
        /// </summary>
        private static char getDecimalSeparator(NumberFormatInfo ni)
        {
            return ni.NumberDecimalSeparator[0];
        }
        /// <summary>
        /// Formats dnum with at most nsigdigits significant digits. The decimal exponent picks the
        /// layout, and trailing zeros are trimmed while one digit is kept after the separator.
        /// </summary>
        private static string dtoa(double dnum ,int nsigdigits,NumberFormatInfo ni)
        { 
            char decimalSeparator = getDecimalSeparator(ni);
     
            //----------------------------------------
            // Special cases
            //----------------------------------------
            if  (PeDouble.isNaN(dnum))
                return "NaN";

            if  (PeDouble.isPosInfinity(dnum))
                return "+Inf";

            if  (PeDouble.isNegInfinity(dnum))
                return "-Inf";
             
            // Clamps the digit count to the range 1..PE_SIGDIG.
            if  (nsigdigits <= 0) 
                nsigdigits = 1;
            else if (nsigdigits > Constants.PE_SIGDIG)
                nsigdigits = Constants.PE_SIGDIG;

            // first convert to exponent notation
            // to get exponent, which will tell us how
            // to format the number

            string str,strformat,result;
            int ee,expon;
            // At full precision the probe format keeps one digit fewer. The check below lowers the
            // count when rounding carries into a new digit.
            int checkit = (nsigdigits==Constants.PE_SIGDIG) ? 1 : 0;
            int ndig1,ndig2;
            int icheck;

            ndig1 = nsigdigits+8-checkit;
            ndig2 = nsigdigits-checkit;
            // This probe format has eight integer placeholders, ndig2 decimals and a signed
            // exponent of at least three digits. It is used only to learn the exponent.
            strformat = "{0:" + numfmt(ndig1-ndig2,left) + "." + numfmt(ndig2,right) + "e+000}";
            str = String.Format(ni,strformat,dnum);

            // look backward and find the last '+' or '-'
            ee = str.Length-3;
            // The exponent always has at least three digits, so the scan starts on a digit and
            // steps back to the sign. atoi then reads "-004" as -4.
            while (str[ee] != '+' && str[ee] != '-')
                ee--;
            expon = atoi(str.Substring(ee));

            //----------------------------------------------
            // Weird condition where rounding causes 16 sig
            // digits and significant digits decreases by 1.
            // Check for: 100000000000000e+012 
            // because following will be wrong.
            //----------------------------------------------
            if  (checkit != 0) {
                // Steps back from the sign past the 'e' and the last mantissa digit. The test
                // therefore reads the third- and second-to-last mantissa characters.
                ee -= 4;
                if  (expon < Constants.PE_SIGDIG-4) {
                    if  (str.Substring(ee,2).Equals("00"))
                        nsigdigits--;
                    else if  (str.Substring(ee,2).Equals("99"))
                        nsigdigits--;
                }
            }
            
            //-------------------------------------------
            // We have exponent now.  Do special formats
            // for certain cases.
            //-------------------------------------------

            //-------------------------------------------
            // Small numbers:  0.0001 ==> -4
            //-------------------------------------------
            if  (expon < 0) {
                // Counts the decimals needed to reach nsigdigits past the leading zeros. Example:
                // nsigdigits 6 and expon -4 give ndig2 9 and ndig1 12, so the format is
                // "{0:##0.0########}" and 0.000123456 prints as "0.000123456".
                ndig2 = nsigdigits-1+expon*-1;
                ndig1 = ndig2+3;
                if  (ndig1>Constants.PE_MAXBUF-1) {
                    // For huge numbers, we can't allocate enough
                    // buffer.  So just process it as if we had
                    // PE_SIGDIG.  We have to do this because the
                    // whole number is known going in, and rounding
                    // may create weird values!
                    // Ugh. Yuck. But, what can you do?
                    //---------------------------------------------
                    ndig2 = nsigdigits;
                    ndig1 = ndig2+8;
                    strformat = "{0:g" + ndig2 + "}";
                    str = String.Format(ni,strformat,dnum);
                } else {
                    strformat = "{0:" + numfmt(ndig1-ndig2,left) + "." + numfmt(ndig2,right) + "}";
                    str = String.Format(ni,strformat,dnum);
                    // Strips trailing zeros. The loop stops on the last non-zero character, which
                    // the next test reads.
                    for (icheck = str.Length-1; icheck >= 0; icheck--) {
                        if  (str[icheck] != '0') break;
                        else str = str.Substring(0,icheck);
                    }
                    // Keeps one digit after a bare separator, so "1." becomes "1.0".
                    if  (str[icheck] == decimalSeparator)
                        str += "0";

                    // Results longer than 24 characters, or exponents below -9, are formatted
                    // again with only nsigdigits decimals. This path does not strip trailing
                    // zeros.
                    if  (str.Length > 24 || expon < -9) {
                        ndig2 = nsigdigits;
                        ndig1 = ndig2+8;
                        strformat = "{0:" + numfmt(ndig1-ndig2,left) + "." + numfmt(ndig2,right) + "}";
                        str = String.Format(ni,strformat,dnum);
                    }
                }
                result = str;
            } 

            //-------------------------------------------
            // Large number: 12345. ==> -1
            //-------------------------------------------
            else  {
                // Counts the decimals left after the expon+1 integer digits. Example: nsigdigits 6
                // and 12345.6 (expon 4) give ndig2 1 and ndig1 8, so the format is "{0:######0.0}"
                // and the result is "12345.6".
                ndig2 = nsigdigits-1-expon;
                if  (ndig2 > -1) {
                    ndig1 = nsigdigits+2;
                    strformat = "{0:" + numfmt(ndig1-ndig2,left) + (ndig2 > 0 ? "." + numfmt(ndig2,right) : "") + "}";
                    result = String.Format(ni,strformat,dnum);
                    // Makes sure a separator exists before the zero strip. Without one, the loop
                    // would eat integer zeros and turn "100" into "1".
                    if  (result.IndexOf(decimalSeparator) < 0)
                        result = result + decimalSeparator + "0";
                    for (icheck = result.Length-1; icheck >= 0; icheck--) {
                        if  (result[icheck] != '0') break;
                        else result = result.Substring(0,icheck);
                    }
                    if  (result[icheck] == decimalSeparator)
                        result += "0";
                } else  {
                    ndig2 = nsigdigits;
                    ndig1 = ndig2+8;
                    strformat = "{0:g" + ndig2 + "}";
                    result = String.Format(ni,strformat,dnum);
                }
            }
            
            //-------------------------------------------
            // Remove initial or trailing blanks.
            //-------------------------------------------
            return result.Trim();
        }
        /// <summary>
        /// Always uses en-US, so the separator is '.' whatever the machine culture and atod(string)
        /// reads the result back.
        /// </summary>
        public static string dtoa(double d)
        {
            CultureInfo ci = new CultureInfo("en-US");
            return dtoa(d,Constants.PE_SIGDIG,ci.NumberFormat);
        }

        /// <summary>
        /// Converts the double to a string 
        /// </summary>
        /// <param name="d">Double to convert</param>
        /// <returns>Returns the double as a string</returns>
        public static string dtoa_ld(double d) 
        {
            // Uses the current culture's separator, so pair it with atod_ld, not atod.
            return dtoa(d,Constants.PE_SIGDIG,CultureInfo.CurrentCulture.NumberFormat);
        }

        /// <summary>
        /// Converts a string to a double 
        /// </summary>
        /// <param name="s">String to convert</param>
        /// <param name="ni">NumberFormatInfo</param>
        /// <returns>Returns the string as a double</returns>
        private static double atod(string s,NumberFormatInfo ni)
        {
            try 
            {
                return Convert.ToDouble(s,ni);
            }
            catch (FormatException )
            {
                return double.NaN;
            }
        }
        /// <summary>
        /// Parses in en-US form, the reverse of dtoa(double).
        /// </summary>
        public static double atod(string s)
        {
            CultureInfo ci = new CultureInfo("en-US");
            return atod(s,ci.NumberFormat);
        }
        public static double atod_ld(string s)
        {
            return atod(s,CultureInfo.CurrentCulture.NumberFormat);
        }
        /// <summary>
        /// Lenient integer parse. Null, empty or all-blank input gives 0. Leading blanks and one
        /// sign are skipped, and reading stops at the first non-digit. Example: "  -12ab" gives
        /// -12, and "+" gives 0.
        /// </summary>
        public static int atoi(string s)
        {

            bool neg = false;
            int n = 0;

            //----------------------------------
            // First check for empty strings.
            //----------------------------------
            if (s == null || s.Length == 0) 
                return 0;

            //----------------------------------
            // Skip leading blanks
            //----------------------------------
            int i;
            for (i = 0; i < s.Length; i++) 
            {
                if (!Char.IsWhiteSpace(s[i])) break;
            }
            if  (i == s.Length) 
                return 0;

            //----------------------------------
            // Check for '-'
            //----------------------------------
            switch(s[i])
            {
                case '+':
                    i++;
                    break;

                case '-':
                    i++;
                    neg = true;
                    break;
            }

            //----------------------------------
            // Convert.  Stop at first non-digit
            //----------------------------------
            while (i < s.Length) 
            {
                char c = s[i];
                if (!Char.IsDigit(c)) 
                    break;

                n = n*10 + (c - '0');
                i++;
            }

            //----------------------------------
            // Check for negative
            //----------------------------------
            if  (neg)
                n = -n;
            
            return n;
        }
        public static string itoa(int n)
        {
            return n.ToString();
        }

    }

    /// <summary>
    /// Mutable bool holder, so a callee can hand a flag back through the object.
    /// </summary>
    public class PeBoolean
    {
        public bool val;

        public PeBoolean() { val = false; }
        public PeBoolean(bool bval) { val = bval; }
    }

    public class PeAngunit:PeUnit
    {
        /// <summary>
        /// Resets to a user-status header with no authority and a factor of 0. The constructors
        /// call this only after validation has passed.
        /// </summary>
        private void init() 
        {
            mHdr = new PeHeader(Constants.PE_HDR_USER);
            mAuthority = null;

            mFactor = 0.0;
            mRefcode = 0;
        }
        private string fixName(String name) 
        {
            name = PeSynonym.lookup(name,PeAngunitSyns.getList());
            return name;
        }
        internal PeAngunit() 
        {
            init();
        }
        /// <summary>
        /// A non-null name must be shorter than PE_FACTORY_MAXSTR, and the factor must be above
        /// zero. Otherwise PeProjectionException is thrown.
        /// </summary>
        public PeAngunit(String name, double factor) 
        {
            //-------------------------------
            // Validate
            //-------------------------------
            if  (name != null && name.Length >= Constants.PE_FACTORY_MAXSTR)
                throw new PeProjectionException("PeAngunit()",PeErrorCode.PE_ERR_INVALID_NAME, name);

            if  (factor <= 0.0) 
                throw new PeProjectionException("PeAngunit()",PeErrorCode.PE_ERR_INVALID_ANGLEUNIT_FACTOR, PeConvert.dtoa(factor));

            //-------------------------------
            // Fix parameters
            //-------------------------------
            string _name = fixName(name);
            double _factor = factor;

            // The synonym lookup runs first, so validation sees the resolved name.
            _factor = PeUnitValidate.validateAngunit(_factor,_name);

            //-------------------------------
            // Set object values
            //-------------------------------
            init();

            mHdr.setName(_name);
            mHdr.setStatus(Constants.PE_STATUS_NEW);

            mPlural = null;
            mAbbr = null;

            mAuthority = null;

            mFactor = _factor;
        }
        /// <summary>
        /// Same checks and order as the two-argument constructor. Display, plural and abbreviation
        /// are stored as given.
        /// </summary>
        public PeAngunit(String name, String display, String plural, String abbr, double factor) 
        {
            //-------------------------------
            // Validate
            //-------------------------------
            if  (name != null && name.Length >= Constants.PE_FACTORY_MAXSTR)
                throw new PeProjectionException("PeAngunit()",PeErrorCode.PE_ERR_INVALID_NAME, name);

            if  (factor <= 0.0) 
                throw new PeProjectionException("PeAngunit()",PeErrorCode.PE_ERR_INVALID_ANGLEUNIT_FACTOR, PeConvert.dtoa(factor));

            //-------------------------------
            // Fix parameters
            //-------------------------------
            string _name = fixName(name);
            double _factor = factor;

            _factor = PeUnitValidate.validateAngunit(_factor,_name);

            //-------------------------------
            // Set object values
            //-------------------------------
            init();

            mHdr.setName(_name);
            mHdr.setStatus(Constants.PE_STATUS_NEW);

            mDisplay = display;
            mPlural = plural;
            mAbbr = abbr;

            mAuthority = null;

            mFactor = _factor;
        }

        /// <summary>
        /// Creates an angle unit within a set of defined parameters.
        /// </summary>
        /// <param name="name">[in] Name of the angle unit. </param>
        /// <param name="factor">[in] The unit's conversion factor.   </param>
        /// <returns>
        /// The function returns an angle unit.
        /// </returns>
        /// <remarks>
        /// Synonyms are used if applicable.
        /// </remarks>
        public static PeAngunit fromArgs(String name, double factor)
        {
            PeAngunit pobj = null;
            // Returns null instead of throwing when the constructor rejects the arguments.
            try
            {
                pobj = new PeAngunit(name, factor);
            }
            catch (PeProjectionException)
            {
                pobj = null;
            }
            return pobj;
        }

        /// <summary>
        /// Initialize angle units from arguments.
        /// </summary>
        /// <param name="name">[in] Name of the angle unit. </param>
        /// <param name="display">[in] Display name.   </param>
        /// <param name="plural">[in] Plural name.   </param>
        /// <param name="abbr">[in] Abbreviation name.   </param>
        /// <param name="factor">[in] The unit's conversion factor. </param>
        /// <returns>
        /// The function returns an angle unit.
        /// </returns>
        /// <remarks>
        /// Synonyms are used if applicable.
        /// </remarks>
        public static PeAngunit fromArgs(String name,String display,String plural,String abbr, double factor)
        {
            PeAngunit pobj = null;
            try {
                pobj = new PeAngunit(name,display,plural,abbr,factor);
            }
            catch (PeProjectionException) {
                pobj = null;
            }
            return pobj;
        }

        /// <summary>
        /// Initializes the angle unit from a string.
        /// </summary>
        /// <param name="str">[in] String to parse.</param>
        /// <returns>
        /// The function returns an angle unit.
        /// </returns>
        /// <remarks>
        /// Synonyms are used if applicable.
        /// </remarks>
        public static PeAngunit fromString(String str) 
        {
            PeAngunit pobj = null;

            // Returns null for null input, for text that parses as neither "angunit" nor "unit",
            // and for any parse error.
            try {
                if  (str == null) 
                    throw new PeProjectionException("PeAngunit.fromString()",PeErrorCode.PE_ERR_NULL_POINTER);
                PeTokenList tl = new PeTokenList();
                if  (tl.parse(str,"angunit")==0 ||
                    tl.parse(str,"unit")==0) {
                    pobj = new PeAngunit();
                    pobj.parse(tl,0);
                    tl.Delete();
                }
            }
            catch (PeProjectionException) {
                pobj = null;
            }

            return pobj;
        }

        /// <summary>
        /// Deep-copies the header and authority. The name strings are shared.
        /// </summary>
        public override PeObject clone()
        {
        PeAngunit obj;
            obj = new PeAngunit();
            obj.mDisplay = mDisplay;
            obj.mPlural = mPlural;
            obj.mAbbr = mAbbr;
            obj.mFactor = mFactor;
            obj.mHdr = mHdr.clone();
            obj.mAuthority = (mAuthority == null ? null : (PeAuthority)mAuthority.clone());
            return obj;
        }
        /// <summary>
        /// Releases the header and authority. The object must not be used afterwards, because mHdr
        /// is left null.
        /// </summary>
        public override void Delete()
        {
            mDisplay = null;
            mPlural = null;
            mAbbr = null;

            mHdr.Delete();
            mHdr = null;

            if (mAuthority != null)
                mAuthority.Delete();
            mAuthority = null;
        }
        public override bool isEqual(PeObject peobj)
        {
            return (peobj != null && peobj is PeAngunit && 
                isEqual((PeAngunit)peobj));
        }
        /// <summary>
        /// Equality covers only the name and the factor, with the factor compared through PE_EQ.
        /// Display, plural, abbreviation and authority are ignored, and any PeUnit subtype can
        /// match.
        /// </summary>
        public override bool isEqual(PeUnit unit)
        {
            return (unit != null &&

                PeString.equals(getName(),unit.getName()) &&
                PeMacros.PE_EQ(mFactor,unit.getUnitFactor()));
        }
        /// <summary>
        /// Checks if one angle unit equals another.
        /// </summary>
        /// <param name="angunit">[in] Angle unit to be compared.</param>
        /// <returns>
        /// TRUE
        /// The angle units are equal.
        /// FALSE
        /// The angle units are not equal.
        /// </returns>
        public bool isEqual(PeAngunit angunit) 
        {
            return (angunit != null &&
                PeString.equals(getName(),angunit.getName()) &&
                PeMacros.PE_EQ(mFactor,angunit.mFactor));
        }

        /// <summary>
        /// A convenience method for toString(0).
        /// </summary>
        /// <returns>
        /// The function returns a string.
        /// </returns>
        public override String toString() 
        {
            //-------------------------------------------
            // Convenience function for toString(0)
            //-------------------------------------------
            return toString(0);
        }

        /// <summary>
        /// Returns a string representation of the input angle unit object.
        /// </summary>
        /// <param name="mode">[in] Mode flag </param>
        /// <returns>
        /// The function returns a string.
        /// </returns>
        /// <remarks>
        /// With PE_CODE or PE_AUTH set, authority information is appended if available.
        /// With PE_OUTPUT_NEW_STYLE set, the display, plural and abbreviation names are
        /// appended after the factor.
        /// </remarks>
        public override String toString(int mode) 
        {
            PeAuthority auth = null;
            int _mode = mode;
            
            // PE_CODE passes the mode on unchanged. PE_AUTH also fetches the authority but clears
            // that bit from the mode given to the authority's own text.
            if  ((_mode&Constants.PE_CODE)!=0) {
                auth = getAuth();
            } else if  ((_mode&Constants.PE_AUTH)!=0) {
                auth = getAuth();
                _mode &= ~Constants.PE_AUTH;
            } 

            // Produces, for example, UNIT["IAU73",<factor>], with the factor in en-US form.
            String result = "unit".ToUpperInvariant() + 
                "[\"" + getName() + "\"," + PeConvert.dtoa(mFactor);       

            // A null display, plural or abbreviation is written as empty quotes.
            if  ((mode&Constants.PE_OUTPUT_NEW_STYLE)!= 0) {
                result += ",\"";
                result += mDisplay;
                result += "\"";

                result += ",\"";
                result += mPlural;
                result += "\"";

                result += ",\"";
                result += mAbbr;
                result += "\"";
            }
            if  (auth != null)
                result = result + "," + auth.toString(_mode);

            result += "]";
            return result;
        }
        /// <summary>
        /// Gets the authority/EPSG code for this unit. 
        /// </summary>
        /// <returns>
        /// The function returns an authority.
        /// </returns>
        public override PeAuthority getAuth()
        {
            if  (this.mAuthority != null)
                return mAuthority;

            // The authority is built lazily from the header code and then cached. A code of zero
            // or less gives null. A failed build also gives null and is tried again on the next
            // call.
            if  (this.mHdr.getCode() > 0) {
                try 
                {
                    this.mAuthority = new PeAuthority(this.mHdr);
                }
                catch (PeProjectionException) 
                {
                    mAuthority = null;
                }
                return mAuthority;
            }

            return null;
        }
        /// <summary>
        /// Sets the authority, replacing any existing one.
        /// </summary>
        /// <param name="authority">[in] Authority to set.</param>
        public override void setAuth(PeAuthority authority)
        {
            // The previous authority is deleted, so callers must not keep using it. The new one is
            // held as given, not copied.
            if  (mAuthority != null)
                mAuthority.Delete();
            mAuthority = authority;
        }
        /// <summary>
        /// Reads the unit starting at token start and returns the index just past its last token.
        /// Every token deeper than the header's level belongs to the unit.
        /// </summary>
        internal int parse(PeTokenList tl, int start) 
        {
            // Two forms:
            //
            // angunit["IAU73",1.74532925199433e-08,
            //         AUTHORITY["some_authority","302"]]
            //
            // angunit["IAU73",1.74532925199433e-08]

            //-------------------------
            // Locals
            //-------------------------
            PeAuthority _authority = null;
            String _name = null;
            String _display = null;
            String _plural = null;
            String _abbr = null;
            double _factor = 0.0;
            int level,next,end;
            int count;
            int nexti=0;
            
            //----------------------------
            // First check count.
            //----------------------------
            if (start >= tl.getSize())
                throw new PeProjectionException("PeAngunit.parse()",PeErrorCode.PE_ERR_INVALID_TOKENPOS,PeConvert.itoa(start));

            //----------------------------------
            // Loop through tokens for
            // arguments.
            //----------------------------------
            level = tl.getLevel(start);
            for (next=start+1; next < tl.getSize(); next++) 
            {
                if  (tl.getLevel(next) <= level) 
                    break;
            }
            end = next;

            // count includes the header token, so a value of 3 means header, name and factor.
            count = end - start;
            if  (count < 3) 
                throw new PeProjectionException("PeAngunit.parse()",PeErrorCode.PE_ERR_INVALID_ARGUMENT_COUNT);

            //-------------------------
            // Check header "angunit
            // token"
            //-------------------------
            if (!PeString.equals(tl.getString(start),"angunit") &&
                !PeString.equals(tl.getString(start),"unit")) {
                throw new PeProjectionException("PeAngunit.parse()", PeErrorCode.PE_ERR_INVALID_TOKENPOS,"unit");
            }
            //-------------------------------
            // 1 - Parse the angle unit name
            //-------------------------------
            start++;
            // The name must sit directly under the header.
            if  (tl.getLevel(start) > level + 1) 
                throw new PeProjectionException("PeAngunit.parse()",PeErrorCode.PE_ERR_INVALID_LEVEL);
            
            _name = tl.getString(start);

            //-------------------------------
            // 2 - Parse the angle unit factor
            //-------------------------------
            start++;
            // The factor is read in en-US form. Zero or negative values are rejected.
            _factor = PeConvert.atod(tl.getString(start));
            if  (_factor <= 0.0) 
                throw new PeProjectionException("PeAngunit.parse()",PeErrorCode.PE_ERR_INVALID_ANGLEUNIT_VALUE, PeConvert.dtoa(_factor));

            //----------------------------------
            // Parse rest of parameters
            //----------------------------------
            start++;
            for (next=start; next < end; next=nexti) 
            {

                //-------------------------
                // Parse AUTHORITY
                //-------------------------
                if  (PeString.equals(tl.getString(next),"authority")) 
                {
                    // Only one AUTHORITY is allowed. Its parse returns the index after it.
                    if  (_authority != null) 
                        throw new PeProjectionException("PeAngunit.parse()",PeErrorCode.PE_ERR_INVALID_AUTHORITY);
                    _authority = new PeAuthority();
                    nexti = _authority.parse(tl,next);
                    continue;
                } 

                //-------------------------------
                // Check if simple token or not.
                // If not, skip to the end of it
                // (including all its decendants)
                //-------------------------------
                bool bComplex = false;
                if (next+1 < end && tl.getLevel(next+1) > tl.getLevel(next))
                    bComplex = true;

                // Simple Token.
                if  (!bComplex) 
                {
                    // Extra plain tokens fill display, plural and abbreviation in that order. Any
                    // beyond the third overwrite the abbreviation.
                    if  (_display == null)
                        _display = tl.getString(next);
                    else if (_plural == null)
                        _plural = tl.getString(next);
                    else
                        _abbr = tl.getString(next);
                    nexti = next + 1;
                } 

                // Complex Token Type.
                // Skip over it.
                else 
                {
                    // Skips the nested token and all its descendants, up to the next token at or
                    // above its level.
                    nexti = next + 1;
                    for (; nexti < end; nexti++) 
                    {
                        if (tl.getLevel(nexti) <= tl.getLevel(next))
                            break;
                    }
                }
            }
            //-------------------------------
            // Find synonyms or alias names.
            //-------------------------------
            _name = fixName(_name);
            // Synonym lookup comes before factor validation, matching the constructors.
            _factor = PeUnitValidate.validateAngunit(_factor,_name);

            //-------------------------------
            // Finally, set instance 
            // variables.
            //-------------------------------
            mHdr.setName(_name);
            // Parsed units get PART status, while constructed ones get NEW.
            mHdr.setStatus(Constants.PE_STATUS_PART);

            mAuthority = _authority;
            mDisplay = _display;
            mPlural = _plural;
            mAbbr = _abbr;
            mFactor = _factor;

            return end;
        }

        /// <summary>
        /// Linear search that returns the first entry with the code, or null.
        /// </summary>
        private static PeUnitTblEntry find_entry(PeUnitTblEntry[] tbl,int code)
        {
            for(int j = 0; j < tbl.Length; j++)
            {
                if (tbl[j].code == code)                   
                    return tbl[j];
            }
            return null;
        }

        /// <summary>
        /// Given an EPSG angle unit code, returns the conversion factor to convert from angle units of the EPSG angle unit to radians.
        /// </summary>
        /// <param name="angunit_code">[in] EPSG angle unit code. </param>
        /// <returns>
        /// The function returns the angle unit conversion factor.
        /// </returns>
        public static double getAngunitFactorFromCode(int angunit_code)
        {
            // Unknown codes give NaN rather than an exception.
            PeUnitTblEntry e = find_entry(PeAngunitTbl.list,angunit_code);
            if (e == null)
                return double.NaN;
            return e.value;
        }

        /// <summary>
        /// Ratio of the two radian factors, so a value in the from unit times the result is in the
        /// to unit. Returns NaN if either code is unknown.
        /// </summary>
        public static double getAngunitConversionFactorFromCodes(int from_angunit_code,int to_angunit_code) 
        {
            PeUnitTblEntry from_entry = find_entry(PeAngunitTbl.list,from_angunit_code);
            PeUnitTblEntry to_entry = find_entry(PeAngunitTbl.list,to_angunit_code);

            if (from_entry == null || to_entry == null)
                return double.NaN;
            return from_entry.value / to_entry.value;
        }

        /// <summary>
        /// Same ratio taken from two unit objects. Returns NaN if either is null.
        /// </summary>
        public static double getAngunitConversionFactor(PeAngunit from_angunit,PeAngunit to_angunit)
        {
            if (from_angunit == null || to_angunit == null)
                return double.NaN;
            return from_angunit.getUnitFactor() / to_angunit.getUnitFactor();
        }
    }
}
