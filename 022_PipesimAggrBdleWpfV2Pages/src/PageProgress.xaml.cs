/*
 * Drives the progress page of the installer window: it shows a progress bar and status message,
 * and turns the page into an abort state when the user cancels. On load it chooses image assets by
 * the window's DPI, resets the bar, and sets the window's buttons so that only the Cancel option
 * remains. The public setters and getters pass their work through Dispatcher.Invoke to private
 * helpers, so code on another thread can update the message and percentage, or read the message
 * label's text, font, brush and width. Both button handlers do the same abort steps and raise the
 * window's Canceled flag.
 */
#region

using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

#endregion

namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    ///     Interaction logic for PageProgress.xaml
    /// </summary>
    public partial class PageProgress : IPage, OFMBundleMain.IProgressPage
    {
        /// <summary>
        /// Each private delegate type wraps one helper so it can be passed to
        /// Dispatcher.Invoke(Delegate, params object[]), which needs a concrete delegate rather
        /// than a method group.
        /// </summary>
        private delegate void setProgressMessageDelegate(string text);

        private delegate void setProgressPercentDelegate(int percent);

        private delegate string getTextDelegate();

        private delegate double getFontSizeDelegate();

        private delegate FontFamily fontFamilyDelegate();

        private delegate FontStyle fontStyleDelegate();

        private delegate FontWeight FontWeightDelegate();

        private delegate FontStretch FontStretchDelegate();

        private delegate Brush BrushDelegate();

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        public PageProgress()
        {
            InitializeComponent();
            Loaded += PageProgress_Loaded;
        }

        #region IPage Members

        /// <summary>
        /// Switches the page to its aborting state: it shows the abort text in place of the
        /// progress message, blanks both window buttons so abort cannot be pressed twice, and keeps
        /// the window from closing.
        /// </summary>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.canClose = false;
            abortText.Visibility = Visibility.Visible;
            labelProgressMessage.Visibility = Visibility.Collapsed;
            MainWindow.setActionButtonText(string.Empty);
            MainWindow.setOptionButtonText(string.Empty);
            // This page only raises the flag on the window. It does not stop any running work
            // itself.
            MainWindow.Canceled = true;
            MainWindow.setHeaderLabel("Aborting...");
            return true;
        }

        #endregion

        private void PageProgress_Loaded(object sender, RoutedEventArgs e)
        {
            // Displays below 120 DPI get the 92 dpi images and all others get the 120 dpi ones.
            // For example, DPI 96 takes ocean_92dpi.png and DPI 144 takes ocean_120dpi.png. The
            // three PDF icons below follow the same rule.
            ImgOcean.Source = MainWindow.DPI < 120 ? new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/ocean_92dpi.png", UriKind.Relative)) : new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/ocean_120dpi.png", UriKind.Relative));
            ImgPdfRelNote.Source = MainWindow.DPI < 120 ? new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative)) : new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
            ImgPdfWhatsNew.Source = MainWindow.DPI < 120 ? new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative)) : new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
            ImgPdfLicensingGuide.Source = MainWindow.DPI < 120 ? new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative)) : new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
            // Resets the bar so the page starts at zero each time it is loaded.
            progress.Value = 0;
            MainWindow.setActionButtonText(string.Empty);
            MainWindow.setOptionButtonText("_Cancel");
            // Blocks closing the window while work is in progress. The abort handlers keep it
            // blocked as well.
            MainWindow.canClose = false;
        }

        /// <summary>
        /// Runs the same abort sequence as RetryButton_Click, so either window button cancels from
        /// this page.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.canClose = false;
            abortText.Visibility = Visibility.Visible;
            labelProgressMessage.Visibility = Visibility.Collapsed;
            MainWindow.setActionButtonText(string.Empty);
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.Canceled = true;
            MainWindow.setHeaderLabel("Aborting...");
            return true;
        }

        public void SetProgressMessage(string text)
        {
            // Dispatcher.Invoke runs the helper synchronously on the page's UI thread, so callers
            // on a worker thread block until the label has been updated.
            Dispatcher.Invoke(new setProgressMessageDelegate(setProgressMessage), text);
        }

        private void setProgressMessage(string text)
        {
            labelProgressMessage.Content = text;
        }

        public void setProgressBar(int value)
        {
            Dispatcher.Invoke(new setProgressPercentDelegate(_setProgressBar), value);
        }

        private void _setProgressBar(int value)
        {
            progress.Value = value;
            // Also stores a text form of the value in Tag. For example, 42 becomes "42%".
            progress.Tag = value + "%";
        }

        public string GetContent()
        {
            // Dispatcher.Invoke returns object, so the result is converted back with "as string".
            // The value-type getters below use a direct cast instead.
            return Dispatcher.Invoke(new getTextDelegate(getProgressText)) as string;
        }

        public FontFamily GetFontFamily()
        {
            return Dispatcher.Invoke(new fontFamilyDelegate(getFontFamily)) as FontFamily;
        }

        public FontStyle GetFontStyle()
        {
            return (FontStyle)Dispatcher.Invoke(new fontStyleDelegate(getFontStyle));
        }

        public FontWeight GetFontWeight()
        {
            return (FontWeight)Dispatcher.Invoke(new FontWeightDelegate(getFontWeight));
        }

        public FontStretch GetFontStretch()
        {
            return (FontStretch)Dispatcher.Invoke(new FontStretchDelegate(getFontStretch));
        }

        public double GetFontSize()
        {
            return (double)Dispatcher.Invoke(new getFontSizeDelegate(getFontSize));
        }

        public Brush GetForeground()
        {
            return (Brush)Dispatcher.Invoke(new BrushDelegate(getForeground));
        }

        public double GetActualWidth()
        {
            // Reuses the double-returning delegate type declared for font size, because both
            // helpers have the same signature.
            return (double)Dispatcher.Invoke(new getFontSizeDelegate(getActualWidth));
        }

        private double getActualWidth()
        {
            return labelProgressMessage.ActualWidth;
        }

        private Brush getForeground()
        {
            return labelProgressMessage.Foreground;
        }

        private double getFontSize()
        {
            return labelProgressMessage.FontSize;
        }

        private FontStretch getFontStretch()
        {
            // Reads the page's own FontStretch rather than the label's, unlike the other font
            // getters.
            return FontStretch;
        }

        private FontWeight getFontWeight()
        {
            return labelProgressMessage.FontWeight;
        }

        private FontStyle getFontStyle()
        {
            return labelProgressMessage.FontStyle;
        }

        private FontFamily getFontFamily()
        {
            return labelProgressMessage.FontFamily;
        }

        private string getProgressText()
        {
            return labelProgressMessage.Content.ToString();
        }
    }
}
