using System;
using System.Windows;
using System.Windows.Controls;

namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageHelp.xaml
    /// </summary>
    public partial class PageHelp : UserControl, IPage
    {
        #region IPage Members

        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }
        #endregion

        /// <summary>
        /// RetryButton_Click is a no-op on this page, so the page is left only by another page
        /// switch.
        /// </summary>
        public PageHelp()
        {
            this.InitializeComponent();

            this.Loaded += new RoutedEventHandler(PageHelp_Loaded);
        }

       
        /// <summary>
        /// Called when the user clicks the next button on this page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>Returns false if the page cannot be left</returns>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing to do in the case
            return false;
        }

        /// <summary>
        /// The option button is blanked because this page does not use it, and closing is allowed
        /// since nothing is running.
        /// </summary>
        void PageHelp_Loaded(object sender, RoutedEventArgs e)
        {
            // An empty string is passed where other pages pass a caption, so the option button
            // carries no caption here.
            MainWindow.setOptionButtonText(String.Empty);
            MainWindow.canClose = true;
        }
    }
}
