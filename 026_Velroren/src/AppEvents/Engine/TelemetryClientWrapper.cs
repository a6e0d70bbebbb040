/*
 * Wraps an Application Insights TelemetryClient built on TelemetryConfiguration.Active and
 * forwards each interface call to it unchanged. At construction it stamps the client's context
 * with version, session and project from a TelemetryServiceContext, plus device and user details
 * when present and enabled. Because it uses the shared Active configuration, the connection string
 * and channel that ServerTelemetryChannelWrapper installs there apply to it.
 */
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Velroren.Petrel.Apm;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.AppEvents.Engine
{
    class TelemetryClientWrapper : ITelemetryClient
    {
        private readonly TelemetryClient telemetryClient_;
        internal TelemetryClientWrapper(TelemetryServiceContext context)
        {
            telemetryClient_ = new TelemetryClient(TelemetryConfiguration.Active);

            ProvideContext(context);
        }

        bool ITelemetryClient.IsEnabled() => telemetryClient_.IsEnabled();

        void ITelemetryClient.Flush() => telemetryClient_.Flush();

        Task<bool> ITelemetryClient.FlushAsync(CancellationToken cancellationToken) => telemetryClient_.FlushAsync(cancellationToken);

        void ITelemetryClient.TrackEvent(EventTelemetry telemetry) => telemetryClient_.TrackEvent(telemetry);

        void ITelemetryClient.TrackException(ExceptionTelemetry telemetry) => telemetryClient_.TrackException(telemetry);

        void ITelemetryClient.TrackMetric(MetricTelemetry telemetry) => telemetryClient_.TrackMetric(telemetry);

        void ITelemetryClient.TrackTrace(string message, IDictionary<string, string> properties) => telemetryClient_.TrackTrace(message, properties);

        private void ProvideContext(TelemetryServiceContext context)
        {
            // The ProjectId global property is filled from TenantName, not from a ProjectId field.
            var telemetryContext = context.Config;
            telemetryClient_.Context.Component.Version = telemetryContext.AppVersion;
            telemetryClient_.Context.Session.Id = telemetryContext.SessionId;
            telemetryClient_.Context.GlobalProperties["ProjectId"] = telemetryContext.TenantName;

            var deviceContext = context.SessionContext;
            // Without a session context, only version, session id and ProjectId are set and
            // nothing is logged.
            if (deviceContext == null)
            {
                return;
            }

            // additional properties
            if (context.AdditionalProperties)
            {
                // Machine, OS, domain and user name are copied onto the client only when
                // AdditionalProperties is true.
                telemetryClient_.Context.Device.Model = deviceContext.MachineName;
                telemetryClient_.Context.Device.OperatingSystem = deviceContext.OSVersion;
                telemetryClient_.Context.GlobalProperties["UserDomain"] = deviceContext.UserDomain;

                telemetryClient_.Context.User.Id = deviceContext.UserName;
            }

            // These values are logged whenever a session context exists, whether or not they were
            // copied onto the client.
            TelemetryLogger.LogInformation("Model: " + deviceContext.MachineName);
            TelemetryLogger.LogInformation("OperatingSystem: " + deviceContext.OSVersion);
            TelemetryLogger.LogInformation("Id: " + deviceContext.UserName);
            TelemetryLogger.LogInformation("UserDomain: " + deviceContext.UserDomain);
        }
    }
}
