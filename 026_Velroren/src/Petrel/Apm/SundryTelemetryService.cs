/*
 * Fans app events, exceptions and flushes out to a list of telemetry brokers. The service counts
 * as enabled only when it has at least one Active broker and the base service also reports
 * enabled, and each send or flush checks this first. A send stamps one UTC time and passes it to
 * every broker, so all brokers record the same timestamp. Traces go only to the first
 * InsightsTelemetryBroker, and Stop stops the base service and then each broker.
 */
using Velroren.AppEvents;
using Velroren.AppEvents.Engine;

namespace Velroren.Petrel.Apm
{
    internal class SundryTelemetryService : ATelemetryService
    {
        public SundryTelemetryService()
        {
        }

        public SundryTelemetryService(IList<ITelemetryBroker> brokers)
        {
            // The caller's list is kept, not copied, so AddBroker and the caller share it.
            brokers_ = brokers ?? throw new ArgumentNullException("broker", "Telemetry broker cannot be null");
        }

        public void AddBroker(ITelemetryBroker broker)
        {
            if (broker != null)
                brokers_.Add(broker);
        }

        public override IAppEventPayload CreateAppEventPayload(string domain, string type)
        {
            // An event type without a registered manifest is reported to the brokers as an
            // "IsUnregisteredEvent" carrying the type and domain, and a payload is still returned.
            if (!IsAppEventManifestRegistered(domain, type) && IsServiceEnabled())
            {   
                var properties = new Dictionary<string, string>()
                {
                    {"UnregisteredEventType", type},
                    {"UnregisteredDomain", domain}
                };
                var ts = DateTime.UtcNow;
                // ToList gives a snapshot that has ForEach, which IList lacks.
                brokers_.ToList().ForEach(b => b.SendEvent("IsUnregisteredEvent", ts, properties));
            }

            return base.CreateAppEventPayload(domain, type);
        }

        public override sealed bool IsServiceEnabled()
        {
            if (brokers_.Count == 0)
                return false;

            if (brokers_.All(b => b.State != BrokerState.Active))
                return false;

            return base.IsServiceEnabled();
        }

        public override sealed void Stop()
        {
            base.Stop();
            brokers_.ToList().ForEach(b => b.Stop());
        }

        public override void SendEvent(IAppEventPayload payload)
        {
            // The duration is stopped even when the service is disabled and nothing is sent.
            payload.StopDuration();
            if (IsServiceEnabled())
            {
                var ts = DateTime.UtcNow;
                brokers_.ToList().ForEach(b => b.SendEvent(payload.EventType(), ts, payload.Properties()));
            }
        }
        
        public override void SendEvent<T>(string eventType, TelemetryEventJsonValue<T> o, IDictionary<string, string>? properties = null)
        {
            if(IsServiceEnabled())
            {
                var ts = DateTime.UtcNow;
                brokers_.ToList().ForEach(b => b.SendEvent<T>(eventType, o, ts, properties));
            }
        }

        public override void SendException(ITelemetryExceptionPayload payload)
        {
            if (IsServiceEnabled())
            {
                var ts = DateTime.UtcNow;
                brokers_.ToList().ForEach(b => b.SendException(payload, ts));
            }
        }

        public override void SendTrace(string message, IDictionary<string, string> props)
        {
           var broker = brokers_.OfType<InsightsTelemetryBroker>().FirstOrDefault();
            broker?.SendTrace(message, props);
        }

        public override void Flush(int ms = 500)
        {
            if (!IsServiceEnabled()) return;
            brokers_.ToList().ForEach(b => b.Flush(ms));
        }

        /// <summary>
        /// Returns a fresh list of each broker's runtime type and its current State, read through
        /// each broker's State getter at call time.
        /// </summary>
        internal IList<(Type type, BrokerState state)> GetRegisteredTelemetryBrokerTypesAndState()
        {
            var brokersList = new List<(Type type, BrokerState state)>();

            foreach(var broker in brokers_)
                brokersList.Add((broker.GetType(), broker.State));

            return brokersList;
        }

        private readonly IList<ITelemetryBroker> brokers_ = new List<ITelemetryBroker>();
    }
}
