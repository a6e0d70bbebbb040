/*
 * Acts as the wizard's opening page. On load it sets the action button to Next and picks the PDF
 * icon images to match the display DPI. The action button goes to the license page, and the option
 * button closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageWelcome.xaml
    /// </summary>
    public partial class PageWelcome : UserControl, IPage
    {
        public PageWelcome()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageWelcome_Loaded);
        }

        private void PageWelcome_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Next");


            // A DPI below 120 selects the 92dpi image, and 120 or more selects the 120dpi image;
            // for example, 96 gives the 92dpi image and 144 gives the 120dpi one. Each image gets
            // its own BitmapImage loaded from a resource in the ValdeLia assembly.
            this.ImgPdfRelNote.Source = MainWindow.DPI < 120 ? new System.Windows.Media.Imaging.BitmapImage(new Uri("/ValdeLia;component/Images/pdf-92dpi.png", UriKind.Relative)) : new System.Windows.Media.Imaging.BitmapImage(new Uri("/ValdeLia;component/Images/pdf-120dpi.png", UriKind.Relative));
            this.ImgPdfInstallationGuide.Source = MainWindow.DPI < 120 ? new System.Windows.Media.Imaging.BitmapImage(new Uri("/ValdeLia;component/Images/pdf-92dpi.png", UriKind.Relative)) : new System.Windows.Media.Imaging.BitmapImage(new Uri("/ValdeLia;component/Images/pdf-120dpi.png", UriKind.Relative));
            this.ImgPdfLangGuide.Source = MainWindow.DPI < 120 ? new System.Windows.Media.Imaging.BitmapImage(new Uri("/ValdeLia;component/Images/pdf-92dpi.png", UriKind.Relative)) : new System.Windows.Media.Imaging.BitmapImage(new Uri("/ValdeLia;component/Images/pdf-120dpi.png", UriKind.Relative));
        }

        #region IPage Members

        public string PageTitle { get; set; }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // Navigation always goes to the license page, and the click is reported as handled.
            MainWindow.ShowPage(MainWindow.pageLicense);
                
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // On this page the option button closes the window instead of going back.
            MainWindow.Close();
            return true;
        }

        public BundleWindow MainWindow { get; set; }

        #endregion
    }
}
