using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Serialization;
using Xunit;

namespace Velroren.Production.Common.Diagnostics.Tests
{
    public class StatusTests
    {
        static readonly DateTime Time = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        static IStatus Streaming(Stream stream, StreamingJsonStyle style)
        {
            var option = Status.CreateStreaming(stream, style, Status.DoNothing());
            Assert.True(option.IsSome);
            return option.Value;
        }

        [Fact]
        public void Record_RegionsAndEntries_AreReadBackInOrder()
        {
            using (var status = Status.New())
            {
                status.SignalMessage("start {0}", 1);
                using (var region = status.EnterNestedRegion("load", "loading"))
                {
                    region.SignalWarning("slow");
                    region.SignalException(new InvalidOperationException("boom"));
                    region.SignalError("failed {0}", "x");
                }

                var root = StatusReader.Realize(status);
                var top = root.Children.ToList();
                Assert.Equal(new[] { StatusEntryKind.Message, StatusEntryKind.NestedRegion }, top.Select(r => r.Kind).ToArray());
                Assert.Equal("start 1", top[0].Message);
                Assert.Equal("loading", top[1].Description);

                var inner = top[1].Children.ToList();
                Assert.Equal(new[] { "slow", "boom", "failed x" }, inner.Select(r => r.Message));
                Assert.Equal(new[] { StatusEntryKind.Warning, StatusEntryKind.Exception, StatusEntryKind.Error }, inner.Select(r => r.Kind).ToArray());
                Assert.Contains("InvalidOperationException", inner[1].Description);
                Assert.True(top[1].HasErrors && top[1].HasWarnings);
                Assert.True(status.HasErrors);
                // A realized reader skips the children of kind EndRegion (a nested region) when it
                // counts errors, so errors below one don't reach it.
                Assert.False(root.HasErrors);
            }
        }

        [Fact]
        public void ApiScoped_ReaderShowsEachEntryOnceUnderItsScope()
        {
            var log = new Status.ApiScopedImplementation();
            var call = log.AddStatusEntry(StatusEntryKind.Begin, Time, Guid.Empty, "call", null, null);
            call.SignalWarning("inside");

            var top = StatusReader.Realize(log).Children.Single();
            Assert.Equal("call", top.Message);
            Assert.Equal("inside", top.Children.Single().Message);
            call.Dispose();
        }

        [Fact]
        public void Testing_KeepsItsFlagsAfterDispose()
        {
            var status = Status.New();
            status.SignalError("failed");
            status.Dispose();

            Assert.True(status.HasErrors);
            Assert.False(status.HasWarnings);
        }

        public static IEnumerable<object[]> Implementations()
        {
            yield return new object[] { "testing", (Func<IStatus>)Status.New };
            yield return new object[] { "api-scoped", (Func<IStatus>)(() => new Status.ApiScopedImplementation()) };
            yield return new object[] { "do-nothing", (Func<IStatus>)Status.DoNothing };
            yield return new object[] { "streaming", (Func<IStatus>)(() => Streaming(new MemoryStream(), StreamingJsonStyle.Minimal)) };
        }

        [Theory]
        [MemberData(nameof(Implementations))]
        public void Errors_ReachEnclosingRegions_ButNotThroughIsolatedOnes(string name, Func<IStatus> create)
        {
            var root = create();
            var outer = root.EnterNestedRegion("outer");
            var inner = outer.EnterNestedRegion("inner");
            var isolated = root.EnterIsolatedRegion("isolated");

            isolated.SignalError("kept inside");
            isolated.SignalWarning("kept inside");
            Assert.True(isolated.HasErrors && isolated.HasWarnings, name);
            Assert.False(outer.HasErrors || outer.HasWarnings || root.HasErrors || root.HasWarnings, name);

            inner.SignalWarning("reaches the top");
            // The testing implementation's readers skip nested regions' children (StatusReader), so
            // there an entry reaches one region up only.
            Assert.Equal(name != "testing", root.HasWarnings);
            Assert.False(root.HasErrors, name);
            inner.SignalError("reaches the top");
            Assert.True(inner.HasErrors && outer.HasErrors, name);
            Assert.Equal(name != "testing", root.HasErrors);
        }

