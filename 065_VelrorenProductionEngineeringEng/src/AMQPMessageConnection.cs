using System;
using Org.Apache.Qpid.Messaging;
using System.Threading;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    /// <summary>
    /// Represents a connection belonging to specified message system
    /// </summary>
    internal class AMQPMessageConnection : IMessageConnection, IDisposable
    {
        /// <summary>
        /// Wraps the private receiver so fetches stop early when the caller's token is cancelled.
        /// </summary>
        readonly CancellableFetch _requestStrategy;
        /// <summary>
        /// Incremented once per Send and used as both message id and correlation id, so ids restart
        /// at 1 for every connection instance.
        /// </summary>
        private int _sentMessageId;
        private readonly Connection _connection;
        private readonly Session _session;

        private readonly Receiver _privateReceiver;

        // Returns the QPid address of the private response queue for this connection.
        // This address must be included in all outgoing messages from this connection so
        // that the broker knows where to route the responses.
        public string Address { get; private set; }

        // Removes and deletes a queue from the message broker
        public void DeleteQueue(string queueAddress)
        {
            try
            {
                // Opening a receiver with delete: always and closing it straight away makes the
                // broker drop the queue when that receiver closes.
                var fullAddress = string.Format("{0}; {{create: always, delete: always}}", queueAddress);
                var receiver = _session.CreateReceiver(fullAddress);
                receiver.Close();
            }
            catch (QpidException ex)
            {
                // A failure here is only logged, so deleting a queue that is already gone does not
                // reach the caller.
                Console.WriteLine("AMQPMessageConnection DeleteQueue exception ignored: " + ex.Message);
                // Delete may throw if queue is already deleted
            }
        }

        /// <summary>
        /// Constructs an instance of <see cref="AMQPMessageConnection"/>
        /// </summary>
        /// <param name="connection">The connection to the message broker</param>
        public AMQPMessageConnection(Connection connection)
        {
            _connection = connection;
            _session = _connection.CreateSession();

            // Create a queue strategy for receiving response queues
            var privateQueueName = CreateUniqueResponseQueueName();
            // With delete: always the broker removes this reply queue once the receiver below
            // closes, so no responses outlive the connection.
            Address = string.Format("{0}; {{create: always, delete: always}}", privateQueueName);

            // The receiver is created before any Send, so the reply queue exists before a ReplyTo
            // can name it.
            _privateReceiver = _session.CreateReceiver(Address);
            _requestStrategy = new CancellableFetch(_privateReceiver);
        }
        /// <summary>
        /// Performs freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // The receiver is closed before the session that owns it; the shared connection
                // stays open because the message system owns it.
                _privateReceiver.Close();
                _session.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("AMQPMessageConnection Dispose: Error closing receiver or session ignored: " + e.Message);
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sends a message to the specified address and returns the id of the sent message.
        /// </summary>
        public int Send(string sendToAddress, byte[] body, string inResponseTo)
        {
            if (string.IsNullOrWhiteSpace(sendToAddress))
            {
                throw new Exception("AMQPMessageConnection Send failed: Empty address specified");
            }

            // The id is taken before the sender is created, so a failed send still uses up one id.
            _sentMessageId++;

            // Without delete: always, the target queue is created if missing and left on the
            // broker.
            var fullAddress = string.Format("{0}; {{create: always}}", sendToAddress);
            var sender = _session.CreateSender(fullAddress);
            
            // ReplyTo points at this connection's private queue, so every response to this message
            // comes back to TryReceive here.
            var msg = new Message {ReplyTo = new Address(Address), CorrelationId = _sentMessageId.ToString(), MessageId = _sentMessageId.ToString()};
            if (!string.IsNullOrEmpty(inResponseTo))
            {
                msg.Properties.Add("in-reply-to", inResponseTo);
            }

            msg.SetContent(body);
            sender.Send(msg);
            // A sender is opened and closed for each message, so a sender is never kept per
            // address.
            sender.Close();

            return _sentMessageId;
        }

        /// <summary>
        /// Retrieves the next message.
        /// </summary>
        /// <param name="timeout"></param>
        /// <param name="messagebody"></param>
        /// <param name="inResponseTo"></param>
        /// <param name="receivedMessageId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public bool TryReceive(TimeSpan timeout, out byte[] messagebody, out string inResponseTo, out string receivedMessageId, CancellationToken cancellationToken)
        {
            // Whole seconds only: 1.9 s becomes 1 s and 0.5 s becomes 0, and a negative timeout is
            // clamped to 0 rather than wrapping as an unsigned value.
            var timeoutInSeconds = DurationConstants.SECOND*(ulong)Math.Max(0L, (long)timeout.TotalSeconds);

            // One retry is allowed after a QpidException before null is returned.
            Message message = _requestStrategy.Fetch(timeoutInSeconds, 1, cancellationToken);
            if (message == null)
            {
                receivedMessageId = null;
                inResponseTo = null;
                messagebody = null;
                return false;
            }

            // The session is acknowledged as soon as a message arrives, before its content is
            // copied out.
            _session.Acknowledge();

            messagebody = new byte[message.ContentSize];
            message.GetContent(messagebody);
            receivedMessageId = message.MessageId;
            // The in-reply-to property is handed back as inResponseTo; without it, the sender's
            // correlation id is used.
            object inReplyTo;
            inResponseTo = message.Properties.TryGetValue("in-reply-to", out inReplyTo) && inReplyTo != null
                ? inReplyTo.ToString()
                : message.CorrelationId;

            return true;
        }

        /// <summary>
        /// Creates the unique response queue name.
        /// </summary>
        /// <returns>The unique response queue name</returns>
        private static string CreateUniqueResponseQueueName()
        {
            var guid = Guid.NewGuid();
            // A new GUID makes each connection's reply queue name distinct on the shared broker.
            return "ipr-response-queue-" + guid;
        }
    }
}
