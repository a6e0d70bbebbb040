using System;
using System.Diagnostics;
using System.IO;
using System.Reactive.Subjects;
using System.Threading;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    /// <summary>
    /// Represents the qpidd message broker.
    /// </summary>
    internal sealed class AMQPBroker : IBroker
    {
        public Uri Url { get; private set; }

        private IProcess BrokerProcess { get; set; }
        private ProcessStateSupervision _processStateSupervision;
        private readonly Subject<string> _messagesFromBroker = new Subject<string>();
 
        private CancellationToken _cancellationToken;
        private readonly string _brokerProcessFileName;
        private TempFolder _brokerFolderPath;
        private readonly ProcessFactory _processFactory;

        // This is for testing purposes only 
        internal static AMQPBroker CreateAMQPBroker(Uri address, string rootDir, ProcessFactory processFactory)
        {
            return new AMQPBroker(address, rootDir, processFactory);
        }
         
        /// <summary>
        /// Constructs an instance of <see cref="AMQPBroker"/>
        /// </summary>
        /// <param name="address"></param>
        /// <param name="rootDir"></param>
        /// <param name="processFactory"></param>
        internal AMQPBroker(Uri address, string rootDir, ProcessFactory processFactory)
        {
            Url = address;
            _brokerProcessFileName = GetBrokerProcessFilename(rootDir);
            _processFactory = processFactory;
        }

        /// <summary>
        /// Start the broker process.
        /// </summary>
        public void Start(CancellationToken cancellationTokenFromParent)
        {
            // A fresh temporary folder serves as the broker data dir on every Start and is removed
            // in Stop.
            _brokerFolderPath = new TempFolder();

            const string logArgs = " --log-disable notice- " +
                                   " --log-to-stderr no --log-to-stdout no";

            var processArguments = string.Format("--auth no --data-dir \"{0}\" " +
                                                 "--interface {1} -p {2} {3}",
                                                 _brokerFolderPath.TempPath, "127.0.0.1", Url.Port, logArgs);
            if (!File.Exists(_brokerProcessFileName))
            {
                throw new FileNotFoundException(string.Format("AMQPBroker.Start: The broker executable could not be found: {0}",
                    _brokerProcessFileName));
            }

            // Create and start the broker process.
            BrokerProcess = CreateProcess(_brokerProcessFileName, processArguments);
            // If the process has already exited right after launch, the port is probably taken or
            // another broker is already running.
            if (BrokerProcess.HasExited)
            {
                throw new InvalidOperationException("AMQPBroker.Start: The broker could not be started. Maybe an instance is already running...");
            }
            Console.WriteLine("Broker process is running...");

            // Supervision cancels its token when the broker process ends; combined with the linked
            // token below, IsCancelled then reports true.
            _processStateSupervision = new ProcessStateSupervision(BrokerProcess);

            // Link the parent and our own cancellation tokens
            var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationTokenFromParent, _processStateSupervision.CancellationToken);
            // The token fires when either the parent cancels or the broker process dies.
            _cancellationToken = cts.Token;
        }

        /// <summary>
        /// Stop the broker process.
        /// </summary>
        public void Stop()
        {
            // Stop calls members that Start sets, so it must only follow a successful Start.
            if (!BrokerProcess.HasExited)
            {
                BrokerProcess.Kill();
            }
            _brokerFolderPath.Dispose();

            _processStateSupervision.Dispose();
        }

        /// <summary>
        /// Observable mechanism to receive broker status messages
        /// Subscribe by calling observable.Subscribe(() => {...})
        /// </summary>
        /// <param name="observer"></param>
        /// <returns></returns>
        public IDisposable SubscribeToMessagesFromBroker(IObserver<string> observer)
        {
            // Since Subject is throwing when throwing an exception, so we cancel ourselves, instead
            _cancellationToken.ThrowIfCancellationRequested();

            // Only the unsubscribe action is kept, wrapped so the caller can release the
            // subscription with Dispose.
            Action releaseSubscription = _messagesFromBroker.Subscribe(observer).Dispose;
            return new DisposableAction(releaseSubscription);
        }

        public bool IsCancelled()
        {
            return _cancellationToken.IsCancellationRequested;
        }

        /// <summary>
        /// Create and start a process.
        /// </summary>
        /// <param name="processName">The process to create and start.</param>
        /// <param name="arguments">The arguments to use when creating the process.</param>
        /// <returns>The created process object.</returns>
        private IProcess CreateProcess(string processName, string arguments)
        {
            var startInfo = new ProcessStartInfo
            {
                CreateNoWindow = !ShowBrokerProcessConsole(),
                UseShellExecute = false,
                FileName = processName,
                WindowStyle = ProcessWindowStyle.Normal,
                Arguments = arguments
            };
            var process = _processFactory.CreateAndStartProcess(startInfo);

            Console.WriteLine("Broker process started. Process Id = {0}", process.Id);

            return new ProcessImpl(process);
        }

        private static bool ShowBrokerProcessConsole()
        {
            // ES_SHOW_BROKER=true shows a console window for the broker; a missing or unparsable
            // value hides it.
            var showBrokerEnvironemnt = Environment.GetEnvironmentVariable("ES_SHOW_BROKER");
            if (showBrokerEnvironemnt == null)
                return false;

            bool outcome;
            if (!bool.TryParse(showBrokerEnvironemnt, out outcome))
                return false; //defaults to false if unable to parse

            return outcome;
        }

        private static string GetBrokerProcessFilename(string rootDir)
        {
            return Path.Combine(rootDir, "broker", "qpidd.exe");
        }
    }
}
