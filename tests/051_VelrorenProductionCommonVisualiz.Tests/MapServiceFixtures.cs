using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text;
using System.Threading;
using Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.Tests
{
    /// <summary>
    /// A map service on this machine: the service description at its URL, tiles under /tile.
    /// </summary>
    public sealed class LocalMapServer : IDisposable
    {
        // Web Mercator world in two levels of 256-pixel tiles.
        internal const double World = 20037508.342787;
        private const string Description = "{\"spatialReference\":{\"wkid\":WKID},"
            + "\"tileInfo\":{\"rows\":256,\"cols\":256,\"origin\":{\"x\":-20037508.342787,\"y\":20037508.342787},"
            + "\"lods\":[{\"level\":0,\"resolution\":156543.03392800014},{\"level\":1,\"resolution\":78271.51696399994}]},"
            + "\"fullExtent\":{\"xmin\":-20037508.342787,\"ymin\":-20037508.342787,\"xmax\":20037508.342787,\"ymax\":20037508.342787}}";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _description;
        private readonly string _missingTile;
        private readonly Func<string, byte[]> _tile;
        public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();
        public string Url { get; }

        /// <summary>
        /// Tiles are the bytes of their own path unless tile gives them.
        /// </summary>
        public LocalMapServer(int wkid = 102100, string missingTile = null, Func<string, byte[]> tile = null)
        {
            _tile = tile ?? Encoding.ASCII.GetBytes;
            _description = Description.Replace("WKID", wkid.ToString());
            _missingTile = missingTile;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/MapServer";
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); } catch (Exception) { return; }
                var path = context.Request.Url.PathAndQuery;
                Requests.Enqueue(path);
                var body = path.StartsWith("/MapServer/tile/") ? _tile(path) : Encoding.ASCII.GetBytes(_description);
                context.Response.StatusCode = path == _missingTile ? 404 : 200;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();
    }

    public sealed class Querier : IArcGisTileServerInfoQuerier
    {
        public ArcGisServerInfo Info;
        public ArcGisServerInfo Query() => Info;
    }

    /// <summary>
    /// The canvas's event host as far as tiles use it: viewport changes.
    /// </summary>
    public sealed class ViewportHost : IEventHandlerHost
    {
        public readonly Subject<ViewPortChangedEventArg> Viewport = new Subject<ViewPortChangedEventArg>();
        public IObservable<ViewPortChangedEventArg> ViewportChanged => Viewport;
        public bool IsDisposed => false;
        public IObservable<IKeyPressEventTranslator> GlobalKeyBeginPress => Observable.Never<IKeyPressEventTranslator>();
        public IObservable<IMouseClickEventTranslator> MouseButtonBeginClick => Observable.Never<IMouseClickEventTranslator>();
        public IObservable<IMouseDragEventTranslator> MouseButtonBeginDrag => Observable.Never<IMouseDragEventTranslator>();
        public IObservable<IMousePressEventInfo> MouseDown => Observable.Never<IMousePressEventInfo>();
        public IObservable<IMouseEventInfo> MouseMove => Observable.Never<IMouseEventInfo>();
        public IObservable<IMouseButtonEventInfo> MouseUp => Observable.Never<IMouseButtonEventInfo>();
        public IObservable<IMouseWheelEventInfo> MouseWheelScrolled => Observable.Never<IMouseWheelEventInfo>();
    }
}
