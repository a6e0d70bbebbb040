using System;
using System.IO;
using System.Linq;
using Microsoft.ApplicationInsights.DataContracts;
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
    }
}
