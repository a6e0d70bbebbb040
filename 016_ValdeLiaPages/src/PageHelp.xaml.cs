/*
 * Help page of the bundle window: once loaded, it blanks the window's option button text and sets
 * canClose to true. Its two IPage click handlers do nothing but return false. MainWindow must be
 * assigned before the Loaded event fires, because the handler dereferences it without a check.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using OFMBundleInterface;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageHelp.xaml
    /// </summary>
    public partial class PageHelp : UserControl, IPage
    {
        #region Properties
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }
        #endregion

        #region Constructor
        public PageHelp()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageHelp_Loaded);
        }
        #endregion

        #region Methods
        #region Interface
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }
        #endregion
        #endregion

        #region EventHandlers
        private void PageHelp_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setOptionButtonText(String.Empty);
            MainWindow.canClose = true;
        }
        #endregion

    }
}
