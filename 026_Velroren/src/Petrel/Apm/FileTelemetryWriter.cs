/*
 * Writes telemetry events to a log file through a BufferedFileRequests buffer. The constructor
 * calls Initialize, which leaves the writer Stopped when the config has no file name. Otherwise it
 * sets the static EventData session, project and version values, starts a buffer on the configured
 * file and marks the writer Active. Each send is accepted only while Active, turns its arguments
 * into an EventData with a UTC time and adds it to the buffer under the shared lock. Flush drains
 * the buffer under the same lock, and exceptions and traces are ignored.
 */
using Velroren.AppEvents.Engine;

namespace Velroren.Petrel.Apm
{
    internal class FileTelemetryWriter : ATelemetryBroker, IDisposable
    {
        public FileTelemetryWriter(TelemetryServiceContext context)
        {
            State = BrokerState.NotInitialized;
            this.context = context;
            Initialize(context.Config);
        }

        public override sealed BrokerState State
        {
            get
            {
                // An Active writer whose buffer no longer reports Ok is switched to Error for
                // good, since the base state is written, not just returned. The buffer is only
                // read when the base state is Active, which Initialize sets only after the buffer
                // exists.
                if(base.State == BrokerState.Active && !bufferedFileRequests.Ok)
                    base.State = BrokerState.Error;
                return base.State;
            }              
            set => base.State = value;
        }

        public override void Flush(int ms = 500)
        {
            if (State != BrokerState.Active) return;
            lock (_lock)
            {
                bufferedFileRequests.Flush(ms);
            }                  
        }

        public override void Stop()
        {
            base.Stop();
            // The null-conditional call covers a writer that never got a buffer because Initialize
            // stopped early.
            bufferedFileRequests?.Stop();
        }

        public override void SendEvent(string type, DateTime ts, IDictionary<string, string>? props = null)
        {
            if (State != BrokerState.Active)
            {
                TelemetryLogger.LogError("Unable to send event as the file service is disabled (" + State.ToString() + ")");
                return;
            }

            // The props are copied, so later changes to the caller's dictionary do not reach the
            // buffered event; null props stay null.
            var eventData = new EventData()
            {
                Time = TelemetryUtils.ToUtcTime(ts),
                EventType = type,
                Properties = props == null? null : new Dictionary<string, string>(props)
            };

            lock (_lock)
            {
                bufferedFileRequests.Add(eventData);
            }

        }

        public override void SendEvent<T>(string eventType, TelemetryEventJsonValue<T> obj, DateTime ts, IDictionary<string, string>? properties = null)
        {
            if (State != BrokerState.Active)
            {
                TelemetryLogger.LogError("Unable to send event as the file service is disabled (" + State.ToString() + ")");
                return;
            }
            var type = typeof(T);

            // When the caller gives no "Domain", the namespace of T is used. A dictionary that is
            // passed in is copied rather than changed in place.
            if (properties == null)
            {
                properties = new Dictionary<string, string>()
                {
                    { "Domain", type.Namespace }
                };
            }
            else if (!properties.ContainsKey("Domain"))
            {
                properties = new Dictionary<string, string>(properties) { { "Domain", type.Namespace } };
            }
   
            // Like the overload above, the properties are copied so that the buffered event does
            // not share the caller's dictionary.
            var eventData = new EventData()
            {
                Time = TelemetryUtils.ToUtcTime(ts),
                EventType = eventType,
                Properties = new Dictionary<string, string>(properties),
                JsonPayload = obj.Payload
            };

            lock (_lock)
            {
                bufferedFileRequests.Add(eventData);
            }


        }

        public override void SendException(ITelemetryExceptionPayload payload, DateTime ts)
        {
        }

        public override void SendTrace(string message, IDictionary<string, string> props)
        {
        }

        public void Dispose()
        {
            Stop();
        }


        private void Initialize(TelemetryConfig config)
        {
            if (string.IsNullOrEmpty(config.FileName))
            {
                TelemetryLogger.LogError("Filename is null. Logging has been disabled.");
                State = BrokerState.Stopped;
                return;
            }

            // These are static values on EventData, so they apply to every event from any writer,
            // not just this one.
            EventData.SessionId = config.SessionId;
            EventData.ProjectId = config.TenantName;
            EventData.AppVersion = config.AppVersion;

            bufferedFileRequests = new BufferedFileRequests
            {
                LogFileName = config.FileName
            };

            bufferedFileRequests.Initialize(100, 10, 10000);
            bufferedFileRequests.Start();
            State = BrokerState.Active;
        }

        private BufferedFileRequests bufferedFileRequests;
    }

}
