namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Class <c>PePrimemSyns</c> is a class to provide the capability to use
    /// alternate or acquired names to obtain the predefined prime meridians.
    /// </summary>
    /// <since version="9.3" />

    public class PePrimemSyns
    {
        /// <summary>
        /// <c>getList</c> is a method that returns an array of alternate names
        /// for the predefined prime meridians.
        /// </summary>
        /// <returns>Array of synonym/actual name records</returns>
        /// <since version="9.3" />
        public static PeSynonymEntry[] getList()
        {
            return list;
        }

        /// <summary>
        /// Empty on purpose of the shown code: lookup then returns every prime meridian name
        /// unchanged.
        /// </summary>
        private static PeSynonymEntry[] list = new PeSynonymEntry[] { };
    }
 }
