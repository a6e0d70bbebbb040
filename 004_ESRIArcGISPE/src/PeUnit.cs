/*
 * A unit of measure that may be linear or angular. It is built from a name and factor, from the
 * full set of names, or by parsing a bracketed UNIT text. Names go through the linear and angular
 * synonym tables and factors through PeUnitValidate before they are stored. The constructors throw
 * PeProjectionException on bad input, and the fromArgs and fromString factories catch it and
 * return null. toString writes the name and factor, optionally the display strings and an
 * authority, which getAuth builds from the header code on first use and caches.
 */
using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Summary description for PeUnit.
    /// </summary>
    public partial class PeUnit : PeObject
    {
        protected String mDisplay;
        protected String mPlural;
        protected String mAbbr;
        /// <summary>
        /// Cached authority: getAuth fills it from a positive header code, and setAuth and Delete
        /// delete the one held before.
        /// </summary>
        protected PeAuthority mAuthority;
        /// <summary>
        /// Validated factor; the constructors and parse reject zero or negative values before it is
        /// set.
        /// </summary>
        protected double mFactor;
        protected int mRefcode;

        void init()
        {
            // The header type combines the linear and angular unit flags, since one class serves
            // both kinds.
            mHdr = new PeHeader(PeFactoryType.LINUNIT | PeFactoryType.ANGUNIT);
            mAuthority = null;
            mFactor = 0.0;
            mRefcode = 0;
        }

        /// <summary>
        /// The linear list is searched first and the angular list gets the result, so a name
        /// changed by the first lookup is looked up again by its new form.
        /// </summary>
        String fixName(String name)
        {
            name = PeSynonym.lookup(name, PeLinunitSyns.getList());
            name = PeSynonym.lookup(name, PeAngunitSyns.getList());
            return name;
        }

        /// <summary>
        /// Leaves the header unnamed; fromString and clone fill the fields afterwards.
        /// </summary>
        internal PeUnit()
        {
            init();
        }

        public PeUnit(String name, double factor)
        {
            // Length is checked before synonym lookup, so a long name is rejected even if it maps
            // to a short synonym; a null name passes this check.
            if (name != null && name.Length >= PeString.DEFAULT_SIZE)
                throw new PeProjectionException("PeUnit()", PeErrorCode.SYSTEM_NAME_LENGTH, name);

            // Zero and negative factors throw with the factor as text, so 0.3048 passes but 0 or
            // -1 does not.
            if (factor <= 0.0)
                throw new PeProjectionException("PeUnit()", PeErrorCode.UNIT_FACTOR_VALUE, PeConvert.dtoa(factor));

            String lname = fixName(name);
            factor = PeUnitValidate.validateAny(factor, lname);

            init();
            mHdr.setName(lname);
            // Constructed units get status USER1, whereas parse sets status 2.
            mHdr.setStatus(PeFactoryStatus.USER1);
            // This overload sets no display name, so mDisplay keeps its default of null along with
            // plural and abbreviation.
            mPlural = null;
            mAbbr = null;
            mAuthority = null;
            mFactor = factor;
            mRefcode = 0;
        }

        public PeUnit(String name, String display, String plural, String abbr, double factor)
        {
            if (name != null && name.Length >= PeString.DEFAULT_SIZE)
                throw new PeProjectionException("PeUnit()", PeErrorCode.SYSTEM_NAME_LENGTH, name);

            if (factor <= 0.0)
                throw new PeProjectionException("PeUnit()", PeErrorCode.UNIT_FACTOR_VALUE, PeConvert.dtoa(factor));

            String lname = fixName(name);
            factor = PeUnitValidate.validateAny(factor, lname);

            init();
            mHdr.setName(lname);
            mHdr.setStatus(PeFactoryStatus.USER1);
            mDisplay = display;
            mPlural = plural;
            mAbbr = abbr;
            mAuthority = null;
            mFactor = factor;
            mRefcode = 0;
        }

        public static PeUnit fromArgs(String name, double factor)
        {
            PeUnit unit = null;
            try
            {
                unit = new PeUnit(name, factor);
            }
            catch (PeProjectionException) { unit = null; }
            return unit;
        }

        public static PeUnit fromArgs(String name, String display,
            String plural, String abbr, double factor)
        {
            PeUnit unit = null;
            try
            {
                unit = new PeUnit(name, display, plural, abbr, factor);
            }
            catch (PeProjectionException) { unit = null; }
            return unit;
        }

        public static PeUnit fromString(String str)
        {
            PeUnit unit = null;
            try
            {
                if (str == null)
                    throw new PeProjectionException("PeUnit.fromString()", PeErrorCode.NULL_STRING);

                PeTokenList tl = new PeTokenList();
                // The unit is parsed only when tokenizing returns 0; otherwise null comes back
                // with no exception, and any PeProjectionException thrown by parse also turns into
                // null.
                if (tl.parse(str, "unit") == 0)
                {
                    unit = new PeUnit();
                    unit.parse(tl, 0);
                    tl.Delete();
                }
            }
            catch (PeProjectionException) { unit = null; }
            return unit;
        }

        public override PeObject clone()
        {
            PeUnit unit = new PeUnit();
            unit.mDisplay = mDisplay;
            unit.mPlural = mPlural;
            unit.mAbbr = mAbbr;
            unit.mFactor = mFactor;
            mRefcode = 0;
            unit.mHdr = mHdr.clone();
            // The authority is cloned rather than shared, so deleting one unit doesn't delete the
            // other's authority.
            unit.mAuthority = (mAuthority == null) ? null : (PeAuthority)mAuthority.clone();
            return unit;
        }

        public override void Delete()
        {
            mDisplay = null;
            mPlural = null;
            mAbbr = null;
            // Delete nulls mHdr after deleting it, so it must be called at most once per unit.
            mHdr.Delete();
            mHdr = null;
            if (mAuthority != null)
                mAuthority.Delete();
            mAuthority = null;
        }

        public override bool isEqual(PeObject peobj)
        {
            return (peobj != null && peobj is PeUnit && isEqual((PeUnit)peobj));
        }

        public virtual bool isEqual(PeUnit unit)
        {
            // Equality looks only at the name and at the factor compared with PE_EQ; display
            // strings, authority and refcode are ignored.
            return (unit != null &&
                PeString.equals(getName(), unit.getName()) &&
                PeMacros.PE_EQ(mFactor, unit.mFactor));
        }

        public override String toString()
        {
            return toString(0);
        }

        public override String toString(int mode)
        {
            PeAuthority auth = null;
            int umode = mode;

            // FULL uses the authority with the mode unchanged; CODES uses it too but strips the
            // NAMES and CODES bits from the mode given to the authority.
            if ((umode & PeString.PE_PE_STRING_FULL) != 0)
            {
                auth = getAuth();
            }
            else if ((umode & PeString.PE_PE_STRING_CODES) != 0)
            {
                auth = getAuth();
                umode &= ~(PeString.PE_PE_STRING_NAMES | PeString.PE_PE_STRING_CODES);
            }

            // The keyword is uppercased for output, and the PAIRS test below checks the caller's
            // mode, not umode.
            String lstr = PeString.PE_KW_UNIT.ToUpperInvariant() + "[\"" + getName() + "\"," + PeConvert.dtoa(mFactor);

            if ((mode & PeString.PE_PE_STRING_PAIRS) != 0)
            {
                lstr += ",\"";
                // A null display, plural or abbreviation is written as an empty quoted string,
                // because string concatenation treats null as empty.
                lstr += mDisplay;
                lstr += "\"";
                lstr += ",\"";
                lstr += mPlural;
                lstr += "\"";
                lstr += ",\"";
                lstr += mAbbr;
                lstr += "\"";
            }

            if (auth != null)
                lstr += "," + auth.toString(umode);

            lstr += "]";
            return lstr;
        }

        public override PeAuthority getAuth()
        {
            if (mAuthority != null)
                return mAuthority;

            // Only a positive header code yields an authority; if building it throws, mAuthority
            // stays null, so the next call tries again.
            if (mHdr.getCode() > 0)
            {
                try
                {
                    mAuthority = new PeAuthority(mHdr);
                }
                catch (PeProjectionException) { mAuthority = null; }
                return mAuthority;
            }

            return null;
        }

        public override void setAuth(PeAuthority authority)
        {
            // The old authority is deleted before the new one is stored, so passing back the
            // object getAuth returned would store a deleted authority.
            if (mAuthority != null)
                mAuthority.Delete();

            mAuthority = authority;
        }

        public String getDisplay() { return mDisplay; }
        public String getPlural() { return mPlural; }
        public String getAbbr() { return mAbbr; }
        public double getUnitFactor() { return mFactor; }

        /// <summary>
        /// Reads a UNIT sublist from token start: the keyword, the name and the factor, then an
        /// optional AUTHORITY sublist and plain strings taken in turn as display, plural and
        /// abbreviation. Any other nested sublist is skipped, and the index just past the sublist
        /// is returned.
        /// </summary>
        internal int parse(PeTokenList tl, int start)
        {
            PeAuthority auth = null;
            String name = null;
            String display = null;
            String plural = null;
            String abbr = null;
            double factor = 0.0;
            int level, end, len, eq = 0, i;

            if (start >= tl.getSize())
                throw new PeProjectionException("PeUnit.parse()", PeErrorCode.NULL_TOKEN_LIST, PeConvert.itoa(start));

            level = tl.getLevel(start);

            // end stops at the first token at this level or shallower, which marks where the UNIT
            // sublist ends.
            for (end = start + 1; end < tl.getSize(); end++)
            {
                if (tl.getLevel(end) <= level)
                    break;
            }

            len = end - start;
            // Keyword, name and factor are required, so fewer than 3 tokens throws.
            if (len < 3)
                throw new PeProjectionException("PeUnit.parse()", PeErrorCode.UNIT_LENGTH);

            String token = tl.getString(start);
            if (!PeString.equals(token, PeString.PE_KW_UNIT))
                throw new PeProjectionException("PeUnit.parse()", PeErrorCode.BAD_TOKEN, PeString.PE_KW_UNIT);

            start++;

            // The name must be a direct child of the keyword.
            if (tl.getLevel(start) > level + 1)
            {
                throw new PeProjectionException("PeUnit.parse()", PeErrorCode.EXCESS_LEVEL);
            }

            name = tl.getString(start);
            start++;

            factor = PeConvert.atod(tl.getString(start));
            if (factor <= 0.0)
                throw new PeProjectionException("PeUnit.parse()", 422, PeConvert.dtoa(factor));

            start++;

            for (i = start; i < end; i = eq)
            {
                token = tl.getString(i);

                if (PeString.equals(token, PeString.PE_KW_AUTHORITY))
                {
                    // A second AUTHORITY throws; the authority's parse returns the index after its
                    // sublist, which becomes the next loop position.
                    if (auth != null)
                        throw new PeProjectionException("PeUnit.parse()", PeErrorCode.DUPLICATE_TOKEN);

                    auth = new PeAuthority();
                    eq = auth.parse(tl, i);
                }
                else
                {
                    bool isSublist = false;
                    if (i + 1 < end && tl.getLevel(i + 1) > tl.getLevel(i))
                        isSublist = true;

                    if (!isSublist)
                    {
                        // Plain strings fill display, then plural, then abbr; a fourth or later
                        // string overwrites abbr again.
                        if (display == null)
                            display = tl.getString(i);
                        else if (plural == null)
                            plural = tl.getString(i);
                        else
                            abbr = tl.getString(i);

                        eq = i + 1;
                    }
                    else //is_sublist
                    {
                        // Skips every token nested deeper than this one, stepping over an unknown
                        // sublist whole.
                        eq = i + 1;
                        while (eq < end && tl.getLevel(eq) > tl.getLevel(i))
                            eq++;
                    }
                }
            }

            // Name and factor go through the same synonym and validation steps as the
            // constructors; every throw above happens before any field of this unit is set.
            name = fixName(name);
            factor = PeUnitValidate.validateAny(factor, name);

            mHdr.setName(name);
            mHdr.setStatus(2);
            mAuthority = auth;
            mDisplay = display;
            mPlural = plural;
            mAbbr = abbr;
            mFactor = factor;
            return end;
        }
    }
}
