namespace Velroren.Ocean.Units.ReferenceCatalog
{
    using System.Resources;
    using System.IO.Compression;

    /// <summary>
    /// OSDD Unit Catalog, version 1.0
    /// </summary>
    internal partial class OSDDUnitCatalog
    {
        /// <summary>
        /// Gets the ResourceManager for this catalog implementation.
        /// </summary>
        /// <returns>catalog resources</returns>
        public ResourceManager GetResourceManager()
        {
            // A new ResourceManager is built on every call; it looks up resources named after this
            // runtime type, so moving or renaming the class changes which resources are found.
            return new ResourceManager(GetType());
        }
    }
}
