/*
 * Abstracts a telemetry client that can report whether it is enabled, track events, metrics,
 * exceptions and traces, and flush either synchronously or asynchronously.
 */
using System.Collections.Generic;

namespace Velroren.AppEvents.Engine
{
    public interface ITelemetryClient
    {
        bool IsEnabled();

        void Flush();

        System.Threading.Tasks.Task<bool> FlushAsync(System.Threading.CancellationToken cancellationToken);

        void TrackEvent(Microsoft.ApplicationInsights.DataContracts.EventTelemetry telemetry);

        void TrackMetric(Microsoft.ApplicationInsights.DataContracts.MetricTelemetry telemetry);

        void TrackException(Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry telemetry);

        /// <summary>
        /// Unlike the other Track methods, traces take a raw message and a property map instead of
        /// an Application Insights telemetry object.
        /// </summary>
        void TrackTrace(string message, IDictionary<string, string> properties);
    }
}
