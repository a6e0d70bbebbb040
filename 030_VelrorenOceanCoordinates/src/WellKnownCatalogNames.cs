namespace Velroren.Ocean.Coordinates
{
    /// <summary>
    /// These names are fixed strings that only identify catalogs. Changing one changes which
    /// catalog any caller looking it up by name will find.
    /// </summary>
    public static class WellKnownCatalogNames
    {
        /// <summary>
        /// Well known catalog name for the enterprise catalog.
        /// It should be possible to control the enterprise catalog.
        /// </summary>
        public static string EnterpriseCatalog
        {
            // Returns the same literal on every read, so callers can compare names with ordinal
            // string equality.
            get { return "EnterpriseCatalog";}
        }

        /// <summary>
        /// Well known catalog name for the user defined extension catalog.
        /// It should be possible to edit and control this catalog and this catalog
        /// should be used by those wishing to make changes.
        /// </summary>
        public static string UserDefinedExtensionCatalog
        {
            get { return "UserDefinedExtensionCatalog"; }
        }

        /// <summary>
        /// Well known catalog name for the frozen factory default catalog.
        /// This catalog may never be edited or controlled mush be exactly the same files
        /// as what is shipped with the coordinates project.
        /// </summary>
        public static string FactoryCatalog
        {
            // Unlike the other two names, this one marks a catalog whose contents are meant to
            // stay fixed.
            get { return "FactoryCatalog"; }
        }
    }
}
