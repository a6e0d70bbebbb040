namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>Keys of the state-changed events that the shell's views listen for.</summary>
    internal static class ApplicationKeys
    {
        /// <summary>A study was closed: the message center clears its messages.</summary>
        public const string MsgFromStudyClosed = "MsgFromStudyClosed";
    }
}
