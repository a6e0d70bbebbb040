/*
 * Code-behind for a view that shows exception details and lets the user copy the ExceptionDetail
 * text to the clipboard.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Infrastructure
{
    [ExcludeFromCodeCoverage]
    public partial class ExceptionView : UserControl
    {
        public ExceptionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clipboard access can throw, for example while another process holds the clipboard. The
        /// error message goes to the console instead of propagating to the UI.
        /// </summary>
        private void CopyToClipboard(object sender, RoutedEventArgs e)
        {
            try
            {
                Clipboard.SetDataObject(ExceptionDetail.Text);
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
            }
        }
    }
}
