/*
 * Shows the final page of the bundle UI. When it loads, it picks the ocean and PDF icons by the
 * window's DPI and resets the navigation buttons so that the action button closes the window. The
 * parent must set MainWindow before the control loads, because both the Loaded handler and the
 * Close click use it. Other code can change the success label from any thread through
 * SetSuccessText, which hands the update to the UI dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using PipesimAggrBdleWpfV2;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageSuccess.xaml
    /// </summary>
    public partial class PageSuccess : UserControl, IPage
    {
        #region Constructors
        public PageSuccess()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageSuccess_Loaded);
        }
        #endregion

#region IPage Members

        public string PageTitle { get; set; }
        /// <summary>
        /// Set by the parent window; it must be non-null before Loaded fires or any click is
        /// dispatched here.
        /// </summary>
        public BundleWindow MainWindow { get; set; }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // Logs the click to the engine, then closes the window; returning true reports that
            // this page handled the click.
            MainWindow.Engine.Log(LogLevel.Standard, "UI: On Success page. Click 'Close'.");
            MainWindow.Close();
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // Returns false without acting, so this page offers no option action.
            return (false);
        }
#endregion

        private void PageSuccess_Loaded(object sender, RoutedEventArgs e)
        {
            // A DPI below 120 selects the 92 dpi images, so a DPI of 96 gets ocean_92dpi.png,
            // while 120 or more gets the 120 dpi image; the three PDF icons below make the same
            // choice.
            ImgOcean.Source = MainWindow.DPI < 120 ? new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/ocean_92dpi.png", UriKind.Relative)) : new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/ocean_120dpi.png", UriKind.Relative));
            ImgPdfRelNote.Source = MainWindow.DPI < 120 ? new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative)) : new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
            ImgPdfWhatsNew.Source = MainWindow.DPI < 120 ? new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative)) : new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
            ImgPdfLicensingGuide.Source = MainWindow.DPI < 120 ? new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative)) : new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));

            // Set option button, as it may have been changed in PageUpgrade.
            MainWindow.setActionButtonText("_Close");
            // An empty string clears the option button's label, such as the Cancel text that the
            // upgrade page set.
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.canClose = true;
        }
        delegate void setTextDelegate(string text);
        public void SetSuccessText(string text)
        {
            // Dispatcher.Invoke runs the setter synchronously on the UI thread, so callers on
            // other threads can update the label and wait until it is done.
            Dispatcher.Invoke(new setTextDelegate(setSuccessText), text);
        }
        private void setSuccessText(string text)
        {
            labelSuccess.Content = text;
        }
    }
}
