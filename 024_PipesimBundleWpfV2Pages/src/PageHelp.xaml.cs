/*
 * Shows a help page that handles neither button itself and allows the window to close.
 */
using System.Windows;
using System.Windows.Controls;
using PipesimBundleInterface;

namespace PipesimBundleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageHelp.xaml
    /// </summary>
    public partial class PageHelp : UserControl, IPage
    {
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        public PageHelp()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageHelp_Loaded);
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // Returns false and does nothing, the same as CommandButton_Click below.
            return false;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }
        void PageHelp_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears the option button's text; the action button keeps whatever text the previous
            // page set.
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.canClose = true;
        }
    }
}
