/*
 * Shows the final failure page. Other code pushes header text, error text and a list of log file
 * paths through the public setters. Each setter runs its work on the page's dispatcher thread
 * through Dispatcher.Invoke before touching any control. Log paths that are empty or missing on
 * disk are dropped, and a double-click on a listed path opens it in Notepad. Once loaded, the page
 * clears the option button, labels the action button Close and lets the window close, so
 * MainWindow must be set before the page loads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Diagnostics;
using PipesimBundleUI;


namespace PipesimBundleWpfV2.Pages
{
	public partial class PageFailed : UserControl, IPage, OFMBundleMain.IFailedPage
	{

		private delegate void setLogFilesPointersDelegate(IList<String> logFiles);
		private delegate void setTextDelegate(String headerText);

		public string PageTitle { get; set; }

		public BundleWindow MainWindow { get; set; }

	#region constructor
		public PageFailed()
		{
			InitializeComponent();
			Loaded += new RoutedEventHandler(PageFailed_Loaded);
		}

		void PageFailed_Loaded(object sender, RoutedEventArgs e)
		{
			MainWindow.setOptionButtonText(String.Empty);
			MainWindow.setActionButtonText("_Close");
			MainWindow.canClose = true;
		}
	#endregion

	#region public methods
		public bool CommandButton_Click(object sender, RoutedEventArgs e)
		{
			MainWindow.Close();
			return true; 
		}

		/// <summary>
		/// Blocks until setLogFilesPointers has run on the UI thread, so a caller on a worker
		/// thread can pass the list directly.
		/// </summary>
		public void setErrorLogFileList(IList<String> logFiles)
		{
			this.Dispatcher.Invoke(new setLogFilesPointersDelegate(setLogFilesPointers), new object[] { logFiles });
		}

		public void SetHeaderText( String text )
		{
			this.Dispatcher.Invoke(new setTextDelegate(setHeaderText), new object[] { text });
		}

		public void SetErrorText(String errorText)
		{
			this.Dispatcher.Invoke(new setTextDelegate(setErrorText), new object[] { errorText });
		}

		public bool RetryButton_Click(object sender, RoutedEventArgs e)
		{
			return false;
		}
	#endregion 


	#region private methods
		/// <summary>
		/// Adds to the list rather than replacing it, so calling twice with the same paths lists
		/// each file twice. A null entry, or a path whose file no longer exists (for example a log
		/// deleted after the failure), is skipped.
		/// </summary>
		private void setLogFilesPointers(IList<String> logFiles)
		{
			foreach (String fileName in logFiles)
			{
				// Just want to make sure the file is there.
				if(!String.IsNullOrEmpty( fileName ) && File.Exists(fileName))
				   ErrorList.Items.Add(fileName);
			}
		}

		private void setHeaderText(String text)
		{
			HeaderText.Content = text;
		}

		private void setErrorText(String errorText)
		{
			// Null or empty text collapses the error text control; any other text is written to it
			// and the option button text is cleared again.
			if( String.IsNullOrEmpty(errorText))
			{
				ErrorText.Visibility = Visibility.Collapsed;
			}
			else
			{
				ErrorList.Visibility = Visibility.Visible;
				MainWindow.setOptionButtonText(String.Empty);  // no retry button after an error message.
				ErrorText.Text = errorText;
			}
		}

		private void ErrorList_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			OpenSelectedErrorLogFile();
		}

		private void OpenSelectedErrorLogFile()
		{
			if (ErrorList.SelectedItem == null)
				return;

			// Only string items are opened, and only when the file still exists at the moment of
			// the click.
			if (ErrorList.SelectedItem is string)
			{
				String fileName = ErrorList.SelectedItem as String;
				if (!File.Exists(fileName))
					return;

				try
				{
					// Prepare the process to run
					ProcessStartInfo start = new ProcessStartInfo();

					// Enter in the command line arguments, everything you would enter after the executable name itself
					start.Arguments = fileName;

					// Enter the executable to run, including the complete path  (notepad will open and load the logfile)
					start.FileName = "notepad.exe";


					// Each listed exception from starting Notepad is shown in a message box
					// instead of propagating out of the double-click handler.
					Process.Start(start);
				}
				catch (ObjectDisposedException oEx)
				{
					System.Windows.Forms.MessageBox.Show(oEx.Message);
				}
				catch (InvalidOperationException opEx)
				{
					System.Windows.Forms.MessageBox.Show(opEx.Message);
				}
				catch (ArgumentNullException aEx)
				{
					System.Windows.Forms.MessageBox.Show(aEx.Message);
				}
				catch (System.ComponentModel.Win32Exception win32Ex)
				{
					System.Windows.Forms.MessageBox.Show(win32Ex.Message);
				}
			}
		}
	
	#endregion
	}
}
