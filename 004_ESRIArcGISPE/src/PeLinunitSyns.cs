/*
 * Holds the linear unit synonym table that PeSynonym.lookup scans for object type 256, turning
 * alternate spellings and descriptive names into the predefined unit names; the table is built
 * once with the class and handed out as is by getList.
 */
namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Class <c>PeLinunitSyns</c> is a class to provide the capability to use
    /// alternate or acquired names to obtain the predefined linear unit names.
    /// </summary>
    /// <since version="9.3" />

    public class PeLinunitSyns
    {
        /// <summary>
        /// <c>getList</c> is a method that returns an array of alternate names
        /// for the predefined linear units.
        /// </summary>
        /// <returns>Array of synonym/actual name records</returns>
        /// <since version="9.3" />
        public static PeSynonymEntry[] getList()
        {
            // Returns the static array itself, not a copy, so every caller shares one table and a
            // change made through the returned array is seen by every later lookup.
            // PeSynonym.lookup only reads each entry's synonym and actual name.
            return list;
        }

        /// <summary>
        /// Each entry pairs a synonym, compared against the caller's name, with the predefined name
        /// returned for it; PeSynonym.lookup walks the entries in order and returns the actual name
        /// of the first match. Several synonyms can map to one name, e.g. "Metres", "Metre" and
        /// "Meters" all give "Meter", and "Chain (Benoit)" gives the 1895 B chain rather than A. A
        /// name with no entry, such as "Meter" itself, comes back unchanged, and null comes back as
        /// an empty string.
        /// </summary>
        private static PeSynonymEntry[] list =
        new PeSynonymEntry[]{
	 new PeSynonymEntry( "British chain (Benoit 1895 A)", "Chain_Benoit_1895_A", null, false ), 
	 new PeSynonymEntry( "British chain (Benoit 1895 B)", "Chain_Benoit_1895_B", null, false ), 
	 new PeSynonymEntry( "British chain (Sears 1922)", "Chain_Sears", null, false ), 
	 new PeSynonymEntry( "British chain (Sears 1922 truncated)", "Chain_Sears_1922_Truncated", null, false ), 
	 new PeSynonymEntry( "British foot (1865)", "Foot_1865", null, false ), 
	 new PeSynonymEntry( "British foot (1936)", "Foot_British_1936", null, false ), 
	 new PeSynonymEntry( "British foot (Benoit 1895 A)", "Foot_Benoit_1895_A", null, false ), 
	 new PeSynonymEntry( "British foot (Benoit 1895 B)", "Foot_Benoit_1895_B", null, false ), 
	 new PeSynonymEntry( "British foot (Sears 1922)", "Foot_Sears", null, false ), 
	 new PeSynonymEntry( "British foot (Sears 1922 truncated)", "Foot_Sears_1922_Truncated", null, false ), 
	 new PeSynonymEntry( "British link (Benoit 1895 A)", "Link_Benoit_1895_A", null, false ), 
	 new PeSynonymEntry( "British link (Benoit 1895 B)", "Link_Benoit_1895_B", null, false ), 
	 new PeSynonymEntry( "British link (Sears 1922)", "Link_Sears", null, false ), 
	 new PeSynonymEntry( "British link (Sears 1922 truncated)", "Link_Sears_1922_Truncated", null, false ), 
	 new PeSynonymEntry( "British yard (Benoit 1895 A)", "Yard_Benoit_1895_A", null, false ), 
	 new PeSynonymEntry( "British yard (Benoit 1895 B)", "Yard_Benoit_1895_B", null, false ), 
	 new PeSynonymEntry( "British yard (Sears 1922)", "Yard_Sears", null, false ), 
	 new PeSynonymEntry( "British yard (Sears 1922 truncated)", "Yard_Sears_1922_Truncated", null, false ), 
	 new PeSynonymEntry( "Centimeters", "Centimeter", null, false ), 
	 new PeSynonymEntry( "Centimetre", "Centimeter", null, false ), 
	 new PeSynonymEntry( "Centimetres", "Centimeter", null, false ), 
	 new PeSynonymEntry( "Chain (Benoit)", "Chain_Benoit_1895_B", null, false ), 
	 new PeSynonymEntry( "Chain (Sears)", "Chain_Sears", null, false ), 
	 new PeSynonymEntry( "Clarke's chain", "Chain_Clarke", null, false ), 
	 new PeSynonymEntry( "Clarke's foot", "Foot_Clarke", null, false ), 
	 new PeSynonymEntry( "Clarke's link", "Link_Clarke", null, false ), 
	 new PeSynonymEntry( "Clarke's yard", "Yard_Clarke", null, false ), 
	 new PeSynonymEntry( "Feet", "Foot", null, false ), 
	 new PeSynonymEntry( "Feet_Intl", "Foot", null, false ), 
	 new PeSynonymEntry( "Feet_US", "Foot_US", null, false ), 
	 new PeSynonymEntry( "Foot (International)", "Foot", null, false ), 
	 new PeSynonymEntry( "Foot_Intl", "Foot", null, false ), 
	 new PeSynonymEntry( "German legal metre", "Meter_German", null, false ), 
	 new PeSynonymEntry( "Gold Coast foot", "Foot_Gold_Coast", null, false ), 
	 new PeSynonymEntry( "Indian Foot", "Foot_Indian", null, false ), 
	 new PeSynonymEntry( "Indian foot (1937)", "Foot_Indian_1937", null, false ), 
	 new PeSynonymEntry( "Indian foot (1962)", "Foot_Indian_1962", null, false ), 
	 new PeSynonymEntry( "Indian foot (1975)", "Foot_Indian_1975", null, false ), 
	 new PeSynonymEntry( "Indian yard", "Yard_Indian", null, false ), 
	 new PeSynonymEntry( "Indian yard (1937)", "Yard_Indian_1937", null, false ), 
	 new PeSynonymEntry( "Indian yard (1962)", "Yard_Indian_1962", null, false ), 
	 new PeSynonymEntry( "Indian yard (1975)", "Yard_Indian_1975", null, false ), 
	 new PeSynonymEntry( "Kilometers", "Kilometer", null, false ), 
	 new PeSynonymEntry( "Kilometre", "Kilometer", null, false ), 
	 new PeSynonymEntry( "Kilometres", "Kilometer", null, false ), 
	 new PeSynonymEntry( "Link (Benoit)", "Link_Benoit_1895_B", null, false ), 
	 new PeSynonymEntry( "Link (Sears)", "Link_Sears", null, false ), 
	 new PeSynonymEntry( "Meters", "Meter", null, false ), 
	 new PeSynonymEntry( "Metre", "Meter", null, false ), 
	 new PeSynonymEntry( "Metres", "Meter", null, false ), 
	 new PeSynonymEntry( "Mile", "Statute_Mile", null, false ), 
	 new PeSynonymEntry( "Millimeters", "Millimeter", null, false ), 
	 new PeSynonymEntry( "Millimetre", "Millimeter", null, false ), 
	 new PeSynonymEntry( "Millimetres", "Millimeter", null, false ), 
	 new PeSynonymEntry( "Nautical Mile (UK)", "Nautical_Mile_UK", null, false ), 
	 new PeSynonymEntry( "U.S. Foot", "Foot_US", null, false ), 
	 new PeSynonymEntry( "US Foot", "Foot_US", null, false ), 
	 new PeSynonymEntry( "US survey chain", "Chain_US", null, false ), 
	 new PeSynonymEntry( "US survey foot", "Foot_US", null, false ), 
	 new PeSynonymEntry( "US survey link", "Link_US", null, false ), 
	 new PeSynonymEntry("US survey mile", "Mile_US", null, false ), 
	 new PeSynonymEntry( "Yard (Indian)", "Yard_Indian", null, false ), 			  
	 new PeSynonymEntry( "Yard (Sears)", "Yard_Sears", null, false )
     };
    }
}
