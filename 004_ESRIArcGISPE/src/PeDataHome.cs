namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// The folder the engine's data files (grids of the datum shift and vertical methods) are read
    /// from. The methods that read such files are not built, so nothing reads it yet.
    /// </summary>
    public class PeDataHome
    {
        private static string home;

        public static void setDataHome(string path)
        {
            home = path;
        }
    }

    /// <summary>Version information of the engine.</summary>
    public class PeUtils
    {
        /// <summary>The engine version, such as "10.3.1".</summary>
        public static string PeVersion()
        {
            return PeDefs.PE_VERSION_ESRI;
        }
    }
}
