/*
 * Shows install progress and lets the user abort it. Install-side code drives the page through the
 * progress interface: SetProgressMessage and setProgressBar push text and percent, and the Get
 * methods read the message label's content, font settings, foreground and width. Each of these
 * hops onto the UI thread through a synchronous Dispatcher.Invoke, so it can be called from a
 * thread that does not own the controls. On load the page picks DPI-matched images, resets the bar
 * and offers only Cancel, and either button then aborts by flagging the main window as canceled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PipesimBundleInterface;
using PipesimBundleUI;

namespace PipesimBundleWpfV2.Pages
{
    public partial class PageProgress : UserControl, IPage, OFMBundleMain.IProgressPage
    {
        /// <summary>
        /// Delegate types that Dispatcher.Invoke runs on the UI thread; each matches the signature
        /// of one private helper below, and the double-returning one serves both font size and
        /// width.
        /// </summary>
        private delegate void setProgressMessageDelegate(string text);
        private delegate void setProgressPercentDelegate(int percent);
        private delegate string getTextDelegate();
        private delegate FontFamily fontFamilyDelegate();
        private delegate FontStyle fontStyleDelegate();
        private delegate double getFontSizeDelegate();
        private delegate Brush BrushDelegate();
        private delegate FontStretch FontStretchDelegate();
        private delegate FontWeight FontWeightDelegate();

        #region Localization
        public string PageTitle { get; set; }
        #endregion

        public BundleWindow MainWindow { get; set; }

        public PageProgress()
        {
            InitializeComponent();
            Loaded += PageProgress_Loaded;
        }

        /// <summary>
        /// Aborts the install by blocking window closing, swapping the message for the abort text
        /// and blanking both buttons so nothing further can be clicked. It then sets Canceled for
        /// the install flow to read and returns true; CommandButton_Click runs exactly the same
        /// steps.
        /// </summary>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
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

        void PageProgress_Loaded(object sender, RoutedEventArgs e)
        {
            // Below 120 DPI the 92-dpi bitmaps are used, so a standard 96-DPI screen gets the
            // 92-dpi set while 120 or higher gets the 120-dpi set.
            if (MainWindow.DPI < 120)
            {
                ImgOcean.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/ocean_92dpi.png",UriKind.Relative));
                ImgPdfRelNote.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative));
                ImgPdfWhatsNew.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative));
                ImgPdfLicensingGuide.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative));
            }
            else
            {
                ImgOcean.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/ocean_120dpi.png", UriKind.Relative));
                ImgPdfRelNote.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
                ImgPdfWhatsNew.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
                ImgPdfLicensingGuide.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
            }

            // Starts the bar at zero with only a Cancel option, and keeps the window from closing
            // while work runs.
            progress.Value = 0;
            MainWindow.setActionButtonText(string.Empty);
            MainWindow.setOptionButtonText("_Cancel");
            MainWindow.canClose = false;
        }

        /// <summary>
        /// Same abort sequence as RetryButton_Click, so the effect is identical whichever of the
        /// two buttons is used.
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
            // Invoke blocks until the UI thread has set the label, so messages sent one after
            // another from a single thread are shown in that order.
            Dispatcher.Invoke(new setProgressMessageDelegate(setProgressMessage), new object[] { text });
        }

        void setProgressMessage(string text)
        {
            labelProgressMessage.Content = text;
        }

        public void setProgressBar(int value)
        {
            Dispatcher.Invoke(new setProgressPercentDelegate(_setProgressBar), new object[] { value });
        }

        void _setProgressBar(int value)
        {
            progress.Value = value;
            // Tag carries the percent as text next to the numeric Value, e.g. 45 becomes "45%".
            progress.Tag = value.ToString() + "%";
        }

        public string GetContent()
        {
            // Invoke returns the helper's result boxed as object; the as-cast turns it back into
            // the string read from the label.
            return (Dispatcher.Invoke(new getTextDelegate(getProgressText), new object[] { }) as string);
        }

        public FontFamily GetFontFamily()
        {
            return (Dispatcher.Invoke(new fontFamilyDelegate(getFontFamily), new object[] { }) as FontFamily);
        }

        public FontStyle GetFontStyle()
        {
            // FontStyle is a struct, so the boxed result has to be unboxed with a direct cast
            // rather than with as.
            return (FontStyle)Dispatcher.Invoke(new fontStyleDelegate(getFontStyle), new object[] { });
        }

        public FontWeight GetFontWeight()
        {
            return (FontWeight)Dispatcher.Invoke(new FontWeightDelegate(getFontWeight), new object[] { });
        }

        public FontStretch GetFontStretch()
        {
            return (FontStretch)Dispatcher.Invoke(new FontStretchDelegate(getFontStretch), new object[] { });
        }

        public double GetFontSize()
        {
            return (double)Dispatcher.Invoke(new getFontSizeDelegate(getFontSize), new object[] { });
        }

        public Brush GetForeground()
        {
            return (Brush)Dispatcher.Invoke(new BrushDelegate(getForeground), new object[] { });
        }

        public double GetActualWidth()
        {
            // Reads the label's rendered width, which only reflects the screen once layout has
            // run; the double-returning font-size delegate type is reused because its signature
            // fits.
            return (double)Dispatcher.Invoke(new getFontSizeDelegate(getActualWidth), new object[] { });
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
            // Converts whatever the label's Content holds, normally the last text passed to
            // SetProgressMessage, into a string.
            return labelProgressMessage.Content.ToString();
        }
    }
}
