using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis;
using Velroren.Production.Common.Visualization.Basemaps.Impl.Tests;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Model.Impl;
using Velroren.Production.Common.Visualization.Primitives;
using Xunit;
using VizModel = Velroren.Production.Common.Visualization.Model.Impl.Model;

namespace Velroren.Production.Common.Visualization.Integration.Tests
{
    /// <summary>
    /// The canvas as the layer managers and renderers use it: its event host, its layers (none
    /// drawn here) and the renderers that asked to be drawn.
    /// </summary>
    internal sealed class LayerCanvas : ICanvas
    {
        public readonly ViewportHost Host = new ViewportHost();
        public readonly BlockingCollection<IRenderer> Drawings = new BlockingCollection<IRenderer>();
        public CanvasStyle Style;

        public IEventHandlerHost EventHandlerHost => Host;
        public void SetCanvasStyle(CanvasStyle canvasStyle) => Style = canvasStyle;
        public IViewObject CreateLayer(double zValue) => null;
        public IViewObject GetBaseLayer() => null;
        public void Dispose() { }

        public System.Windows.Forms.Control HostForm => throw new NotSupportedException();
        public ICursorStack CursorStack => throw new NotSupportedException();
        public IScreenConvert ScreenConverter => throw new NotSupportedException();
        public void InitializeBounds(Bounds<Coordinates3D<ModelCT>> bounds) => throw new NotSupportedException();
        public IEnumerable<IPickedItem> FindObjects(IViewObject viewObject) => throw new NotSupportedException();
        public IEnumerable<IPickedItem> FindObjects(IBounds<Coordinates2D<ModelCT>> bounds) => throw new NotSupportedException();
        public void ToggleIconification(bool forceDeiconied, bool? zoomedIn = null) => throw new NotSupportedException();
        public void SetDynamicScalerFactor(float factor) => throw new NotSupportedException();
        public void DrawingRequested(IRenderer renderer, bool mapUpdated = false) => Drawings.Add(renderer);
        public void AddRenderer(IRenderer renderer) { }
        public void RemoveRenderer(IRenderer renderer) { }
        public void RendererRemoved() { }
        public void ZoomIn(double percentFactor) => throw new NotSupportedException();
        public void ZoomOut(double percentFactor) => throw new NotSupportedException();
        public void Zoom(double percentFactor, Coordinates2D<ScreenCT> center) => throw new NotSupportedException();
        public void Pan(Coordinates2D<ScreenCT> displacement) => throw new NotSupportedException();
        public void SetPickable(bool isEnabled) => throw new NotSupportedException();
        public double GetViewResolution() => throw new NotSupportedException();
        public void SetViewResolution(double resolution) => throw new NotSupportedException();
        public Coordinates2D<ModelCT> GetViewCenter() => throw new NotSupportedException();
        public void SetViewCenter(Coordinates2D<ModelCT> center) => throw new NotSupportedException();
        public void SetBoundingBox(Coordinates2D<ModelCT> min, Coordinates2D<ModelCT> max) => throw new NotSupportedException();
        public IBounds<Coordinates2D<ModelCT>> GetViewBounds() => throw new NotSupportedException();
        public void SetCoordinateReferencePoint(Coordinates2D<ModelCT> referencePoint) => throw new NotSupportedException();
    }

    internal sealed class Reporter : Basemaps.Impl.IWebRequestExceptionReporter
    {
        public readonly BlockingCollection<Exception> Reports = new BlockingCollection<Exception>();
        public void ReportException(Id id, Exception exception) => Reports.Add(exception);
    }

    public class IntegrationTests : IDisposable
    {
        private const double World = LocalMapServer.World;
        private readonly VizModel _model = new VizModel(CoordinateSystems.WebMercator);

        public void Dispose() => _model.Dispose();

        private BlockingCollection<T> Watch<T>(IFeed<T> feed)
        {
            var events = new BlockingCollection<T>();
            feed.Outlet.Subscribe(events.Add);
            _model.InstallAsync(feed);
            return events;
        }

        private static T Next<T>(BlockingCollection<T> events)
        {
            Assert.True(events.TryTake(out var e, TimeSpan.FromSeconds(20)), "no event");
            return e;
        }

