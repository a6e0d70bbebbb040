/*
 * Final page after a successful run: it shows a success message, picks PDF icons sized for the
 * screen DPI, and offers only a Close action. The message is pushed in from outside through
 * SetSuccessText, which PageUpgrade calls before planning starts, so the text is ready when this
 * page appears.
 */
using System;
using OFMBundleInterface;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Imaging;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleMain;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageSuccess.xaml
    /// </summary>
    public partial class PageSuccess : System.Windows.Controls.UserControl, IPage
    {
        public BundleWindow MainWindow
        {
            get;
            set;
        }

        public string PageTitle
        {
            get;
            set;
        }

        public PageSuccess()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageSuccess_Loaded);
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Engine.Log(LogLevel.Verbose, "UI: On Success page. Click 'Close'.");
            MainWindow.Close();
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }
        private delegate void setTextDelegate(string text);
        /// <summary>
        /// Marshals the label update onto the page's UI thread and waits for it, so callers on any
        /// thread can use it.
        /// </summary>
        public void SetSuccessText(string text)
        {
            Dispatcher.Invoke(new setTextDelegate(setSuccessText), new object[] { text });
        }
        private void setSuccessText(string text)
        {
            labelSuccess.Content = text;
        }

        private void PageSuccess_Loaded(object sender, RoutedEventArgs e)
        {
            // DPI below 120 picks the 92 dpi image, e.g. 96 gives pdf-92dpi.png, while 120 and
            // above get the 120 dpi image; the same choice is repeated for all three icons.
            ImgPdfRelNote.Source = MainWindow.DPI < 120 ? new BitmapImage(new Uri("/ValdeLia;component/Images/pdf-92dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/pdf-120dpi.png", UriKind.Relative));
            ImgPdfInstallationGuide.Source = MainWindow.DPI < 120 ? new BitmapImage(new Uri("/ValdeLia;component/Images/pdf-92dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/pdf-120dpi.png", UriKind.Relative));
            ImgPdfLangGuide.Source = MainWindow.DPI < 120 ? new BitmapImage(new Uri("/ValdeLia;component/Images/pdf-92dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/pdf-120dpi.png", UriKind.Relative));
            MainWindow.setActionButtonText("_Close");
            // The option button label is cleared, leaving Close as the only labelled choice.
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.canClose = true;
        }
    }
}
