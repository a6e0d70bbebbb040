/*
 * Shows a folder browser with a shared, changeable title and returns the chosen folder path.
 */
namespace Velroren.Production.Ofm.Utilities

{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class DirectorySelection
    {
        private static string _title = Velroren.Production.Ofm.Utilities.Properties.Resources.IDS_SELECT_LOCATION;

        public static string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        /// <summary>
        /// Returns null when the user cancels the dialog. A null or empty defaultPath leaves the
        /// dialog's own starting folder. The static Title is read at each call, so changing it
        /// affects every later dialog.
        /// </summary>
        public static string SelectDirectory(string defaultPath)
        {
            string pSelectedPath = null;
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (!string.IsNullOrEmpty(defaultPath))
            {
                dialog.SelectedPath = defaultPath;
            }
            dialog.Description = Title;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                pSelectedPath = dialog.SelectedPath;
            }
            return pSelectedPath;
        }
    }
}
