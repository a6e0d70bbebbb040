/*
 * Offers Reboot or Cancel when a restart is pending. AddBundleToScheduler decides the restart
 * task: Reboot calls MainWindow.Main.AddRestartTask when the flag is true, and Cancel calls
 * RemoveRestartTask when it is false. Both buttons log their choice and close the window, and
 * Reboot also sets DoAReboot to RebootPage.Reboot first.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using PipesimBundleUI;

namespace PipesimBundleWpfV2.Pages
{
	public partial class PageRebootLater : UserControl, IPage, OFMBundleMain.IRebootLaterPage
	{
		private delegate void setTextDelegate(string text);

		private bool _AddBundleToScheduler;
		public bool AddBundleToScheduler
		{
			get { return _AddBundleToScheduler; }
			set { _AddBundleToScheduler = value; }
		}

		public string PageTitle { get; set;}
		
		public BundleWindow MainWindow { get; set;}

	#region constructor
		public PageRebootLater()
		{
			InitializeComponent();
			Loaded += new RoutedEventHandler(PageRebootLater_Loaded);
		}

		void PageRebootLater_Loaded(object sender, RoutedEventArgs e)
		{
			MainWindow.setOptionButtonText("_Cancel");
			MainWindow.setActionButtonText("_Reboot");
			MainWindow.canClose = true;

			MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Reboot later page."); 
		}
	#endregion

	#region public methods
		// Option Button, i.e. Cancel
		public bool RetryButton_Click(object sender, RoutedEventArgs e)
		{
			// With the flag true, Cancel leaves any restart task in place.
			if (!AddBundleToScheduler)
			{
				MainWindow.Main.RemoveRestartTask();
			}

			MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Reboot later page, Cancel.");
			MainWindow.Close();
			return true;
		}

		// Reboot Button
		public bool CommandButton_Click(object sender, RoutedEventArgs e)
		{
			if (AddBundleToScheduler)
			{
				MainWindow.Main.AddRestartTask();
			}

			// Set before Close, so the reboot request is already recorded when the window closes.
			MainWindow.Main.DoAReboot = RebootPage.Reboot;
			MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Reboot later page, doing a reboot");
			MainWindow.Close();
			return true;
		}

		public void SetRebootDialogText( string text )
		{
			this.Dispatcher.Invoke(new setTextDelegate(this.setRebootText), new object[] { text });
		}
	#endregion


	#region private methods
		private void setRebootText(string text)
		{
			// Trim removes leading and trailing whitespace, so text padded with spaces or line
			// breaks shows flush; null text throws here, on the UI thread.
			labelRebootText.Content = text.Trim();
		}
	#endregion
	}
}
