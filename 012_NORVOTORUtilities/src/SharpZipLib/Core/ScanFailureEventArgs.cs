using System;

namespace NORVOTOR.Utilities.SharpZipLib.Core
{
    /// <summary>
    /// Delegate invoked during processing if an exception occurs.
    /// </summary>
    public delegate void FileFailureHandler(object sender, ScanFailureEventArgs e);

    /// <summary>
    /// Delegate invoked during processing directory failure.
    /// </summary>
    public delegate void DirectoryFailureHandler(object sender, ScanFailureEventArgs e);

}
