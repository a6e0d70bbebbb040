using System;

namespace NORVOTOR.Utilities.SharpZipLib.Zip
{
    /// <summary>
    /// Delegate invoked during <see cref="ZipFile.TestArchive(bool)">testing</see> if supplied indicating current progress and status.
    /// </summary>
    public delegate void ZipTestResultHandler(TestStatus status, string message);
}
