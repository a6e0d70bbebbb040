namespace NORVOTOR.Data.Storage
{
    /// <summary>
    /// An unset StorageMethod defaults to Overwrite, which is zero; adding or reordering members
    /// renumbers those after it.
    /// </summary>
    public enum StorageMethod
    {
        /// <summary>
        /// Delete existing children, overwrite existing data, and add new children
        /// </summary>
        Overwrite,
        /// <summary>
        /// Delete no data, create new contact, new address
        /// </summary>
        NewChild,
        PublicRevision,
        UpdateLinkedObjects,
        NewCollection,
        UpdateInPlace,
        OverwriteLatest = Overwrite,
    }
}
