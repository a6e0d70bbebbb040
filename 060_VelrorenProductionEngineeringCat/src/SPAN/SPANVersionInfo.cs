namespace Velroren.Production.Engineering.Catalogs.SPAN
{
    /// <summary>
    /// This class is ALWAYS generated.
    /// Always select this file, press F4 and set Custom Tool to "SoftwareDataModelTextTemplatingEngineHost".
    /// </summary>
    public class SPANVersionInfo
    {
        /// <summary>
        /// Row of the version table in the SPAN catalogue. All fields map directly to database
        /// columns.
        /// </summary>
        public int    VersionID          { get; set; }
        public int    VersionMajor       { get; set; }
        public int    VersionMinor       { get; set; }
        public int    VersionBuild       { get; set; }
        public int    VersionRevision    { get; set; }
        public string VersionDescription { get; set; }
        /// <summary>
        /// Revision and release dates are nullable, so a row may carry neither.
        /// </summary>
        public System.DateTime? RevisionDate { get; set; }
        public System.DateTime? ReleaseDate { get; set; }
        public string MigrationScriptPath { get; set; }
    }
}
