/*
 * Runs the import service in a child process, serving it over a local named pipe until the parent
 * lets it go. The first argument names the pipe and the signalling events; if it is missing, a
 * fresh GUID is used. The second argument is the parent's process id. Once the host opens, a named
 * ready event is set. The main thread then blocks until a named close event fires or a helper
 * thread sees the parent end. It then closes the host and exits with code 0; any exception exits
 * with -1.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;

namespace Velroren.Production.Engineering.MdbImporter.Host
{
	class MdbImporterHost
	{
		const string LogCatagory = "General";

		const int ClientConnectWaitMilliseconds = 15000;

		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				// Format "N" gives 32 hex digits with no hyphens, so the name can sit inside the
				// pipe URI and the event names.
				var name = args.Length > 0 ? args[0] : Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
				// A missing id becomes -1, which matches no process, so the watcher falls back to
				// a key press; a non-numeric id throws and exits through the outer catch.
				int parentProcessId = args.Length > 1 ? int.Parse(args[1]) : -1;

				// указание базового адреса службы
				var serviceBaseAddress = "net.pipe://localhost/MdbImporterPipes/" + name;

				using (var host = new System.ServiceModel.ServiceHost(typeof(MdbImporterService), new Uri(serviceBaseAddress)))
				{
					host.Description.Behaviors.Add(new ServiceMetadataBehavior { HttpGetEnabled = false });

					// Buffers and the message limit of 16777216 bytes (16 MiB) let a whole DataSet
					// travel as one buffered message, and one-hour send and receive timeouts allow
					// long imports.
					var binding = new System.ServiceModel.NetNamedPipeBinding
					{
						Name = "Binding1",
						CloseTimeout = new TimeSpan(0, 1, 0),
						OpenTimeout = new TimeSpan(0, 10, 0),
						ReceiveTimeout = new TimeSpan(1, 0, 0),
						SendTimeout = new TimeSpan(1, 0, 0),
						TransactionFlow = false,
						TransferMode = System.ServiceModel.TransferMode.Buffered,
						TransactionProtocol = System.ServiceModel.TransactionProtocol.OleTransactions,
						HostNameComparisonMode = System.ServiceModel.HostNameComparisonMode.StrongWildcard,
						MaxBufferPoolSize = 524288,
						MaxBufferSize = 16777216,
						MaxConnections = 10,
						MaxReceivedMessageSize = 16777216,
						Security = new System.ServiceModel.NetNamedPipeSecurity
						{
							Mode = System.ServiceModel.NetNamedPipeSecurityMode.None
						}
					};
					host.AddServiceEndpoint(typeof(IMdbImporterService), binding, serviceBaseAddress);

					var cutsomizableHostPropertyInitializationAction = new Action<System.ServiceModel.ServiceHost>(serviceHost =>
					{
						serviceHost.CloseTimeout = new TimeSpan(0, 0, 15);
					});
					cutsomizableHostPropertyInitializationAction(host);

					// Putting the instance name in the event name lets the parent open this same
					// event; ManualReset keeps it signalled for later waiters.
					var readyEvent = new EventWaitHandle(false, EventResetMode.ManualReset, "MdbImporterProcessSignallingEvent" + name);
					host.Opened += (s, e) =>
					{
						System.Console.WriteLine(Strings.ServiceListening, serviceBaseAddress);
						readyEvent.Set();
					};

					// открываем host
					host.Open();

					// Wait for the "Ready" event; if it is not signalled in time, terminate this process.
					bool parentSignalled = readyEvent.WaitOne(ClientConnectWaitMilliseconds);
					if (!parentSignalled)
					{
						Environment.Exit(-1);
					}

					// Now wait for the parent to ask us to exit
					var closeEvent = new EventWaitHandle(false, EventResetMode.ManualReset, @"Local\" + name + "-Close");
					var parentExitEvent = new ManualResetEvent(false);
					var parentExitWaitThread = new Thread(() =>
					{
						WaitForParentExitOrKeyPress(parentProcessId);
						parentExitEvent.Set();
					});
					parentExitWaitThread.Start();

					// WaitAny returns the index of the handle that fired: 0 for the close request,
					// 1 once the watcher thread has finished.
					int result = WaitHandle.WaitAny(new WaitHandle[] { closeEvent, parentExitEvent });
					switch (result)
					{
						case 0:
							System.Console.WriteLine("Exiting due to signal from parent");
							break;
						case 1:
							System.Console.WriteLine("Exiting due to parent termination");
							break;
						default:
							System.Console.WriteLine("Exiting due to unknown reason");
							break;
					}

					// закрываем host
					host.Close();

					// Environment.Exit ends the process even while the watcher thread is still
					// blocked on the parent or on a key press.
					Environment.Exit(0);
				}
			}
			catch (Exception)
			{
				Environment.Exit(-1);
			}
		}

		/// <summary>
		/// Blocks until the given process exits; when GetProcessById finds no such process, for
		/// example for -1, it waits for a console key instead.
		/// </summary>
		static void WaitForParentExitOrKeyPress(int parentProcessId)
		{
			try
			{
				Process.GetProcessById(parentProcessId).WaitForExit();
			}
			catch (ArgumentException)
			{
				// No parent process is running: wait for a key press instead.
				System.Console.WriteLine(Strings.PressAnyKeyToExit);
				System.Console.ReadKey();
			}
			// else the parent has terminated
		}
	}
}
