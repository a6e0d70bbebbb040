namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Where <see cref="IResultSet.Seek(DbSeekTypes, object[])"/> positions against the key.
    /// </summary>
    public enum DbSeekTypes
    {
        /// <summary>The first row equal to the key.</summary>
        EQ,
        /// <summary>The first row after the key.</summary>
        GT
    }
}
