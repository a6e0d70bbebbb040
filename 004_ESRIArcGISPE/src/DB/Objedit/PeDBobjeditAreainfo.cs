using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE.DB.Objedit {

    /**
     * Logic for PEDBOBJEDIT related functions for Areainfo codes, used for
     * other codes dependant on Areainfo (i.e. VERDIN).
     */
    internal class PeDBobjeditAreainfo {

        /**
	     * load an areainfo
         * @param db The PEDB object that is active.
         * @param line the line being processed.
         * @return a PeFactoryObj (PeFactoryObjAreainfo) structure
	     */
        static internal PeFactoryObj load(PeDatabaseInfo db, string line) {
            // The verb is optional. Data fields start at index 1 when the first field is
            // "areainfo".
            string[] parse = PeString.parseLine(line, ",");
            int ip=1;

            if (!PeString.equals(parse[0], "areainfo")) {
                ip = 0;
            }

            // Exactly four data fields are required: code macro, type name, name and category.
            if (parse.Length != 4+ip) {
                return null;
            }

            // The type is read before the code, because the code macro is validated against this
            // type's bits.
            int type = PeUtils.nameToType(parse[ip+1]);
            if (type == 0) {
                return null;
            }

            PeInteger macro = new PeInteger();
            int code = PeFactoryDefstring.macroToCode (macro, parse[ip]);
            if ((macro.val & type) == 0) {
                return null;
            }

            string name = parse[ip+2];
          
            PeFactoryObjAreainfo obj =
                new PeFactoryObjAreainfo ();

            obj.mHdr.setName (name);
            PeDBobjeditUtils.setCode (db, type, obj, code);
            obj.mHdr.setStatus (db.dbStatus);
            obj.mType = type;
            // The category is stored as given. save writes it inside quotes.
            obj.mCategory = parse[ip+3];

            return obj;
        }

        /**
         * save areainfo.
         * @param obj The object to save
         * @return String buffer containing the database file defintion of 
         * the object and any others needed by it to process.
         */
        static internal string save(PeFactoryObj obj, int opts) {
            PeFactoryObjAreainfo aip = (PeFactoryObjAreainfo) obj;
            string field_separator;
            string end_line;
            string line="";

            if ((opts & PeDatabase.PEDB_OPTS_OBJEDIT_FMT_TABLE) == 0) {
                field_separator = ", ";
                end_line = "\n";
            } else {
                field_separator = ", \\\n   ";
                end_line = "\n\n";
            }

            if ((opts & PeDatabase.PEDB_OPTS_NO_VERB) == 0) {
                string verb = "areainfo".ToUpper();
                line += verb + ", ";
            }
            // The field order here, macro, type name, name, category, is the one load reads.
            line += PeDBobjeditUtils.toMacro (aip.mHdr.getType(), aip.mHdr.getCode(), opts) + field_separator +
                PeUtils.typeToName(aip.mType) + field_separator +
                "\"" + aip.mHdr.getName() + "\"" + field_separator +
                "\"" + aip.mCategory + "\"" + end_line;
            return line;
        }
    }
}
