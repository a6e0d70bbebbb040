using System.Windows.Forms;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Message boxes titled with the registered application name.
    /// </summary>
    public static class MsgBox
    {
        public static void ShowError(string message)
        {
            MessageBox.Show(message, IAppInfo.RegisteredAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
