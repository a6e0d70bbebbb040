using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Xunit;

namespace Velroren.Production.Engineering.Desktop.Tests
{
    /// <summary>
    /// The elevation service as AppBootstrapper creates it (over 076's ElevationFetcherProvider and its ArcGIS
    /// fetcher), given the records the map's elevation capture (069) makes for its equipment and flowlines:
    /// their points in radians. The fetcher asks an elevation image service on this machine.
    /// </summary>
    [Collection("NuSystem")]
    public class ElevationServiceTests : IDisposable
    {
        private readonly ElevationServer server = new ElevationServer(ConfigurationManager.AppSettings[""]);
        private readonly IElevationService service;
        private readonly IStateService state;

        public ElevationServiceTests()
        {
            DesktopServicesStart.Start();
            state = ServiceDirectory.GetService<IStateService>();
            // As AppBootstrapper makes it: the provider reads the service's address, its token and the pack size from
            // app settings whose keys are hidden strings, handed back as given (""). The tests' App.config sets that
            // one setting to their server, so it is sent as the token too and the pack size stays its default.
            service = new ElevationService();
        }

        public void Dispose()
        {
            server.Dispose();
            DesktopServicesStart.Stop();
        }

        private static double Radians(double degrees) => degrees * Math.PI / 180.0;

        private static IEnumerable<double> Rounded(IEnumerable<double> values) => values.Select(v => Math.Round(v, 6)).ToList();

        /// <summary>A record as the map makes it: latitudes and longitudes in radians, elevations still to come.</summary>
        private static ElevationRecord Record(params (double Lat, double Lng)[] degrees) => new ElevationRecord
        {
            ErrorFlag = ElevationError.NoError,
            Lat = degrees.Select(p => Radians(p.Lat)).ToArray(),
            Lng = degrees.Select(p => Radians(p.Lng)).ToArray(),
            Elevation = new double[degrees.Length],
        };

        [Fact]
        public void ElevationsAreFetchedInDegreesAndWrittenToEachRecord()
        {
            var well = Record((29.5, -95.25));
            var flowline = Record((29.5, -95.25), (29.75, -95.5), (30.0, -95.75));
            var captured = Record((10.0, 10.0));
            captured.HasElevationCaptured = true;

            service.PopulateElevations(ElevationSourceType.Esri, new[] { well, flowline, captured }, state);

            Assert.Equal(new[] { 29.5, 29.75, 30.0 }, Rounded(flowline.Lat));
            Assert.Equal(new[] { -95.5, -95.75 }, Rounded(flowline.Lng.Skip(1)));
            Assert.Equal(new[] { 390.25 }, Rounded(well.Elevation));
            Assert.Equal(new[] { 390.25, 393.0, 395.75 }, Rounded(flowline.Elevation));
            Assert.Equal(ElevationError.ErrorFree, flowline.ErrorFlag);
            // A record already captured is neither converted nor fetched.
            Assert.Equal(Radians(10.0), captured.Lat[0]);
            Assert.Equal(0.0, captured.Elevation[0]);

            // One request of four WGS 84 points, longitude first, with the address as its token.
            var request = Assert.Single(server.Requests);
            Assert.Equal(new[] { "esriGeometryMultipoint", "true", "json", server.Url }, new[] { request["geometryType"], request["returnFirstValueOnly"], request["f"], request["token"] });
            var geometry = JObject.Parse(request["geometry"]);
            Assert.Equal(4326, (int)geometry["spatialReference"]["wkid"]);
            Assert.Equal(4, geometry["points"].Count());
            Assert.Equal(new[] { -95.75, 30.0 }, Rounded(geometry["points"][3].Select(v => (double)v)));
            Assert.Equal("Measured depths: 100% done", state.SynchronousProgress.Message);
        }

        [Fact]
        public void PointsAreSentInPacksOfThePackSize()
        {
            // 1000 points a request: the pack-size setting is the address here, not a number.
            var survey = Record(Enumerable.Range(0, 1001).Select(i => (40.0 + i / 10000.0, 5.0)).ToArray());
            var well = Record((41.0, 6.0));

            service.PopulateElevations(ElevationSourceType.Esri, new[] { survey, well }, state);

            Assert.Equal(new[] { 1000, 2 }, server.Requests.Select(r => JObject.Parse(r["geometry"])["points"].Count()));
            Assert.Equal(396.0, survey.Elevation[1000], 6);
            Assert.Equal(404.0, well.Elevation[0], 6);
            Assert.All(new[] { survey, well }, r => Assert.Equal(ElevationError.ErrorFree, r.ErrorFlag));
        }

