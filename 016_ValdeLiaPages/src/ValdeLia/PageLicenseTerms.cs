using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ValdeLia.Pages
{
    /// <summary>
    /// The licence page of the install wizard: the agreement text and the box that must be ticked
    /// before Next shows. Next returns false, so the window goes on to the next wizard step.
    /// </summary>
    public class PageLicenseTerms : UserControl, IPage
    {
        private readonly RichTextBox rtfBox = new RichTextBox { IsReadOnly = true, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };

        public readonly CheckBox checkAgreed = new CheckBox { Content = "I _agree to the license terms and conditions", Margin = new Thickness(0, 5, 0, 0) };

        public PageLicenseTerms()
        {
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(checkAgreed, Dock.Bottom);
            panel.Children.Add(checkAgreed);
            panel.Children.Add(rtfBox);
            Content = panel;
            checkAgreed.Checked += (sender, e) => SetNextButton();
            checkAgreed.Unchecked += (sender, e) => SetNextButton();
            Loaded += (sender, e) =>
            {
                MainWindow.setHeaderLabel("License terms & conditions");
                MainWindow.setOptionButtonText("_Cancel");
                MainWindow.canClose = true;
                SetNextButton();
            };
        }

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        /// <summary>
        /// A missing or unreadable agreement leaves the text empty; the box still gates Next.
        /// </summary>
        public void LoadRtfDoc(string rtfDocPath)
        {
            try
            {
                using (FileStream stream = new FileStream(rtfDocPath, FileMode.Open, FileAccess.Read))
                {
                    new TextRange(rtfBox.Document.ContentStart, rtfBox.Document.ContentEnd).Load(stream, DataFormats.Rtf);
                }
            }
            catch (Exception ex)
            {
                MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Error, ex.Message);
            }
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        private void SetNextButton()
        {
            MainWindow.setActionButtonText(checkAgreed.IsChecked == true ? "_Next" : string.Empty);
        }
    }
}
