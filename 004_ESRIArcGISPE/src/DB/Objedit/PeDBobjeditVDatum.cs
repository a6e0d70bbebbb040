/*
 * Reads and writes one vdatum record as a comma-separated line holding a code or macro and a name.
 * load checks the token count and the type bit, then fills a PeFactoryObjVDatum with name, code,
 * authority and the database status. save rebuilds the line from such an object in the same field
 * order, following the raw, stripped and macro options.
 */
using System;

namespace ESRI.ArcGIS.PE.DB.Objedit
{
    class PeDBobjeditVDatum
    {
        //-------------------------------------------------------
        // DB ==> memory
        //-------------------------------------------------------
        internal static PeFactoryObj load(PeDatabaseInfo db, string line)
        {
            string[] toks = PeString.parseLine(line, ",");

            int idx = 1;
            // With the leading "vdatum" keyword the line must have three tokens; without it, two.
            if (!PeString.equals(toks[0], "vdatum"))
                idx = 0;

            if (toks.Length != 2 + idx)
                return null;

            PeInteger type = new PeInteger();
            int val = PeFactoryDefstring.macroToCode(type, toks[idx]);
            // The line is rejected when the object type decoded from the code or macro lacks the
            // vdatum bit.
            if ((type.val & Constants.PE_TYPE_VDATUM) == 0)
                return null;

            string name = (string)toks[idx+1];

            PeFactoryObjVDatum obj = new PeFactoryObjVDatum();
            obj.mHdr.setName(name);
            // Code and authority follow setCode's "*" range rule. The status is taken from the
            // database.
            PeDBobjeditUtils.setCode(db, Constants.PE_TYPE_VDATUM, obj, val);
            obj.mHdr.setStatus(db.dbStatus);

            return obj;
        }

        //-------------------------------------------------------
        // memory ==> DB
        //-------------------------------------------------------
        internal static string save(PeFactoryObj obj, int opts)
        {
            PeFactoryObjVDatum v = (PeFactoryObjVDatum)obj;
            string r = "";

            string div, eol;

            // Raw output places the name after a backslash continuation and ends with a blank
            // line. Normal output is one line.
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
                string z = "vdatum".ToUpper();
                r += z + ", ";
            }

            // With default options this produces VDATUM, then the code, then the name in double
            // quotes, then a newline.
            r += PeDBobjeditUtils.toMacro(Constants.PE_TYPE_VDATUM, v.mHdr.getCode(), opts) + div +
                        "\"" + v.mHdr.getName() + "\"" + eol;

            return r;
        }
    }
}
