/*
 * Shows a share URL in a text box and lets the user open it, copy it to the clipboard, or close
 * the window. The URL is stored before InitializeComponent runs and is put into the text box
 * afterwards, once the control exists.
 */
#region

using System;
using System.Diagnostics;
using System.Windows;

#endregion

namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    /// <summary>
    ///     Interaction logic for SharedUrlDialog.xaml
    /// </summary>
    public partial class SharedUrlDialog
    {
        #region Constructors

        public SharedUrlDialog(string url)
        {
            shareUrl = url;
            InitializeComponent();
            UrlTextBox.Text = shareUrl;
        }

        #endregion

        #region Methods

        private void ShowButtonOnClick(object sender, RoutedEventArgs e)
        {
            Process.Start(shareUrl);
        }

        [STAThread]
        private void CopyButtonOnClick(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(shareUrl);
        }

        private void CloseButtonOnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private string shareUrl { get; }

        #endregion
    }
}
