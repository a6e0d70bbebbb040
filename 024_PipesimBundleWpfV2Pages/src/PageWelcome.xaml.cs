/*
 * Welcome page. On load it labels the action button Next and picks the release-note PDF icon by
 * MainWindow.DPI, with the 92dpi file below 120 and the 120dpi file otherwise. Next shows
 * MainWindow.pageLicense, and the option button closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace PipesimBundleWpfV2.Pages
{
	public partial class PageWelcome : UserControl, IPage
	{

		public string PageTitle { get; set;}

		public BundleWindow MainWindow { get; set;}

	#region constructor
		public PageWelcome()
		{
			InitializeComponent();
			Loaded += new RoutedEventHandler(PageWelcome_Loaded);
		}
	
		void PageWelcome_Loaded(object sender, RoutedEventArgs e)
		{
			MainWindow.setActionButtonText("_Next");

			// check the DPI setting of the monitor and adjust the background images.
			ImgPdfRelNote.Source = (MainWindow.DPI < 120) 
				? new BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative))
				: new BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
		}
	#endregion

	#region public methods
		public bool CommandButton_Click(object sender, RoutedEventArgs e)
		{			
			MainWindow.ShowPage(MainWindow.pageLicense);
			return true;
		}

		/// <summary>
		/// Unlike the option handlers on the selection pages, this one acts and returns true.
		/// </summary>
		public bool RetryButton_Click(object sender, RoutedEventArgs e)
		{
			MainWindow.Close();
			return true;
		}

	#endregion

	}
}
