// Stand-in for the executable's native status notifications (the other half of Module1, in the
// native main frame, absent): with no main window here there is nothing to notify, so both do
// nothing.
using Velroren.Production.Common.Diagnostics;

internal partial class Module1
{
    /// <summary>
    /// Tells the main frame that an entry of the kind was recorded (status-bar icons).
    /// </summary>
    internal static void SafeErrorEvent(StatusEntryKind kind)
    {
    }

    /// <summary>
    /// Tells the application that the user cleared the message centre.
    /// </summary>
    internal static void RaiseStatusCleanupEvent()
    {
    }
}
