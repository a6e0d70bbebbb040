/*
 * Creates a fresh, uniquely named directory under the system temp path and deletes it with its
 * contents on Dispose, retrying the delete when it fails with an IOException.
 */
using System;
using System.IO;
using System.Threading;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    internal class TempFolder : IDisposable
    {
        readonly string _path;

        public string TempPath
        {
            get { return _path; }
        }

        public TempFolder()
        {
            // Random names are drawn until one does not exist yet.
            do
            {
                _path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            } while (Directory.Exists(_path));

            Directory.CreateDirectory(_path);
        }

        public void Dispose()
        {
            Delete();
        }

        private void Delete()
        {
            // The delete gets up to 5 attempts; after the fifth IOException the method returns and
            // the folder may remain, while other exception types propagate.
            var numberOfRetries = 5;
            do
            {
                try
                {
                    if (Directory.Exists(TempPath))
                    {
                        Directory.Delete(TempPath, true);
                    }

                    break;
                }
                catch (IOException)
                {
                    numberOfRetries--;
                    Thread.Yield();
                }
            } while (numberOfRetries != 0);

        }
    }
}
