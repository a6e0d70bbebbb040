using System.IO;

namespace NORVOTOR.Utilities.SharpZipLib.Zip
{
    #region Dynamic Data Source

    /// <summary>
    /// Provides a method for supplying / closing streams to be used as entry sources.  
    /// The same method is called for both opening the source and closing it, as the entry knows 
    /// whether the stream has already been opened.
    /// </summary>
    /// <param name="entry">The entry to provide the stream for.</param>
    /// <param name="name">The file name for the entry.</param>
    /// <returns>Returns a <see cref="System.IO.Stream"/> if opening, otherwise <see langword="null"/>.</returns>
    public interface IDynamicDataSource
    {
        /// <summary>
        /// Returns a <see cref="Stream"/> for the use of a <see cref="ZipEntry"/>. The stream
        /// provided can be for reading or writing depending on the environment.
        /// </summary>
        /// <param name="entry">The entry to get a source for.</param>
        /// <param name="name">The name of the file to open.</param>
        /// <returns>Returns a <see cref="Stream"/> for reading or writing the required entry data.</returns>
        Stream GetSource(ZipEntry entry, string name);
    }

    /// <summary>
    /// Represents a source of data that can be referenced by a <see cref="ZipEntry"/>.
    /// </summary>
    public interface IStaticDataSource
    {
        /// <summary>
        /// Get a <see cref="Stream"/> providing data.
        /// </summary>
        /// <returns>Returns a <see cref="Stream"/> that can be used for sourcing data.</returns>
        /// <seealso cref="ZipEntry.IsCrypted"/>
        Stream GetSource();
    }

    #endregion
}
