/*
 * Holds a fixed table of 44 builtin parameter definitions, each pairing a numeric code with a
 * PE_PAR_ name, and hands it out through getList. The entries run in ordinal order of their names,
 * not in code order. For example, LATITUDE_OFFSET comes before LATITUDE_OF_1ST because 'F' sorts
 * before '_', and XY_PLANE_ROTATION comes before X_AXIS_ROTATION because 'Y' sorts before '_'. A
 * new entry must be slotted in by name to keep that order.
 */
namespace ESRI.ArcGIS.PE.DB.Builtin
{
internal class PeDBbuiltinParameterDef
{
    /// <summary>
    /// Built once when the class is first used, and every caller shares this one instance. Writing
    /// into an element or replacing an entry changes what all later callers see. These are the same
    /// codes passed to PeParmList.getParameter elsewhere; for example, 0x186aa is
    /// PE_PAR_CENTRAL_MERIDIAN.
    /// </summary>
    static private PeDBbuiltinDefEntry[] list = new PeDBbuiltinDefEntry[] { new PeDBbuiltinDefEntry(0x186c3, "PE_PAR_AUXILIARY_SPHERE_TYPE"), new PeDBbuiltinDefEntry(0x186a4, "PE_PAR_AZIMUTH"), new PeDBbuiltinDefEntry(0x186aa, "PE_PAR_CENTRAL_MERIDIAN"), new PeDBbuiltinDefEntry(0x186b4, "PE_PAR_CENTRAL_PARALLEL"), new PeDBbuiltinDefEntry(0x186a7, "PE_PAR_DIRECTION"), new PeDBbuiltinDefEntry(0x186a1, "PE_PAR_FALSE_EASTING"), new PeDBbuiltinDefEntry(0x186a2, "PE_PAR_FALSE_NORTHING"), new PeDBbuiltinDefEntry(0x186a5, "PE_PAR_HEIGHT"), new PeDBbuiltinDefEntry(0x186e0, "PE_PAR_INCLINATION_EAST"), new PeDBbuiltinDefEntry(0x186df, "PE_PAR_INCLINATION_NORTH"), new PeDBbuiltinDefEntry(0x186e1, "PE_PAR_INTERPOLATION_TYPE"), new PeDBbuiltinDefEntry(0x186d4, "PE_PAR_LATITUDE_OFFSET"), new PeDBbuiltinDefEntry(0x186b7, "PE_PAR_LATITUDE_OF_1ST"), new PeDBbuiltinDefEntry(0x186b8, "PE_PAR_LATITUDE_OF_2ND"), new PeDBbuiltinDefEntry(0x186b6, "PE_PAR_LATITUDE_OF_CENTER"), new PeDBbuiltinDefEntry(0x186dd, "PE_PAR_LATITUDE_OF_EVALUATION"), new PeDBbuiltinDefEntry(0x186b5, "PE_PAR_LATITUDE_OF_ORIGIN"), new PeDBbuiltinDefEntry(0x186d3, "PE_PAR_LONGITUDE_OFFSET"), new PeDBbuiltinDefEntry(0x186ad, "PE_PAR_LONGITUDE_OF_1ST"), new PeDBbuiltinDefEntry(0x186ae, "PE_PAR_LONGITUDE_OF_2ND"), new PeDBbuiltinDefEntry(0x186ac, "PE_PAR_LONGITUDE_OF_CENTER"), new PeDBbuiltinDefEntry(0x186de, "PE_PAR_LONGITUDE_OF_EVALUATION"), new PeDBbuiltinDefEntry(0x186ab, "PE_PAR_LONGITUDE_OF_ORIGIN"), new PeDBbuiltinDefEntry(0x186cf, "PE_PAR_NAME_DATASET"), new PeDBbuiltinDefEntry(0x186c4, "PE_PAR_OPTION"), new PeDBbuiltinDefEntry(0x186bb, "PE_PAR_PSEUDO_STANDARD_PARALLEL_1"), new PeDBbuiltinDefEntry(0x186ce, "PE_PAR_SCALE_DIFFERENCE"), new PeDBbuiltinDefEntry(0x186a3, "PE_PAR_SCALE_FACTOR"), new PeDBbuiltinDefEntry(0x186b9, "PE_PAR_STANDARD_PARALLEL_1"), new PeDBbuiltinDefEntry(0x186ba, "PE_PAR_STANDARD_PARALLEL_2"), new PeDBbuiltinDefEntry(0x186dc, "PE_PAR_VERTICAL_OFFSET"), new PeDBbuiltinDefEntry(0x186a6, "PE_PAR_VERTICAL_SHIFT"), new PeDBbuiltinDefEntry(0x186c7, "PE_PAR_XY_PLANE_ROTATION"), new PeDBbuiltinDefEntry(0x186cb, "PE_PAR_X_AXIS_ROTATION"), new PeDBbuiltinDefEntry(0x186c8, "PE_PAR_X_AXIS_TRANSLATION"), new PeDBbuiltinDefEntry(0x186d0, "PE_PAR_X_COORD_OF_ROTATION_ORIGIN"), new PeDBbuiltinDefEntry(0x186c5, "PE_PAR_X_SCALE"), new PeDBbuiltinDefEntry(0x186cc, "PE_PAR_Y_AXIS_ROTATION"), new PeDBbuiltinDefEntry(0x186c9, "PE_PAR_Y_AXIS_TRANSLATION"), new PeDBbuiltinDefEntry(0x186d1, "PE_PAR_Y_COORD_OF_ROTATION_ORIGIN"), new PeDBbuiltinDefEntry(0x186c6, "PE_PAR_Y_SCALE"), new PeDBbuiltinDefEntry(0x186cd, "PE_PAR_Z_AXIS_ROTATION"), new PeDBbuiltinDefEntry(0x186ca, "PE_PAR_Z_AXIS_TRANSLATION"), new PeDBbuiltinDefEntry(0x186d2, "PE_PAR_Z_COORD_OF_ROTATION_ORIGIN") };

    /// <summary>
    /// Returns the array itself rather than a copy, so its length, 44, is the entry count.
    /// </summary>
    internal static PeDBbuiltinDefEntry[] getList()
    {
        return list;
    }
}
}
