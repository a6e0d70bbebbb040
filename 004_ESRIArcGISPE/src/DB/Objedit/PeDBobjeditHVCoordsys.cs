using System;

namespace ESRI.ArcGIS.PE.DB.Objedit {
    /////////////////////////// PeDBobjeditHVCoordsys /////////////////////////////

    /// <summary> Adds environment management to hvcoordsys definitions.
    ///  </summary>   

    internal class PeDBobjeditHVCoordsys
    {

        //
        // Public Methods
        //
        /// <summary> hvcoordsys load.
        ///  </summary>
        internal static PeFactoryObj load (PeDatabaseInfo db, String line)
        {
            //
            // Given a text line from the db, loads the element into a PeFactoryObjHvcoordsys.
            //
            // Line is in the form;
            // 'hvcoordsys, code, name, hrs_macro, vrs_macro'
            //  where the hvcoordsys keyword may be missing.
            //
            String[] fields = PeString.parseLine(line, ",");
            // The keyword is optional, so every field index below is shifted by one when the first
            // field is the literal "hvcoordsys" and by zero otherwise.
            int hvnOffset = 1;
            if (!PeString.equals(fields[0], "hvcoordsys")) {
                hvnOffset = 0;
            }
            // Exactly four data fields are required (code, name, two macros). A line with any
            // other count is rejected as a whole rather than partly loaded.
            if (fields.Length != (4+hvnOffset)) {
                return null;
            }
            // poff is reused by all three macroToCode calls. Each check below must read it right
            // after its own call, because the next call overwrites it.
            PeInteger poff = new PeInteger();

            // hvcoordsys code
            int hvCode = PeFactoryDefstring.macroToCode(poff,fields[hvnOffset]);
            // The code is accepted only if macroToCode set bit 16 in poff. Without that bit the
            // line yields null, so no object exists with an unverified code.
            if ((poff.val & 16) == 0) {
                return null;
            }

            // name
            String name = fields[hvnOffset+1];
            // heorizontal and vertical macros (must be one code)
            int hMacro =  PeFactoryDefstring.macroToCode(poff,fields[hvnOffset+2]);
            // A positive horizontal macro must have set bit 1 or bit 2 (mask 3). A zero or
            // negative value skips this check and is stored as given.
            if ((hMacro > 0) && ((poff.val & 3) == 0)) {
                return null;
            }
               
            int vMacro =  PeFactoryDefstring.macroToCode(poff,fields[hvnOffset+3]);
            // A positive vertical macro must have set bit 8. As with the horizontal macro, zero or
            // negative values pass unchecked.
            if ((vMacro > 0) && ((poff.val & 8) == 0)) {
                return null;
            }
   

            // build the factory object
            PeFactoryObjHVCoordsys obj = new PeFactoryObjHVCoordsys();
            obj.mHdr.setName(name);
            // The code is set through PeDBobjeditUtils.setCode with type 16, the same value the
            // code field was validated against above.
            PeDBobjeditUtils.setCode(db,16,obj,hvCode);
            // The status is taken from the database being loaded, so one loader serves both user
            // and builtin tables.
            obj.mHdr.setStatus(db.dbStatus);  // user,builtin, anything
            obj.mMacroCoordsys = hMacro;
            obj.mMacroVertcs = vMacro;

            return obj;
        }


        //
        // Public Methods.
        //
        /// <summary> hvcoordsys save function.
        ///  </summary>
        internal static String save (PeFactoryObj obj, int opts)
        {
            // here, opts handles line continuation and if/not add the hvcoordsys
            // keyword (included by default); it is also passed on to the macro conversion.


            PeFactoryObjHVCoordsys hv = (PeFactoryObjHVCoordsys)obj;
            String line = "";
            String sep;
            String lineEnd;
            // Bit 2 of opts chooses line continuation. Without it, fields are joined by ", " and
            // the record ends with one newline. With it, every separator ends in a
            // backslash-newline plus indent, and the record ends with a blank line.
            if ((opts & 2) == 0) {
                sep = ", ";
                lineEnd = "\n";
            }
            else {
                sep = ", \\\n   ";
                lineEnd = "\n\n";
            }

            // add the hvcoordsys keyword if opts not suppress it.
            if ((opts & 4) == 0) {
                // The keyword is written in upper case. When bit 4 of opts is set it is left out,
                // which load accepts because it allows the keyword to be absent.
                String xx = "hvcoordsys".ToUpper();
                line = line + xx;
                // This always uses a plain ", " even when continuation is on, so the keyword and
                // the code stay on one line.
                line = line +", ";
            }

            // add the code macro
            line = line + PeDBobjeditUtils.toMacro(16,
                                                    hv.mHdr.getCode(),
                                                    opts) + sep;

            // and the name
            line = line + '"'; // add quote
            // The name is wrapped in double quotes as it stands. Embedded quotes or commas are not
            // escaped here.
            line = line + hv.mHdr.getName() + '"';
            line = line + sep;

            // add hrs and vrs
            line = line + PeDBobjeditUtils.toMacro(3,      
                                                    hv.mMacroCoordsys,
                                                    opts) + sep;

            // The macro types 16, 3 and 8 match the bits that load checks for the code, horizontal
            // and vertical fields. A saved line is therefore read back with the same field order.
            line = line + PeDBobjeditUtils.toMacro(8,      
                                                    hv.mMacroVertcs,
                                                    opts) + lineEnd;
            // With opts 0 the result has the form "HVCOORDSYS, <code>, "<name>", <hrs>, <vrs>\n".
            return line;
        }

    }
}
