using System.IO;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// The desktop's own helpers under the Common namespace (its callers write the UI library's
    /// helpers as UI.Utilities to tell the two apart).
    /// </summary>
    internal static class Utilities
    {
        /// <summary>
        /// The folder of the given name beside the installed program, such as its case studies.
        /// </summary>
        public static string GetDirectory(string directoryName)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(Utilities).Assembly.Location), directoryName);
        }
    }
}
