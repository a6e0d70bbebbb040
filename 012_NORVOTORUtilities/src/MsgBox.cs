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

        public static void ShowInfo(string message)
        {
            MessageBox.Show(message, IAppInfo.RegisteredAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// True when the user answers Yes.
        /// </summary>
        public static bool Ask(string question)
        {
            return DialogResult.Yes == MessageBox.Show(question, IAppInfo.RegisteredAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