        private static byte[] Png(string path)
        {
            using (var bitmap = new Bitmap(256, 256))
            using (var png = new MemoryStream())
            {
                bitmap.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }

        /// <summary>
        /// Shows the whole world until a tile comes: the layer's driver subscribes once its actors
        /// are up.
        /// </summary>
        private static ITileUpdated FirstTile(BlockingCollection<ITileFeedEvent> tiles, LayerCanvas canvas)
        {
            var world = new Bounds<Coordinates2D<ModelCT>>(new Coordinates2D<ModelCT>(-World, -World), new Coordinates2D<ModelCT>(World, World));
            for (var i = 0; i < 100; i++)
            {
                canvas.Host.Viewport.OnNext(new ViewPortChangedEventArg(new VisibleBounds(world, 156543.03392800014)));
                if (tiles.TryTake(out var e, TimeSpan.FromMilliseconds(200)))
                    return Assert.IsAssignableFrom<ITileUpdated>(e);
            }
            throw new TimeoutException("no tile");
        }

        [Fact]
        public void TileLayerShowsTheDecodedTilesOfItsMapService()
        {
            using (var server = new LocalMapServer(tile: Png))
            {
                var tiles = Watch(new TileFeed());
                var canvas = new LayerCanvas();
                using (var layers = new TileLayerManager(canvas, _model, new LayerRootManager(canvas), new Reporter()))
                {
                    var layer = layers.Create(new Querier { Info = new ArcGisServerInfo { Url = server.Url } }, true);

                    var tile = FirstTile(tiles, canvas);
                    Assert.Equal(256, tile.Image.Width);
                    Assert.Equal(256 * 256 * 4, tile.Image.Image.Length);
                    Assert.True(layers.Contain(layer));

                    // Hiding the layer stops its driver, which takes its tiles away.
                    layers.SetVisibility(layer, false);
                    ITileFeedEvent removed;
                    do
                    {
                        removed = Next(tiles);
                    }
                    while (!(removed is ITileDeleted));
                    Assert.Equal(tile.Id, removed.Id);
                }
            }
        }

        [Fact]
        public void BaseMapWithoutAddressOnlySetsTheCanvasStyle()
        {
            var canvas = new LayerCanvas();
            var reporter = new Reporter();
            var style = new CanvasStyle();
            using (var layers = new TileLayerManager(canvas, _model, new LayerRootManager(canvas), reporter))
            {
                layers.SetBaseMap(new Querier { Info = new ArcGisServerInfo { Url = " ", CanvasStyle = style } });
                SpinWait.SpinUntil(() => canvas.Style != null, TimeSpan.FromSeconds(10));
                Assert.Same(style, canvas.Style);
                Assert.Empty(reporter.Reports);
            }
        }

        /// <summary>
        /// The first map's server answers only once the second map has been asked for, or after
        /// two seconds: the second change must still win, with no driver left on the first map.
        /// </summary>
        [Fact]
        public void BaseMapChangedTwiceInARow_OnlyTheSecondMapFetchesTiles()
        {
            using (var first = new LocalMapServer())
            using (var second = new LocalMapServer())
            {
                var secondAsked = new ManualResetEventSlim();
                var canvas = new LayerCanvas();
                using (var layers = new TileLayerManager(canvas, _model, new LayerRootManager(canvas), new Reporter()))
                {
                    layers.SetBaseMap(new SlowQuerier { Info = new ArcGisServerInfo { Url = first.Url }, Answer = () => secondAsked.Wait(2000) });
                    layers.SetBaseMap(new SlowQuerier { Info = new ArcGisServerInfo { Url = second.Url }, Answer = secondAsked.Set });
                    Assert.True(secondAsked.Wait(TimeSpan.FromSeconds(20)));

                    var world = new Bounds<Coordinates2D<ModelCT>>(new Coordinates2D<ModelCT>(-World, -World), new Coordinates2D<ModelCT>(World, World));
                    for (var i = 0; i < 100 && !second.Requests.Any(path => path.Contains("/tile/")); i++)
                    {
                        canvas.Host.Viewport.OnNext(new ViewPortChangedEventArg(new VisibleBounds(world, 156543.03392800014)));
                        Thread.Sleep(200);
                    }
                    for (var i = 0; i < 5; i++)
                    {
                        canvas.Host.Viewport.OnNext(new ViewPortChangedEventArg(new VisibleBounds(world, 156543.03392800014)));
                        Thread.Sleep(200);
                    }

                    Assert.Contains(second.Requests, path => path.Contains("/tile/"));
                    Assert.DoesNotContain(first.Requests, path => path.Contains("/tile/"));
                }
            }
        }

        [Fact]
        public void BaseMapAnsweredAfterDispose_FetchesNoTiles()
        {
            using (var server = new LocalMapServer())
            {
                var disposed = new ManualResetEventSlim();
                var canvas = new LayerCanvas();
                var layers = new TileLayerManager(canvas, _model, new LayerRootManager(canvas), new Reporter());
                layers.SetBaseMap(new SlowQuerier { Info = new ArcGisServerInfo { Url = server.Url, CanvasStyle = new CanvasStyle() }, Answer = () => disposed.Wait(20000) });
                layers.Dispose();
                disposed.Set();
                Assert.True(SpinWait.SpinUntil(() => canvas.Style != null, TimeSpan.FromSeconds(20)));

                var world = new Bounds<Coordinates2D<ModelCT>>(new Coordinates2D<ModelCT>(-World, -World), new Coordinates2D<ModelCT>(World, World));
                for (var i = 0; i < 25 && !server.Requests.Any(path => path.Contains("/tile/")); i++)
                {
                    canvas.Host.Viewport.OnNext(new ViewPortChangedEventArg(new VisibleBounds(world, 156543.03392800014)));
                    Thread.Sleep(200);
                }

                Assert.DoesNotContain(server.Requests, path => path.Contains("/tile/"));
            }
        }

        private sealed class SlowQuerier : IArcGisTileServerInfoQuerier
        {
            public ArcGisServerInfo Info;
            public Action Answer;

            public ArcGisServerInfo Query()
            {
                Answer();
                return Info;
            }
        }

        [Fact]
        public void NewSelectionReplacesTheOldOne()
        {
            var nodes = Watch(new SchematicNodeFeed());
            Id first, second;
            using (var tx = _model.CreateTransaction())
            {
                first = new Node(tx) { Image = new BitmapImageWrapper(1, 1, new byte[4]), SchematicLocation = new Coordinates2D<ModelCT>(0, 0) }.Id;
                second = new Node(tx) { Image = new BitmapImageWrapper(1, 1, new byte[4]), SchematicLocation = new Coordinates2D<ModelCT>(1, 1) }.Id;
                tx.CommitAsync().Wait();
            }
            Next(nodes);
            Next(nodes);

            using (var visuals = new VisualsManager())
            {
                visuals.Install(_model).Wait();
                visuals.SetSelection(new[] { first }).Wait();
                Assert.True(((IClusterUpdated)Next(nodes)).IsSelected);

                visuals.SetSelection(new[] { second }).Wait();
                var changes = new[] { Next(nodes), Next(nodes) }.Cast<IClusterUpdated>().ToDictionary(e => e.Id, e => e.IsSelected);
                Assert.False(changes[first]);
                Assert.True(changes[second]);
                Assert.Equal(new[] { second }, visuals.ActiveContext);
            }
        }

        private sealed class Recorder : IBehavior
        {
            public readonly List<string> Log;
            private readonly string _name;

            public Recorder(string name, List<string> log)
            {
                _name = name;
                Log = log;
            }

            public void Activate() => Log.Add("+" + _name);
            public void Deactivate() => Log.Add("-" + _name);
        }

        [Fact]
        public void LegendDeletedBeforeItWasDrawnIsSkipped()
        {
            var canvas = new LayerCanvas();
            using (var legends = new LegendFeature(_model, canvas))
            {
                legends.Install(canvas);
                using (var tx = _model.CreateTransaction())
                {
                    new Legend(tx) { Title = "Rate" }.Delete();
                    tx.CommitAsync().Wait();
                }

                // The legend's only event is its delete; drawing it finds no legend to remove.
                Assert.True(canvas.Drawings.TryTake(out var renderer, TimeSpan.FromSeconds(20)), "no drawing requested");
                renderer.Render(null, null);
            }
        }

        [Fact]
        public void MovingToAStateLeavesThePreviousOne()
        {
            var log = new List<string>();
            var zoom = new ManagedStateTransition();
            zoom.Register(() => new Recorder("zoom", log));
            var pan = new ManagedStateTransition();
            pan.Register(() => new Recorder("pan", log));
            var states = new ModuleStateManager();
            states.Register(new Id(1), zoom);
            states.Register(new Id(2), pan);

            states.MoveTo<IManagedModuleState>(new Id(1), new ManagedState());
            states.MoveTo<IManagedModuleState>(new Id(2), new ManagedState());
            Assert.Equal(new[] { "+zoom", "-zoom", "+pan" }, log);

            // An unknown state fails after leaving the current one, and nothing is left to leave.
            Assert.Throws<KeyNotFoundException>(() => states.MoveTo<IManagedModuleState>(new Id(3), new ManagedState()));
            states.MoveTo<IManagedModuleState>(new Id(1), new ManagedState());
            Assert.Equal(new[] { "+zoom", "-zoom", "+pan", "-pan", "+zoom" }, log);
        }

        [Fact]
        public void ReenteredStateActivatesEachBehaviorOnce()
        {
            var log = new List<string>();
            var zoom = new ManagedStateTransition();
            zoom.Register(() => new Recorder("zoom", log));
            var state = new ManagedState();

            zoom.Enter(state).Dispose();
            zoom.Enter(state).Dispose();
            Assert.Equal(new[] { "+zoom", "-zoom", "+zoom", "-zoom" }, log);
        }
    }
}
