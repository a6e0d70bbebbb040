/*
 * Creates a directory at a random path under the system temp folder when constructed and exposes
 * its name, path and parent. Dispose deletes it recursively with all of its contents.
 */
using System;
using System.IO;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public class TempDirectory : IDisposable
    {
        private readonly DirectoryInfo _directoryInfo;

        public TempDirectory()
        {
            var tempDirectory = TempRandomFile.GetTempFileName();
            _directoryInfo = Directory.CreateDirectory(tempDirectory);
        }

        public string Name => _directoryInfo.Name;
        public string FullName => _directoryInfo.FullName;

        public DirectoryInfo Parent => _directoryInfo.Parent;

        public DirectoryInfo DirectoryInfo => _directoryInfo;

        public void Dispose()
        {
            // Checking existence first lets Dispose run a second time, or after the folder is
            // already gone, without Directory.Delete throwing.
            if (Directory.Exists(_directoryInfo.FullName))
            {
                Directory.Delete(_directoryInfo.FullName, true);
            }
        }
    }
}
