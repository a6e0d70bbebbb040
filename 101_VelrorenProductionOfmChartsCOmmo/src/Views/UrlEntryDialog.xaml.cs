/*
 * Collects a name and a URL or file path from two text boxes and passes them, trimmed, to the
 * caller-set OkAction, or calls CancelAction on cancel. The Url and UrlName properties read and
 * write the boxes directly. Picking a file fills the path and may derive the name from it.
 */
using Microsoft.Win32;
using Velroren.Production.Ofm.Common.Controls;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace Velroren.Production.Ofm.Charts.Common.Views
{
    /// <summary>
    /// Interaction logic for UrlEntryDialog.xaml
    /// </summary>
    public partial class UrlEntryDialog : OfmToolWindow
    {
        /// <summary>
        /// Called with the trimmed name and URL when OK is clicked; if it is null, OK does nothing.
        /// </summary>
        public Action<string, string> OkAction;
        public Action CancelAction;

        public UrlEntryDialog()
        {
            InitializeComponent();
            var style = FindResource("OfmToolWindowStyle") as Style;
            Style = style;
        }

        /// <summary>
        /// Both values go through the property setters, so the name is cut to the name box's
        /// MaxLength.
        /// </summary>
        public UrlEntryDialog(string urlName, string url)
        {
            InitializeComponent();
            UrlName = urlName;
            Url = url;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (OkAction != null && ValidateUrlName(UrlName) && ValidateUrl(Url))
            {
                OkAction(UrlName.Trim(), Url.Trim());
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (CancelAction != null)
                CancelAction();
        }

        private void FileOpen_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.ShowDialog();
            // ShowDialog's result is ignored; an empty FileName means no file was chosen, so
            // nothing changes.
            if (string.IsNullOrEmpty(dialog.FileName))
                return;
            var oldUrl = Url;
            Url = dialog.FileName;
            // The name is replaced only when it is blank or still equals the old path's file name:
            // old path C:\a\x.csv with name "x.csv", then picking C:\b\y.csv sets the name to
            // "y.csv". A name the user typed is kept.
            if (string.IsNullOrWhiteSpace(UrlName) || GetFileName(oldUrl).Equals(UrlName))
            {
                UrlName = GetFileName(Url);
            }
        }

        private string Url
        {
            get
            {
                return UrlTextBox.Text;
            }
            set
            {
                UrlTextBox.Text = value;
            }
        }

        private string UrlName
        {
            get
            {
                return NameTextBox.Text;
            }
            set
            {
                // A MaxLength of 0 means no limit, so truncation applies only when it is positive;
                // with MaxLength 5, "report.csv" becomes "repor".
                if (!string.IsNullOrEmpty(value) && UrlNameMaxLen > 0 && value.Length > UrlNameMaxLen)
                {
                    NameTextBox.Text = value.Substring(0, UrlNameMaxLen);
                    return;
                }

                NameTextBox.Text = value;
            }
        }

        private int UrlNameMaxLen { get { return NameTextBox.MaxLength; } }

        private bool ValidateUrlName(string urlName)
        {
            return true;
        }

        private bool ValidateUrl(string url)
        {
            return true;
        }

        /// <summary>
        /// Any exception from Path.GetFileName is turned into an empty string, so the file-name
        /// comparison still runs.
        /// </summary>
        private string GetFileName(string filePath)
        {
            try
            {
                return System.IO.Path.GetFileName(filePath);
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
