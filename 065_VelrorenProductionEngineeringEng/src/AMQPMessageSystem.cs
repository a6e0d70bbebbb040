using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Org.Apache.Qpid.Messaging;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    /// <summary>
    /// Represents the AMQP message system
    /// </summary>
    public class AMQPMessageSystem : IMessageSystem, IDisposable
    {
        private IBroker _broker;
        private bool _brokerStarted;
        private Uri _addressToBroker;
        private CancellationToken _brokerCancellationToken;
        private Connection _connection;
        private ProcessFactory _processFactory;

        private string BrokerURL
        {
            get
            {
                return _addressToBroker.Host + ":" + _addressToBroker.Port.ToString();
            }
        }

        private readonly string _suggestedUrlToBroker;
        private readonly string _suggestedRootDir;
        private readonly ProcessFactory _suggestedProcessFactory;

        public AMQPMessageSystem(string rootDir, ProcessFactory processFactory)
            : this(null, rootDir, processFactory)
        {
        }

        /// <summary>
        /// Constructs an instance of <see cref="AMQPMessageSystem"/>
        /// </summary>
        /// <param name="urlToBroker">The URL of the broker to use. Use null for default.</param>
        /// <param name="rootDir"></param>
        /// <param name="processFactory"></param>
        public AMQPMessageSystem(string urlToBroker, string rootDir, ProcessFactory processFactory)
        {
            _suggestedUrlToBroker = urlToBroker;
            _suggestedRootDir = rootDir;
            _suggestedProcessFactory = processFactory;
        }

        /// <summary>
        /// Initialize the AMQP system by starting a broker and establishing a connection to it.
        /// </summary>
        public void Initialize()
        {
            // A quick check without the mutex; it is repeated inside the lock so that only one
            // caller creates the broker.
            if (_brokerStarted)
                return;

            // The mutex is named, so it is shared across processes and also serializes broker
            // start-up between them.
            mut.WaitOne();
            try
            {
                Console.WriteLine("Testing _brokerStarted");
                if (_brokerStarted)
                    return;

                Console.WriteLine("Creating Broker");
                _broker = CreateBroker(_suggestedUrlToBroker, _suggestedRootDir, _suggestedProcessFactory);
                _addressToBroker = _broker.Url;
                _processFactory = _suggestedProcessFactory;

                // This source is never cancelled, so the broker token is cancelled only by the
                // broker process stopping.
                var brokerCts = new CancellationTokenSource();
                _brokerCancellationToken = brokerCts.Token;
                Console.WriteLine("Starting Broker ({0}) ...", BrokerURL);
                _broker.Start(_brokerCancellationToken);

                _brokerStarted = true;
            }
            finally
            {
                mut.ReleaseMutex();
            }

            // The connection is opened outside the mutex, after the broker has been marked as
            // started.
            try
            {
                // Create a connection to the broker.
                _connection = new Connection(BrokerURL);
                // Reconnect lets the client retry while the freshly started broker is still coming
                // up.
                _connection.SetOption("reconnect", true);
                _connection.Open();
            }
            catch (Exception e)
            {
                throw new Exception("Cannot make connection to the URL: " + BrokerURL + ", " + e.Message, e);
            }
        }

        /// <summary>
        /// Create a connection to the broker.
        /// </summary>
        /// <returns>The created connection.</returns>
        public IMessageConnection CreateConnection()
        {
            // Initialize must have run first; otherwise _broker and _connection are null.
            if (_broker.IsCancelled())
            {
                throw new InvalidOperationException("AMQPMessageSystem.CreateConnection: The broker is no longer running...");
            }

            if (!_connection.IsOpen)
            {
                throw new InvalidOperationException("AMQPMessageSystem.CreateConnection: The connection to the broker has been closed.");
            }
            // Every connection shares one Qpid connection but opens its own session and reply
            // queue.
            return new AMQPMessageConnection(_connection);
        }

        /// <summary>
        /// Returns the string with connection parameters which can be passed to another process
        /// via command line and be used to set up connection to the AMQP broker
        /// <see cref="AMQPMessageSystem"/> object.
        /// </summary>
        /// <returns>Command line connection parameters</returns>
        public string ConnectionDetails
        {
            // Another process can pass this string on its command line to reach the same broker.
            get { return "--broker_url " + BrokerURL; }
        }

        public void Dispose()
        {
            Console.WriteLine("Disposing AMQPMessageSystem");
            // Close the connection to the broker
            if (_connection != null)
            {
                if (_connection.IsOpen)
                {
                    try
                    {
                        _connection.Close();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("AMQPMessageSystem Dispose: Error closing connection ignored: " + e.Message);
                    }
                }
                _connection = null;
            }

            // Stop the broker process
            if (_broker != null)
            {
                try
                {
                    // BrokerURL is read before Stop, while _addressToBroker is still set.
                    Console.WriteLine("Stopping Broker ({0}) ...", BrokerURL);
                    _broker.Stop();
                }
                catch (Exception e)
                {
                    Console.WriteLine("AMQPMessageSystem Dispose: Error stopping broker ignored: " + e.Message);
                }
                _broker = null;
            }
            // The flag is cleared so that a later Initialize starts a new broker.
            _brokerStarted = false;
            GC.SuppressFinalize(this);
        }

        private static IBroker CreateBroker(string urlToBroker, string rootDir, ProcessFactory processFactory)
        {
            // If the broker has not been specified externally, find an open port to use for
            // self started broker
            if (urlToBroker == null)
            {
                // The free port is found by letting the OS pick one and then releasing it; another
                // process could claim it before the broker binds.
                var usedPortNumber = GetAvailablePortNumber();
                var uriBuilder = new UriBuilder("amqp",
                    "127.0.0.1",
                                                usedPortNumber);
                urlToBroker = uriBuilder.Uri.AbsoluteUri;
            }
            return new AMQPBroker(new Uri(urlToBroker), rootDir, processFactory);
        }

        private static int GetAvailablePortNumber()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            try
            {
                listener.Start();
                // Port 0 asks the OS for any free port, so the port assigned on Start is the one
                // reported.
                return ((IPEndPoint)listener.LocalEndpoint).Port;
            }
            finally
            {
                listener.Stop();
            }
        }

        // Used to synchronize the initialization of this object. Used for correctness only, not performance
        private static Mutex mut = new Mutex(false, "AMQP{696500C8-5D1E-4E1E-9879-61EF2E5F564C}");
    }
}
