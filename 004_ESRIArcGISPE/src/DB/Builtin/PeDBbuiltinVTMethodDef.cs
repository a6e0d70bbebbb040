/*
 * Holds a fixed table of nine entries. Each entry pairs a Constants code with its macro name text.
 * getList hands that same array to callers.
 */
namespace ESRI.ArcGIS.PE.DB.Builtin
{
    internal class PeDBbuiltinVTMethodDef
    {
        //----------------------------
        // Methods.
        //----------------------------
        private static PeDBbuiltinDefEntry[] list =
        {
            new PeDBbuiltinDefEntry(Constants.PE_STC_VTMTH_EGM84, "PE_VTMTH_EGM84"),
            new PeDBbuiltinDefEntry(Constants.PE_STC_VTMTH_EGM84_NS, "PE_VTMTH_EGM84_NS"),
            new PeDBbuiltinDefEntry(Constants.PE_STC_VTMTH_EGM96, "PE_VTMTH_EGM96"),
            new PeDBbuiltinDefEntry(Constants.PE_STC_VTMTH_EGM96_NS, "PE_VTMTH_EGM96_NS"),
            new PeDBbuiltinDefEntry(Constants.PE_STC_VTMTH_GEOID, "PE_VTMTH_GEOID"),
            new PeDBbuiltinDefEntry(Constants.PE_STC_VTMTH_VERTCON, "PE_VTMTH_VERTCON"),
            new PeDBbuiltinDefEntry(Constants.PE_STC_VTMTH_VERTICAL_OFFSET, "PE_VTMTH_VERTICAL_OFFSET"),
            new PeDBbuiltinDefEntry(Constants.PE_STC_VTMTH_VERTICAL_OFFSET_SLOPE, "PE_VTMTH_VERTICAL_OFFSET_SLOPE"),
            new PeDBbuiltinDefEntry(Constants.PE_STC_VTMTH_VTGRIDFILE, "PE_VTMTH_VTGRIDFILE")
        };

        internal static PeDBbuiltinDefEntry[] getList()
        {
            // This returns the static array itself, not a copy. Assigning into one of its elements
            // changes the table for every later caller.
            return list;
        }
    }
}
