/*
 * Pipesim selection page. On load it sets its ocean background and three PDF icon images, each
 * from the 92dpi file when MainWindow.DPI is below 120 and from the 120dpi file otherwise. Next
 * logs the click and shows MainWindow.pageLicense, and the option handler does nothing and returns
 * false. Its Loaded handler leaves the button texts and canClose as they were.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace PipesimBundleWpfV2.Pages
{
	/// <summary>
	/// Interaction logic for PageSelectPipesim.xaml
	/// </summary>
	public partial class PageSelectPipesim : UserControl, IPage
	{
	#region constructor
		public PageSelectPipesim()
		{
			InitializeComponent();
			Loaded +=new RoutedEventHandler(PageSelectPipesim_Loaded);
		}

		public bool CommandButton_Click(object sender, RoutedEventArgs e)
		{
			MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: On Select Pipesim page. Click 'Next'.");
			// In the page order shown, this page follows pageSelectProduct and leads to the
			// license page.
			MainWindow.ShowPage(MainWindow.pageLicense);
			return true;
		}

		public bool RetryButton_Click(object sender, RoutedEventArgs e)
		{
			return false;
		}
		
		private void PageSelectPipesim_Loaded(object sender, RoutedEventArgs e)
		{
			// check the DPI setting of the monitor and adjust the background images.
			ImgOcean.Source = (MainWindow.DPI < 120) 
				? new BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/ocean_92dpi.png", UriKind.Relative))
				: new BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/ocean_120dpi.png", UriKind.Relative));

			ImgPdfRelNote.Source = (MainWindow.DPI < 120) 
				? new BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative))
				: new BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));

			ImgPdfWhatsNew.Source = (MainWindow.DPI < 120) 
				? new BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative))
				: new BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));

			ImgPdfLicensingGuide.Source = (MainWindow.DPI < 120) 
				? new BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative))
				: new BitmapImage(new Uri("/PipesimBundleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
		}

	#endregion


	#region Properties

		public string PageTitle { get; set;}

		public BundleWindow MainWindow { get; set;}

	#endregion
	}
}
