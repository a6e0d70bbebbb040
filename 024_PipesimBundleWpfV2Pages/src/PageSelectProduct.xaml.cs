/*
 * Product selection page, reached from the option page. Next logs the click and shows
 * MainWindow.pageSelectPipesim. On load it picks three PDF icon images by MainWindow.DPI, using
 * 92dpi files below 120 and 120dpi files otherwise. The option handler does nothing and returns
 * false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace PipesimBundleWpfV2.Pages
{
	/// <summary>
	/// Interaction logic for PageSelectProduct.xaml
	/// </summary>
	public partial class PageSelectProduct : UserControl, IPage
	{
	#region constructor
		public PageSelectProduct()
		{
			InitializeComponent();
			Loaded += new RoutedEventHandler(PageSelectProduct_Loaded);
		}

		public bool CommandButton_Click(object sender, RoutedEventArgs e)
		{
			MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: On Select Product. Click 'Next'.");
			MainWindow.ShowPage(MainWindow.pageSelectPipesim);
			return true;
		}

		public bool RetryButton_Click(object sender, RoutedEventArgs e)
		{
			return false;
		}

		private void PageSelectProduct_Loaded(object sender, RoutedEventArgs e)
		{
			// check the DPI setting of the monitor and adjust the background images.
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
