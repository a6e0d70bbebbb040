/*
 * Represents a linear unit as a named positive factor, with optional display, plural and
 * abbreviation text and an authority that is built on demand. Units come from the public
 * constructors, which normalize and check the name and factor and mark the header defined. They
 * can also come from fromString, which tokenizes text and hands the token list to parse, which
 * marks the header specified. The fromArgs and fromString helpers turn a PeProjectionException
 * into a null result. The static helpers compute conversion factors as ratios of unit factors or
 * of PeLinunitTbl entries.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	public class PeLinunit : PeUnit
	{
		/// <summary>
		/// Leaves a blank unit with a fresh header and a zero factor, for parse and clone to fill
		/// in.
		/// </summary>
		internal PeLinunit()
		{
			init();
		}

		public PeLinunit(string name, double factor) // Linunit constructor
		{
			// A null name skips the length check and reaches the synonym lookup unchanged. A zero
			// or negative factor is rejected before any state is set.
			if(name != null && name.Length >= Peq.PE_NAME_MAX_LEN) 
				throw new PeProjectionException("PeLinunit()",Peq.PEE_ARG_NAME_TOO_LONG,name);
			if(factor <= 0.0) 
				throw new PeProjectionException("PeLinunit()",Peq.PEE_ARG_UNITFACTOR_RANGE,PeConvert.dtoa(factor));
	
			string a_name = fixName(name);

			// The stored factor is whatever the validator returns for the normalized name, so it
			// may differ from the argument.
			factor = PeUnitValidate.validateLinunit(factor,a_name);

			// init must run before the header is touched because it creates mHdr.
			init();
			/*
			 * Initialize
			 */

			mHdr.setName(a_name);
			mHdr.setStatus(Peq.PE_OBJECT_DEFINED );

			mPlural = null;
			mAbbr = null;
			mAuthority = null;
			mFactor = factor;
			mRefcode = 0;
		} // Linunit constructor

		/// <summary>
		/// Uses the same checks in the same order as the short constructor, but also keeps the
		/// display, plural and abbreviation strings, any of which may be null.
		/// </summary>
		public PeLinunit(string name, string display, string plural, string abbr, double factor) // Long Linunit constructor
		{
			if(name != null && name.Length >= Peq.PE_NAME_MAX_LEN) 
				throw new PeProjectionException("PeLinunit()",Peq.PEE_ARG_NAME_TOO_LONG,name);
			if(factor <= 0.0) 
				throw new PeProjectionException("PeLinunit()",Peq.PEE_ARG_UNITFACTOR_RANGE,PeConvert.dtoa(factor));
	
			string a_name = fixName(name);

			factor = PeUnitValidate.validateLinunit(factor,a_name);

			init();
			/*
			 * Initialize
			 */

			mHdr.setName(a_name);
			mHdr.setStatus(Peq.PE_OBJECT_DEFINED );

			mDisplay = display;
			mPlural = plural;
			mAbbr = abbr;
			mAuthority = null;
			mFactor = factor;
			mRefcode = 0;
		} // Long Linunit constructor

		private void init()
		{
			mHdr = new PeHeader(Peq.PE_HDR_LINUNIT); /* Init Header */

			mAuthority = null;
			mFactor = 0.0;
			mRefcode = 0;
		}

		public static PeLinunit fromArgs(string name, double factor)		// arguments to Linunit
		{
			PeLinunit unit;
			try {
				unit = new PeLinunit(name, factor);
			}
			catch (PeProjectionException) {
				unit = null;
			}	
			return unit;
		} /* Linunit::fromArgs() */

		public static PeLinunit fromArgs(string name, string display, string plural, string abbr, double factor)		// arguments to Linunit
		{
			PeLinunit unit;
			try {
				unit = new PeLinunit(name, display, plural, abbr, factor);
			}
			catch (PeProjectionException) {
				unit = null;
			}	
			return unit;
		} /* Linunit::fromArgs() */

		public static PeLinunit fromString(string str)			// string to Linunit
		{
			PeLinunit unit = null;
			try {
				if (str == null) { 
					throw new PeProjectionException("PeLinunit.fromString()",Peq.PEE_NULL_PTR);
				}
				PeTokenList tl = new PeTokenList();

				// Accepts the text as either a linear-unit object or a generic unit object. The
				// second parse runs only when the first does not return 0.
				if((tl.parse(str,Peq.PE_TEXT_LINUNIT)==0) ||
				   (tl.parse(str,Peq.PE_TEXT_UNIT)==0)) {
					unit = new PeLinunit();
					// Parsing starts at token 0, so the text must begin with the unit keyword. Any
					// parse failure ends in a null result.
					unit.parse(tl,0);
					tl.Delete();
				}
			}
			catch(PeProjectionException) {
				unit = null;
			}
			return unit;
		}

		public override PeObject clone() // deep copy
		{
			PeLinunit result = new PeLinunit();

			/* 
			 * Shallow copy
			 */

			result.mDisplay = mDisplay;
			result.mPlural = mPlural;
			result.mAbbr = mAbbr;
			result.mFactor = mFactor;
			result.mRefcode = mRefcode;

			// The header and authority go through their own clone methods, whereas the string
			// fields are assigned directly.
			result.mHdr = (PeHeader) mHdr.clone();
			result.mAuthority = (mAuthority == null) ? null : (PeAuthority) mAuthority.clone();
			return result;
		} // deep copy

		public override void Delete()
		{
			mDisplay = null;
			mPlural = null;
			mAbbr = null;

			mHdr.Delete();			mHdr = null;
			if (mAuthority != null)
				mAuthority.Delete();
			mAuthority = null;
		}

		public override bool isEqual(PeObject peobj)
		{
			// The cast routes the call to the PeLinunit overload. Any other object type compares
			// unequal.
			return ((peobj != null) && (peobj is PeLinunit) && isEqual((PeLinunit)peobj));
		}

		public override bool isEqual(PeUnit unit)
		{
			// Accepts any PeUnit. It compares names and checks this factor against the other
			// unit's getUnitFactor using PE_EQ rather than exact equality.
			return ((unit != null) && 
				(PeString.equals(getName(),unit.getName())) &&
				(PeMacros.PE_EQ(mFactor,unit.getUnitFactor())));
		}

		public bool isEqual(PeLinunit linunit)
		{
			return ((linunit != null) && 
				(PeString.equals(getName(),linunit.getName())) &&
				(PeMacros.PE_EQ(mFactor,linunit.mFactor)));
		}

		public override string toString()
		{
			return toString(0);
		}

		public override string toString(int mode)
		{
			PeAuthority authority = null;
			int flags = mode;

			// TWOWAY takes priority. ONEWAY also brings in the authority, but it is cleared from
			// the flags handed to the authority's own toString. With neither flag set, no
			// authority is written.
			if ((flags & Peq.PE_STR_TWOWAY) != 0) { /* simple output ? */
				authority = getAuth(); 
			} else if ((flags & Peq.PE_STR_ONEWAY) != 0) { /* complex output ? */
				authority = getAuth();
				flags = flags ^ Peq.PE_STR_ONEWAY; /* turn off flag ! */
			}

			string str;
			str = Peq.PE_TEXT_UNIT.ToUpperInvariant() + "[\"" + getName() + "\"," + PeConvert.dtoa(mFactor);
			// The extended fields are tested against the original mode. A null field yields an
			// empty quoted string, because C# concatenation treats null as empty.
			if ((mode & Peq.PE_STR_DA1_0) != 0) {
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
			if (authority != null) {
				str = str + "," + authority.toString(flags);
			}
			str += "]";

			return str;
		} /* Linunit::toString() */

		public override PeAuthority getAuth()		// get authority
		{
			if (mAuthority != null) { /* authority cached ? */
				return mAuthority;
			}
	
			// The header is consulted only when nothing is cached, and an authority is built only
			// when the header carries a positive code.
			if (mHdr.getCode() > 0) { /* have EPSG code ? */
				/*
				 * Authority constructor may throw.
				 */ 
				try {
					mAuthority = new PeAuthority(mHdr);
				}
				catch(PeProjectionException ) {
					// A failed build leaves the cache empty, so the next call tries again.
					mAuthority = null;
				}
				return mAuthority;
			}
	
			return null;
		} /* Linunit::get_authority() */

		public override void setAuth(PeAuthority authority)
		{
			// The previous authority is deleted, and the new one is kept by reference from then
			// on.
			if (mAuthority != null)
				mAuthority.Delete();
			mAuthority = authority;
		}

		/// <summary>
		/// Parses one unit object starting at token start. It returns the index just past that
		/// object, so the caller can continue with the next sibling.
		/// </summary>
		internal int parse(PeTokenList tl, int start) // parse LINUNIT object
		{
			PeAuthority authority = null;
			string name = null;
			string display = null;
			string plural = null;
			string abbr = null;
			double factor = 0.0;

			int level;
			int stop;
			int finish, count;
			int i;
			int next = 0;

			if (start >= tl.getSize()) {
				throw new PeProjectionException("PeLinunit.parse()",
	Peq.PEE_PARSE_ARG_IS_TOO_LARGE,PeConvert.itoa(start));
			}

			level = tl.getLevel(start);

			// The object spans every following token deeper than the keyword's level. For example,
			// a level-0 keyword followed by three level-1 tokens and then a level-0 token gives
			// stop = start+4 and count = 4.
			finish = start + 1;
			while (finish < tl.getSize()) {
				if (tl.getLevel(finish) <= level)
					break;
				finish++;
			}
			stop = finish;

			count = stop - start;

			// The keyword, the name and the factor are the minimum three tokens.
			if (count < 3) {
				throw new PeProjectionException("PeLinunit.parse()",
	Peq.PEE_PARSE_LINUNIT_NOT_ENOUGH_COMPONENTS);
			}

			/*
			 * Parse "LINUNIT" text
			 */

			if (!PeString.equals(tl.getString(start),Peq.PE_TEXT_LINUNIT) &&
			    !PeString.equals(tl.getString(start),Peq.PE_TEXT_UNIT)) {

				throw new PeProjectionException("PeLinunit.parse()",
	Peq.PEE_PARSE_LOOKING_FOR_TEXT,Peq.PE_TEXT_UNIT);
			}
			start++; /* skip "UNIT" text */

			/*
			 * Parse NAME
			 */

			if (tl.getLevel(start) > (level+1)) {
				// The name must sit directly under the keyword, not deeper.
				throw new PeProjectionException("PeLinunit.parse()",
		Peq.PEE_PARSE_BAD_LEVEL_NAME);
			}
			name = tl.getString(start);
			start++;	/* skip NAME */

			/*
			 * Get FACTOR
			 */

			factor = PeConvert.atod(tl.getString(start));
			if (factor <= 0.0) {
				throw new PeProjectionException("PeLinunit.parse()",
	Peq.PEE_PARSE_BAD_FACTOR,PeConvert.dtoa(factor));
			}
			start++;	/* skip FACTOR */

			/*
			 * Parse rest of object
			 */

			for (i = start;i < stop;i=next) {
				/*
				 * Check AUTHORITY
				 */

				if (PeString.equals(tl.getString(i),Peq.PE_TEXT_AUTHORITY)) {
					// Only one AUTHORITY is allowed. Its own parse returns the index where
					// scanning resumes.
					if (authority != null) {
						throw new PeProjectionException("PeLinunit.parse()",
				Peq.PEE_PARSE_EXCESS_AUTHORITY);
					}
					authority = new PeAuthority();
					next = authority.parse(tl,i);
					continue;
				}

				/*
				 * Check for node with children
				 */

				bool isDodecimal = false;
				// A token immediately followed by a deeper token heads a child node. Plain tokens
				// fill display, plural and abbreviation, in that order.
				if ((i + 1 < stop) && tl.getLevel(i + 1) > tl.getLevel(i))
					isDodecimal = true;
				if (!isDodecimal) {
					/*
					 * Could be DisplayName, PluralName or Abbreviation
					 */

					if (display == null) {
						display = tl.getString(i);
					} else if (plural == null) {
						plural = tl.getString(i);
					} else {
						abbr= tl.getString(i);
					}
					next = i + 1;
					continue;
				}

				/*
				 * Skip unknown child node
				 */

				next = i + 1;

				/* skip all nodes with level > node */

				while (next < stop) {
					// Skipping stops at the first token at the node's own level or higher, or at
					// stop.
					if (tl.getLevel(next) <= tl.getLevel(i)) {
						break;
					}
					next++;
				}
			}

			/*
			 * Validate object
			 */
			name = fixName(name);
			// The name is normalized first so that the validator sees the synonym-resolved name.
			factor = PeUnitValidate.validateLinunit(factor,name);

			/*
			 * Initialize
			 */
			mHdr.setName(name);
			// Parsed units are marked specified rather than defined, and mRefcode is left as it
			// was.
			mHdr.setStatus(Peq.PE_OBJECT_SPECIFIED );

			mAuthority = authority;
			mDisplay = display;
			mPlural = plural;
			mAbbr = abbr;
			mFactor = factor;

			return stop;
		} // parse

		private string fixName(string name)
		{
			name = PeSynonym.lookup(name,PeLinunitSyns.getList());
			return name;
		}
		private static PeUnitTblEntry find_entry(PeUnitTblEntry[] tbl, int code)
		{
			// A linear scan in which the first entry with a matching code wins; null means no
			// match.
			for (int i = 0; i < tbl.Length; i++) {
				if (tbl[i].code == code)
					return tbl[i];
			}
			return null;
		}

		public static double getLinunitFactorFromCode(int linunit_code)
		{
			PeUnitTblEntry entry = find_entry(PeLinunitTbl.list, linunit_code);
			if(entry == null)
				return Double.NaN;
			return entry.value;
		}

		public static double getLinunitConversionFactorFromCodes(	int from_linunit_code, int to_linunit_code)
		{
			PeUnitTblEntry from_entry = find_entry(PeLinunitTbl.list, from_linunit_code);
			PeUnitTblEntry to_entry = find_entry(PeLinunitTbl.list, to_linunit_code);

			if(from_entry==null || to_entry==null)
				return Double.NaN;
			else
				return (from_entry.value / to_entry.value);
		}

		public static double getLinunitConversionFactor(PeLinunit from_linunit, PeLinunit to_linunit)
		{
			if((from_linunit == null) || (to_linunit == null))
				return Double.NaN;
			else
				return (from_linunit.getUnitFactor() / to_linunit.getUnitFactor());
		}

		public void setRefcode(int refcode, string display, string plural, string abbr)
		{
			// The code is always replaced, but a null display, plural or abbreviation keeps the
			// current value.
			mRefcode = refcode;
			if(display!=null) mDisplay = display;
			if(plural!=null) mPlural = plural;
			if(abbr!=null) mAbbr = abbr;
		}

		public int getRefcode()
		{
			return mRefcode;
		}

	} // class Linunit
} // namespace
