/*
 * Builds a random path under the system temp folder. Only the path string is returned, and nothing
 * is created on disk.
 */
using System.IO;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public static class TempRandomFile
    {
        public static string GetTempFileName()
        {
            return Path.Combine(GetTempPath(), Path.GetRandomFileName());
        }

        public static string GetTempPath()
        {
            return Path.GetTempPath();

        }
    }
}
