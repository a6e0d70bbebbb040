using System.Linq;

namespace NORVOTOR.Utilities.SharpZipLib.Core
{
    /// <summary>
    /// Name transforming options.
    /// </summary>
    /// <remarks>
    /// These transformations are always applied to a name with the leading
    /// path separator characters removed if present.
    /// <para>
    /// Unless otherwise stated these operations are applied to directory and file
    /// names
    /// </para>
    /// </remarks>
    public interface INameTransform
    {
        /// <summary>
        /// Given a name return a transformed value.
        /// </summary>
        /// <param name="name">The name to transform.</param>
        /// <returns>
        /// The transformed name.
        /// </returns>
        /// <remarks>
        /// Typically this is used to convert file names from those on the disk or in archives
        /// to names acceptable for inclusion in an archive for extraction on disk.
        /// </remarks>
        string TransformFile(string name);

        /// <summary>
        /// Given a directory name return a transformed value.
        /// </summary>
        /// <param name="name">The name to transform.</param>
        /// <returns>
        /// The transformed name
        /// </returns>
        string TransformDirectory(string name);
    }
}
