/*
 * Supplies the built-in angular unit table: each entry pairs a numeric code with its PE_U_ name,
 * and getList hands out the shared static array itself, not a copy, so callers must not change it.
 */
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE.DB.Builtin
{
	internal class PeDBbuiltinAngunitDef
	{
		/// <summary>
		/// Ordered by name, not by code (9103 comes first, 9113 last).
		/// </summary>
		static PeDBbuiltinDefEntry[] list = new PeDBbuiltinDefEntry[]{
			new PeDBbuiltinDefEntry(9103, "PE_U_ARCMINUTE" ),
			new PeDBbuiltinDefEntry(9104, "PE_U_ARCSECOND" ),
			new PeDBbuiltinDefEntry(9102, "PE_U_DEGREE" ),
			new PeDBbuiltinDefEntry(9106, "PE_U_GON" ),
			new PeDBbuiltinDefEntry(9105, "PE_U_GRAD" ),
			new PeDBbuiltinDefEntry(9109, "PE_U_MICRORADIAN" ),
			new PeDBbuiltinDefEntry(1031, "PE_U_MILLIARCSECOND" ),
			new PeDBbuiltinDefEntry(9114, "PE_U_MIL_6400" ),
			new PeDBbuiltinDefEntry(9112, "PE_U_MINUTE_CENTESIMAL" ),
			new PeDBbuiltinDefEntry(9101, "PE_U_RADIAN" ),
			new PeDBbuiltinDefEntry(9113, "PE_U_SECOND_CENTESIMAL" ) };
		internal static	PeDBbuiltinDefEntry[] getList() {
			return list;
		}
	}
}
