using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Velroren.Production.Engineering.GISNetwork.MapService;
using Velroren.Production.Engineering.Model.Infrastructure.WebClient;
using Velroren.Production.Engineering.Shell.Services;
using Xunit;

namespace Velroren.Production.Engineering.GISNetwork.Tests
{
    /// <summary>
    /// The map services of the GIS view's service list: settings written to XML, kept in the
    /// desktop's settings service (082) and parsed back, and the ArcGIS token that the connection
    /// test and the layers ask a server for.
    /// </summary>
    public class MapServiceTests
    {
        [Fact]
        public void MapServiceSettingsAreWrittenStoredAndParsedBack()
        {
            var store = new MapServiceSettingsStore(new SettingsService("MapServiceTests"));
            var kml = new KmlServiceSettings { Name = "Wells", Url = "http://127.0.0.1/wells.kml", Family = MapServiceFamily.OGC, Type = MapServiceType.DYNAMIC, CrsId = "4326" };
            var server = new ServerSettings { Name = "Imagery", Url = "http://127.0.0.1/arcgis/rest/services/Imagery/MapServer", Family = MapServiceFamily.ESRI, Type = MapServiceType.TILES, User = "surveyor", Password = "s3cret" };
            store.Save(kml);
            store.Save(server);
            try
            {
                var services = store.GetMapServices().Select(x => x.MapServiceSettings).ToList();

                var readKml = Assert.IsType<KmlServiceSettings>(services.Single(x => SameKey(x.XmlKey, kml.XmlKey)));
                Assert.Equal(new object[] { "Wells", "http://127.0.0.1/wells.kml", MapServiceClass.KML, MapServiceFamily.OGC, MapServiceType.DYNAMIC, "4326", 1 },
                    new object[] { readKml.Name, readKml.Url, readKml.Class, readKml.Family, readKml.Type, readKml.CrsId, readKml.SettingsVersion });

                // The password is kept encrypted in the settings and comes back in plain text.
                var readServer = Assert.IsType<ServerSettings>(services.Single(x => SameKey(x.XmlKey, server.XmlKey)));
                Assert.Equal(new[] { "Imagery", "surveyor", "s3cret" }, new[] { readServer.Name, readServer.User, readServer.Password });
                Assert.Equal(MapServiceClass.SERVER, readServer.Class);
                Assert.DoesNotContain("s3cret", new SettingsService("MapServiceTests").GetValue(MapServiceXmlKeys.Section, server.XmlKey));
            }
            finally
            {
                store.Delete(kml);
                store.Delete(server);
            }
            Assert.DoesNotContain(store.GetMapServices(), x => SameKey(x.MapServiceSettings.XmlKey, kml.XmlKey) || SameKey(x.MapServiceSettings.XmlKey, server.XmlKey));

            // A WMS service's own attributes are written under names the code hides (the helper
            // hands them back as they stand), which are no XML names: writing one stops there.
            var wms = new WmsMapServiceSettings { Name = "Topo", Url = "http://127.0.0.1/wms", Layers = "roads" };
            Assert.Throws<System.Xml.XmlException>(() => store.Save(wms));
        }

        [Fact]
        public void EntriesThatAreNoMapServicesOrCannotBeParsedAreSkipped()
        {
            var settings = new SettingsService("MapServiceTests");
            settings.SetValue(MapServiceXmlKeys.Section, "Units", "<Map><Layer Class=\"WMS\" /></Map>");
            settings.SetValue(MapServiceXmlKeys.Section, "MapServices_end", MapServiceXmlKeys.EOD);
            settings.SetValue(MapServiceXmlKeys.Section, "MapServices_bad", "<Map><Layer Class=\"SERVER\" SettingsVersion=\"1\" Entropy=\"AAAA\" Password=\"not base 64\" /></Map>");
            try
            {
                Assert.DoesNotContain(new MapServiceSettingsStore(settings).GetMapServices(), x => SameKey(x.MapServiceSettings.XmlKey, "Units") || SameKey(x.MapServiceSettings.XmlKey, "MapServices_end") || SameKey(x.MapServiceSettings.XmlKey, "MapServices_bad"));
            }
            finally
            {
                settings.DeleteValue(MapServiceXmlKeys.Section, "Units");
                settings.DeleteValue(MapServiceXmlKeys.Section, "MapServices_end");
                settings.DeleteValue(MapServiceXmlKeys.Section, "MapServices_bad");
            }
        }

