/*
 * Presents a recoverable error and passes the user's choice back through MainWindow. Retry sets
 * BundleResult to Retry, the action button sets it to Abort, and both then release
 * MainWindow.Main.BundleSemaphore. The two text setters run on the dispatcher thread before
 * changing controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PipesimBundleWpfV2.Pages
{
	public partial class PageFailedMessage : UserControl, IPage, OFMBundleMain.IErrorPage
	{
		private delegate void setErrorTextDelegate(string errorText);

		public string PageTitle { get; set; }
		
		public BundleWindow MainWindow { get; set; }

	#region constructor
		public PageFailedMessage()
		{
			InitializeComponent();
			Loaded += new RoutedEventHandler(PageFailedMessage_Loaded);
		}

		void PageFailedMessage_Loaded(object sender, RoutedEventArgs e)
		{
			MainWindow.setActionButtonText("_Abort");
			MainWindow.setOptionButtonText("_Retry");
			MainWindow.canClose = true;
		}
	#endregion

	#region public methods

		// reuse the retry button, used to retry a failed message
		public bool RetryButton_Click(object sender, RoutedEventArgs e)
		{
			MainWindow.setActionButtonText("_Cancel");
			MainWindow.setOptionButtonText(String.Empty);
			// BundleResult is written before the semaphore is released, so whatever waits on it
			// reads this choice; the buttons are relabelled first, leaving Cancel and no retry
			// option.
			MainWindow.BundleResult = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Retry;
			MainWindow.Main.BundleSemaphore.Release();
			return true;
		}

		public bool CommandButton_Click(object sender, RoutedEventArgs e)
		{
			MainWindow.BundleResult = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Abort;
			MainWindow.Main.BundleSemaphore.Release();
			return true;
		}

		/// <summary>
		/// The synchronous Invoke means a worker thread continues only after the control holds the
		/// new message.
		/// </summary>
		public void SetErrorText(string errorText)
		{
			this.Dispatcher.Invoke(new setErrorTextDelegate(setErrorText), new object[] { errorText });
		}

		public void SetErrorHeaderText(string headerText)
		{
			this.Dispatcher.Invoke(new setErrorTextDelegate(setErrorHeader), new object[] { headerText });
		}
	#endregion

	#region private methods
		private void setErrorText(string text)
		{
			ErrorText.Text = text;
		}

		private void setErrorHeader(string text)
		{
			ErrorHeader.Content = text;
		}
	#endregion
	}
}
