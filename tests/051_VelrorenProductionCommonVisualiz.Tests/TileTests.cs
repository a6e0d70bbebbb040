using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Model.Impl;
using Velroren.Production.Common.Visualization.Primitives;
using Xunit;
using VizModel = Velroren.Production.Common.Visualization.Model.Impl.Model;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.Tests
{
    internal sealed class Reporter : IWebRequestExceptionReporter
    {
        public readonly BlockingCollection<Tuple<Id, Exception>> Reports = new BlockingCollection<Tuple<Id, Exception>>();
        public void ReportException(Id id, Exception exception) => Reports.Add(Tuple.Create(id, exception));
    }

    /// <summary>
    /// Keeps the fetched bytes as they came: here a tile's bytes are its own path.
    /// </summary>
    internal sealed class BytesImageFactory : IImageFactory
    {
        private sealed class Bytes : IImageWrapper
        {
            public byte[] Image { get; set; }
            public int Width => 256;
            public int Height => 256;
        }

        public IImageWrapper Create(Stream stream)
        {
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return new Bytes { Image = buffer.ToArray() };
        }
    }

    public class TileTests
    {
        /// <summary>
        /// The driver subscribes to the host once its actors are up, so the viewport is sent until
        /// the first tile comes back.
        /// </summary>
        private static T FirstAfter<T>(BlockingCollection<T> events, Action send)
        {
            for (var i = 0; i < 100; i++)
            {
                send();
                if (events.TryTake(out var e, TimeSpan.FromMilliseconds(200)))
                    return e;
            }
            throw new TimeoutException("no tile event");
        }

        private const double World = LocalMapServer.World;
        private const double Level0 = 156543.03392800014;
        private const double Level1 = 78271.51696399994;

        private static VisibleBounds View(double minX, double minY, double maxX, double maxY, double unitsPerPixel) =>
            new VisibleBounds(new Bounds<Coordinates2D<ModelCT>>(new Coordinates2D<ModelCT>(minX, minY), new Coordinates2D<ModelCT>(maxX, maxY)), unitsPerPixel);

        private static BlockingCollection<ITileFeedEvent> WatchTiles(VizModel model)
        {
            var feed = new TileFeed();
            var tiles = new BlockingCollection<ITileFeedEvent>();
            feed.Outlet.Subscribe(tiles.Add);
            model.InstallAsync(feed);
            return tiles;
        }

        private static T Next<T>(BlockingCollection<T> events)
        {
            Assert.True(events.TryTake(out var e, TimeSpan.FromSeconds(20)), "no tile event");
            return e;
        }

        private static string Path(ITileUpdated tile) => Encoding.ASCII.GetString(tile.Image.Image);

        [Fact]
        public void ViewportChangeFetchesTilesIntoTheModel()
        {
            using (var server = new LocalMapServer())
            using (var model = new VizModel(CoordinateSystems.WebMercator))
            {
                var tiles = WatchTiles(model);
                var querier = new Querier { Info = new ArcGisServerInfo { Url = server.Url, Token = "t0k" } };
                var host = new ViewportHost();
                using (var driver = new TileDriver(model, new ArcGisServerConfiguration(querier), new BytesImageFactory()))
                {
                    driver.Install(host);
                    // The whole world at one tile's resolution: level 0 holds it in one tile.
                    var tile = Assert.IsAssignableFrom<ITileUpdated>(FirstAfter(tiles, () => host.Viewport.OnNext(new ViewPortChangedEventArg(View(-World, -World, World, World, Level0)))));
                    Assert.Equal("/MapServer/tile/0/0/0?token=t0k", Path(tile));
                    Assert.Equal(0, tile.LevelOfDetail);
                    Assert.Equal(-World, tile.Bounds.Min.X, 3);
                    Assert.Equal(World, tile.Bounds.Max.Y, 3);
                    Assert.Contains("/MapServer?f=json&token=t0k", server.Requests);
                }
            }
        }

        [Fact]
        public void ZoomingInFetchesOnlyTheVisibleTilesOfTheFinerLevel()
        {
            using (var server = new LocalMapServer())
            using (var model = new VizModel(CoordinateSystems.WebMercator))
            {
                var tiles = WatchTiles(model);
                var host = new ViewportHost();
                using (var driver = new TileDriver(model, new ArcGisServerConfiguration(new Querier { Info = new ArcGisServerInfo { Url = server.Url } }), new BytesImageFactory()))
                {
                    driver.Install(host);
                    // Inside the north-west quarter, at level 1's resolution.
                    var tile = Assert.IsAssignableFrom<ITileUpdated>(FirstAfter(tiles, () => host.Viewport.OnNext(new ViewPortChangedEventArg(View(-0.9 * World, 0.1 * World, -0.1 * World, 0.9 * World, Level1)))));
                    Assert.Equal("/MapServer/tile/1/0/0", Path(tile));
                    Assert.Equal(1, tile.LevelOfDetail);
                    Assert.Equal(0, tile.Bounds.Max.X, 3);
                    Assert.Equal(new[] { "/MapServer/tile/1/0/0" }, server.Requests.Where(r => r.Contains("/tile/")).Distinct());
                }
            }
        }

        [Fact]
        public void FailedTileIsReportedAndTheOthersStillArrive()
        {
            using (var server = new LocalMapServer(missingTile: "/MapServer/tile/1/1/1"))
            using (var model = new VizModel(CoordinateSystems.WebMercator))
            {
                var tiles = WatchTiles(model);
                var reporter = new Reporter();
                var host = new ViewportHost();
                using (var driver = new TileDriver(model, new ArcGisServerConfiguration(new Querier { Info = new ArcGisServerInfo { Url = server.Url } }, new Id(7), reporter), new BytesImageFactory()))
                {
                    driver.Install(host);
                    var first = (ITileUpdated)FirstAfter(tiles, () => host.Viewport.OnNext(new ViewPortChangedEventArg(View(-World, -World, World, World, Level1))));
                    var paths = new[] { first, Next(tiles), Next(tiles) }.Cast<ITileUpdated>().Select(Path).OrderBy(p => p);

                    Assert.Equal(new[] { "/MapServer/tile/1/0/0", "/MapServer/tile/1/0/1", "/MapServer/tile/1/1/0" }, paths);
                    var report = Next(reporter.Reports);
                    Assert.Equal(new Id(7), report.Item1);
                    Assert.IsType<WebException>(report.Item2);
                }
            }
        }

        [Fact]
        public void ServiceInAnotherCoordinateSystemIsRefused()
        {
            using (var server = new LocalMapServer(wkid: 4326))
            using (var model = new VizModel(CoordinateSystems.WebMercator))
            {
                var configuration = new ArcGisServerConfiguration(new Querier { Info = new ArcGisServerInfo { Url = server.Url } });
                Assert.Throws<InvalidOperationException>(() => new TileDriver(model, configuration, new BytesImageFactory()));
            }
        }

        [Fact]
        public void UninstallDeletesTheFetchedTiles()
        {
            using (var server = new LocalMapServer())
            using (var model = new VizModel(CoordinateSystems.WebMercator))
            {
                var tiles = WatchTiles(model);
                var host = new ViewportHost();
                var driver = new TileDriver(model, new ArcGisServerConfiguration(new Querier { Info = new ArcGisServerInfo { Url = server.Url } }), new BytesImageFactory());
                driver.Install(host);
                var tile = FirstAfter(tiles, () => host.Viewport.OnNext(new ViewPortChangedEventArg(View(-World, -World, World, World, Level0))));

                driver.Uninstall();
                ITileFeedEvent removed;
                do
                {
                    removed = Next(tiles);
                }
                while (!(removed is ITileDeleted));
                Assert.Equal(tile.Id, removed.Id);
            }
        }

        [Fact]
        public void PinDriverPinsAGridOverTheView()
        {
            using (var model = new VizModel(CoordinateSystems.WebMercator))
            using (var feed = new PinFeed())
            {
                var pins = new BlockingCollection<IPinAdded>();
                feed.Outlet.Subscribe(pins.Add);
                model.InstallAsync(feed);
                var host = new ViewportHost();
                new PinDriver(model, 2).Install(host);

                // A 10 by 20 view with two pins across its short side: a 2 by 4 grid, 5 apart.
                host.Viewport.OnNext(new ViewPortChangedEventArg(View(0, 0, 10, 20, 1)));
                var positions = Enumerable.Range(0, 8).Select(i => Next(pins).Position).ToList();

                Assert.Equal(new[] { 2.5, 7.5 }, positions.Select(p => p.X).Distinct().OrderBy(x => x));
                Assert.Equal(new[] { 2.5, 7.5, 12.5, 17.5 }, positions.Select(p => p.Y).Distinct().OrderBy(y => y));
            }
        }
    }
}
