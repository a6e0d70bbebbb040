/*
 * Defines a telemetry broker that sends timestamped events, typed JSON events and exceptions, plus
 * untimestamped traces, and that flushes, stops and reports a lifecycle state.
 */
using System;
using System.Collections.Generic;


namespace Velroren.Petrel.Apm
{
    public enum BrokerState
    {
        NotInitialized = 0,
        Active         = 1,
        Stopped        = 2,
        Error          = 3
    }


    public interface ITelemetryBroker
    {
        void SendEvent(string type, DateTime ts, IDictionary<string, string> props = null);

        /// <summary>
        /// The class constraint limits T to reference types, and properties default to null when
        /// omitted.
        /// </summary>
        void SendEvent<T>(string eventType, TelemetryEventJsonValue<T> o, DateTime ts, IDictionary<string, string> properties = null) where T : class;

        void SendException(ITelemetryExceptionPayload payload, DateTime ts);

        void SendTrace(string message, IDictionary<string, string> props);

        void Flush(int ms);

        void Stop();

        BrokerState State { get; }
    }
}
