using System;
using System.Collections.Generic;
using Velroren.AppEvents;

namespace Velroren.Petrel.Apm;

using Velroren.AppEvents.Engine;

/// <summary>
/// Telemetry service
/// </summary>
internal class TelemetryService : ATelemetryService
{
    internal readonly ITelemetryBroker broker_;

    internal TelemetryService(ITelemetryBroker broker)
    {
        broker_ = broker ?? throw new ArgumentNullException(nameof(broker), "Telemetry broker cannot be null");
    }

    /// <summary>
    /// Create application-level even with specific 'domain' and 'type' to provide context to recipients
    /// </summary>
    public override IAppEventPayload CreateAppEventPayload(string domain, string type)
    {
        // An unknown domain/type pair is still turned into a payload; it is only reported once as
        // an "IsUnregisteredEvent" event.
        if (!IsAppEventManifestRegistered(domain, type))
        {
            // The report is skipped while the service is disabled, so unregistered events go
            // unnoticed in that state.
            if (IsServiceEnabled())
            {
                var properties = new Dictionary<string, string>
                {{"UnregisteredEventType", type}, {"UnregisteredDomain", domain}};
                broker_.SendEvent("IsUnregisteredEvent", DateTime.UtcNow, properties);
            }
        }

        return base.CreateAppEventPayload(domain, type);
    }

    /// <summary>
    /// Gets the operational state of the telemetry broker
    /// </summary>
    public BrokerState State => broker_.State;

    /// <summary>
    /// Gets a value indicating whether the specific telemetry broker service is both available (non-null) and in 'Enabled' state
    /// </summary>
    public sealed override bool IsServiceEnabled()
    {
        // The null check on broker_ is a guard only; the constructor already rejects a null
        // broker.
        return broker_ != null && State == BrokerState.Active && base.IsServiceEnabled();
    }

    /// <summary>
    /// Stop the telemetry service and telemetry broker. Transition telemetry service into 'Disabled' state.
    /// Stopped service cannot be restarted
    /// </summary>
    public sealed override void Stop()
    {
        // Base state is disabled first, so IsServiceEnabled turns false before the broker stops
        // and later sends are dropped.
        base.Stop();
        broker_.Stop();
    }

    /// <summary>
    /// Send telemetry event
    /// </summary>
    public override void SendEvent(IAppEventPayload payload)
    {
        // Duration is stopped even when the service is disabled, so the payload's timing is fixed
        // at the moment of the send call.
        payload.StopDuration();
        if (IsServiceEnabled())
        {
            broker_.SendEvent(payload.EventType(), DateTime.UtcNow, payload.Properties());
        }
    }

    /// <summary>
    /// Send value event
    /// </summary>
    public override void SendEvent<T>(string eventType, TelemetryEventJsonValue<T> o,
        IDictionary<string, string> properties = null)
    {
        if (IsServiceEnabled())
        {
            broker_.SendEvent(eventType, o, DateTime.UtcNow, properties);
        }
    }

    /// <summary>
    /// Send telemetry event
    /// </summary>
    public override void SendException(ITelemetryExceptionPayload payload)
    {
        if (IsServiceEnabled())
        {
            broker_.SendException(payload, DateTime.UtcNow);
        }
    }

    /// <summary>
    /// Send some message to telemetry service
    /// </summary>
    public override void SendTrace(string message, IDictionary<string, string> props)
    {
        if (!IsServiceEnabled()) return;
        broker_.SendTrace(message, props);
    }

    /// <summary>
    /// Flush and invalidate batch storage. Send pending trace messages in time window 'ms'
    /// </summary>
    public override void Flush(int ms = 500)
    {
        if (!IsServiceEnabled()) return;
        broker_.Flush(ms);
    }

    /// <summary>
    /// Fetch underlaying telemetry broker type 
    /// </summary>
    internal Type GetRegisteredTelemetryBrokerType()
    {
        return broker_.GetType();
    }
}
