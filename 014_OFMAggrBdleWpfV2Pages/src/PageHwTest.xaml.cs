/*
 * Shows the results of three checks as three status rows, each with a check label, an icon and a
 * description label. Nine public setters, three per row, put that row into an ok, warning or error
 * state by swapping its icon and, when given text, replacing its tooltip and description. The
 * hosting window must assign MainWindow before the page loads, because the Loaded handler and
 * every setter read MainWindow.DPI to choose between 96 and 120 dpi image files. Loading also sets
 * up the host's shared buttons. Retry closes the window, and Command does nothing on this page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using OFMBundleInterface;

namespace OFMAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageHwTest.xaml
    /// </summary>
    public partial class PageHwTest : UserControl, IPage, OFMBundleMain.IHwTestPage
    {
        /// <summary>
        /// Caption for this page; nothing in this class reads it.
        /// </summary>
        public string PageTitle { get; set; }
        /// <summary>
        /// Host window; it must be set before Loaded fires, because the load handler and all nine
        /// status setters dereference it.
        /// </summary>
        public BundleWindow MainWindow { get; set; }

        public PageHwTest()
        {
            InitializeComponent();
            Loaded += PageHwTest_Loaded;
        }

        /// <summary>
        /// Picks the guide icons by display density, then sets the host's action button to Next and
        /// its option button to Cancel, and allows the window to close.
        /// </summary>
        private void PageHwTest_Loaded(object sender, RoutedEventArgs e)
        {
            // A DPI below 120 selects the first path and 120 or more the second; at 96 the smaller
            // bitmap is used, at 144 the larger one. Both guide images use the same pair.
            ImgPdfInstGuide.Source = (MainWindow.DPI < 120 ? new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative)));
            ImgPdfQuickGuide.Source = (MainWindow.DPI < 120 ? new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative)));

            MainWindow.setActionButtonText("_Next");
            MainWindow.setOptionButtonText("_Cancel");
            MainWindow.canClose = true;
        }

        /// <summary>
        /// Closes the host window, then reports true to the caller.
        /// </summary>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        /// <summary>
        /// Returns false without doing anything.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Marks the first row as passed. A null or empty toolTip leaves whatever tooltip the row
        /// already had, and a null or empty description keeps the current label text, so only the
        /// icon is certain to change. Each of this row's three setters overwrites the icon, so the
        /// last call decides what is shown.
        /// </summary>
        public void setGraphicsOk(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                // This ToolTip type exposes Header and ToolText parts. One instance is shared by
                // the check label, the icon and the description, so hovering any of them shows the
                // same text.
                ToolTip tip = new ToolTip();
                tip.Header.Content = "ACE Driver";
                tip.ToolText.Content = toolTip;
                labelGrapicsCheck.ToolTip = tip;
                imageGraphics.ToolTip = tip;
                labelGrapicsDesc.ToolTip = tip;
            }

            if (!string.IsNullOrEmpty(toolDescription))
            {
                labelGrapicsDesc.Content = toolDescription;
            }

            // Same density rule as the load handler: below 120 uses the 96 dpi check image,
            // otherwise the 120 dpi one.
            imageGraphics.Source = (MainWindow.DPI < 120 ? new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/check_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/check_120dpi.png", UriKind.Relative)));
        }

        /// <summary>
        /// Same steps as setGraphicsOk, but installs the warning icon.
        /// </summary>
        public void setGraphicsWarning(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip tip = new ToolTip();
                tip.Header.Content = "ACE Driver";
                tip.ToolText.Content = toolTip;
                labelGrapicsCheck.ToolTip = tip;
                imageGraphics.ToolTip = tip;
                labelGrapicsDesc.ToolTip = tip;
            }

            if (!string.IsNullOrEmpty(toolDescription))
            {
                labelGrapicsDesc.Content = toolDescription;
            }

            imageGraphics.Source = (MainWindow.DPI < 120 ? new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/warning_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/warning_120dpi.png", UriKind.Relative)));
        }

        /// <summary>
        /// Same steps as setGraphicsOk, but installs the cancel icon for the error state.
        /// </summary>
        public void setGraphicsError(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip tip = new ToolTip();
                tip.Header.Content = "ACE Driver";
                tip.ToolText.Content = toolTip;
                labelGrapicsCheck.ToolTip = tip;
                imageGraphics.ToolTip = tip;
                labelGrapicsDesc.ToolTip = tip;
            }

            if (!string.IsNullOrEmpty(toolDescription))
            {
                labelGrapicsDesc.Content = toolDescription;
            }

            imageGraphics.Source = (MainWindow.DPI < 120 ? new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/cancel_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/cancel_120dpi.png", UriKind.Relative)));
        }

        /// <summary>
        /// Second-row counterpart of setGraphicsOk. It follows the same tooltip and description
        /// rules, but writes to the memory-named controls and uses a different fixed tooltip
        /// header.
        /// </summary>
        public void setMemoryOk(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip tip = new ToolTip();
                tip.Header.Content = "MS Office";
                tip.ToolText.Content = toolTip;
                labelMemoryCheck.ToolTip = tip;
                imageMemory.ToolTip = tip;
                labelMemoryDesc.ToolTip = tip;
            }

            if (!string.IsNullOrEmpty(toolDescription))
            {
                labelMemoryDesc.Content = toolDescription;
            }

            imageMemory.Source = (MainWindow.DPI < 120 ? new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/check_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/check_120dpi.png", UriKind.Relative)));
        }

        /// <summary>
        /// Second row, warning icon; otherwise identical to setMemoryOk.
        /// </summary>
        public void setMemoryWarning(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip tip = new ToolTip();
                tip.Header.Content = "MS Office";
                tip.ToolText.Content = toolTip;
                labelMemoryCheck.ToolTip = tip;
                imageMemory.ToolTip = tip;
                labelMemoryDesc.ToolTip = tip;
            }

            if (!string.IsNullOrEmpty(toolDescription))
            {
                labelMemoryDesc.Content = toolDescription;
            }

            imageMemory.Source = (MainWindow.DPI < 120 ? new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/warning_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/warning_120dpi.png", UriKind.Relative)));
        }

        /// <summary>
        /// Second row, cancel icon; otherwise identical to setMemoryOk.
        /// </summary>
        public void setMemoryError(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip tip = new ToolTip();
                tip.Header.Content = "MS Office";
                tip.ToolText.Content = toolTip;
                labelMemoryCheck.ToolTip = tip;
                imageMemory.ToolTip = tip;
                labelMemoryDesc.ToolTip = tip;
            }

            if (!string.IsNullOrEmpty(toolDescription))
            {
                labelMemoryDesc.Content = toolDescription;
            }

            imageMemory.Source = (MainWindow.DPI < 120 ? new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/cancel_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/cancel_120dpi.png", UriKind.Relative)));
        }

        /// <summary>
        /// Third-row counterpart of setGraphicsOk. It uses the OS-named controls and its own fixed
        /// tooltip header.
        /// </summary>
        public void setOsOk(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip tip = new ToolTip();
                tip.Header.Content = "Operating system";
                tip.ToolText.Content = toolTip;
                labelOsCheck.ToolTip = tip;
                imageOs.ToolTip = tip;
                labelOSDesc.ToolTip = tip;
            }

            if (!string.IsNullOrEmpty(toolDescription))
            {
                labelOSDesc.Content = toolDescription;
            }

            imageOs.Source = (MainWindow.DPI < 120 ? new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/check_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/check_120dpi.png", UriKind.Relative)));
        }

        /// <summary>
        /// Third row, warning icon; otherwise identical to setOsOk.
        /// </summary>
        public void setOsWarning(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip tip = new ToolTip();
                tip.Header.Content = "Operating system";
                tip.ToolText.Content = toolTip;
                labelOsCheck.ToolTip = tip;
                imageOs.ToolTip = tip;
                labelOSDesc.ToolTip = tip;
            }

            if (!string.IsNullOrEmpty(toolDescription))
            {
                labelOSDesc.Content = toolDescription;
            }

            imageOs.Source = (MainWindow.DPI < 120 ? new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/warning_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/warning_120dpi.png", UriKind.Relative)));
        }

        /// <summary>
        /// Third row, cancel icon; otherwise identical to setOsOk.
        /// </summary>
        public void setOsError(string toolTip, string toolDescription)
        {
            if (!string.IsNullOrEmpty(toolTip))
            {
                ToolTip tip = new ToolTip();
                tip.Header.Content = "Operating system";
                tip.ToolText.Content = toolTip;
                labelOsCheck.ToolTip = tip;
                imageOs.ToolTip = tip;
                labelOSDesc.ToolTip = tip;
            }

            if (!string.IsNullOrEmpty(toolDescription))
            {
                labelOSDesc.Content = toolDescription;
            }

            imageOs.Source = (MainWindow.DPI < 120 ? new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/cancel_96dpi.png", UriKind.Relative)) : new BitmapImage(new Uri("/OFMAggrBdleWpfV2;component/Images/cancel_120dpi.png", UriKind.Relative)));
        }
    }
}
