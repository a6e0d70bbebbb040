namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Class <c>PeVTMethodSyns</c> is a class to provide the capability to use
    /// alternate or acquired names to obtain the predefined methods for vertical
    /// transformations.
    /// </summary>
    /// <since version="9.3" />

    public class PeVTMethodSyns
    {
        /// <summary>
        /// <c>getList</c> is a method that returns an array of alternate names
        /// for the predefined vertical transformation methods.
        /// </summary>
        /// <returns>Array of synonym/actual name records</returns>
        /// <since version="9.3" />
        public static PeSynonymEntry[] getList()
        {
            return list;
        }

        /// <summary>
        /// Each entry maps an alternate name to the canonical method name; lookup stops at the
        /// first match, so order matters only if a synonym repeats.
        /// </summary>
        private static PeSynonymEntry[] list =
        new PeSynonymEntry[]{
	 new PeSynonymEntry( "EGM08_bl", "EGM08_Bilinear", null, false ), 
	 new PeSynonymEntry( "EGM08_ns", "EGM08_Natural_Spline", null, false ), 
	 new PeSynonymEntry( "EGM84_Bilinear", "EGM84", null, false ), 
	 new PeSynonymEntry( "EGM84_bl", "EGM84", null, false ), 
	 new PeSynonymEntry( "EGM84_ns", "EGM84_Natural_Spline", null, false ), 
	 new PeSynonymEntry( "EGM96_bl", "EGM96", null, false ), 
	 new PeSynonymEntry( "EGM96_ns", "EGM96_Natural_Spline", null, false ) 
     };
    }

}
