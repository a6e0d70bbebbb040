using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Serialization;
using Velroren.Production.Engineering.WebApiClient.Server;
using Xunit;

namespace Velroren.Production.Engineering.WebApiClient.Tests
{
    /// <summary>
    /// Starting the host: the host streams its status to standard error, as the web API host does
    /// (045's streaming status), and the client learns the model's address from it.
    /// </summary>
    public class HostStartTests
    {
        private static readonly Guid UrlEntry = Guid.Parse("311FD0D8-CC33-4B5E-B47E-7077C0851A61");
        private static readonly Guid ProjectOpenedEntry = Guid.Parse("EA57B891-BC8C-41EA-8CCE-1B0087328DD1");
        private const string Address = "http://127.0.0.1:45123/pipesim/";

        /// <summary>
        /// A host program that writes the given status entries to its standard error and ends.
        /// </summary>
        private static string Host(string projectVersion, params Guid[] entries)
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            using (var file = File.Create(Path.Combine(folder, "status.json")))
            {
                var streaming = Status.CreateStreaming(file, StreamingJsonStyle.Minimal, Status.DoNothing());
                Assert.True(streaming.IsSome);
                var status = streaming.Value;
                status.SignalMessage("WebApiHost BEGIN");
                foreach (var entry in entries)
                {
                    var properties = entry == UrlEntry
                        ? new Dictionary<string, string> { { "href", Address } }
                        : new Dictionary<string, string> { { "ProjectOpened", "model.pips" } };
                    status.AddStatusEntry(StatusEntryKind.Marker, DateTime.UtcNow, entry, "host", null, properties);
                }
                status.Dispose();
            }
            if (projectVersion != null)
            {
                File.WriteAllText(Path.Combine(folder, "project.version"), projectVersion);
            }
            var host = Path.Combine(folder, "host.sh");
            File.WriteAllText(host, "#!/bin/sh\ncat \"$(dirname \"$0\")/status.json\" >&2\n");
            Process.Start("chmod", "+x " + host).WaitForExit();
            return host;
        }

        private static ServerUrlProvider Start(string host)
        {
            try
            {
                using (var server = new PipesimServer())
                {
                    return server.GetServerUrlFor(host, "model.pips").Result;
                }
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(host), true);
            }
        }

        [Fact]
        public void TheHostsAddressIsTakenOnceItReportsTheModelOpened()
        {
            var started = Start(Host("2021.1", UrlEntry, ProjectOpenedEntry));

            Assert.Equal(ServerStartUpStatus.Success, started.StartUpStatus);
            Assert.Equal(new Uri(Address), started.Url);
        }

        [Fact]
        public void AnAddressWithoutTheModelOpenedIsAFailedStart()
        {
            Assert.Equal(ServerStartUpStatus.Failure, Start(Host("2021.1", UrlEntry)).StartUpStatus);
            Assert.Equal(ServerStartUpStatus.Failure, Start(Host("2021.1", ProjectOpenedEntry, UrlEntry)).StartUpStatus);
        }

        [Fact]
        public void AHostBefore2019Dot3IsReadyWithItsAddress()
        {
            var started = Start(Host(null, UrlEntry));

            Assert.Equal(ServerStartUpStatus.Success, started.StartUpStatus);
            Assert.Equal(new Uri(Address), started.Url);
        }

        [Fact]
        public void OnlyTheGenuineHostIsStarted()
        {
            var status = Status.AnyReadable(this);

            var host = Host("2021.1", UrlEntry, ProjectOpenedEntry);

            var service = PipesimWebApiClient.OpenLocalPipesimModel(host, "model.pips", status);
            Directory.Delete(Path.GetDirectoryName(host), true);

            Assert.True(service.IsNone);
            Assert.True(status.HasErrors);
        }
    }
}
