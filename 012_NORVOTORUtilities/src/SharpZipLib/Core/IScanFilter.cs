using NORVOTOR.Utilities.SharpZipLib.Zip;

namespace NORVOTOR.Utilities.SharpZipLib.Core
{
    /// <summary>
    /// Scanning filters support
    /// </summary>
    public interface IScanFilter
    {
        /// <summary>
        /// Match a name to the filter.
        /// </summary>
        /// <param name="name">The name to check.</param>
        /// <returns>True if the name matches, false otherwise.</returns>
        bool IsMatch(string name);
    }

}
