/*
 * Converts a primem record between a comma-separated text line and a PeFactoryObjPrimem. load
 * splits a line, validates the field count, type bit and longitude, then fills the object. save
 * writes an object back in the same field order, with code, quoted name and longitude.
 */
using System;

namespace ESRI.ArcGIS.PE.DB.Objedit
{
    class PeDBobjeditPrimem
    {
        //-------------------------------------------------------
        // DB ==> memory
        //-------------------------------------------------------
        internal static PeFactoryObj load(PeDatabaseInfo db, string line)
        {
            string[] toks = PeString.parseLine(line, ",");

            // The leading "primem" keyword is optional. When it is present, idx shifts every field
            // one place right.
            int idx = 1;
            if (!PeString.equals(toks[0], "primem"))
                idx = 0;

            // Exactly three fields must follow the optional keyword. Any other count yields null.
            if (toks.Length != 3 + idx)
                return null;

            PeInteger type = new PeInteger();
            int val = PeFactoryDefstring.macroToCode(type, toks[idx]);
            // macroToCode writes the object type of the macro or code into type. The line is
            // rejected unless that type has the primem bit.
            if ((type.val & Constants.PE_TYPE_PRIMEM) == 0)
                return null;

            string name = (string)toks[idx + 1];
            double lon = PeConvert.atod(toks[idx+2]);
            // The longitude must lie within -180..180. For example, 181.5 returns null, while
            // -180.0 is kept.
            if (PeMacros.PE_ABS(lon) > 180.0)
                return null;

            PeFactoryObjPrimem obj = new PeFactoryObjPrimem();
            obj.mHdr.setName(name);
            // setCode may take the authority from the code ranges when the database authority is
            // "*".
            PeDBobjeditUtils.setCode(db, Constants.PE_TYPE_PRIMEM, obj, val);
            obj.mHdr.setStatus(db.dbStatus);
            obj.mLongitude = lon;

            return obj;
        }

        //-------------------------------------------------------
        // memory ==> DB
        //-------------------------------------------------------
        internal static string save(PeFactoryObj obj, int opts)
        {
            PeFactoryObjPrimem p = (PeFactoryObjPrimem)obj;
            string r = "";

            string div, eol;

            // Raw output puts each field after a backslash continuation and ends the record with a
            // blank line. Normal output is one line.
            if ((opts & Constants.PE_UF_RAW) == 0)
            {
                div = ", ";
                eol = "\n";
            }
            else
            {
                div = ", " + "\\" + "\n   ";
                eol = "\n\n";
            }

            if ((opts & Constants.PE_UF_STRIPPED) == 0)
            {
                string z = "primem".ToUpper();
                r += z + ", ";
            }

            // The code becomes a macro only when PE_UF_MACRO is set and codeToMacro finds one.
            // Otherwise it is written as digits.
            r += PeDBobjeditUtils.toMacro(Constants.PE_TYPE_PRIMEM, p.mHdr.getCode(), opts) + div +
                        "\"" + p.mHdr.getName() + "\"" + div +
                        PeConvert.dtoa(p.mLongitude) + eol;

            return r;
        }
    }
}
