/*
 * Shows the results of three system checks (graphics, memory and operating system), each as an
 * icon, a description label and a tooltip shared by the row's controls. The nine set* methods
 * exposed through IHwTestPage put each row into an ok, warning or error state. Only the error
 * calls clear the private CanContinue flag, and nothing here sets it back. On loading, the page
 * reads that flag to choose its buttons, so results reported after loading change icons but not
 * buttons. Every icon depends on MainWindow.DPI, so MainWindow must be set before any of this
 * runs.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageHwTest.xaml
    /// </summary>
    public partial class PageHwTest : UserControl, IPage, OFMBundleMain.IHwTestPage
    {
        #region Constructor
        public PageHwTest()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageHwTest_Loaded);
        }
        #endregion 

        #region EventHandlers
        /// <summary>
        /// Refreshes the two guide icons and both buttons from the current CanContinue value, so an
        /// error must be reported before this runs for it to remove Next.
        /// </summary>
        void PageHwTest_Loaded(object sender, RoutedEventArgs e)
        {
            // A DPI strictly below 120.0 picks the lower-resolution asset and anything from 120.0
            // up picks the higher one. For example, 96 gives pdf-92dpi.png while 120 or 144 give
            // pdf-120dpi.png, and both guide icons use the same pair.
            ImgPdfInstGuide.Source = (MainWindow.DPI < 120.0 ? new BitmapImage(new Uri("/ValdeLia;component/Images/pdf-92dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/pdf-120dpi.png", UriKind.Relative)));
            ImgPdfQuickGuide.Source = (MainWindow.DPI < 120.0 ? new BitmapImage(new Uri("/ValdeLia;component/Images/pdf-92dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/pdf-120dpi.png", UriKind.Relative)));
            
            // Still true unless setGraphicsError, setMemoryError or setOsError ran earlier;
            // warnings keep Next available.
            if (CanContinue)
            {
                MainWindow.setActionButtonText("_Next");
                MainWindow.setOptionButtonText("_Cancel");
            }
            else
            {
                // After an error the action button text is emptied and the option button reads
                // Close instead of Cancel.
                MainWindow.setActionButtonText(String.Empty);
                MainWindow.setOptionButtonText("_Close");
            }
            MainWindow.canClose = true;
        }
        #endregion

        #region Properties
        public string PageTitle { get; set; }

        public BundleWindow MainWindow
        {
            get;
            set;
        }
        #endregion

        #region Methods

        #region Interface
        /// <summary>
        /// Closes the bundle window and returns true.
        /// </summary>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        /// <summary>
        /// Does nothing and returns false.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }
        #endregion

        #region Graphics
        /// <summary>
        /// Marks the graphics row as passed. A null or empty toolTip keeps whatever tooltip the
        /// three graphics controls already had, and a null or empty toolDescription keeps the
        /// current label text, so a call with two empty strings only swaps the icon.
        /// </summary>
        public void setGraphicsOk(string toolTip,string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                // One ToolTip object, with the fixed header ACE Driver and the given text, is
                // assigned to the check label, the icon and the description label, so all three
                // show the same content.
                ToolTip toolTipCustom = new ToolTip();
                toolTipCustom.Header.Content = "ACE Driver";
                toolTipCustom.ToolText.Content = toolTip;

                labelGrapicsCheck.ToolTip = toolTipCustom;
                imageGraphics.ToolTip = toolTipCustom;
                labelGrapicsDesc.ToolTip = toolTipCustom;
            }

            if (!string.IsNullOrEmpty(toolDescription))
                labelGrapicsDesc.Content = toolDescription;

            // The icon is replaced whatever the strings were, using the same DPI split: DPI 96
            // loads check_96dpi.png and DPI 120 loads check_120dpi.png.
            imageGraphics.Source = (MainWindow.DPI < 120.0 ? new BitmapImage(new Uri("/ValdeLia;component/Images/check_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/check_120dpi.png", UriKind.Relative)));
        }

        /// <summary>
        /// Same handling as setGraphicsOk but with the warning icon; CanContinue is left unchanged,
        /// so a warning alone never blocks Next.
        /// </summary>
        public void setGraphicsWarning(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip toolTipCustom = new ToolTip();
                toolTipCustom.Header.Content = "ACE Driver";
                toolTipCustom.ToolText.Content = toolTip;

                labelGrapicsCheck.ToolTip = toolTipCustom;
                imageGraphics.ToolTip = toolTipCustom;
                labelGrapicsDesc.ToolTip = toolTipCustom;
            }

            if (!string.IsNullOrEmpty(toolDescription))
                labelGrapicsDesc.Content = toolDescription;

            imageGraphics.Source = (MainWindow.DPI < 120.0 ? new BitmapImage(new Uri("/ValdeLia;component/Images/warning_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/warning_120dpi.png", UriKind.Relative)));
        }

        /// <summary>
        /// Same tooltip and description handling as setGraphicsOk, with the cancel icon.
        /// </summary>
        public void setGraphicsError(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip toolTipCustom = new ToolTip();
                toolTipCustom.Header.Content = "ACE Driver";
                toolTipCustom.ToolText.Content = toolTip;

                labelGrapicsCheck.ToolTip = toolTipCustom;
                imageGraphics.ToolTip = toolTipCustom;
                labelGrapicsDesc.ToolTip = toolTipCustom;
            }

            if (!string.IsNullOrEmpty(toolDescription))
                labelGrapicsDesc.Content = toolDescription;

            imageGraphics.Source = (MainWindow.DPI < 120.0 ? new BitmapImage(new Uri("/ValdeLia;component/Images/cancel_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/cancel_120dpi.png", UriKind.Relative)));
            // Clearing the flag makes the next Loaded run show Close in place of Next.
            CanContinue = false;
        }
        #endregion

        #region Memory
        /// <summary>
        /// Memory counterpart of setGraphicsOk, with the same empty-string rules and DPI split. It
        /// writes to labelMemoryCheck, imageMemory and labelMemoryDesc, under a tooltip headed MS
        /// Office.
        /// </summary>
        public void setMemoryOk(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip toolTipCustom = new ToolTip();
                toolTipCustom.Header.Content = "MS Office";
                toolTipCustom.ToolText.Content = toolTip;

                labelMemoryCheck.ToolTip = toolTipCustom;
                imageMemory.ToolTip = toolTipCustom;
                labelMemoryDesc.ToolTip = toolTipCustom;
            }

            if (!string.IsNullOrEmpty(toolDescription))
                labelMemoryDesc.Content = toolDescription;

            imageMemory.Source = (MainWindow.DPI < 120.0 ? new BitmapImage(new Uri("/ValdeLia;component/Images/check_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/check_120dpi.png", UriKind.Relative)));
        }

        /// <summary>
        /// Warning state for the memory row; like every warning method here, it leaves CanContinue
        /// alone.
        /// </summary>
        public void setMemoryWarning(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip toolTipCustom = new ToolTip();
                toolTipCustom.Header.Content = "MS Office";
                toolTipCustom.ToolText.Content = toolTip;

                labelMemoryCheck.ToolTip = toolTipCustom;
                imageMemory.ToolTip = toolTipCustom;
                labelMemoryDesc.ToolTip = toolTipCustom;
            }

            if (!string.IsNullOrEmpty(toolDescription))
                labelMemoryDesc.Content = toolDescription;

            imageMemory.Source = (MainWindow.DPI < 120.0 ? new BitmapImage(new Uri("/ValdeLia;component/Images/warning_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/warning_120dpi.png", UriKind.Relative)));            
        }

        public void setMemoryError(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip toolTipCustom = new ToolTip();
                toolTipCustom.Header.Content = "MS Office";
                toolTipCustom.ToolText.Content = toolTip;

                labelMemoryCheck.ToolTip = toolTipCustom;
                imageMemory.ToolTip = toolTipCustom;
                labelMemoryDesc.ToolTip = toolTipCustom;                
            }

            if (!string.IsNullOrEmpty(toolDescription))
                labelMemoryDesc.Content = toolDescription;

            imageMemory.Source = (MainWindow.DPI < 120.0 ? new BitmapImage(new Uri("/ValdeLia;component/Images/cancel_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/cancel_120dpi.png", UriKind.Relative)));            
            // Any one of the three error calls is enough, whatever the order, since later ok or
            // warning calls cannot restore the flag.
            CanContinue = false;
        }
        #endregion

        #region OS
        /// <summary>
        /// Operating system counterpart of setGraphicsOk, writing to labelOsCheck, imageOs and
        /// labelOSDesc under a tooltip headed Operating system.
        /// </summary>
        public void setOsOk(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip toolTipCustom = new ToolTip();
                toolTipCustom.Header.Content = "Operating system";
                toolTipCustom.ToolText.Content = toolTip;

                labelOsCheck.ToolTip = toolTipCustom;
                imageOs.ToolTip = toolTipCustom;
                labelOSDesc.ToolTip = toolTipCustom;
            }

            if (!string.IsNullOrEmpty(toolDescription))
                labelOSDesc.Content = toolDescription;

            imageOs.Source = (MainWindow.DPI < 120.0 ? new BitmapImage(new Uri("/ValdeLia;component/Images/check_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/check_120dpi.png", UriKind.Relative)));            
        }

        public void setOsWarning(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip toolTipCustom = new ToolTip();
                toolTipCustom.Header.Content = "Operating system";
                toolTipCustom.ToolText.Content = toolTip;

                labelOsCheck.ToolTip = toolTipCustom;
                imageOs.ToolTip = toolTipCustom;
                labelOSDesc.ToolTip = toolTipCustom;
            }

            if (!string.IsNullOrEmpty(toolDescription))
                labelOSDesc.Content = toolDescription;

            imageOs.Source = (MainWindow.DPI < 120.0 ? new BitmapImage(new Uri("/ValdeLia;component/Images/warning_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/warning_120dpi.png", UriKind.Relative)));            
        }

        /// <summary>
        /// Error state for the operating system row: cancel icon plus clearing CanContinue.
        /// </summary>
        public void setOsError(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip toolTipCustom = new ToolTip();
                toolTipCustom.Header.Content = "Operating system";
                toolTipCustom.ToolText.Content = toolTip;

                labelOsCheck.ToolTip = toolTipCustom;
                imageOs.ToolTip = toolTipCustom;
                labelOSDesc.ToolTip = toolTipCustom;
            }

            if (!string.IsNullOrEmpty(toolDescription))
                labelOSDesc.Content = toolDescription;

            imageOs.Source = (MainWindow.DPI < 120.0 ? new BitmapImage(new Uri("/ValdeLia;component/Images/cancel_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/ValdeLia;component/Images/cancel_120dpi.png", UriKind.Relative)));            
            CanContinue = false;
        }
        #endregion

        #endregion

        /// <summary>
        /// Starts true for each page instance, only ever moves to false, and is read only by
        /// PageHwTest_Loaded.
        /// </summary>
        private bool CanContinue = true;
    }
}