        [Fact]
        public void ATokenIsGeneratedFromTheServersTokenServiceWithTheUsersCredentials()
        {
            using (var server = new ArcGisServer("surveyor", "s3cret"))
            {
                var generator = new TokenGenerator(server.Url + "arcgis/rest/services/Imagery/MapServer", "surveyor", "s3cret", new WebClientFactory());
                var token = generator.GenerateToken();

                Assert.Equal("token-1", token.Token);
                Assert.Null(token.Error);
                Assert.Equal(new[] { "/arcgis/rest/info", "/arcgis/tokens/generateToken" }, server.Paths.ToArray());
                Assert.Equal(new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc), token.ExpireUtcDateTime());
            }
        }

        [Fact]
        public void ATiledLayersExpiredTokenIsRenewedWhenTheTileDriverAsksForTheServer()
        {
            using (var server = new ArcGisServer("surveyor", "s3cret"))
            {
                var url = server.Url + "arcgis/rest/services/Imagery/MapServer";
                var generator = new TokenGenerator(url, "surveyor", "s3cret", new WebClientFactory());
                var expired = new TokenResponse { Token = "old", Expires = 1000 };
                var valid = new TokenResponse { Token = "current", Expires = 4102444800000 };

                Assert.Equal("current", new Layers.ArcGisTileServerInfoQuerier(url, valid, generator, null).Query().Token);
                Assert.Empty(server.Paths);
                var info = new Layers.ArcGisTileServerInfoQuerier(url, expired, generator, null).Query();
                Assert.Equal(new[] { url, "token-1" }, new[] { info.Url, info.Token });
            }
        }

        [Fact]
        public void ATokenRefusedForWrongCredentialsFailsTheConnectionTest()
        {
            using (var server = new ArcGisServer("surveyor", "s3cret"))
            {
                var settings = new ServerSettings { Url = server.Url + "arcgis/rest/services/Imagery/MapServer", User = "surveyor", Password = "wrong" };
                var generator = new TokenGenerator(settings.Url, settings.User, settings.Password, new WebClientFactory());

                var refused = generator.GenerateToken();
                Assert.Null(refused.Token);
                Assert.Equal(498, refused.Error.Code);
                Assert.Throws<Exception>(() => refused.Error.ThrowOnError());
                // Without credentials no token is asked for (anonymous services).
                Assert.Null(new TokenGenerator(settings.Url, null, null, new WebClientFactory()).GenerateToken());
                Assert.Single(server.Paths, "/arcgis/tokens/generateToken");
            }
        }

        /// <summary>The settings service keeps its keys in lower case.</summary>
        private static bool SameKey(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>An ArcGIS server on this machine: its info (token-based security) and its token service.</summary>
        private sealed class ArcGisServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly Thread thread;
            private readonly string user;
            private readonly string password;

            public ArcGisServer(string user, string password)
            {
                this.user = user;
                this.password = password;
                var port = FreePort();
                Url = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(Url);
                listener.Start();
                thread = new Thread(Serve) { IsBackground = true };
                thread.Start();
            }

            public string Url { get; }

            public System.Collections.Concurrent.ConcurrentQueue<string> Paths { get; } = new System.Collections.Concurrent.ConcurrentQueue<string>();

            private void Serve()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    var path = context.Request.Url.AbsolutePath;
                    Paths.Enqueue(path);
                    string body;
                    if (path == "/arcgis/rest/info")
                    {
                        // As a server does, the info is JSON only when asked for with f=json; else it is a page.
                        body = context.Request.QueryString["f"] == "json"
                            ? "{\"currentVersion\":\"10.9\",\"authInfo\":{\"isTokenBasedSecurity\":true,\"tokenServicesUrl\":\"" + Url + "arcgis/tokens/\"}}"
                            : "<html><body>Server information</body></html>";
                    }
                    else if (path == "/arcgis/tokens/generateToken" && context.Request.HttpMethod == "POST")
                    {
                        NameValueCollection form;
                        using (var reader = new StreamReader(context.Request.InputStream))
                            form = HttpUtility.ParseQueryString(reader.ReadToEnd());
                        body = form["username"] == user && form["password"] == password && form["f"] == "json"
                            ? "{\"token\":\"token-1\",\"expires\":1893456000000}"
                            : "{\"error\":{\"code\":498,\"message\":\"Invalid credentials\",\"details\":[]}}";
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                        body = string.Empty;
                    }
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }

            private static int FreePort()
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                return port;
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
