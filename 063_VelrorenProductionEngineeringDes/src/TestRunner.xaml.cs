/*
 * Shows a test runner window on a new STA thread with its own dispatcher loop, so the caller's
 * thread is not blocked. Run starts the thread, and RunOnCurrentThread builds the window around a
 * view model made from the command-line service.
 */
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.CommandLine;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Desktop
{
    [ExcludeFromCodeCoverage]
	internal partial class TestRunnerWindow : Window
	{
        public TestRunnerWindow()
		{
			InitializeComponent();
		}

		public static void Run(CommandLineService commandLineArguments)
		{
			Thread threadStarter = new Thread(() =>
			{
				RunOnCurrentThread(commandLineArguments);
			});
			// WPF windows need a single-threaded apartment, which must be set before Start.
			threadStarter.SetApartmentState(ApartmentState.STA);
			threadStarter.Start();			
		}

		private static void RunOnCurrentThread(CommandLineService commandLineArguments)
		{
			var testRunner = new TestRunnerWindow()
			{
				DataContext = new TestRunnerViewModel(commandLineArguments)
			};

			// Shutting down the dispatcher on close makes Dispatcher.Run return, so the thread can
			// end.
			testRunner.Closed += (s, e) => testRunner.Dispatcher.InvokeShutdown();
			testRunner.Show();
			System.Windows.Threading.Dispatcher.Run();
		}
    }
}
