/*
 * The bootstrapper's final success page. When it loads, it picks 92dpi or 120dpi images to match
 * the window's DPI, renames the action button to Close, blanks the option button and lets the
 * window close. Its command handler logs the click and closes the window. Its retry handler does
 * nothing. SetSuccessText may be called off the UI thread because it routes the label update
 * through the page's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace PipesimBundleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageSuccess.xaml
    /// </summary>
    public partial class PageSuccess : UserControl, IPage
    {
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        public PageSuccess()
        {
            InitializeComponent();
            // The Loaded handler dereferences MainWindow, so MainWindow must be assigned before
            // this control is displayed.
            this.Loaded += new RoutedEventHandler(PageSuccess_Loaded);
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: On Success page. Click 'Close'.");
            MainWindow.Close();
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // This page offers no retry, so it reports false and changes nothing.
            return false;
        }

        private void PageSuccess_Loaded(object sender, RoutedEventArgs e)
        {
            // A DPI of 96 falls below the threshold and takes the 92dpi images. A DPI of 120 or
            // more takes the 120dpi set.
            if (MainWindow.DPI < 120)
            {
                ImgOcean.Source = new BitmapImage(new Uri(@"/PipesimBundleWpfV2;component/Images/ocean_92dpi.png", UriKind.Relative));
                ImgPdfRelNote.Source = new BitmapImage(new Uri(@"/PipesimBundleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative));
                ImgPdfWhatsNew.Source = new BitmapImage(new Uri(@"/PipesimBundleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative));
                ImgPdfLicensingGuide.Source = new BitmapImage(new Uri(@"/PipesimBundleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative));
            }
            else
            {
                ImgOcean.Source = new BitmapImage(new Uri(@"/PipesimBundleWpfV2;component/Images/ocean_120dpi.png", UriKind.Relative));
                ImgPdfRelNote.Source = new BitmapImage(new Uri(@"/PipesimBundleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
                ImgPdfWhatsNew.Source = new BitmapImage(new Uri(@"/PipesimBundleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
                ImgPdfLicensingGuide.Source = new BitmapImage(new Uri(@"/PipesimBundleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
            }
            MainWindow.setActionButtonText("_Close");
            // Empty text leaves the option button with no label on this page.
            MainWindow.setOptionButtonText(String.Empty);
            MainWindow.canClose = true;
        }         

        private delegate void setTextDelegate(String text);

        public void SetSuccessText(string text)
        {
            // Dispatcher.Invoke is synchronous, so the caller waits until the label has been set
            // on the UI thread.
            this.Dispatcher.Invoke(new setTextDelegate(setSuccessText), text);
        }

        private void setSuccessText(string text)
        {
            labelSuccess.Content = text;
        }
    }
}
