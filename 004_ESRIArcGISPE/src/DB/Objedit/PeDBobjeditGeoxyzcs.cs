/*
 * Reads and writes one geoxyzcs record, a geodetic x,y,z coordinate system, in the object-edit
 * text format. load splits a comma-separated line and accepts it with or without a leading verb.
 * It checks that each of its three macro fields resolves to the expected kind, then builds a
 * PeFactoryObjGeoxyzcs holding the code, name, status and the two referenced codes. save writes
 * the same fields in the order load reads them: own macro, quoted name, geoxyzref macro, linear
 * unit macro.
 */
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE.DB.Objedit {

    /**
     * Pedbobjedit geoxyzcs.
     */
    internal class PeDBobjeditGeoxyzcs {

        /**
	     * load a geodetic x,y,z coordinate system.
         * @param db
         * @param line The line being processed.
         * @return a PeFactoryObj (PeFactoryObjGeoxyzcs) structure
	     */
        static internal PeFactoryObj load(PeDatabaseInfo db, string line) {
            string[] parse = PeString.parseLine(line, ",");
            // ip shifts every field index past the verb: "GEOXYZCS, m, n, r, u" gives 5 fields and
            // ip=1, while "m, n, r, u" gives 4 fields and ip=0.
            int ip=1;


            if (!PeString.equals(parse[0], "geoxyzcs")) {
                ip = 0;
            }

            // Any field count other than 4 plus the verb rejects the line with null.
            if (parse.Length != 4+ip) {
                return null;
            }

            PeInteger macro = new PeInteger();
            // macroToCode returns the code and sets macro.val to a kind mask, and the bitwise test
            // rejects a macro of any other kind.
            int code = PeFactoryDefstring.macroToCode (macro, parse[ip]);
            if ((macro.val & PeType.TYPE_GEOXYZCS) == 0) {
                return null;
            }

            string name = parse[ip+1];

            // The same PeInteger is reused, and each macroToCode call overwrites macro.val before
            // its own test.
            int geoxyzref = PeFactoryDefstring.macroToCode (macro, parse[ip+2]);
            if ((macro.val & PeCode.CODE_GEOXYZREF) == 0) {
                return null;
            }

            int linunitref = PeFactoryDefstring.macroToCode (macro, parse[ip+3]);
            if ((macro.val & PeCode.CODE_LINUNIT_LO_BIT) == 0) {
                return null;
            }

            PeFactoryObjGeoxyzcs obj =
                new PeFactoryObjGeoxyzcs ();

            obj.mHdr.setName (name);
            // The code is set through PeDBobjeditUtils.setCode with db, not written straight into
            // the header.
            PeDBobjeditUtils.setCode (db, PeType.TYPE_GEOXYZCS, obj, code);
            obj.mHdr.setStatus (db.dbStatus);
            obj.mMacroGeogcs = geoxyzref;
            obj.mMacroLinunit = linunitref;

            return obj;
        }

        /**
         * save Geodetic XYZ Coordinate System.
         * @param obj The object to save
         * @return String buffer containing the database file defintion of 
         * the object and any others needed by it to process.
         */
        static internal string save(PeFactoryObj obj, int opts) {
            PeFactoryObjGeoxyzcs begp = (PeFactoryObjGeoxyzcs) obj;
            string field_separator;
            string end_line;
            string line="";

            // Table layout puts each field on a backslash-continued line and leaves a blank line
            // after the record.
            if ((opts & PeDatabase.PEDB_OPTS_OBJEDIT_FMT_TABLE) == 0) {
                field_separator = ", ";
                end_line = "\n";
            } else {
                field_separator = ", \\\n   ";
                end_line = "\n\n";
            }

            if ((opts & PeDatabase.PEDB_OPTS_NO_VERB) == 0) {
                string verb = "geoxyzcs".ToUpper();
                line += verb + ", ";
            }
            line += PeDBobjeditUtils.toMacro(PeType.TYPE_GEOXYZCS, begp.mHdr.getCode(), opts) + field_separator + "\"" +begp.mHdr.getName() + "\"" + field_separator
                + PeDBobjeditUtils.toMacro(PeCode.CODE_GEOXYZREF, begp.mMacroGeogcs, opts) + field_separator
                + PeDBobjeditUtils.toMacro(PeCode.CODE_LINUNIT_LO_BIT, begp.mMacroLinunit, opts) + end_line;
            return line;
        }
    }
}
