/*
 * Converts between factory macro names and numeric codes by searching the object database's
 * factory DEFSTRING records: by name one way, by type plus code the other.
 */
using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Summary description for PeFactoryDefstring.
    /// </summary>
    public class PeFactoryDefstring
    {
        public static int macroToCode(PeInteger rtype, String macro)
        {
            int code = 0;

            // rtype is cleared first, so every early return reports type 0.
            if (rtype != null)
                rtype.val = 0;

            if (macro == null || macro.Length == 0)
                return 0;

            // A macro starting with a digit is taken as the code itself, with no database search;
            // "4326" gives code 4326, and its type comes from the code range mask only when the
            // code is positive.
            if (char.IsDigit(macro[0]))
            {
                code = PeConvert.atoi(macro);
                if (code > 0 && rtype != null)
                    rtype.val = PeFactoryCodeRanges.getMask(PeFactoryCodeRanges.RANGE_ALL, code);

                return code;
            }

            PeDatabaseKeyName key = new PeDatabaseKeyName(macro);
            PeFactoryObj fbp = PeDatabase.Search(PeDatabaseType.OBJECT, null, PeRectype.FACTORY, PeRectype.DEFSTRING, key, PeDatabaseKeyType.NAME);

            if (fbp == null)
                return 0;

            PeFactoryObjDefstring ods = (PeFactoryObjDefstring)fbp;
            if (rtype != null)
            {
                rtype.val = ods.type;
            }
            return ods.code;
        }

        public static String codeToMacro(int type, int code)
        {
            // Type 0 means no type, so no search is made and null comes back.
            if (type == 0)
                return null;

            PeDatabaseKeyTypeCode key = new PeDatabaseKeyTypeCode(type, code);
            PeFactoryObj fbp = PeDatabase.Search(PeDatabaseType.OBJECT, null, PeRectype.FACTORY, PeRectype.DEFSTRING, key, PeDatabaseKeyType.TYPE_CODE);
            if (fbp == null)
                return null;

            PeFactoryObjDefstring ods = (PeFactoryObjDefstring)fbp;
            return ods.mHdr.getName();
        }
    }
}
