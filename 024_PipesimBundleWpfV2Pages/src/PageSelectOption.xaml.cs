/*
 * Option-selection page. On load it picks low- or high-DPI versions of its ocean background and
 * three PDF icon images from MainWindow.DPI. It then labels the action button Next, clears the
 * option button and lets the window close. Next logs the click and shows
 * MainWindow.pageSelectProduct.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace PipesimBundleWpfV2.Pages
{
	/// <summary>
	/// Interaction logic for PageSelectOption.xaml
	/// </summary>
	public partial class PageSelectOption : UserControl, IPage
	{
	#region constructor
		public PageSelectOption()
		{
			InitializeComponent();
			Loaded += new RoutedEventHandler(PageSelectOption_Loaded);
		}

		public bool CommandButton_Click(object sender, RoutedEventArgs e)
		{
			MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: On Select Option page. Click Next.");
			MainWindow.ShowPage(MainWindow.pageSelectProduct);
			return true;
		}

		/// <summary>
		/// This page has no option action: nothing changes and false is returned.
		/// </summary>
		public bool RetryButton_Click(object sender, RoutedEventArgs e)
		{
			return false;
		}

		/// <summary>
		/// Every line reads MainWindow, so it must be assigned before the page loads. Example: at
		/// DPI 96 each image uses its 92dpi file; at 120 or above, its 120dpi file.
		/// </summary>
		private void PageSelectOption_Loaded(object sender, RoutedEventArgs e)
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

			MainWindow.setActionButtonText("_Next");
			MainWindow.setOptionButtonText(String.Empty);
			MainWindow.canClose = true;
		}

	#endregion

	#region Properties

		public string PageTitle { get; set;}

		public BundleWindow MainWindow { get; set;}

	#endregion
	}
}
