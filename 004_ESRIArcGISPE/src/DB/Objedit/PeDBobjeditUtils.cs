/*
 * Shared helpers used by the per-type load and save code. findData locates a type's record in the
 * database's list, and setCode gives freshly loaded objects their code and authority. toMacro
 * turns codes into text when saving, and getPath resolves which file on disk holds a given record
 * kind for a type. The comparer classes supply sort orders for the object, code change,
 * deprecation and synonym lists: by code, by name, by type then code, by old code, or by synonym
 * name then authority.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ESRI.ArcGIS.PE.DB.Objedit
{
    //-----------------------------------------------------------------------
    // Utilities.
    //-----------------------------------------------------------------------
    class PeDBobjeditUtils
    {
        //-------------------------------------------------------
        // Find the entry in the db information structure
        // for the desired type.
        //-------------------------------------------------------
        internal static PeDBobjeditData findData(PeDatabaseInfo db, int objtype)
        {
            // db.dbData is cast to a list of records and scanned in order. The first record whose
            // objtype matches is returned. null comes back when none matches, including for an
            // empty list.
            List<PeDBobjeditData> data = (List<PeDBobjeditData>) db.dbData;
            for (int i = 0; i < data.Count; i++)
            {
                PeDBobjeditData e = data[i];
                if (e.objtype == objtype)
                    return e;
            }
            return null;
        }
        //---------------------------------------------
        // PeFactory macro version of an integer.
        //---------------------------------------------
        internal static string toMacro(int objtype, int code, int opts)
        {
            string result = null;
            // The macro form is tried only when PE_UF_MACRO is set. If no macro exists (null),
            // plain digits are used, so code 27 without a macro gives "27".
            if ((opts & Constants.PE_UF_MACRO) != 0)
                result = PeFactoryDefstring.codeToMacro(objtype, code);
            if (result == null)
                result = PeConvert.itoa(code);
            return result;
        }
        //---------------------------------------------
        // Set the code and authority of an object,
        // using the code ranges for a "*" authority.
        //---------------------------------------------
        internal static void setCode(PeDatabaseInfo db, int objtype, PeFactoryObj p, int code)
        {
            PeFactoryCodeRangeEntry range = null;
            // Only a database whose authority name is exactly "*" consults the code ranges. A
            // range covering the code then supplies its own authority name and version.
            if (db.dbAuthName != null && db.dbAuthName.Equals("*"))
                range = PeFactoryCodeRanges.getRange(objtype, code);
            if (range != null)
            {
                p.mHdr.setCode(code, range.getAuthName(), range.getAuthVersion());
                return;
            }
            // This fallback applies when the authority is not "*" or no range covers the code. The
            // database's own authority name and version are used.
            p.mHdr.setCode(code, db.dbAuthName, db.dbAuthVersion);
        }
        //--------------------------------------
        // Get path for info type.
        //--------------------------------------
        internal static string getPath(PeDatabaseInfo db, int objtype, int rectype)
        {

            // Each record kind maps to a suffix: plain data none, code changes "_chg",
            // deprecations "_dep", synonyms "_syn". Plain data combined with the aux bit maps to
            // "_dat". Any other value gets no suffix.
            string suffix = "";
            switch (rectype)
            {
                case Constants.PE_FACTORY_REC_OLD:
                    suffix = "";
                    break;
                case Constants.PE_FACTORY_REC_CHG:
                    suffix = "_chg";
                    break;
                case Constants.PE_FACTORY_REC_DEP:
                    suffix = "_dep";
                    break;
                case Constants.PE_FACTORY_REC_SYN:
                    suffix = "_syn";
                    break;
                default:
                    if (rectype == (Constants.PE_FACTORY_REC_OLD | Constants.PE_FACTORY_REC_AUX))
                        suffix = "_dat";
                    break;
            }

            // The first candidate is dbName/abbreviation+suffix, plus "_" and dbLang when a
            // language is set. The bare name is checked before the ".txt" form. For code changes
            // with dbLang "fr", that gives <abbr>_chg_fr, then <abbr>_chg_fr.txt.
            StringBuilder buf = new StringBuilder(db.dbName);
            buf.Append("/");
            buf.Append(PeUtils.typeToAbbr(objtype));
            buf.Append(suffix);
            if (!db.dbLang.Equals(""))
            {
                buf.Append("_");
                buf.Append(db.dbLang);
            }
            string path = buf.ToString();
            if (File.Exists(path))
                return path;
            buf.Append(".txt");
            path = buf.ToString();
            if (File.Exists(path))
                return path;

            // The second candidate repeats the same two checks with the full type name in place of
            // the abbreviation.
            buf = new StringBuilder(db.dbName);
            buf.Append("/");
            buf.Append(PeUtils.typeToName(objtype));
            buf.Append(suffix);
            if (!db.dbLang.Equals(""))
            {
                buf.Append("_");
                buf.Append(db.dbLang);
            }
            path = buf.ToString();
            if (File.Exists(path))
                return path;
            buf.Append(".txt");
            path = buf.ToString();
            if (File.Exists(path))
                return path;
            // If none of the four files exists for plain data, the search runs once more with the
            // aux bit added, which switches the suffix to "_dat". That retry cannot recurse again,
            // because its rectype no longer equals PE_FACTORY_REC_OLD.
            if (rectype == Constants.PE_FACTORY_REC_OLD)
                return getPath(db, objtype,
                        rectype |
                        Constants.PE_FACTORY_REC_AUX);

            // When nothing is found, the last path tried (full type name, suffix, language and
            // ".txt") is returned rather than null, even though that file does not exist.
            return path;
        }
        //--------------------------------------
        // Compare synonyms by syn_name.
        //--------------------------------------
        internal static int compareSynS(PeFactoryObjSynonym p1, PeFactoryObjSynonym p2)
        {
            // Different synonym names order by synonym name. For equal names, if the first entry's
            // authority is the any-authority marker, the result is 0. Otherwise the order follows
            // the authority name, with null counted as empty.
            int d;
            d = p1.syn_name.CompareTo(p2.syn_name);
            if (d != 0)
                return d; // names differ
            string auth = p1.auth_name;
            if (auth == null)
                auth = "";
            // Only p1's authority is checked for the any-authority marker. Swapping the arguments
            // can therefore turn a 0 result into a nonzero one.
            if (auth.Equals(Constants.PE_US_ANYAUTH))
                return 0;  // any authority
            string auth2 = p2.auth_name;
            if (auth2 == null)
                auth2 = "";
            return auth.CompareTo(auth2);
        }
        //--------------------------------------
        // Compare synonyms by act_name.
        //--------------------------------------
        internal static int compareSynA(PeFactoryObjSynonym p1, PeFactoryObjSynonym p2)
        {
            int d;
            // The rule matches compareSynS but keys on act_name. Differing act_names decide the
            // order. Equal ones fall back to the authority, with null read as empty and the marker
            // on p1 giving 0.
            d = p1.act_name.CompareTo(p2.act_name);
            if (d != 0)
                return d; // act_names differ
            string auth = p1.auth_name;
            if (auth == null)
                auth = "";
            if (auth.Equals(Constants.PE_US_ANYAUTH))
                return 0;  // any authority
            string auth2 = p2.auth_name;
            if (auth2 == null)
                auth2 = "";
            return auth.CompareTo(auth2);
        }
    }

    //-----------------------------------------------------------------------
    // Code comparison.
    //-----------------------------------------------------------------------
    class PeDBobjeditCompareCode : IComparer<PeFactoryObj>
    {
        public int Compare(PeFactoryObj p1, PeFactoryObj p2)
        {
            // Orders by subtracting codes. Codes 20 and 7 give 13, a positive result, so the first
            // object sorts after the second.
            return p1.mHdr.getCode() - p2.mHdr.getCode();
        }
    }

    //--------------------------------------------------------
    // Name comparison
    //--------------------------------------------------------
    class PeDBobjeditCompareName : IComparer<PeFactoryObj>
    {
        public int Compare(PeFactoryObj p1, PeFactoryObj p2)
        {
            // Orders by a culture-sensitive string comparison of the header names.
            return p1.mHdr.getName().CompareTo(p2.mHdr.getName());
        }
    }

    //--------------------------------------------------------
    // Type and code comparison
    //--------------------------------------------------------
    class PeDBobjeditCompareTypeCode : IComparer<PeFactoryObj>
    {
        public int Compare(PeFactoryObj v1, PeFactoryObj v2)
        {
            // Both arguments are cast to PeFactoryObjMetadata, so this comparer only fits lists of
            // those. mType decides first, and the code breaks ties.
            PeFactoryObjMetadata p1 = (PeFactoryObjMetadata)v1;
            PeFactoryObjMetadata p2 = (PeFactoryObjMetadata)v2;
            int d;
            d = p1.mType - p2.mType;
            if (d != 0)
                return d;
            return p1.mHdr.getCode() - p2.mHdr.getCode();
        }
    }

    //-----------------------------------------------------------------------
    // Code comparison.
    //-----------------------------------------------------------------------
    class PeDBobjeditCompareCodechange : IComparer<PeFactoryObjCodechange>
    {
        public int Compare(PeFactoryObjCodechange p1, PeFactoryObjCodechange p2)
        {
            // Orders code change entries by their old code. For example, old codes 12 and 30 give
            // -18.
            return p1.old_code - p2.old_code;
        }
    }

    //-----------------------------------------------------------------------
    // Code comparison.
    //-----------------------------------------------------------------------
    class PeDBobjeditCompareDeprecated : IComparer<PeFactoryObjDeprecated>
    {
        public int Compare(PeFactoryObjDeprecated p1, PeFactoryObjDeprecated p2)
        {
            return p1.code - p2.code;
        }
    }

    //-----------------------------------------------------------------------
    // Code syn_name comparison.
    //-----------------------------------------------------------------------
    class PeDBobjeditCompareSynonymS : IComparer<PeFactoryObjSynonym>
    {
        public int Compare(PeFactoryObjSynonym p1, PeFactoryObjSynonym p2)
        {
            // Delegates to compareSynS, so synonyms sort by syn_name and then by authority.
            return PeDBobjeditUtils.compareSynS(p1, p2);
        }
    }

    //-----------------------------------------------------------------------
    // AreaInfo comparison.
    //-----------------------------------------------------------------------
    class PeDBobjeditCompareAreainfo : IComparer<PeFactoryObj>
    {
        public int Compare(PeFactoryObj v1, PeFactoryObj v2)
        {
            // Area info objects sort by type, then code, then name, then category. Each later key
            // is used only when all earlier ones are equal.
            PeFactoryObjAreainfo p1 = (PeFactoryObjAreainfo)v1;
            PeFactoryObjAreainfo p2 = (PeFactoryObjAreainfo)v2;
            int d;
            d = p1.mType - p2.mType;
            if (d != 0)
                return d;
            d = p1.mHdr.getCode() - p2.mHdr.getCode();
            if (d != 0)
                return d;
            d = p1.mHdr.getName().CompareTo(p2.mHdr.getName());
            if (d != 0)
                return d;
            return p1.mCategory.CompareTo(p2.mCategory);
        }
    }
}