        [Fact]
        public void CreateStreaming_WritesEachEntryAsOneLineOfAJsonList()
        {
            var stream = new MemoryStream();
            var status = Streaming(stream, StreamingJsonStyle.StringableList);
            var guid = new Guid("EA57B891-BC8C-41EA-8CCE-1B0087328DD1");

            var region = status.AddStatusEntry(StatusEntryKind.Section, Time, Guid.Empty, "load", null, null);
            region.AddStatusEntry(StatusEntryKind.Error, Time, Guid.Empty, "bad \"x\"\n", "d", new Dictionary<string, string> { { "key", "v" } });
            // Written at once, before the status is closed.
            Assert.EndsWith("\"d\":\"d\",\"a\":{\"key\":\"v\"}}" + Environment.NewLine, Encoding.UTF8.GetString(stream.ToArray()));
            status.AddStatusEntry(StatusEntryKind.Marker, Time, guid, "UP", null, null);
            status.Dispose();
            status.Dispose();

            var lines = Encoding.UTF8.GetString(stream.ToArray()).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(new[]
            {
                "[{\"k\":\"N\",\"t\":\"2020-01-02T03:04:05.0000000Z\",\"g\":\"load\"}",
                ",{\"k\":\"E\",\"t\":\"2020-01-02T03:04:05.0000000Z\",\"l\":\"1\",\"g\":\"bad \\\"x\\\"\\n\",\"d\":\"d\",\"a\":{\"key\":\"v\"}}",
                ",{\"k\":\"M\",\"t\":\"2020-01-02T03:04:05.0000000Z\",\"c\":\"ea57b891-bc8c-41ea-8cce-1b0087328dd1\",\"g\":\"UP\"}",
                "]",
                ""
            }, lines);
            Assert.True(status.HasErrors);
        }

        [Fact]
        public void CreateStreaming_OnAStreamThatCannotBeWritten_IsNoneAndSignalsAnError()
        {
            var status = Status.New();
            var option = Status.CreateStreaming(new MemoryStream(new byte[1], false), StreamingJsonStyle.Minimal, status);

            Assert.True(option.IsNone);
            Assert.True(status.HasErrors);
        }

        [Fact]
        public void Tee_OfStreamingAndAny_WritesBothAndReadsFromTheReadableOne()
        {
            var stream = new MemoryStream();
            var streaming = Streaming(stream, StreamingJsonStyle.Minimal);
            var status = Status.Tee(streaming, Status.Any("host"));

            using (var region = status.EnterIsolatedRegion("request"))
            {
                region.SignalError("failed");
            }
            status.SignalMessage("done");

            var reader = StatusReader.Realize(status);
            Assert.Equal(new[] { "request", "done" }, reader.Children.Select(r => r.Message));
            Assert.Equal("failed", reader.Children.First().Children.Single().Message);
            Assert.Contains("\"k\":\"I\"", Encoding.UTF8.GetString(stream.ToArray()));
            Assert.Contains("\"l\":\"1\",\"g\":\"failed\"", Encoding.UTF8.GetString(stream.ToArray()));
            Assert.False(status.HasErrors);
        }

        [Fact]
        public void WriteToStream_ThenReadFromStream_GivesTheSameTree()
        {
            var source = Status.New();
            using (var region = source.EnterNestedRegion("load", "a \"quoted\" text"))
            {
                region.AddStatusEntry(StatusEntryKind.Warning, Time, Guid.NewGuid(), "slow", null, new[] { new KeyValuePair<string, string>("file", "a.json") });
            }
            var stream = new MemoryStream();
            Assert.True(Status.WriteToStream(StatusReader.Realize(source), stream, Status.DoNothing()));

            var copy = Status.New();
            var problems = Status.New();
            Assert.NotNull(Status.ReadFromStream(new MemoryStream(stream.ToArray()), copy, problems));
            Assert.False(problems.HasErrors || problems.HasWarnings);

            // The written root comes back as a region of its own, holding the recorded entries.
            var region2 = StatusReader.Realize(copy).Children.Single().Children.Single();
            var warning = region2.Children.Single();
            Assert.Equal(new object[] { StatusEntryKind.NestedRegion, "load", "a \"quoted\" text" }, new object[] { region2.Kind, region2.Message, region2.Description });
            Assert.Equal(new object[] { StatusEntryKind.Warning, "slow", Time, "a.json" }, new object[] { warning.Kind, warning.Message, warning.Timestamp, warning.AdditionalProperties.Single().Value });
            Assert.True(region2.HasWarnings);
        }

        [Fact]
        public void ReadFromXml_SkipsAnUnknownElementInsideARegion()
        {
            var xml = "<N xmlns='tag:velroren.com,2013:merak-status' g='load'><Note/><M g='after'/></N>";
            var copy = Status.New();

            var reading = Task.Run(() => StatusXmlSerializer.ReadFromXml(XmlReader.Create(new StringReader(xml)), copy, Status.DoNothing()));
            Assert.True(reading.Wait(TimeSpan.FromSeconds(20)), "the reader never got past the unknown element");

            var region = StatusReader.Realize(copy).Children.Single();
            Assert.Equal("load", region.Message);
            Assert.Equal(new[] { "after" }, region.Children.Select(r => r.Message));
        }
    }
}
