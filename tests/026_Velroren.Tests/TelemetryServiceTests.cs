using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Newtonsoft.Json.Linq;
using Velroren.AppEvents;
using Velroren.Petrel.Apm;
using Velroren.Petrel.Apm.Pipes.Types;
using Xunit;

namespace Velroren.Petrel.Apm.Tests
{
    public class TelemetryServiceTests
    {
        static IAppEventService Create(TelemetryConfig config) => TelemetryServiceFactory.Create(new TelemetryServiceContext(config));

        static string TempFile() => Path.Combine(Directory.CreateTempSubdirectory().FullName, "events.json");

        [Fact]
        public void FileTarget_WritesEventsAsJsonLines_AndReportsUnregisteredOnes()
        {
            var file = TempFile();
            using (var service = Create(new TelemetryConfig { Target = TelemetryTarget.File, FileName = file }))
            {
                service.RegisterAppEventManifest(new AppEventManifest { Domain = "Tests", EventType = "Known" });
                var known = service.CreateAppEventPayload("Tests", "Known");
                known.Add("Key", "Value");
                service.SendEvent(known);
                service.SendEvent(service.CreateAppEventPayload("Tests", "Other"));
                service.Flush(5000);
            }

            var events = File.ReadAllLines(file).Select(JObject.Parse).ToList();
            Assert.Equal(new[] { "Known", "IsUnregisteredEvent", "Other" }, events.Select(e => (string)e["EventType"]));
            Assert.Equal("Value", (string)events[0]["Properties"]["Key"]);
            Assert.Equal("Tests", (string)events[0]["Properties"]["Domain"]);
            Assert.Equal("Other", (string)events[1]["Properties"]["UnregisteredEventType"]);
            Assert.Equal("true", (string)events[2]["Properties"]["IsUnregisteredEvent"]);
        }

        [Fact]
        public void FileTarget_WithoutFileName_FallsBackToNoTarget()
        {
            var config = new TelemetryConfig { Target = TelemetryTarget.File };
            using var service = Create(config);
            Assert.Equal(TelemetryTarget.None, config.Target);
            Assert.True(service.IsServiceEnabled());
        }

        [Fact]
        public void FileTarget_ThatCannotBeWritten_DisablesTheService()
        {
            var file = Path.Combine(TempFile(), "missing", "events.json");
            using var service = Create(new TelemetryConfig { Target = TelemetryTarget.File, FileName = file });
            Assert.True(service.IsServiceEnabled());
            service.SendEvent(service.CreateAppEventPayload("Tests", "Any"));
            service.Flush(5000);
            Assert.False(service.IsServiceEnabled());
        }

        [Fact]
        public void SundryTarget_WhoseInsightsBrokerCannotStart_KeepsTheFileBroker()
        {
            // The connection string names the three keys but is not one, so the Insights broker fails.
            var config = new TelemetryConfig { Target = TelemetryTarget.Sundry, FileName = TempFile(), ConnectionString = "InstrumentationKey;IngestionEndpoint;LiveEndpoint" };
            using var service = Create(config);
            Assert.Equal(TelemetryTarget.File, config.Target);
            Assert.True(service.IsServiceEnabled());
        }

        class CapturingChannel : ITelemetryChannel
        {
            public readonly List<ITelemetry> Items = new List<ITelemetry>();
            public bool? DeveloperMode { get; set; }
            public string EndpointAddress { get; set; }
            public void Send(ITelemetry item) => Items.Add(item);
            public void Flush() { }
            public void Dispose() { }
        }

        /// <summary>
        /// Payload values are written with the invariant culture (see StopDuration), so the metric
        /// reads them so too, whatever culture the process runs under.
        /// </summary>
        [Fact]
        public void InsightsTarget_RecordsTheMetricPropertyUnderAnyCulture()
        {
            var config = new TelemetryConfig { Target = TelemetryTarget.AppInsights, ConnectionString = "InstrumentationKey=00000000-0000-0000-0000-000000000001;IngestionEndpoint=http://127.0.0.1:9/;LiveEndpoint=http://127.0.0.1:9/" };
            var metrics = new TelemetryMetricContext { Enabled = true, MetricNamespace = "Tests.", MetricType = "Duration" };
            var capture = new CapturingChannel();
            var culture = CultureInfo.CurrentCulture;
            using var service = TelemetryServiceFactory.Create(new TelemetryServiceContext(config, metrics));
            var channel = TelemetryConfiguration.Active.TelemetryChannel;
            TelemetryConfiguration.Active.TelemetryChannel = capture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                var payload = service.CreateAppEventPayload("Tests", "Timed");
                payload.Add("Duration", "1.5");
                service.SendEvent(payload);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                TelemetryConfiguration.Active.TelemetryChannel = channel;
            }

            var metric = Assert.Single(capture.Items.OfType<MetricTelemetry>());
            Assert.Equal("Tests.Timed", metric.MetricNamespace);
            Assert.Equal(1.5, metric.Sum);
        }

        [Fact]
        public void Manifests_AreRegisteredOnce_AndMustNotHoldTheSeparator()
        {
            using var service = Create(new TelemetryConfig());
            var manifest = new AppEventManifest { Domain = "Tests", EventType = "Known" };
            service.RegisterAppEventManifest(manifest);
            Assert.Same(manifest, service.GetAppEventManifest("Tests", "Known"));
            Assert.Null(service.GetAppEventManifest("Tests", "Other"));
            Assert.Throws<ArgumentException>(() => service.RegisterAppEventManifest(new AppEventManifest { Domain = "Tests", EventType = "Known" }));
            Assert.Throws<ArgumentOutOfRangeException>(() => service.RegisterAppEventManifest(new AppEventManifest { Domain = "A&B", EventType = "Known" }));
        }

        [Fact]
        public void ExceptionTelemetry_KeepsItsDetailsInPipeForm()
        {
            var telemetry = new ExceptionTelemetry(new InvalidOperationException("boom"));
            var restored = ((APipeTelemetry<ExceptionTelemetry>)PipeTelemetry.Cast<ExceptionTelemetry>(telemetry)).Restore;
            var details = Assert.Single(restored.ExceptionDetailsInfoList);
            Assert.Equal("boom", details.Message);
            Assert.Equal(typeof(InvalidOperationException).FullName, details.TypeName);
        }

        [Fact]
        public void EventTelemetry_KeepsItsInstantInPipeForm()
        {
            var telemetry = new EventTelemetry("Known") { Timestamp = new DateTimeOffset(2024, 3, 1, 12, 0, 0, TimeSpan.FromHours(5)) };
            var restored = ((APipeTelemetry<EventTelemetry>)PipeTelemetry.Cast<EventTelemetry>(telemetry)).Restore;
            Assert.Equal(telemetry.Timestamp.UtcDateTime, restored.Timestamp.UtcDateTime);
        }
    }
}
