/*
 * Creates telemetry brokers by type from a table in which each of the three known broker types
 * maps to itself. CreateBroker<T> throws KeyNotFoundException for an unregistered T, logs and
 * returns null when the constructor fails, and logs a warning but still returns a broker that is
 * not Active.
 */
using Velroren.AppEvents.Engine;

namespace Velroren.Petrel.Apm
{
    internal static class TelemetryBrokerFactory
    {
        static TelemetryBrokerFactory()
        {
            registeredTypes = new Dictionary<Type, Type>();
            registeredTypes.Add(typeof(FileTelemetryWriter), typeof(FileTelemetryWriter));
            registeredTypes.Add(typeof(InsightsTelemetryBroker), typeof(InsightsTelemetryBroker));
            registeredTypes.Add(typeof(MockTelemetryBroker), typeof(MockTelemetryBroker));
        }

        internal static ITelemetryBroker? CreateBroker<T>(TelemetryServiceContext context) where T: ITelemetryBroker
        {
            var type = typeof(T);

            ITelemetryBroker? broker = null;
            var ctorType = registeredTypes[type];
            try
            {
                // The type needs a public constructor taking only the context; exceptions from it
                // arrive wrapped by Activator and are logged in the catch.
                broker = Activator.CreateInstance(ctorType, new object[] { context }) as ITelemetryBroker;
            }
            catch (Exception ex)
            {
                TelemetryLogger.LogException(ex);
            }

            if (broker != null && broker.State != BrokerState.Active)
                TelemetryLogger.LogWarning($"{context.Config.Target} is disabled ({broker.State})");


            return broker;
        }

        private static Dictionary<Type,Type> registeredTypes;
    }
}
