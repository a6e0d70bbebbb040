/*
 * A broker that is Active from construction and ignores its context; every flush and send does
 * nothing, so it counts as an Active broker while sending nothing.
 */
namespace Velroren.Petrel.Apm
{
    internal class MockTelemetryBroker : ATelemetryBroker
    {
        public MockTelemetryBroker(TelemetryServiceContext context)
        {
            State = BrokerState.Active;
        }

        public override sealed void Flush(int ms)
        {

        }

        public sealed override void SendEvent(string type, DateTime ts, IDictionary<string, string>? props = null)
        {
        }

        public sealed override void SendEvent<T>(string eventType, TelemetryEventJsonValue<T> o, DateTime ts, IDictionary<string, string>? properties = null)
        {
        }

        public sealed override void SendException(ITelemetryExceptionPayload payload, DateTime ts)
        {
        }

        public sealed override void SendTrace(string message, IDictionary<string, string> props)
        {
        }
    }
}
