namespace NORVOTOR.Utilities.SharpZipLib.Core
{
    /// <summary>
    /// Event handler invoked when processing progresses.
    /// </summary>
    /// <param name="sender">The source of the event</param>
    /// <param name="e">The event arguments.</param>
    public delegate void ProgressHandler(object sender, ProgressEventArgs e);

    
}
