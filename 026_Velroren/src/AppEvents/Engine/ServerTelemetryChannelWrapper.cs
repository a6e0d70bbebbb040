/*
 * Sets up Application Insights process-wide: it checks the connection string, writes it to
 * TelemetryConfiguration.Active, creates a ServerTelemetryChannel that persists to a temp
 * subfolder, logs the channel's settings, initializes it and installs it as the active channel. On
 * a rejected string the constructor logs an error and returns early, leaving channel_ null and the
 * active configuration unchanged, so Flush then does nothing.
 */
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.ApplicationInsights.WindowsServer.TelemetryChannel;
using Velroren.Petrel.Apm;
using System.IO;

namespace Velroren.AppEvents.Engine
{
    class ServerTelemetryChannelWrapper : ITelemetryChannel
    {
        private readonly ServerTelemetryChannel channel_;
        internal ServerTelemetryChannelWrapper(string connectionString)
        {
            if (!IsConnectionStringValid(connectionString))
            {
                var message = "The " + connectionString + " is invalid. The ApplicationInsights service has been disabled.";
                TelemetryLogger.LogError(message);
                return;
            }

            // Set before the channel is created and initialized, since Initialize is handed this
            // same Active configuration.
            TelemetryConfiguration.Active.ConnectionString = connectionString;

            this.channel_ = new ServerTelemetryChannel();

            // Set the storage folder that would be used by AI channel object to persist the events.
            var storageFolder = this.CreateStorageFolder();
            // Assigned before Initialize so the channel persists unsent events there;
            // CreateStorageFolder falls back to the bare temp path.
            channel_.StorageFolder = storageFolder;

            // The reads from here on only log the channel's defaults; none of them is changed.
            var defaultBackoffEnabledReportingInterval = channel_.DefaultBackoffEnabledReportingInterval;
            TelemetryLogger.LogInformation("DefaultBackoffEnabledReportingInterval (sec): " + defaultBackoffEnabledReportingInterval.TotalSeconds);
            var developerMode = channel_.DeveloperMode;
            // DeveloperMode is nullable, and a null value is logged as false.
            TelemetryLogger.LogInformation("DeveloperMode: " + (developerMode.HasValue && developerMode.Value ? "true" : "false"));
            var endpointAddress = channel_.EndpointAddress;
            TelemetryLogger.LogInformation("EndpointAddress: " + (string.IsNullOrEmpty(endpointAddress) ? "" : endpointAddress));
            var maxTelemetryBufferDelay = channel_.MaxTelemetryBufferDelay;
            TelemetryLogger.LogInformation("MaxTelemetryBufferDelay (sec): " + maxTelemetryBufferDelay.TotalSeconds);
            var maxTelemetryBufferCapacity = channel_.MaxTelemetryBufferCapacity;
            TelemetryLogger.LogInformation("MaxTelemetryBufferCapacity: " + maxTelemetryBufferCapacity);
            var maxBacklogSize = channel_.MaxBacklogSize;
            TelemetryLogger.LogInformation("MaxBacklogSize: " + maxBacklogSize);
            var maxTransmissionBufferCapacity = channel_.MaxTransmissionBufferCapacity;
            TelemetryLogger.LogInformation("MaxTransmissionBufferCapacity: " + maxTransmissionBufferCapacity);
            var maxTransmissionSenderCapacity = channel_.MaxTransmissionSenderCapacity;
            TelemetryLogger.LogInformation("MaxTransmissionSenderCapacity: " + maxTransmissionSenderCapacity);
            var maxTransmissionStorageCapacity = channel_.MaxTransmissionStorageCapacity;
            TelemetryLogger.LogInformation("MaxTransmissionStorageCapacity: " + maxTransmissionStorageCapacity);
            var storageFolder1 = channel_.StorageFolder;
            TelemetryLogger.LogInformation("StorageFolder: " + storageFolder1);
            var enableLocalThrottling = channel_.EnableLocalThrottling;
            TelemetryLogger.LogInformation("LocalThrottling: " + (enableLocalThrottling ? "true" : "false"));
            var localThrottleLimit = channel_.LocalThrottleLimit;
            TelemetryLogger.LogInformation("LocalThrottleLimit: " + localThrottleLimit);
            var localThrottleWindow = channel_.LocalThrottleWindow;
            TelemetryLogger.LogInformation("LocalThrottleWindow: " + localThrottleWindow);

            channel_.Initialize(TelemetryConfiguration.Active);

            // Installing the channel on Active means any TelemetryClient built on Active, such as
            // TelemetryClientWrapper, sends through it.
            TelemetryConfiguration.Active.TelemetryChannel = channel_;
        }

        void ITelemetryChannel.Flush()
        {
            // The null-conditional call covers the early return in the constructor, where channel_
            // is never assigned.
            this.channel_?.Flush();
        }

        /// <summary>
        /// The check only looks for substrings: a string passes when the names InstrumentationKey,
        /// IngestionEndpoint and LiveEndpoint all appear anywhere in it. Their values are not
        /// looked at, and a string lacking LiveEndpoint fails.
        /// </summary>
        private bool IsConnectionStringValid(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return false;
            }
            if (!connectionString.Contains("InstrumentationKey") || !connectionString.Contains("IngestionEndpoint") || !connectionString.Contains("LiveEndpoint"))
            {
                return false;
            }

            return true;
        }

        private string CreateStorageFolder()
        {
            var storageFolder = Path.GetTempPath();
            try
            {
                // CreateDirectory also succeeds when the folder already exists, returning it. If
                // the call throws, the exception is logged and storageFolder keeps the temp path
                // itself.
                storageFolder = Directory.CreateDirectory(Path.Combine(storageFolder, "ApplicationInsights")).FullName;
            }
            catch (System.Exception ex)
            {
                TelemetryLogger.LogException(ex);
            }
            TelemetryLogger.LogInformation(storageFolder + " is used by AI channel as storage folder.");
            return storageFolder;
        }
    }
}