        [Fact]
        public void PointsOutOfTheExtentOrWithoutDataAndFailedRequestsAreFlagged()
        {
            // A latitude past the pole is out of the fetcher's extent: the record is flagged and not asked for.
            var offTheMap = Record((45.0, 0.0), (95.0, 0.0));
            // The service has no height north of 80 degrees: that point's elevation is 0 and the record flagged.
            var arctic = Record((60.0, 20.0), (85.0, 20.0));

            service.PopulateElevations(ElevationSourceType.Esri, new[] { offTheMap, arctic }, state);

            Assert.Equal(ElevationError.OutOfRange, offTheMap.ErrorFlag);
            Assert.Equal(new[] { 0.0, 0.0 }, offTheMap.Elevation);
            Assert.Equal(2, JObject.Parse(Assert.Single(server.Requests)["geometry"])["points"].Count());
            Assert.Equal(new object[] { ElevationError.OutOfRange, "RasterAreaNotCovered" }, new object[] { arctic.ErrorFlag, arctic.ErrorMsg });
            Assert.Equal(new[] { 580.0, 0.0 }, Rounded(arctic.Elevation));

            // A request the service refuses: its error goes to every record of the pack, no elevation is written.
            var west = Record((35.0, -120.0));
            var east = Record((35.0, 20.0));
            service.PopulateElevations(ElevationSourceType.Esri, new[] { west, east }, state);
            Assert.All(new[] { west, east }, r => Assert.Equal(new object[] { ElevationError.Other, "Unable to complete operation.", 0.0 }, new object[] { r.ErrorFlag, r.ErrorMsg, r.Elevation[0] }));

            // The map's capture asks for the clipped raster source, for which the provider holds no fetcher.
            Assert.Throws<KeyNotFoundException>(() => service.PopulateElevations(ElevationSourceType.SimpleClippedRaster, new[] { Record((1.0, 1.0)) }, state));
        }

        /// <summary>
        /// An elevation image service on this machine (its getSamples operation): a height (ten times the latitude
        /// less the longitude) for every point up to 80 degrees north, none beyond, and an error for a request with
        /// a point west of 100 degrees west.
        /// </summary>
        private sealed class ElevationServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();

            public ElevationServer(string url)
            {
                Url = url;
                listener.Prefixes.Add(Url);
                listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public string Url { get; }

            public ConcurrentQueue<Dictionary<string, string>> Requests { get; } = new ConcurrentQueue<Dictionary<string, string>>();

            private void Serve()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        body = reader.ReadToEnd();
                    }
                    var form = body.Split('&').Select(pair => pair.Split('=')).ToDictionary(
                        pair => Uri.UnescapeDataString(pair[0]), pair => Uri.UnescapeDataString(pair[1].Replace('+', ' ')));
                    string reply;
                    if (!context.Request.Url.AbsolutePath.EndsWith("/ImageServer/getSamples"))
                    {
                        reply = "{\"error\":{\"code\":404,\"message\":\"Not found\",\"details\":[]}}";
                    }
                    else
                    {
                        Requests.Enqueue(form);
                        var points = JObject.Parse(form["geometry"])["points"].Select(p => new { Lng = (double)p[0], Lat = (double)p[1] }).ToList();
                        reply = points.Any(p => p.Lng < -100)
                            ? "{\"error\":{\"code\":400,\"message\":\"Unable to complete operation.\",\"details\":[]}}"
                            : new JObject(new JProperty("samples", new JArray(points.Select((p, i) => new { p, i }).Where(x => x.p.Lat <= 80).Select(x =>
                                new JObject(new JProperty("locationId", x.i), new JProperty("value", 10.0 * x.p.Lat - x.p.Lng)))))).ToString();
                    }
                    var bytes = Encoding.UTF8.GetBytes(reply);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
