/*
 * Owns a uniquely named path in the temp folder, optionally filled with a copy of an existing
 * file, and deletes that file when disposed or finalized. Dispose and the finalizer both go
 * through Delete, and a flag makes the delete run at most once.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    using global::System;
    using global::System.IO;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;

    public sealed class TemporaryFile : IDisposable
    {
        private bool _isDisposed;

        public TemporaryFile(string fileExtension = null, string sourceFile = null)
        {
            // The name is a 32-digit hex GUID followed by the extension exactly as given, so the
            // extension must carry its own dot, for example ".xml". No file is created here unless
            // a source is copied.
            FilePath = Path.Combine(
                TempRandomFile.GetTempPath(),
                Guid.NewGuid().ToString("N") + (fileExtension ?? string.Empty));

            CopyFromSource(sourceFile);
        }

        ~TemporaryFile()
        {
            Delete();
        }

        public string FilePath { get; private set; }

        public void Dispose()
        {
            Delete();
            GC.SuppressFinalize(this);
        }

        private void Delete()
        {
            if (!_isDisposed)
            {
                // The flag is set before the delete is tried, so a delete that fails because the
                // file is locked is not retried later.
                _isDisposed = true;

                // Try to remove the temporary file. Ignore any exceptions if it is locked by another process.
                try
                {
                    File.Delete(FilePath);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        private void CopyFromSource(string sourceFile)
        {
            // A blank or missing source leaves FilePath pointing at a file that does not exist
            // yet.
            if (string.IsNullOrWhiteSpace(sourceFile) || !File.Exists(sourceFile))
            {
                return;
            }

            try
            {
                // Overwrite is true, so the copy replaces a file that may already sit at the
                // generated path.
                File.Copy(sourceFile, FilePath, true);
            }
            catch (Exception)
            {
            }
        }
    }
}
