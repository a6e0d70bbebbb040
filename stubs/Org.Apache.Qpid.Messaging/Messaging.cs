// Stand-in for the Qpid messaging .NET binding, which wraps a native client library that can't be
// had here. It holds only the members the engine-service client calls, and hands the AMQP 1.0
// work on to the AMQPNetLite package. Addresses keep the Qpid form "name; {options}": the node
// name is used, the options are left to the broker.
using System;
using System.Collections.Generic;
using Amqp;
using Amqp.Framing;

namespace Org.Apache.Qpid.Messaging
{
    public class QpidException : Exception
    {
        public QpidException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>A span of time in milliseconds.</summary>
    public struct Duration
    {
        public Duration(ulong milliseconds)
        {
            Milliseconds = milliseconds;
        }

        public ulong Milliseconds { get; }

        public static Duration operator *(Duration duration, ulong factor)
        {
            return new Duration(duration.Milliseconds * factor);
        }
    }

    public static class DurationConstants
    {
        public static readonly Duration SECOND = new Duration(1000);
    }

    /// <summary>A node address; only its name reaches the broker.</summary>
    public class Address
    {
        public Address(string address)
        {
            Name = address.Split(';')[0].Trim();
        }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class Message
    {
        private byte[] _content = new byte[0];

        public Address ReplyTo { get; set; }
        public string CorrelationId { get; set; }
        public string MessageId { get; set; }
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
        public ulong ContentSize => (ulong)_content.Length;

        public void SetContent(byte[] content)
        {
            _content = (byte[])content.Clone();
        }

        public void GetContent(byte[] target)
        {
            Array.Copy(_content, target, _content.Length);
        }

        internal Amqp.Message ToAmqp()
        {
            var message = new Amqp.Message
            {
                BodySection = new Data { Binary = _content },
                Properties = new Properties { MessageId = MessageId, CorrelationId = CorrelationId, ReplyTo = ReplyTo?.Name },
                ApplicationProperties = new ApplicationProperties()
            };
            foreach (var property in Properties) message.ApplicationProperties[property.Key] = property.Value;
            return message;
        }

        internal static Message FromAmqp(Amqp.Message message)
        {
            var result = new Message
            {
                MessageId = message.Properties?.MessageId,
                CorrelationId = message.Properties?.CorrelationId,
                ReplyTo = message.Properties?.ReplyTo == null ? null : new Address(message.Properties.ReplyTo)
            };
            result._content = message.Body as byte[] ?? new byte[0];
            if (message.ApplicationProperties != null)
                foreach (var key in message.ApplicationProperties.Map.Keys)
                    result.Properties[key.ToString()] = message.ApplicationProperties.Map[key];
            return result;
        }
    }

    public class Connection
    {
        private readonly string _url;
        private readonly Dictionary<string, object> _options = new Dictionary<string, object>();
        private Amqp.Connection _connection;

        /// <param name="url">host:port of the broker.</param>
        public Connection(string url)
        {
            _url = url;
        }

        public bool IsOpen => _connection != null && !_connection.IsClosed;

        /// <summary>Options are kept; AMQPNetLite reconnects only when asked to open again.</summary>
        public void SetOption(string name, object value)
        {
            _options[name] = value;
        }

        public void Open()
        {
            _connection = Run(() => new Amqp.Connection(new Amqp.Address("amqp://" + _url)));
        }

        public Session CreateSession()
        {
            return new Session(Run(() => new Amqp.Session(_connection)));
        }

        public void Close()
        {
            Run(() => { _connection.Close(); return 0; });
        }

        internal static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (AmqpException e)
            {
                throw new QpidException(e.Message, e);
            }
        }
    }

    public class Session
    {
        private readonly Amqp.Session _session;
        private readonly List<Tuple<ReceiverLink, Amqp.Message>> _unacknowledged = new List<Tuple<ReceiverLink, Amqp.Message>>();
        private int _links;

        internal Session(Amqp.Session session)
        {
            _session = session;
        }

        public Receiver CreateReceiver(string address)
        {
            var name = new Address(address).Name;
            return new Receiver(this, Connection.Run(() => new ReceiverLink(_session, "receiver-" + _links++ + "-" + name, name)));
        }

        public Sender CreateSender(string address)
        {
            var name = new Address(address).Name;
            return new Sender(Connection.Run(() => new SenderLink(_session, "sender-" + _links++ + "-" + name, name)));
        }

        /// <summary>Accepts every message fetched on this session so far.</summary>
        public void Acknowledge()
        {
            lock (_unacknowledged)
            {
                foreach (var received in _unacknowledged) received.Item1.Accept(received.Item2);
                _unacknowledged.Clear();
            }
        }

        public void Close()
        {
            Connection.Run(() => { _session.Close(); return 0; });
        }

        internal void Received(ReceiverLink link, Amqp.Message message)
        {
            lock (_unacknowledged) _unacknowledged.Add(Tuple.Create(link, message));
        }
    }

    public class Receiver
    {
        private readonly Session _session;
        private readonly ReceiverLink _link;

        internal Receiver(Session session, ReceiverLink link)
        {
            _session = session;
            _link = link;
        }

        /// <summary>The next message, or null when none arrives within the timeout.</summary>
        public Message Fetch(Duration timeout)
        {
            var message = Connection.Run(() => _link.Receive(TimeSpan.FromMilliseconds(timeout.Milliseconds)));
            if (message == null) return null;
            _session.Received(_link, message);
            return Message.FromAmqp(message);
        }

        public void Close()
        {
            Connection.Run(() => { _link.Close(); return 0; });
        }
    }

    public class Sender
    {
        private readonly SenderLink _link;

        internal Sender(SenderLink link)
        {
            _link = link;
        }

        public void Send(Message message)
        {
            Connection.Run(() => { _link.Send(message.ToAmqp()); return 0; });
        }

        public void Close()
        {
            Connection.Run(() => { _link.Close(); return 0; });
        }
    }
}
