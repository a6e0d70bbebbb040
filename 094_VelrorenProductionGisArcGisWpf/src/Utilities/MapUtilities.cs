namespace Velroren.Production.Gis.ArcGisWpf.Utilities
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using ESRI.ArcGIS.Client;
    using ESRI.ArcGIS.Client.Geometry;
    using ESRI.ArcGIS.Client.Toolkit.DataSources;

    using Velroren.Production.Gis.ArcGisWpf.Layer;
    using Velroren.Production.Gis.ArcGisWpf.Shape;
    using Velroren.Production.Gis.ArcGisWpf.Symbol;
    using Velroren.Production.Gis.ArcGisWpf.Data;
    using Velroren.Production.Gis.Data;
    using Velroren.Production.Gis.Renderer;
    using Velroren.Production.Gis.Shape;
    using Velroren.Production.Gis.Utilities;

    using Point = System.Windows.Point;
    using Size = System.Windows.Size;

    #endregion

    /// <summary>
    /// The map utilities.
    /// </summary>
    public class MapUtilities
    {
        #region Static Fields

        /// <summary>
        /// The constrained extent.
        /// </summary>
        public static Extent _constrainedExtent = null;

        /// <summary>
        /// The _zoom requested queue. 
        /// </summary>
        private static ZoomQueue<ZoomRequest> _zoomRequestedQueue = new ZoomQueue<ZoomRequest>();

        /// <summary>
        /// The _zoom pending queue. 
        /// </summary>
        private static ZoomQueue<ZoomRequest> _zoomPendingQueue = new ZoomQueue<ZoomRequest>();

        /// <summary>
        /// The _zoom timer. 
        /// </summary>
        private static Timer _zoomTimer = new Timer(2000);

        /// <summary>
        /// The w eb m ercator.
        /// </summary>
        private static string WEBMERCATOR = "Web Mercator";

        /// <summary>
        /// The c a r t esian.
        /// </summary>
        private static string CARTESIAN = "Cartesian";

        /// <summary>
        /// The w g s 84.
        /// </summary>
        private static string WGS84 = "Wgs84";

        /// <summary>
        /// The _print dlg.
        /// </summary>
        private static PrintDialog _printDlg = null;

        #endregion

        #region Delegates

        /// <summary>
        /// The zoom extent changed delegate.
        /// </summary>
        public delegate void ZoomExtentChangedDelegate();

        #endregion

        /// <summary>
        /// The get tokenUrl.
        /// </summary>
        /// <param name="requestedUrl">
        /// The requested url.
        /// </param>
        /// <param name="requestedUser">
        /// The requested user.
        /// </param>
        /// <param name="requestedPassword">
        /// The requested password.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetToken(string requestedUrl, string requestedUser, string requestedPassword)
        {
            // Stays null when the URL is null, when it matches neither pattern, when any step of
            // the request throws, or when the response has no stream, so callers must read null as
            // "no token".
            string response = null;
            if (requestedUrl != null)
            {
                string getTokenUrl = null;
                // Matching runs on a lower-cased copy, so the host and path tests ignore case; the
                // root cut from it in the second branch is also lower case.
                string url = requestedUrl.ToLower();
                // Null credentials become empty strings before escaping, so the query always
                // carries both parameters, and escaping keeps characters such as & or = in a
                // password from splitting the query string.
                string escapedUser = Uri.EscapeDataString(requestedUser ?? string.Empty);
                string escapedPassword = Uri.EscapeDataString(requestedPassword ?? string.Empty);
                // URLs on one fixed host that also contain a /token/ segment are sent to a
                // hard-coded token endpoint with a uid type. This test runs first, so such a URL
                // never reaches the generic branch even if it also contains arcgis.
                if (url.Contains(".ihs.com") && url.Contains("/token/"))
                {
                    getTokenUrl = "https://mapservices.ihs.com/administration/token?type=uid&username=" + escapedUser + "&password=" + escapedPassword;
                }
                else if (url.Contains("arcgis"))
                {
                    // Finds the first occurrence of arcgis; anything after it is cut off and
                    // replaced by the token path.
                    int index = url.IndexOf("arcgis", System.StringComparison.Ordinal);
                    int length = url.Length - index - "arcgis".Length;
                    string root = url.Remove(index + "arcgis".Length, length);
                    getTokenUrl = root + "/tokens?request=getToken&username=" + escapedUser + "&password=" + escapedPassword;
                }
                if (getTokenUrl != null)
                {
                    // Any exception from creating, sending or reading the request is caught with
                    // no action, which leaves response null.
                    try
                    {
                        WebRequest request = WebRequest.Create(getTokenUrl);
                        // The credentials are attached to the request object through
                        // GeneralMapUtilities.SetCredentials as well as being carried in the query
                        // string.
                        GeneralMapUtilities.SetCredentials(request, requestedUser, requestedPassword);
                        WebResponse result = request.GetResponse();
                        Stream responseStream = result.GetResponseStream();
                        // A missing response stream ends the method with null before any reader is
                        // created.
                        if (responseStream == null)
                        {
                            return null;
                        }
                        StreamReader reader = new StreamReader(responseStream);
                        // The whole response body is returned as raw text; no token field is
                        // extracted here, so callers receive whatever format the service writes.
                        response = reader.ReadToEnd();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// The can zoom to extent.
        /// </summary>
        /// <param name="extent">
        /// The extent.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool CanZoomToExtent(Extent extent)
        {
            // With no constraint set, every extent is allowed.
            if (_constrainedExtent == null)
            {
                return true;
            }
            // Rejection happens only on partial overlap: an extent fully inside the constraint
            // passes, and one that Extent.Equals, given 0.1, classes as Disjoint also passes.
            bool isInside = _constrainedExtent.Contains(extent);
            bool isDisjoint = _constrainedExtent.Equals(extent, 0.1) == Extent.ExtentEqualType.Disjoint;

            // Example: a constraint spanning 0..10 and a request spanning 5..15 is neither inside
            // nor disjoint, so the result is false and the zoom is refused.
            if (!isInside && !isDisjoint)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The restore constrained extent.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        public static void RestoreConstrainedExtent(Map esriMap)
        {
            // Goes through the two-argument ZoomToExtent, so the same clipping, sameness test and
            // queued zoom apply; when no constraint is set, the outcome depends on what
            // GeometryFactory.Envelope returns for null.
            ZoomToExtent(esriMap, GeometryFactory.Envelope(_constrainedExtent));
        }

        /// <summary>
        /// The zoom to extent.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="envelope">
        /// The envelope.
        /// </param>
        public static void ZoomToExtent(Map esriMap, Envelope envelope)
        {
            // Calls the overload without force, so a request that matches the current view is
            // dropped.
            ZoomToExtent(esriMap, envelope, false);
        }

        /// <summary>
        /// The zoom to extent.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="envelope">
        /// The envelope.
        /// </param>
        /// <param name="force">
        /// The force.
        /// </param>
        public static void ZoomToExtent(Map esriMap, Envelope envelope, bool force)
        {
            // A null envelope returns before the map extent is touched.
            if (envelope == null)
            {
                return;
            }
            
            // The current view is captured before any clipping, so the sameness test below
            // compares against what is on screen now.
            Envelope oldEnvelope = esriMap.Extent;

            // Both envelopes are turned into this library's Extent type, whose Contains, Equals
            // and AspectExtent drive the decisions that follow.
            Extent envelopeExtent = new Extent(GeometryFactory.Extent(envelope));
            Extent oldExtent = new Extent(GeometryFactory.Extent(oldEnvelope));

            // Check against constrained extent
            Envelope inEnvelope;
            // When a constraint exists and the request is not fully inside it, the request is
            // replaced by its intersection with the constraint.
            if (_constrainedExtent != null)
            {
                if (envelope != null)
                {
                    // Clip the requested envelope to the constrained extent
                    if (!_constrainedExtent.Contains(envelopeExtent))
                    {
                        inEnvelope = envelope.Intersection(GeometryFactory.Envelope(_constrainedExtent));
                        // A null intersection keeps the original request; CanZoomToExtent later
                        // lets a fully disjoint request through.
                        if (inEnvelope != null)
                        {
                            envelope = inEnvelope;
                            // The Extent copy is rebuilt so the later checks use the clipped
                            // bounds and not the original ones.
                            envelopeExtent = new Extent(GeometryFactory.Extent(envelope));
                        }
                    }
                }
            }

            // Predicts what the map will show by fitting the request with Extent.AspectExtent to
            // the current extent's width and height.
            Extent newExtent = Extent.AspectExtent(envelopeExtent, esriMap.Extent.Width, esriMap.Extent.Height);

            // The zoom is skipped when the current view already equals either the aspect-fitted
            // prediction or the raw request.
            bool sameThanCurrent = oldExtent.Equals(newExtent);
            bool sameThanRequested = oldExtent.Equals(envelopeExtent);
            bool same = sameThanCurrent || sameThanRequested;
            // force bypasses the sameness test, so a repeated request still runs; the constraint
            // check below still applies.
            if (!same || force)
            {
                // Tested with the possibly clipped request, so a request clipped to lie inside the
                // constraint always passes.
                if (CanZoomToExtent(envelopeExtent))
                {
                    Envelope adjustedEnvelope = envelope;

                    // A zero-width envelope, such as a single point, is widened by
                    // GetPointEnvelope to a 25-pixel square so the zoom target has an area.
                    if (envelope.Width == 0)
                    {
                        adjustedEnvelope = GetPointEnvelope(esriMap, envelope, 25);
                    }
                    // A rate of 1 means no expansion; the request enters the queued zoom pipeline.
                    ZoomToExtent(esriMap, adjustedEnvelope, 1);
                }
            }
        }

        /// <summary>
        /// The get point envelope.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="envelope">
        /// The envelope.
        /// </param>
        /// <param name="pixelWidth">
        /// The pixel width.
        /// </param>
        /// <returns>
        /// The <see cref="Envelope"/>.
        /// </returns>
        internal static Envelope GetPointEnvelope(Map esriMap, Envelope envelope, double pixelWidth)
        {
            // Half the pixel width is applied on each side: pixelWidth 25 gives 12.5 pixels each
            // way, so the result covers a 25-pixel square on screen.
            double offset = pixelWidth / 2;

            // Only XMin and YMin of the input are used; the square is centred on that corner's
            // screen position, which for a point envelope is the point itself.
            MapPoint upperLeftPoint = new MapPoint(envelope.XMin, envelope.YMin);
            // Going map to screen and back makes the square's size in map units depend on the
            // current zoom: the same 25 pixels cover more ground when zoomed out.
            Point upperLeftScreenPoint = esriMap.MapToScreen(upperLeftPoint);
            MapPoint mapExpandedUpperLeft = esriMap.ScreenToMap(new Point(upperLeftScreenPoint.X - offset, upperLeftScreenPoint.Y - offset));

            // Each converted corner gets the input envelope's spatial reference, so the result is
            // in the caller's coordinates.
            mapExpandedUpperLeft.SpatialReference = envelope.SpatialReference;
            MapPoint mapExpandedLowerRight = esriMap.ScreenToMap(new Point(upperLeftScreenPoint.X + offset, upperLeftScreenPoint.Y + offset));
            mapExpandedLowerRight.SpatialReference = envelope.SpatialReference;
            // The two corners come from opposite corners of the screen square and are passed to
            // Envelope in that order.
            Envelope expandedEnvelope = new Envelope(mapExpandedUpperLeft, mapExpandedLowerRight);

            return expandedEnvelope;
        }

        /// <summary>
        /// The zoom to extent.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="envelope">
        /// The envelope.
        /// </param>
        /// <param name="rate">
        /// The rate.
        /// </param>
        public static void ZoomToExtent(Map esriMap, Envelope envelope, double rate)
        {
            // Null envelopes are ignored and nothing is queued.
            if (envelope != null)
            {
                // The queue stores a single map for all requests, and each call overwrites it, so
                // the pipeline always acts on the latest caller's map.
                _zoomRequestedQueue.Map = esriMap;

                ZoomRequest request = new ZoomRequest();

                // Any rate other than 1 grows (above 1) or shrinks (below 1) the envelope about
                // its centre; 2 doubles both width and height.
                if (rate != 1)
                {
                    envelope = Expand(envelope, rate, rate);
                }

                request.Requested = envelope;
                // The enqueue uses the same lock that RunNextZoomRequest and ZoomExtentChanged
                // take, so the queues are never changed by two of them at once.
                lock (_zoomRequestedQueue)
                {
                    _zoomRequestedQueue.Enqueue(request);
                }
                // Runs at once; if several requests were enqueued before this point, only the
                // newest is kept.
                RunNextZoomRequest();
            }
        }

        /// <summary>
        /// The run next zoom request.
        /// </summary>
        private static void RunNextZoomRequest()
        {
            lock (_zoomRequestedQueue)
            {
                if (_zoomRequestedQueue.Count > 0)
                {
                    ZoomRequest request = null;
                    // Drains the queue and keeps only the last request, so intermediate zooms
                    // requested in quick succession are discarded.
                    while (_zoomRequestedQueue.Count > 0)
                    {
                        request = _zoomRequestedQueue.Dequeue();
                    }
                    // The map stored on the queue is the target, not a map carried by the request.
                    Map esriMap = _zoomRequestedQueue.Map;
                    Envelope envelopeExtent = request.Requested;
                    // Subscribes before zooming so the ExtentChanged raised by ZoomTo is caught;
                    // ZoomExtentChanged removes this handler again.
                    esriMap.ExtentChanged += esriMap_ZoomExtentChanged;
                    // Expected is the request fitted with AspectExtent to the current view size,
                    // the extent the map is predicted to show; ZoomExtentChanged compares the
                    // result against it.
                    Extent asrequested = Extent.AspectExtent(GeometryFactory.Extent(envelopeExtent), esriMap.Extent.Width, esriMap.Extent.Height);
                    request.Expected = GeometryFactory.Envelope(asrequested);
                    // The request waits in the pending queue until the map reports a new extent or
                    // the timer fires.
                    _zoomPendingQueue.Enqueue(request);
                    // ZoomToEnvelope widens point envelopes, fixes the spatial reference and
                    // publishes the target as a global before it calls Map.ZoomTo.
                    ZoomToEnvelope(esriMap, envelopeExtent);

                    // The two-second timer is the fallback for a zoom that raises no
                    // ExtentChanged, so the pending request is still checked and the next request
                    // still runs.
                    _zoomTimer.Elapsed += _zoomTimer_Elapsed;
                    _zoomTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The _zoom timer_ elapsed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private static void _zoomTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Unhooks itself first, so a later RunNextZoomRequest that hooks the handler again
            // does not get two handlers.
            _zoomTimer.Elapsed -= _zoomTimer_Elapsed;
            Map esriMap = _zoomRequestedQueue.Map;

            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the work is
            // marshalled to the map's Dispatcher, where the map can be read.
            esriMap.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new ZoomExtentChangedDelegate(ZoomExtentChangedInUI));    
        }

        /// <summary>
        /// The zoom extent changed in ui.
        /// </summary>
        private static void ZoomExtentChangedInUI()
        {
            // On the timer path there are no event arguments, so the map's current extent stands
            // in as the result.
            Map esriMap = _zoomRequestedQueue.Map;
            Envelope envelopeExtent = esriMap.Extent;
            ZoomExtentChanged(esriMap, envelopeExtent);   
           
        }

        /// <summary>
        /// The esri map_ zoom extent changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private static void esriMap_ZoomExtentChanged(object sender, ExtentEventArgs e)
        {
            // The extent arrived, so the fallback timer is stopped and unhooked before the
            // comparison runs.
            _zoomTimer.Enabled = false;
            _zoomTimer.Elapsed -= _zoomTimer_Elapsed;
            // sender is the map that raised ExtentChanged, and NewExtent gives the envelope it now
            // shows.
            Map esriMap = sender as Map;
            Envelope envelopeExtent = e.NewExtent.Extent;
            ZoomExtentChanged(esriMap, envelopeExtent);
        }

        /// <summary>
        /// The zoom extent changed.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="envelopeExtent">
        /// The envelope extent.
        /// </param>
        private static void ZoomExtentChanged(Map esriMap, Envelope envelopeExtent)
        {
            // Held while both queues are read and a retry is decided, so a concurrent enqueue
            // cannot interleave.
            lock (_zoomRequestedQueue)
            {
                // After this, the map stops reporting to the pipeline until the next
                // RunNextZoomRequest subscribes again.
                esriMap.ExtentChanged -= esriMap_ZoomExtentChanged;
                if (_zoomPendingQueue.Count > 0)
                {
                    ZoomRequest request = null;
                    // Only the newest pending request is judged; older pending ones are dropped.
                    while (_zoomPendingQueue.Count > 0)
                    {
                        // Multiple pending queue 
                        request = _zoomPendingQueue.Dequeue();
                    }
                    Envelope requested = request.Requested;
                    Envelope expected = request.Expected;

                    Extent extentCurrent = new Extent(GeometryFactory.Extent(envelopeExtent));
                    Extent extentRequested = new Extent(GeometryFactory.Extent(requested));
                    Extent extentExpected = new Extent(GeometryFactory.Extent(expected));

                    // Compares the shown extent with the raw request through Extent.Equals with
                    // 0.1; the returned category decides whether a retry is considered.
                    Extent.ExtentEqualType sameThanRequested = extentCurrent.Equals(extentRequested, 0.1);

                    // A retry is considered only when the shown extent is neither Disjoint from,
                    // Larger than nor the Same as the request, and redos remain; any other
                    // ExtentEqualType counts as a miss.
                    if (sameThanRequested != Extent.ExtentEqualType.Disjoint &&
                        sameThanRequested != Extent.ExtentEqualType.Larger &&
                        sameThanRequested != Extent.ExtentEqualType.Same &&
                        request.RedoCount > 0)
                    {
                        // The same test is repeated against the expected, aspect-fitted extent,
                        // and both comparisons must fall outside Disjoint, Larger and Same for a
                        // retry.
                        Extent.ExtentEqualType closeThanExpected = extentCurrent.Equals(extentExpected, 0.1);
                        if (closeThanExpected != Extent.ExtentEqualType.Disjoint &&
                            closeThanExpected != Extent.ExtentEqualType.Larger &&
                            closeThanExpected != Extent.ExtentEqualType.Same)
                        {
                            // Do not retry when the map is already at its finest resolution
                            bool resolutionSame = IsSameResolution(esriMap.MinimumResolution, esriMap.Resolution);
                            // IsSameResolution compares the two resolutions as text with up to 16
                            // decimals, so a map already at its minimum resolution stops retrying.
                            if (!resolutionSame)
                            {
                                // RedoCount bounds the retries: each retry spends one, and once it
                                // reaches zero the request is no longer requeued.
                                request.RedoCount -= 1;
                                // Put back on the requested queue, so the RunNextZoomRequest call
                                // below issues it again.
                                _zoomRequestedQueue.Enqueue(request);
                            }
                        }
                    }
                }
            }
            // Runs after the lock is released and takes the lock itself; it issues a requeued
            // retry or any request added meanwhile, and does nothing on an empty queue.
            RunNextZoomRequest();
        }

        /// <summary>
        /// The expand.
        /// </summary>
        /// <param name="envelope">
        /// The envelope.
        /// </param>
        /// <param name="dx">
        /// The dx.
        /// </param>
        /// <param name="dy">
        /// The dy.
        /// </param>
        /// <returns>
        /// The <see cref="Envelope"/>.
        /// </returns>
        public static Envelope Expand(Envelope envelope, double dx, double dy)
        {
            Envelope retval = new Envelope();
            double wd = envelope.Width;
            double ht = envelope.Height;
            // ejwd is the amount added on each side, half the extra width. Width 100 with dx 1.5
            // gives ejwd = 100 × 0.5 / 2 = 25, so XMin moves 25 left and XMax 25 right: width 150
            // around the same centre.
            double ejwd = wd * (dx - 1) / 2.0;
            double ejht = ht * (dy - 1) / 2.0;

            // A dx below 1 gives a negative ejwd and shrinks the envelope; dx 0 collapses it to
            // its centre, and dx below 0 puts Min past Max.
            double envXMin = envelope.XMin - ejwd;
            double envYMin = envelope.YMin - ejht;
            double envXMax = envelope.XMax + ejwd;
            double envYMax = envelope.YMax + ejht;

            retval.XMin = envXMin;
            retval.YMin = envYMin;
            retval.XMax = envXMax;
            retval.YMax = envYMax;
            // The spatial reference is copied over; only the coordinates move.
            retval.SpatialReference = envelope.SpatialReference;

            return retval;
        }

        /// <summary>
        /// The expand.
        /// </summary>
        /// <param name="extent">
        /// The extent.
        /// </param>
        /// <param name="dx">
        /// The dx.
        /// </param>
        /// <param name="dy">
        /// The dy.
        /// </param>
        /// <returns>
        /// The <see cref="IExtent"/>.
        /// </returns>
        internal static IExtent Expand(IExtent extent, double dx, double dy)
        {
            Extent newExtent = new Extent();
            // Math.Abs keeps the width positive even when Min and Max are stored reversed; the
            // growth is still taken from Min and added to Max.
            double wd = Math.Abs(extent.Maxx - extent.Minx);
            double ht = Math.Abs(extent.Maxy - extent.Miny);
            // Same arithmetic as the Envelope overload: height 40 with dy 2 gives ejht = 40 × 1 /
            // 2 = 20, turning Miny..Maxy into Miny−20..Maxy+20.
            double ejwd = (wd * (dx - 1)) / 2.0;
            double ejht = (ht * (dy - 1)) / 2.0;

            double envXMin = extent.Minx - ejwd;
            double envYMin = extent.Miny - ejht;
            double envXMax = extent.Maxx + ejwd;
            double envYMax = extent.Maxy + ejht;

            newExtent.Minx = envXMin;
            newExtent.Miny = envYMin;
            newExtent.Maxx = envXMax;
            newExtent.Maxy = envYMax;
            // The CRS is carried over unchanged.
            newExtent.Crs = extent.Crs;

            return newExtent;
        }

        /// <summary>
        /// The get unique name.
        /// </summary>
        /// <param name="seed">
        /// The seed.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetUniqueName(string seed)
        {
            // A new GUID after an underscore makes each call differ; a null seed gives a name that
            // starts with the underscore.
            string s = seed + "_" + Guid.NewGuid();

            return s;
        }

        /// <summary>
        /// The remove layer.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="layerName">
        /// The layer name.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal static bool RemoveLayer(Map esriMap, string layerName)
        {
            bool outcome = false;
            // Only the first layer with that ID is found and removed; any others with the same ID
            // stay.
            Layer layer = GetLayer(esriMap, layerName);

            if (layer != null)
            {
                // The layer, and below its label layer, are hidden before being removed from the
                // map.
                layer.Visible = false;
                // The label layer is read from the main layer before that layer is disposed and
                // removed, so it can still be reached and removed afterwards.
                ILabelableSetLayer labelableSetLayer = layer as ILabelableSetLayer;
                ILabelGraphicLayer labelsLayer = null;
                if (labelableSetLayer != null)
                {
                    labelsLayer = labelableSetLayer.LabelLayer;
                }
                // The result reports only whether the main layer was removed; the label layer's
                // result is not used.
                outcome = RemoveLayer(esriMap, layer);
                if (labelsLayer != null)
                {
                    (labelsLayer as Layer).Visible = false;
                    RemoveLayer(esriMap, labelsLayer as Layer);
                }
            }
            return outcome;
        }

        /// <summary>
        /// The remove layer.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool RemoveLayer(Map esriMap, Layer layer)
        {
            bool outcome = false;
            if (layer != null)
            {
                // Layers that implement IDisposable are disposed before they are taken out of the
                // map's layer collection.
                IDisposable iDisposable = layer as IDisposable;
                if (iDisposable != null)
                {
                    iDisposable.Dispose();
                }
                esriMap.Layers.Remove(layer);
                // True for any non-null layer, whether or not it was in the collection.
                outcome = true;
            }
            return outcome;
        }

        /// <summary>
        /// The get layer.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="layerName">
        /// The layer name.
        /// </param>
        /// <returns>
        /// The <see cref="Layer"/>.
        /// </returns>
        public static Layer GetLayer(Map esriMap, string layerName)
        {
            return GetLayer(esriMap.Layers, layerName);
        }

        /// <summary>
        /// The get layer.
        /// </summary>
        /// <param name="esriOverviewMap">
        /// The esri overview map.
        /// </param>
        /// <param name="requestedLayerName">
        /// The requested layer name.
        /// </param>
        /// <returns>
        /// The <see cref="Layer"/>.
        /// </returns>
        private static Layer GetLayer(ESRI.ArcGIS.Client.Toolkit.OverviewMap esriOverviewMap, string requestedLayerName)
        {
            // An overview map holds a single layer; it is returned only when its ID equals the
            // requested name, otherwise null.
            Layer retVal = esriOverviewMap.Layer;
            if (retVal != null && retVal.ID != requestedLayerName)
            {
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// The get layers.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="layerName">
        /// The layer name.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        public static List<Layer> GetLayers(Map esriMap, string layerName)
        {
            return GetLayers(esriMap.Layers, layerName);
        }

        /// <summary>
        /// The get layer.
        /// </summary>
        /// <param name="coll">
        /// The coll.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <returns>
        /// The <see cref="Layer"/>.
        /// </returns>
        public static Layer GetLayer(IEnumerable<Layer> coll, string name)
        {
            // Linear scan in collection order: the first layer whose ID equals name wins, and null
            // comes back when none do. A null name matches a layer whose ID is null.
            foreach (Layer layer in coll)
            {
                if (layer.ID == name)
                {
                    return layer;
                }
            }
            return null;
        }

        /// <summary>
        /// The get layers.
        /// </summary>
        /// <param name="coll">
        /// The coll.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        public static List<Layer> GetLayers(IEnumerable<Layer> coll, string name)
        {
            // Collects every layer with that ID, so duplicates all come back; an empty list means
            // no match.
            List<Layer> layers = new List<Layer>();
            foreach (Layer layer in coll)
            {
                if (layer.ID == name)
                {
                    layers.Add(layer);
                }
            }
            return layers;
        }

        /// <summary>
        /// The reproject layers.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="map">
        /// The map.
        /// </param>
        /// <param name="newMapSpatialReference">
        /// The new map spatial reference.
        /// </param>
        /// <param name="reprojectedSets">
        /// The reprojected sets.
        /// </param>
        /// <param name="reprojectedLayerProperties">
        /// The reprojected layer properties.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        internal static List<Layer> ReprojectLayers(Map esriMap, Velroren.Production.Gis.ArcGisWpf.Map.Map map, SpatialReference newMapSpatialReference, out List<object> reprojectedSets, out System.Collections.Generic.Dictionary<string, LayerProperties> reprojectedLayerProperties)
        {
            // Three results: layers whose geometry was reprojected in place, record sets the
            // caller must rebuild, and the saved properties of each non-label layer that has an
            // ID.
            List<Layer> reprojectedLayers = new List<Layer>();
            reprojectedSets = new List<object>();
            reprojectedLayerProperties = new System.Collections.Generic.Dictionary<string, LayerProperties>();

            // Iterates a copied list, not the map's collection itself.
            List<object> layers = GetLayers(esriMap);
            foreach (Layer layer in layers)
            {
                if (layer.ID != null)
                {
                    if (!(layer is LabelGraphicLayer))
                    {
                        // Properties are captured before BackupLayer changes the layer's spatial
                        // reference; label layers are left out.
                        reprojectedLayerProperties[layer.ID] = new LayerProperties(map, layer);
                    }
                }
                object set = null;
                // BackupLayer gives null for layers it does not handle, true for layers updated
                // here, and false for layers whose data set comes back through set.
                bool?reprojectLayers = BackupLayer(layer, newMapSpatialReference, out set);
                if (reprojectLayers != null)
                {
                    if ((bool)reprojectLayers)
                    {
                        GraphicsLayer graphicsLayer = layer as GraphicsLayer;
                        if (graphicsLayer != null)
                        {
                            foreach (Graphic graphic in graphicsLayer.Graphics)
                            {
                                if (graphic.Geometry != null)
                                {
                                    // Scanning of this layer's graphics stops at the first one
                                    // that already has the target WKID; graphics after it are left
                                    // as they are.
                                    if (graphic.Geometry.SpatialReference.WKID == newMapSpatialReference.WKID)
                                    {
                                        break;
                                    }
                                    // A null conversion result leaves the original geometry in
                                    // place.
                                    ESRI.ArcGIS.Client.Geometry.Geometry converted = GeometryFactory.Geometry(graphic.Geometry, newMapSpatialReference);
                                    if (converted != null)
                                    {
                                        graphic.Geometry = converted;
                                    }
                                }
                            }
                        }
                        // Every layer for which BackupLayer gave true is reported, including
                        // layers that are not graphics layers and were not changed.
                        reprojectedLayers.Add(layer);
                    }
                    else
                    {
                        // For a false result, only a non-null set is handed back.
                        if (set != null)
                        {
                            reprojectedSets.Add(set);
                        }
                    }
                }
            }
            return reprojectedLayers;
        }

        /// <summary>
        /// The backup layer.
        /// </summary>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <param name="newMapSpatialReference">
        /// The new map spatial reference.
        /// </param>
        /// <param name="set">
        /// The set.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool? BackupLayer(Layer layer, SpatialReference newMapSpatialReference, out object set)
        {
            set = null;
            // Null stays for graphics layers of none of the listed types, so ReprojectLayers
            // leaves them alone.
            bool? outcome = null;
            // Layers that are not graphics layers go to the else branch and return true without
            // any change.
            if (layer is GraphicsLayer)
            {
                WrapperSetGraphicLayer wrapperSetGraphicLayer = layer as WrapperSetGraphicLayer;
                CustomRecordSetGraphicLayer customRecordSetGraphicLayer = layer as CustomRecordSetGraphicLayer;
                RasterSetLayer rasterSetGraphicLayer = layer as RasterSetLayer;
                ShapeRecordSetGraphicLayer shapeRecordSetGraphicLayer = layer as ShapeRecordSetGraphicLayer;
                SpatialFileGraphicLayer spatialFileGraphicLayer = layer as SpatialFileGraphicLayer;
                LabelGraphicLayer labelGraphicLayer = layer as LabelGraphicLayer;

                // A label layer gives true only when it labels a wrapper set, shape record set or
                // spatial file layer; its graphics are then moved by the caller, and other label
                // layers keep null.
                if (labelGraphicLayer != null)
                {
                    if (labelGraphicLayer.RefLayer is WrapperSetGraphicLayer ||
                        labelGraphicLayer.RefLayer is ShapeRecordSetGraphicLayer ||
                        labelGraphicLayer.RefLayer is SpatialFileGraphicLayer)
                    {
                        outcome = true;
                    }
                }

                // The chain is tested in order, so a layer matching several types takes the first
                // branch.
                if (customRecordSetGraphicLayer != null)
                {
                    // Custom record sets are not reprojected here; their set is handed back so the
                    // caller can rebuild them.
                    outcome = false;
                    set = customRecordSetGraphicLayer.CustomRecordSet;
                }
                else if (rasterSetGraphicLayer != null)
                {
                    outcome = true;
                    // The remaining branches only assign the new spatial reference; moving the
                    // graphics themselves is left to ReprojectLayers.
                    rasterSetGraphicLayer.SpatialReference = newMapSpatialReference;
                }
                else if (shapeRecordSetGraphicLayer != null)
                {
                    outcome = true;
                    shapeRecordSetGraphicLayer.SpatialReference = newMapSpatialReference;
                }
                else if (wrapperSetGraphicLayer != null)
                {
                    outcome = true;
                    wrapperSetGraphicLayer.SpatialReference = newMapSpatialReference;
                }
                else if (spatialFileGraphicLayer != null)
                {
                    outcome = true;
                    spatialFileGraphicLayer.SpatialReference = newMapSpatialReference;
                }
            }
            else
            {
                outcome = true;
            }
            return outcome;
        }

        /// <summary>
        /// The get layers.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        public static List<object> GetLayers(Map esriMap)
        {
            // A snapshot of the layer collection in draw order, typed as object; later changes to
            // the map do not affect it.
            List<object> outLayers = new List<object>();
            foreach (Layer layer in esriMap.Layers)
            {
                outLayers.Add(layer);
            }

            return outLayers;
        }

        /// <summary>
        /// The get layer names.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        public static List<string> GetLayerNames(Map esriMap)
        {
            List<string> layerNames = new List<string>();
            foreach (Layer layer in esriMap.Layers)
            {
                // Lists only layers that have an ID and are neither label layers nor system
                // graphic layers, in map order.
                if (layer.ID != null && IsStandardLayer(layer))
                {
                    layerNames.Add(layer.ID);
                }
            }

            return layerNames;
        }

        /// <summary>
        /// The is standard layer.
        /// </summary>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsStandardLayer(Object layer)
        {
            // Standard layers are the ones a user sees as map layers. Any other object, null
            // included, counts as standard.
            return !(layer is LabelGraphicLayer) && 
                   !(layer is GraphicLayer) &&
                   !(layer is GraphicElementLayer);
        }

        /// <summary>
        /// The is label layer.
        /// </summary>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsLabelLayer(Object layer)
        {
            return layer is LabelGraphicLayer;
        }

        /// <summary>
        /// The is system graphic layer.
        /// </summary>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsSystemGraphicLayer(Object layer)
        {
            // GraphicLayer and GraphicElementLayer are the system layers that the ordering helpers
            // keep above standard layers.
            return layer is GraphicLayer || layer is GraphicElementLayer;            
        }

        /// <summary>
        /// The get all layer names.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        internal static List<string> GetAllLayerNames(Map esriMap)
        {
            List<string> layerNames = new List<string>();
            foreach (Layer layer in esriMap.Layers)
            {
                // Unlike GetLayerNames, label and system graphic layers are included; only layers
                // with a null ID are skipped.
                if (layer.ID != null)
                {
                    layerNames.Add(layer.ID);
                }
            }

            return layerNames;
        }

        /// <summary>
        /// The get spatial reference from code.
        /// </summary>
        /// <param name="code">
        /// The code.
        /// </param>
        /// <returns>
        /// The <see cref="SpatialReference"/>.
        /// </returns>
        public static SpatialReference GetSpatialReferenceFromCode(int code)
        {
            // Only the WKID is set; the code is not checked here.
            SpatialReference spatialReference = new SpatialReference { WKID = code };
            return spatialReference;
        }

        /// <summary>
        /// The set value.
        /// </summary>
        /// <param name="graphic">
        /// The graphic.
        /// </param>
        /// <param name="fieldName">
        /// The field name.
        /// </param>
        /// <param name="obj">
        /// The obj.
        /// </param>
        public static bool SetValue(Graphic graphic, string fieldName, object obj)
        {
            // True when the attribute was added or changed; false when the graphic is null or the
            // value is unchanged.
            bool outcome = false;
            if (graphic != null)
            {
                outcome = true;
                if (graphic.Attributes.ContainsKey(fieldName))
                {
                    object currentObject = graphic.Attributes[fieldName];
                    // An existing non-null value is replaced when Equals says it differs: 5 as an
                    // int and 5.0 as a double are not equal under Equals, so a type change counts
                    // as a change.
                    if (currentObject != null && !currentObject.Equals(obj))
                    {
                        graphic.Attributes[fieldName] = obj;
                    }
                    else if (currentObject == null && obj != null)
                    {
                        // Null to non-null counts as a change; null to null and equal values fall
                        // through to false.
                        graphic.Attributes[fieldName] = obj;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                else
                {
                    // A missing key is always added, even when obj is null, and counts as a
                    // change.
                    graphic.Attributes.Add(fieldName, obj);
                }
            }
            return outcome;
        }

        /// <summary>
        /// The set selection.
        /// </summary>
        /// <param name="graphic">
        /// The graphic.
        /// </param>
        /// <param name="selected">
        /// The selected.
        /// </param>
        public static void SetSelection(Graphic graphic, bool selected)
        {
            // Stored as a boxed bool under the Selection attribute, which GetSelection reads back.
            SetValue(graphic, "Selection", selected);
        }

        /// <summary>
        /// The get value.
        /// </summary>
        /// <param name="fieldValues">
        /// The field values.
        /// </param>
        /// <param name="fieldName">
        /// The field name.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        internal static object GetValue(Dictionary<string, object> fieldValues, string fieldName)
        {
            object obj = null;
            // A null field name returns null instead of passing null to ContainsKey, which would
            // throw.
            if (fieldName != null && fieldValues.ContainsKey(fieldName))
            {
                obj = fieldValues[fieldName];
            }
            return obj;
        }

        /// <summary>
        /// The get value.
        /// </summary>
        /// <param name="graphic">
        /// The graphic.
        /// </param>
        /// <param name="fieldName">
        /// The field name.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        internal static object GetValue(Graphic graphic, string fieldName)
        {
            object obj = null;
            // HasFieldName also checks for a null graphic, so either null input gives null.
            if (fieldName != null && HasFieldName(graphic, fieldName))
            {
                obj = graphic.Attributes[fieldName];
            }
            return obj;
        }

        /// <summary>
        /// The copy values.
        /// </summary>
        /// <param name="fromGraphic">
        /// The from graphic.
        /// </param>
        /// <param name="toGraphic">
        /// The to graphic.
        /// </param>
        internal static void CopyValues(Graphic fromGraphic, Graphic toGraphic)
        {
            foreach (string fieldName in fromGraphic.Attributes.Keys)
            {
                // Matching keys on the target are overwritten and missing ones added; keys that
                // only the target has are kept.
                toGraphic.Attributes[fieldName] = fromGraphic.Attributes[fieldName];
            }
        }

        /// <summary>
        /// The get selection.
        /// </summary>
        /// <param name="graphic">
        /// The graphic.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool GetSelection(Graphic graphic)
        {
            // The as cast turns a missing attribute or a non-bool value into null, which reads as
            // not selected.
            bool? result = GetValue(graphic, "Selection") as bool?;
            return result != null && (bool)result;
        }

        /// <summary>
        /// The has field name.
        /// </summary>
        /// <param name="graphic">
        /// The graphic.
        /// </param>
        /// <param name="fieldName">
        /// The field name.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool HasFieldName(Graphic graphic, string fieldName)
        {
            bool outcome = false;
            if (graphic != null && fieldName != null)
            {
                // False for a null graphic or null name, so callers need no checks of their own.
                outcome = (graphic.Attributes.ContainsKey(fieldName));
            }
            return outcome;
        }

        /// <summary>
        /// The get color.
        /// </summary>
        /// <param name="mediaColor">
        /// The media color.
        /// </param>
        /// <returns>
        /// The <see cref="Color"/>.
        /// </returns>
        public static System.Drawing.Color GetColor(System.Windows.Media.Color mediaColor)
        {
            // Copies each channel, alpha included.
            return System.Drawing.Color.FromArgb(mediaColor.A, mediaColor.R, mediaColor.G, mediaColor.B);
        }

        /// <summary>
        /// The get color from hex.
        /// </summary>
        /// <param name="hex">
        /// The hex.
        /// </param>
        /// <returns>
        /// The <see cref="Color"/>.
        /// </returns>
        public static System.Windows.Media.Color GetColorFromHex(string hex)
        {
            // A leading # is removed and added back below, so "FF0000" and "#FF0000" give the same
            // colour; an empty string makes hex[0] throw.
            if (hex[0] == '#')
            {
                hex = hex.Substring(1);
            }
            // ColorConverter takes the WPF forms #RGB, #ARGB, #RRGGBB and #AARRGGBB; a string it
            // cannot parse throws.
            var c = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(string.Format("#{0}", hex));
            return c;
        }

        /// <summary>
        /// The get media color.
        /// </summary>
        /// <param name="color">
        /// The color.
        /// </param>
        /// <returns>
        /// The <see cref="Color"/>.
        /// </returns>
        public static System.Windows.Media.Color GetMediaColor(System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// The get brush.
        /// </summary>
        /// <param name="symbolColor">
        /// The symbol color.
        /// </param>
        /// <returns>
        /// The <see cref="Brush"/>.
        /// </returns>
        public static System.Windows.Media.Brush GetBrush(System.Drawing.Color symbolColor)
        {
            // Alpha is dropped, so this brush is always opaque.
            System.Windows.Media.Color fillMediaColor = System.Windows.Media.Color.FromRgb(symbolColor.R, symbolColor.G, symbolColor.B);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(fillMediaColor);
            return brush;
        }

        /// <summary>
        /// The get brush.
        /// </summary>
        /// <param name="symbolColor">
        /// The symbol color.
        /// </param>
        /// <param name="transparency">
        /// The transparency.
        /// </param>
        /// <returns>
        /// The <see cref="Brush"/>.
        /// </returns>
        public static System.Windows.Media.Brush GetBrush(System.Drawing.Color symbolColor, double transparency)
        {
            // Transparency is in percent  
            int trans = (int)(255 - (transparency * 255 / 100));
            // Transparency 0 gives alpha 255 (opaque) and 100 gives 0; 40 gives 255 − 102 = 153.
            // Values outside 0..100 go out of byte range before the cast.
            System.Windows.Media.Color fillMediaColor = System.Windows.Media.Color.FromArgb((byte)trans, symbolColor.R, symbolColor.G, symbolColor.B);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(fillMediaColor);
            return brush;
        }

        /// <summary>
        /// The load map document.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string LoadMapDocumentDialog()
        {
            string retVal = null;
            // Create OpenFileDialog

            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            // Only *.xml files are offered.
            dlg.Title = "Open  map configuration";

            dlg.Filter = "Map Documents (*.xml)|*.xml";

            // Display OpenFileDialog by calling ShowDialog method 
            bool? result =
                dlg.ShowDialog();
            // Returns the chosen path, or null when the dialog is cancelled or closed.
            if (result.HasValue && result.Value)
            {
                retVal = dlg.FileName;
            }
            return retVal;
        }

        /// <summary>
        /// The get map name from file.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetMapNameFromFile(string filePath)
        {
            // Falls back to the input path when the file does not exist or when reading its folder
            // fails.
            string outvalue = filePath;
            if (File.Exists(filePath))
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(filePath);
                    // The folder path is wrapped in a FileInfo only to read its Name, the last
                    // folder name: for C:\maps\north\map.xml the result is north.
                    FileInfo directoryInfo = new FileInfo(fileInfo.DirectoryName);
                    outvalue = directoryInfo.Name;
                }
                catch (Exception e)
                {
                }
            }

            return outvalue;
        }

        /// <summary>
        /// The get layer names.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        internal static List<string> GetLayerNames(string filePath)
        {
            List<string> outvalue = new List<string>();

            // Any failure to load or parse is caught, leaving the list with whatever ids were
            // found before the failure.
            try
            {
                // Load the XmlDocument with the XML.
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                // With no XmlResolver, external entities and DTDs are not fetched while the file
                // is read.
                document.XmlResolver = null;
                document.Load(filePath);

                string tag = "Layer";
                // Every element named Layer at any depth is read, in document order.
                System.Xml.XmlNodeList nodeList = document.GetElementsByTagName(tag);
                string id;

                foreach (System.Xml.XmlNode node in nodeList)
                {
                    id = null;
                    // The Id attribute is looked up by GeneralMapUtilities.GetXmlLayerKeyword;
                    // elements without one add nothing.
                    GeneralMapUtilities.GetXmlLayerKeyword(node, "Id", out id);
                    if (id != null)
                    {
                        outvalue.Add(id);
                    }
                }
            }
            catch (Exception e)
            {
            }

            return outvalue;
        }

        /// <summary>
        /// The get server layers.
        /// </summary>
        /// <param name="layers">
        /// The layers.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        internal static List<Layer> GetServerLayers(List<Layer> layers)
        {
            List<Layer> serberLayers = new List<Layer>();
            foreach (Layer layer in layers)
            {
                // Only dynamic and tiled ArcGIS service layers count here; image service layers,
                // which IsMapServerLayer accepts, do not.
                if (layer is ArcGISDynamicMapServiceLayer || layer is ArcGISTiledMapServiceLayer)
                {
                    serberLayers.Add(layer);
                }
            }

            return serberLayers;
        }

        /// <summary>
        /// The get server layers.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        internal static List<Layer> GetServerLayers(Map esriMap)
        {
            // Same filter as the list overload, applied to a snapshot of the map's layers.
            List<object> layers = GetLayers(esriMap);
            List<Layer> serverLayers = new List<Layer>();
            foreach (Layer layer in layers)
            {
                if (layer is ArcGISDynamicMapServiceLayer || layer is ArcGISTiledMapServiceLayer)
                {
                    serverLayers.Add(layer);
                }
            }

            return serverLayers;
        }

        /// <summary>
        /// The is map server layer.
        /// </summary>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsMapServerLayer(Layer layer)
        {
            // Broader than GetServerLayers: image service layers and any TiledMapServiceLayer also
            // count.
            return layer is ArcGISDynamicMapServiceLayer ||
                   layer is ArcGISImageServiceLayer ||
                   layer is ArcGISTiledMapServiceLayer ||
                   layer is TiledMapServiceLayer;
        }

        /// <summary>
        /// The move layer to top.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="layer">
        /// The layer.
        /// </param>
        internal static void MoveLayerToTop(Map esriMap, Layer layer)
        {
            int numLayer = esriMap.Layers.Count;
            // Nothing happens with zero or one layer.
            if (numLayer > 1)
            {
                // The last index is the top of the draw order, drawn over every other layer.
                int newIndex = numLayer - 1;
                int oldIndex = esriMap.Layers.IndexOf(layer);
                if (oldIndex != newIndex)
                {
                    esriMap.Layers.Move(oldIndex, newIndex);
                }
            }
        }

        /// <summary>
        /// The move layer to bottom.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="layer">
        /// The layer.
        /// </param>
        internal static void MoveLayerToBottom(Map esriMap, Layer layer)
        {
            int numLayer = esriMap.Layers.Count;
            if (numLayer > 1)
            {
                // Index 0 is the bottom of the draw order, drawn under every other layer.
                int newIndex = 0;
                int oldIndex = esriMap.Layers.IndexOf(layer);
                if (oldIndex != newIndex)
                {
                    esriMap.Layers.Move(oldIndex, newIndex);
                }
            }
        }

        /// <summary>
        /// The to pixel.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="p">
        /// The p.
        /// </param>
        /// <returns>
        /// The <see cref="Point"/>.
        /// </returns>
        public static Point ToPixel(Map esriMap, Point p)
        {
            // The input is taken to be in the map's own units; no spatial reference is set on the
            // MapPoint.
            MapPoint mapPoint = new MapPoint();
            mapPoint.X = p.X;
            mapPoint.Y = p.Y;
            Point pixelPoint = esriMap.MapToScreen(mapPoint);

            return pixelPoint;
        }

        /// <summary>
        /// The to pixel.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="p">
        /// The p.
        /// </param>
        /// <returns>
        /// The <see cref="Point"/>.
        /// </returns>
        public static Point ToPixel(Map esriMap, IPoint p)
        {
            ICoordinateSystem crs = p.Crs;
            CoordinateSystem cs = null;
            // A point without a CRS is treated as WGS84.
            if (p.Crs != null)
            {
                // A new CoordinateSystem is built from the source's code and given its Id and Wkt,
                // instead of passing the interface instance on.
                cs = new CoordinateSystem(p.Crs.Code);
                cs.Id = crs.Id;
                cs.Wkt = crs.Wkt;
            }
            else
            {
                cs = CoordinateSystem.GetWgs84();
            }
            
            Velroren.Production.Gis.Shape.Point tp = new Velroren.Production.Gis.Shape.Point(p.X, p.Y, p.Z, cs);

            // Converted into the map's coordinate system before MapToScreen, so the pixel position
            // matches the displayed projection.
            MapPoint mapPoint = GeometryFactory.Point(tp, GeometryFactory.CoordinateSystem(esriMap.SpatialReference));
            Point pixelPoint = esriMap.MapToScreen(mapPoint);

            return pixelPoint;
        }

        /// <summary>
        /// The to map.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="p">
        /// The p.
        /// </param>
        /// <returns>
        /// The <see cref="MapPoint"/>.
        /// </returns>
        public static MapPoint ToMap(Map esriMap, Point p)
        {
            MapPoint mapPoint = esriMap.ScreenToMap(p);
            return mapPoint;
        }

        /// <summary>
        /// The get map unit.
        /// </summary>
        /// <param name="mapControl">Map control</param>
        /// <returns>
        /// The <see cref="Data.Unit"/>.
        /// </returns>
        internal static Unit GetMapUnit(IMapControl mapControl)
        {
            // An empty string maps to Degree in StringToUnit, so degrees is the result whenever
            // nothing below matches.
            string mapUnits = "";
            IMapParts mapParts = mapControl as IMapParts;
            // Precondition: the control implements IMapParts and its MapPart is this library's
            // Map; otherwise a cast yields null and the next line fails.
            Velroren.Production.Gis.ArcGisWpf.Map.Map map = mapParts.MapPart as Velroren.Production.Gis.ArcGisWpf.Map.Map;
            Map esriMap = map.EsriMap;

            List<object> layers = GetLayers(esriMap);
            // Only the first, bottom-most layer decides the units.
            if (layers.Count > 0)
            {
                Layer layer = layers[0] as Layer;
                if (layer != null)
                {
                    if (layer is ArcGISDynamicMapServiceLayer)
                    {
                        ArcGISDynamicMapServiceLayer mapServiceLayer = layer as ArcGISDynamicMapServiceLayer;
                        // Service layers report units as text, passed straight to StringToUnit,
                        // which knows only the three class constants, so other text becomes
                        // Degree.
                        if (mapServiceLayer.Units != null)
                        {
                            mapUnits = mapServiceLayer.Units;
                        }
                    }
                    else if (layer is ArcGISTiledMapServiceLayer)
                    {
                        ArcGISTiledMapServiceLayer tiledMapServiceLayer = layer as ArcGISTiledMapServiceLayer;
                        if (tiledMapServiceLayer.Units != null)
                        {
                            mapUnits = tiledMapServiceLayer.Units;
                        }
                    }
                    else
                    {
                        SpatialReference sr = layer.SpatialReference;
                        // Other layers start at Wgs84 and switch to Cartesian for the screen code
                        // or Web Mercator for the Web Mercator code; a null spatial reference
                        // keeps Wgs84.
                        mapUnits = WGS84;
                        if (sr != null)
                        {
                            if (sr.WKID == CoordinateSystem.SCREENCODE)
                            {
                                mapUnits = CARTESIAN;
                            }
                            else if (sr.WKID == CoordinateSystem.WEBMERCATOR)
                            {
                                mapUnits = WEBMERCATOR;
                            }
                        }
                    }
                }
            }
            else if (esriMap != null && esriMap.SpatialReference != null)
            {
                // With no layers, only a map in screen coordinates is recognised; anything else
                // leaves the empty string, meaning degrees.
                if (esriMap.SpatialReference.WKID == CoordinateSystem.SCREENCODE)
                {
                    mapUnits = CARTESIAN;
                }
            }
            Unit unit = StringToUnit(mapUnits);
            return unit;
        }

        /// <summary>
        /// The string to unit.
        /// </summary>
        /// <param name="sunit">
        /// The sunit.
        /// </param>
        /// <returns>
        /// The <see cref="Unit"/>.
        /// </returns>
        public static Unit StringToUnit(string sunit)
        {
            // The tests are separate ifs, not an else-if chain; since the three constants differ,
            // at most one matches. Unknown or null strings give Degree.
            Unit unit = Unit.Degree;
            if (sunit == WGS84)
            {
                unit = Unit.Degree;
            }
            if (sunit == CARTESIAN)
            {
                unit = Unit.ScreenPoint;
            }
            if (sunit == WEBMERCATOR)
            {
                unit = Unit.Meter;
            }
            return unit;
        }

        /// <summary>
        /// The get layer sub type.
        /// </summary>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <returns>
        /// The <see cref="LayerSubType"/>.
        /// </returns>
        public static LayerSubType GetLayerSubType(object layer)
        {
            // Anything not listed, null included, returns Empty.
            LayerSubType subLayerType = LayerSubType.Empty; 
            if (layer is ShapeRecordSetGraphicLayer)
            {
                subLayerType = LayerSubType.Shape;
                ShapeRecordSetGraphicLayer shapeRecordSetGraphicLayer = layer as ShapeRecordSetGraphicLayer;
                // A shape layer inside a network group layer is reported as Network instead of
                // Shape.
                if (shapeRecordSetGraphicLayer.Parent != null && shapeRecordSetGraphicLayer.Parent is NetworkSetGraphicGroupLayer)
                {
                    subLayerType = LayerSubType.Network; 
                }
            }
            else if (layer is NetworkSetGraphicGroupLayer)
            {
                subLayerType = LayerSubType.NetworkGroup;
            }
            else if (layer is RasterSetLayer)
            {
                subLayerType = LayerSubType.Raster;
            }
            else if (layer is LocalMapServiceTiledLayer)
            {
                // Tested before the ArcGIS service types, so a local tiled layer gets its own
                // subtype.
                subLayerType = LayerSubType.ArcGISLocal;
            }
            else if (layer is ArcGISDynamicMapServiceLayer)
            {
                subLayerType = LayerSubType.ArcGIS;
            }
            else if (layer is ArcGISTiledMapServiceLayer)
            {
                subLayerType = LayerSubType.ArcGIS;
            }
            else if (layer is WMSMapServiceLayer)
            {
                // WMS layers share the ArcGIS subtype with the ArcGIS service layers.
                subLayerType = LayerSubType.ArcGIS;
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                subLayerType = LayerSubType.ShapeFile;
            }
            return subLayerType;
        }

        /// <summary>
        /// The get layer type.
        /// </summary>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <returns>
        /// The <see cref="LayerType"/>.
        /// </returns>
        public static LayerType GetLayerType(object layer)
        {
            // Only WMS layers have a type here; everything else reports Off.
            LayerType layerType = LayerType.Off;
            if (layer is WMSMapServiceLayer)
            {
                layerType = LayerType.WMS;
            }
            return layerType;
        }

        /// <summary>
        /// The get type layers.
        /// </summary>
        /// <param name="layers">
        /// The layers.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        public static List<object> GetTypeLayers(List<object> layers, LayerType type)
        {
            // Keeps the input order.
            List<object> typedLayers = new List<object>();
            LayerType oType;
            foreach (object layer in layers)
            {
                oType = GetLayerType(layer);
                if (oType == type)
                {
                    typedLayers.Add(layer);
                }
            }
            return typedLayers;
        }

        /// <summary>
        /// The get sub type layers.
        /// </summary>
        /// <param name="layers">
        /// The layers.
        /// </param>
        /// <param name="subType">
        /// The sub type.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        public static List<object> GetSubTypeLayers(List<object> layers, LayerSubType subType)
        {
            // Filters with GetLayerSubType and keeps the input order.
            List<object> typedLayers = new List<object>();
            LayerSubType oType;
            foreach (object layer in layers)
            {
                oType = GetLayerSubType(layer);
                if (oType == subType)
                {
                    typedLayers.Add(layer);
                }
            }
            return typedLayers;
        }

        /// <summary>
        /// The get sub type layers.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="subType">
        /// The sub type.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        internal static List<object> GetSubTypeLayers(Map esriMap, LayerSubType subType)
        {
            // Same filter as the list overload, run on a snapshot of the map's layers.
            List<object> layers = GetLayers(esriMap);
            List<object> typedLayers = new List<object>();
            LayerSubType oType;
            foreach (object layer in layers)
            {
                oType = GetLayerSubType(layer);
                if (oType == subType)
                {
                    typedLayers.Add(layer);
                }
            }
            return typedLayers;
        }

        /// <summary>
        /// The move layer.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="olayer">
        /// The layer.
        /// </param>
        /// <param name="userIndex">
        /// The index.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal static bool MoveLayer(Map esriMap, Object olayer, int userIndex)
        {
            bool outvalue = true;
            // currentIndex is the layer's raw index, found by ID; newIndex turns the user-facing
            // position, which counts only standard layers, into a raw index.
            int currentIndex = GetLayerIndex(esriMap, olayer);
            // Precondition: userIndex names an existing standard layer; a position past the last
            // one gives −1, which the indexer below cannot accept.
            int newIndex = GetLayerIndex(esriMap, userIndex);
            int targetIndex = newIndex;
            // When the layer now at the target has a label layer, the target is capped at the
            // highest index below the trailing system graphic layers.
            if (esriMap.Layers[newIndex] is ILabelableSetLayer)
            {
                // Keep the new index below the system graphics layers
                int topIndex = FindTopLayerIndex(esriMap, false);
                ILabelableSetLayer labelableSetLayer = esriMap.Layers[newIndex] as ILabelableSetLayer;
                Object labelGraphicLayer = labelableSetLayer.LabelLayer;
                if (labelGraphicLayer != null)
                {
                    targetIndex = newIndex;
                    if (targetIndex > topIndex)
                    {
                        targetIndex = topIndex;
                    }
                }
            }
            if (currentIndex != targetIndex)
            {
                // After this move the moved layer sits at targetIndex.
                esriMap.Layers.Move(currentIndex, targetIndex);
                if (olayer is ILabelableSetLayer)
                {
                    // Move the label layer just above its layer
                    ILabelableSetLayer labelableSetLayer = esriMap.Layers[targetIndex] as ILabelableSetLayer;
                    Object labelGraphicLayer = labelableSetLayer.LabelLayer;
                    if (labelGraphicLayer != null)
                    {
                        currentIndex = GetLayerIndex(esriMap, labelGraphicLayer);
                        int topIndex = FindTopLayerIndex(esriMap, false);
                        // The label layer goes to newIndex + 1, again capped below the system
                        // graphic layers; moving a layer to raw index 3 puts its labels at raw
                        // index 4.
                        targetIndex = newIndex + 1;
                        if (targetIndex > topIndex)
                        {
                            targetIndex = topIndex;
                        }
                        esriMap.Layers.Move(currentIndex, targetIndex);
                    }
                }
            }
            // Always true; problems surface as exceptions instead.
            return outvalue;
        }

        /// <summary>
        /// The get layer index.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="userIndex">
        /// The index.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        internal static int GetLayerIndex(Map esriMap, int userIndex)
        {
            // index counts every layer and userCount only standard ones; the raw index of the
            // userIndex-th standard layer (counting from 0) is returned.
            int index = -1;
            int userCount = -1;
            foreach (Layer orgLayer in esriMap.Layers)
            {
                index++;
                if (IsStandardLayer(orgLayer))
                {
                    // Only standard layers 
                    userCount++;
                    // Example: for [base, base-labels, shapes], where base-labels is a label
                    // layer, userIndex 1 matches shapes at raw index 2.
                    if (userIndex == userCount)
                    {
                        return index;
                    }

                }
            }
            // A non-negative index past the end gives −1; a negative userIndex never matches and
            // returns the last raw index, Count − 1.
            if (userIndex >= 0)
            {
                return -1;
            }
            return index;
        }

        /// <summary>
        /// The get internal layer index.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="olayer">
        /// The olayer.
        /// </param>
        /// <param name="maxIndex">
        /// The max index.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        internal static int GetInternalLayerIndex(Map esriMap, Object olayer, out int maxIndex)
        {
            // The reverse of GetLayerIndex: the user-facing position of a layer matched by ID,
            // with the last user-facing position returned through maxIndex.
            Layer layer = olayer as Layer;
            int index = -1;
            int userCount = -1;
            int inIndex = -1;
            maxIndex = -1;
            if (layer != null)
            {
                foreach (Layer orgLayer in esriMap.Layers)
                {
                    index++;
                    if (IsStandardLayer(orgLayer))
                    {
                        // Only standard layer
                        userCount++;
                        // Matching continues after a hit, so with duplicate IDs the last standard
                        // match wins.
                        if (layer.ID == orgLayer.ID)
                        {
                            inIndex = userCount;
                        }
                    }
                }
            }
            // maxIndex is −1 when there are no standard layers or when olayer is not a Layer.
            maxIndex = userCount;
            return inIndex;
        }

        /// <summary>
        /// The move layer.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="olayer">
        /// The olayer.
        /// </param>
        /// <param name="moveLayerType">
        /// The move layer type.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal static bool MoveLayer(Map esriMap, Object olayer, MoveLayerPositionType moveLayerType)
        {
            Layer layer = olayer as Layer;
            bool outvalue = true;
            bool anywhere = true;
            bool standard = true;
            // −1, from a null layer or an ID that is not found, ends the call with false before
            // anything moves.
            int oldIndex = GetLayerIndex(esriMap, olayer);
            if (oldIndex < 0)
            {
                return false; 
            }
            int newIndex = oldIndex;
            // Only a standard layer brings its label layer along; for label or system layers
            // labelLayer stays null.
            standard = IsStandardLayer(olayer);
            ILabelableSetLayer labelableSetLayer = olayer as ILabelableSetLayer;
            Object labelLayer = null;
            int labelIndex = -1;
            if (standard)
            {
                if (labelableSetLayer != null)
                {
                    labelLayer = labelableSetLayer.LabelLayer;
                    labelIndex = GetLayerIndex(esriMap, labelLayer);
                }
            }

            // For a standard layer the top stops below the trailing system graphic layers; other
            // layers may go to the very end.
            int topIndex = FindTopLayerIndex(esriMap, standard);

            if (moveLayerType == MoveLayerPositionType.Bottom)
            {
                // anywhere is true here, so FindBottomLayerIndex returns 0 and Bottom means raw
                // index 0, below base map layers too.
                newIndex = FindBottomLayerIndex(esriMap, anywhere);
            }
            else if (moveLayerType == MoveLayerPositionType.Top)
            {
                newIndex = topIndex;
            }
            else if (moveLayerType == MoveLayerPositionType.Down)
            {
                // Down steps one layer, or two when that lands on a label or system layer, never
                // below the bottom limit.
                newIndex = FindDownLayerIndex(esriMap, oldIndex, anywhere);
            }
            else if (moveLayerType == MoveLayerPositionType.Up)
            {
                // FindUpLayerIndex returns the index just past the next non-label layer above;
                // since the target index is where the layer ends up after Move takes it out, one
                // is subtracted when moving up.
                newIndex = FindUpLayerIndex(esriMap, oldIndex, topIndex);
                
                if (newIndex > oldIndex )
                {
                    newIndex --;
                }
            }
            else if (moveLayerType == MoveLayerPositionType.CustomTop)
            {
                // The custom and base-map positions come from FindCustomLayerIndex, which returns
                // −1 when no suitable slot exists.
                newIndex = FindCustomLayerIndex(esriMap, layer, moveLayerType);
            }
            else if (moveLayerType == MoveLayerPositionType.CustomBottom)
            {
                newIndex = FindCustomLayerIndex(esriMap, layer, moveLayerType);
            }
            else if (moveLayerType == MoveLayerPositionType.BaseMapTop)
            {
                newIndex = FindCustomLayerIndex(esriMap, layer, moveLayerType);
            }
            
            // A −1 target or an unchanged index returns false without moving anything.
            if (newIndex != oldIndex && newIndex != -1)
            {
                esriMap.Layers.Move(oldIndex, newIndex);
                if (labelLayer != null)
                {
                    // Both indices are read again because the first Move shifted positions.
                    labelIndex = GetLayerIndex(esriMap, labelLayer);
                    int layerIndex = GetLayerIndex(esriMap, olayer);
                    // Example moving up: [A, A-labels, B, B-labels, C] becomes [A-labels, B,
                    // B-labels, A, C], then labels move from 0 to A's index 3, giving [B,
                    // B-labels, A, A-labels, C]. Moving down, labels go to layerIndex + 1,
                    // directly above A.
                    if (newIndex > oldIndex)
                    {
                        newIndex = layerIndex;
                    }
                    else
                    {
                        newIndex = layerIndex + 1;
                    }
                    esriMap.Layers.Move(labelIndex, newIndex);
                }
            }
            else
            {
                outvalue = false;
            }
            return outvalue;
        }

        /// <summary>
        /// The find top layer index.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="standard">
        /// The standard.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private static int FindTopLayerIndex(Map esriMap, bool standard)
        {
            // Starts at the last raw index; with a single layer (maxIndex 0) no walk happens.
            int maxIndex = esriMap.Layers.Count - 1;
            if (maxIndex != 0)
            {
                if (standard)
                {
                    // Walks down past trailing system graphic layers, stopping at 0: for [L0, L1,
                    // G, E] with G and E system layers the result is 1.
                    while (IsSystemGraphicLayer(esriMap.Layers[maxIndex]))
                    {
                        maxIndex = maxIndex - 1;
                        if (maxIndex == 0)
                        {
                            break;
                        }
                    }
                }
            }
            return maxIndex;
        }

        /// <summary>
        /// The find up layer index.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="oldIndex">
        /// The old index.
        /// </param>
        /// <param name="topIndex">
        /// The top index.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private static int FindUpLayerIndex(Map esriMap, int oldIndex, int topIndex)
        {
            int index = oldIndex;
            int removeLabelLayerCount = 0;
            // Counts non-label layers above oldIndex and stops at the second one, so the result is
            // just past the next non-label layer and its labels; if the scan passes topIndex the
            // result is topIndex + 1.
            for (index = oldIndex + 1; index <= topIndex; index++)
            {
                if (!IsLabelLayer(esriMap.Layers[index]))
                {
                    // Skip label layers
                    removeLabelLayerCount = removeLabelLayerCount + 1;
                    if (removeLabelLayerCount > 1)
                    {
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// The find down layer index.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="oldIndex">
        /// The old index.
        /// </param>
        /// <param name="anywhere">
        /// The anywhere.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private static int FindDownLayerIndex(Map esriMap, int oldIndex, bool anywhere)
        {
            int newIndex = oldIndex;
            // A layer at index 0 cannot move down and keeps its index.
            if (oldIndex != 0)
            {
                int bottom = FindBottomLayerIndex(esriMap, anywhere);
                int candidate = (oldIndex - 1);
                // The candidate is the index below, used only when it is not under the bottom
                // limit (0 when anywhere is true).
                if (candidate >= bottom)
                {
                    newIndex = candidate;
                    // If the layer below is a label or system layer, one more step down lands
                    // under the layer those labels belong to: with [B, B-labels, A], moving A down
                    // tries 1, then takes 0.
                    if (!IsStandardLayer(esriMap.Layers[newIndex]))
                    {
                        // Skip label layers
                        newIndex = newIndex - 1;
                    }
                }
            }
            return newIndex;
        }

        /// <summary>
        /// The get layer index.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="olayer">
        /// The layer.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private static int GetLayerIndex(Map esriMap, Object olayer)
        {
            int count = 0;
            // Null returns −1. Matching is by ID, not by reference, so the first layer with the
            // same ID is the one found.
            if (olayer == null)
            {
                return -1;
            }

            Layer layer = olayer as Layer;
            foreach (Layer orgLayer in esriMap.Layers)
            {
                if (orgLayer.ID == layer.ID)
                {
                    return count;
                }
                count++;
            }

            return -1;
        }

        /// <summary>
        /// The find custom layer index.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <param name="moveLayerType">
        /// The move layer type.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        internal static int FindCustomLayerIndex(Map esriMap, Layer layer, MoveLayerPositionType moveLayerType)
        {
            // Walks every layer except the one being moved (skipped by ID and not counted);
            // userCount is the position among the remaining layers, which is the final index
            // passed to Move.
            int index = -1;
            int maxIndex = esriMap.Layers.Count - 1;
            int userCount = 0;
            bool first = true;
            foreach (Layer orgLayer in esriMap.Layers)
            {
                if (orgLayer.ID == layer.ID)
                {
                    continue;
                }
                if (IsCustomLayer(orgLayer))
                {
                    // BaseMapTop takes the position of the first custom layer, placing the layer
                    // directly below it, and stops. For [Base0, Base1, C1, C2] moving C2, the
                    // result is 2, giving [Base0, Base1, C2, C1].
                    if (moveLayerType == MoveLayerPositionType.BaseMapTop)
                    {
                        // Insert just above base layer 
                        if (first)
                        {
                            index = userCount;
                            break;
                        }
                    }
                    // CustomTop ends one past the last custom layer seen, or −1 when that would
                    // pass the last raw index.
                    if (moveLayerType == MoveLayerPositionType.CustomTop)
                    {
                        // Insert above last custom layer 
                        index = userCount + 1;
                        if (index > maxIndex)
                        {
                            index = -1;
                        }
                    }
                    // CustomBottom counts only hidden custom layers, ending one past the last one;
                    // with no hidden custom layer the result stays −1 and MoveLayer does nothing.
                    if (moveLayerType == MoveLayerPositionType.CustomBottom &&
                        orgLayer.Visible == false)
                    {
                        // Insert above last hidden custom layer 
                        index = userCount + 1;
                        if (index > maxIndex)
                        {
                            index = -1;
                        }
                    }
                }
                else if (IsBaseMapLayer(orgLayer))
                {
                    // Base layers
                    if (moveLayerType == MoveLayerPositionType.BaseMapTop)
                    {
                        // Insert above above base layer
                        index = userCount + 1;
                    }
                }
                // For BaseMapTop with no custom layer ahead, the last base map layer seen leaves
                // the index one past itself.
                userCount++;
            }

            return index;
        }

        /// <summary>
        /// The find bottom layer index.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="anywhere">
        /// The anywhere.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        internal static int FindBottomLayerIndex(Map esriMap, bool anywhere)
        {
            // With anywhere true the bottom is 0; otherwise it is the index of the first
            // non-base-map layer, or 0 when every layer is a base map layer.
            int index = 0;
            if (!anywhere)
            {
                int count = 0;
                foreach (Layer orgLayer in esriMap.Layers)
                {
                    if (!IsBaseMapLayer(orgLayer))
                    {
                        index = count;
                        break;
                    }
                    count++;
                }
            }
            return index;
        }

        /// <summary>
        /// The is base map layer.
        /// </summary>
        /// <param name="currentLayer">
        /// The current layer.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsBaseMapLayer(Layer currentLayer)
        {
            // Dynamic and tiled ArcGIS service layers, Bing tiles, OpenStreetMap and local tiled
            // layers count as base map layers; WMS and image service layers do not.
            bool outcome = currentLayer is ArcGISDynamicMapServiceLayer || currentLayer is ArcGISTiledMapServiceLayer
                   || currentLayer is ESRI.ArcGIS.Client.Bing.TileLayer || currentLayer is OpenStreetMapLayer || currentLayer is LocalMapServiceTiledLayer;
            return outcome;
        }

        /// <summary>
        /// The is custom layer.
        /// </summary>
        /// <param name="referenceLayer">
        /// The reference layer.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsCustomLayer(Layer referenceLayer)
        {
            // Label layers count as custom here although IsStandardLayer excludes them, so
            // FindCustomLayerIndex also places layers relative to label layers.
            bool outcome = referenceLayer is ShapeRecordSetGraphicLayer ||
                    referenceLayer is RasterSetLayer ||
                    referenceLayer is NetworkSetGraphicGroupLayer ||
                    referenceLayer is WrapperSetGraphicLayer ||
                    referenceLayer is EmptySetLayer ||
                    referenceLayer is LabelGraphicLayer ||
                    referenceLayer is SpatialFileGraphicLayer;
            return outcome;
        }

        /// <summary>
        /// The get full extent.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <returns>
        /// The <see cref="Envelope"/>.
        /// </returns>
        internal static Envelope GetFullExtent(Map esriMap)
        {
            // The collection's own full extent is used first; the layers' full extents are only
            // combined when it is null.
            Envelope extent = esriMap.Layers.GetFullExtent();
            if (extent == null)
            {
                foreach (Layer layer in esriMap.Layers)
                {
                    Envelope ln = layer.FullExtent;
                    if (ln != null)
                    {
                        // Each layer's extent is given that layer's spatial reference before it is
                        // combined.
                        ln.SpatialReference = layer.SpatialReference;
                        if (extent == null)
                        {
                            extent = ln;
                        }
                        else
                        {
                            extent.Union(ln);
                        }
                    }
                }
            }
            // The result is put into the map's spatial reference by FixEnvelopeSpatialReference.
            extent = FixEnvelopeSpatialReference(esriMap, extent);

            // Check constrained extent 
            if (_constrainedExtent != null)
            {
                if (extent != null)
                {
                     Extent envelopeExtent = new Extent(GeometryFactory.Extent(extent));
                    // A full extent that reaches outside the constraint is replaced by the whole
                    // constrained extent, not clipped to it.
                    if (!_constrainedExtent.Contains(envelopeExtent))
                    {
                        extent = GeometryFactory.Envelope(_constrainedExtent);
                    }
                }
            }
            return extent;
        }

        /// <summary>
        /// The fix envelope spatial reference.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="envelope">
        /// The envelope.
        /// </param>
        /// <returns>
        /// The <see cref="Envelope"/>.
        /// </returns>
        private static Envelope FixEnvelopeSpatialReference(Map esriMap, Envelope envelope)
        {
            // active is a local constant set to true, so the body always runs.
            bool active = true;
            if (active)
            {
                if (envelope != null)
                {
                    // An envelope without a reference is taken to be in map units and only tagged;
                    // one with a reference is projected into the map's coordinate system through
                    // GeometryFactory.
                    if (envelope.SpatialReference == null)
                    {
                        envelope.SpatialReference = esriMap.SpatialReference;
                    }
                    else
                    {
                        envelope = GeometryFactory.Envelope(envelope, GeometryFactory.CoordinateSystem(esriMap.SpatialReference));
                    }
                }
            }
            return envelope;
        }

        /// <summary>
        /// The zoom fixed.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="rate">
        /// The rate.
        /// </param>
        internal static void ZoomFixed(Map esriMap, double rate)
        {
            if (esriMap.Extent != null)
            {
                // Envelope.Expand scales about the centre, so rate 0.5 zooms in and 2 zooms out;
                // this goes straight to ZoomToEnvelope, past the request queue and the constrained
                // extent.
                Envelope newEnvelope = esriMap.Extent.Expand(rate);
                ZoomToEnvelope(esriMap, newEnvelope);
            }
        }

        /// <summary>
        /// The zoom to envelope.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="envelope">
        /// The envelope.
        /// </param>
        internal static void ZoomToEnvelope(Map esriMap, Envelope envelope)
        {
            if (envelope == null)
            {
                return;
            }
            // Only a fully degenerate envelope (zero width and zero height) is widened here,
            // whereas ZoomToExtent widens on zero width alone.
            if (envelope.Width == 0 && envelope.Height == 0)
            {
                envelope = GetPointEnvelope(esriMap,envelope, 25);
            }
            envelope = FixEnvelopeSpatialReference(esriMap, envelope);
            // The target is published under EXTENT_CHANGING before ZoomTo, so code reacting to the
            // extent change can read it.
            MapGlobalSingleton.Instance.SetGlobal(MapGlobalSingleton.EXTENT_CHANGING, envelope); 
            esriMap.ZoomTo(envelope);
        }

        /// <summary>
        /// The show exception.
        /// </summary>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="isFatal">
        /// The is fatal.
        /// </param>
        public static void ShowException(Exception exception, string description, bool isFatal)
        {
            // A registered exception delegate receives all three arguments; only without one does
            // the method write to the console, choosing one of four messages by which of exception
            // and description are null.
            ExceptionCallBack delegateFunction = MapGlobalSingleton.Instance.ExceptionDelegate;
            if (delegateFunction == null)
            {
                if (description != null)
                {
                    if (exception != null)
                    {
                        Console.WriteLine("Exception: " + exception.Message + " description: " + description);
                    }
                    else
                    {
                        Console.WriteLine("Exception: " + "Description: " + description);
                    }
                }
                else
                {
                    if (exception != null)
                    {
                        Console.WriteLine("Exception: " + exception.Message);
                    }
                    else
                    {
                        Console.WriteLine("Exception: " + "No description available");
                    }
                }
            }
            else
            {
                delegateFunction(exception, description, isFatal);
            }
        }
        
        /// <summary>
        /// The get base map layer type.
        /// </summary>
        /// <param name="existingLayer">
        /// The existing layer.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        internal static string GetBaseMapLayerType(Layer existingLayer)
        {
            // Identifies a base map by its URL for tiled ArcGIS layers or by its style name for
            // Bing tile layers; any other layer gives null.
            string existingLayerType = null;
            ArcGISTiledMapServiceLayer existingIGisDataSourceLayer = existingLayer as ArcGISTiledMapServiceLayer;
            ESRI.ArcGIS.Client.Bing.TileLayer existingBingLayer = existingLayer as ESRI.ArcGIS.Client.Bing.TileLayer;

            if (existingIGisDataSourceLayer != null)
            {
                existingLayerType = existingIGisDataSourceLayer.Url;
            }
            else if (existingBingLayer != null)
            {
                existingLayerType = existingBingLayer.LayerStyle.ToString();
            }

            return existingLayerType;
        }

        /// <summary>
        /// The add map tip.
        /// </summary>
        /// <param name="tipFields">
        /// The tip fields.
        /// </param>
        /// <returns>
        /// The <see cref="FrameworkElement"/>.
        /// </returns>
        internal static FrameworkElement AddMapTip(List<IField> tipFields)
        {
            List<string> tipFieldNames = new List<string>();
            foreach (IField field in tipFields)
            {
                // Null fields are skipped.
                if (field != null)
                {
                    tipFieldNames.Add(field.Name);
                }
            }

            return AddMapTip(tipFieldNames);
        }

        /// <summary>
        /// The add map tip.
        /// </summary>
        /// <param name="tipFieldNames">
        /// The tip field names.
        /// </param>
        /// <returns>
        /// The <see cref="FrameworkElement"/>.
        /// </returns>
        internal static FrameworkElement AddMapTip(List<string> tipFieldNames)
        {
            // The tip is written as XAML text and parsed by XamlReader: a rounded gradient border
            // holding one label and one bound value per field.
            StringBuilder sb = new StringBuilder();
            // MapTipHideDelay is an attached ArcGIS property, which is why the esri namespace is
            // declared on the root element.
            sb.Append("<Border esri:GraphicsLayer.MapTipHideDelay=\"00:00:01.5\" CornerRadius=\"10\" BorderBrush=\"#FF222957\" BorderThickness=\"3\" Margin=\"0,0,15,15\"");
            sb.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            sb.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" ");
            sb.Append(" xmlns:esri=\"clr-namespace:ESRI.ArcGIS.Client;assembly=ESRI.ArcGIS.Client\" > ");
            sb.Append("<Border.Background> ");
            sb.Append("<LinearGradientBrush EndPoint=\"1.038,1.136\" StartPoint=\"0.015,0.188\"> ");
            sb.Append("<GradientStop Color=\"#FFD1DFF2\"/> ");
            sb.Append("<GradientStop Color=\"#FF092959\" Offset=\"0.946\"/> ");
            sb.Append("</LinearGradientBrush> ");
            sb.Append("</Border.Background> ");
            sb.Append("<Border.Effect> ");
            sb.Append("<DropShadowEffect ShadowDepth=\"10\" BlurRadius=\"14\" Direction=\"300\" /> ");
            sb.Append("</Border.Effect> ");
            sb.Append("<StackPanel Orientation=\"Vertical\" Margin=\"20,15,20,15\"> ");
            foreach (string name in tipFieldNames)
            {
                sb.Append("<StackPanel Orientation=\"Horizontal\" Margin=\"0,0,0,6\"> ");
                sb.Append("<TextBlock Text=\"" + name + ": \" FontWeight=\"Bold\" Foreground=\"#FF0F274E\" FontSize=\"12\" /> ");
                // The value binds through an indexer, {Binding [name]}, so the tip's DataContext
                // must be an attribute dictionary keyed by field name.
                sb.Append("<TextBlock Text=\"{Binding [" + name + "]}\" Foreground=\"#FFFFFFFF\" FontSize=\"12\" FontStyle=\"Italic\" FontFamily=\"Portable User Interface\" /> ");
                sb.Append("</StackPanel> ");
            }
            sb.Append("</StackPanel> ");
            sb.Append("</Border> ");
            string xaml = sb.ToString();
            // Turned into bytes because XamlReader.Load reads from a stream here.
            byte[] byteArray = Encoding.ASCII.GetBytes(xaml);
            MemoryStream stream = new MemoryStream(byteArray);
            // Returns null if the parsed root is not a Border.
            Border border = XamlReader.Load(stream) as Border;

            return border;
        }

        /// <summary>
        /// The get info window data template.
        /// </summary>
        /// <param name="fields">
        /// The fields.
        /// </param>
        /// <returns>
        /// The <see cref="DataTemplate"/>.
        /// </returns>
        internal static DataTemplate GetInfoWindowDataTemplate(List<IField> fields)
        {
            List<string> tipFieldNames = new List<string>();
            foreach (IField field in fields)
            {
                // Only the field names are kept.
                tipFieldNames.Add(field.Name);
            }

            return GetInfoWindowDataTemplate(tipFieldNames);
        }

        /// <summary>
        /// The get info window data template.
        /// </summary>
        /// <param name="tipFieldNames">
        /// The tip field names.
        /// </param>
        /// <returns>
        /// The <see cref="DataTemplate"/>.
        /// </returns>
        internal static DataTemplate GetInfoWindowDataTemplate(List<string> tipFieldNames)
        {
            List<FieldValue> fieldValueList = new List<FieldValue>();
            foreach (string name in tipFieldNames)
            {
                Velroren.Production.Gis.Data.Field field = new Velroren.Production.Gis.Data.Field();
                field.Name = name;
                field.Type = FieldType.Text;
                // Each value is the text of a binding, {Binding [name]}, which the final overload
                // writes into a TextBlock's Text attribute, so it becomes a live binding when
                // parsed.
                FieldValue fieldValue = new FieldValue(field, "{Binding [" + name + "]}");
                fieldValueList.Add(fieldValue);
            }

            return GetInfoWindowDataTemplate(fieldValueList);
        }

        /// <summary>
        /// The get info window data template.
        /// </summary>
        /// <param name="fieldValueList">
        /// The field value list.
        /// </param>
        /// <returns>
        /// The <see cref="DataTemplate"/>.
        /// </returns>
        internal static DataTemplate GetInfoWindowDataTemplate(List<FieldValue> fieldValueList)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<DataTemplate");
            sb.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            sb.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" ");
            sb.Append(" xmlns:esri=\"clr-namespace:ESRI.ArcGIS.Client;assembly=ESRI.ArcGIS.Client\" > ");
            sb.Append("<StackPanel Orientation=\"Vertical\" Margin=\"0,0,0,0\"> ");
            foreach (FieldValue fieldValue in fieldValueList)
            {
                sb.Append("<StackPanel Orientation=\"Horizontal\" Margin=\"0,0,0,0\"> ");
                string dots = "";
                // A null field name drops the ": " separator, leaving the label empty.
                if (fieldValue.Field.Name != null)
                {
                    dots = ": ";
                }
                sb.Append("<TextBlock Text=\"" + fieldValue.Field.Name + dots + "\" FontWeight=\"Bold\" Foreground=\"#FF0F274E\" FontSize=\"12\" /> ");
                // fieldValue.Value is written into the XAML as is: a binding expression becomes a
                // live binding and any other text shows literally.
                sb.Append("<TextBlock Text=\"" + fieldValue.Value + "\" Foreground=\"#FF0F274E\" FontSize=\"12\" FontFamily=\"Portable User Interface\" /> ");
                sb.Append("</StackPanel> ");
            }
            sb.Append("</StackPanel> ");
            sb.Append("</DataTemplate>");
            string xaml = sb.ToString();
            byte[] byteArray = Encoding.ASCII.GetBytes(xaml);
            MemoryStream stream = new MemoryStream(byteArray);
            // Returns null if the parsed root is not a DataTemplate.
            DataTemplate data = XamlReader.Load(stream) as DataTemplate;

            return data;
        }

        /// <summary>
        /// The get map popup data template.
        /// </summary>
        /// <param name="fields">
        /// The fields.
        /// </param>
        /// <returns>
        /// The <see cref="DataTemplate"/>.
        /// </returns>
        internal static DataTemplate GetMapPopupDataTemplate(List<IField> fields)
        {
            List<string> tipFieldNames = new List<string>();
            foreach (IField field in fields)
            {
                // Only the field names are kept.
                tipFieldNames.Add(field.Name);
            }

            return GetMapPopupDataTemplate(tipFieldNames);
        }

        /// <summary>
        /// The get map popup data template.
        /// </summary>
        /// <param name="tipFieldNames">
        /// The tip field names.
        /// </param>
        /// <returns>
        /// The <see cref="DataTemplate"/>.
        /// </returns>
        internal static DataTemplate GetMapPopupDataTemplate(List<string> tipFieldNames)
        {
            List<FieldValue> fieldValueList = new List<FieldValue>();
            foreach (string name in tipFieldNames)
            {
                Velroren.Production.Gis.Data.Field field = new Velroren.Production.Gis.Data.Field();
                field.Name = name;
                field.Type = FieldType.Text;
                // Popup bindings go through Attributes[name], so the popup's DataContext is
                // expected to be the graphic itself rather than its attribute dictionary.
                FieldValue fieldValue = new FieldValue(field, "{Binding Attributes[" + name + "]}");
                fieldValueList.Add(fieldValue);
            }

            return GetMapPopupDataTemplate(fieldValueList);
        }
         
        /// <summary>
        /// The get map popup data template.
        /// </summary>
        /// <param name="fieldValueList">
        /// The field value list.
        /// </param>
        /// <returns>
        /// The <see cref="DataTemplate"/>.
        /// </returns>
        internal static DataTemplate GetMapPopupDataTemplate(List<FieldValue> fieldValueList)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<DataTemplate");
            sb.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            sb.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" ");
            sb.Append(" xmlns:esri=\"clr-namespace:ESRI.ArcGIS.Client;assembly=ESRI.ArcGIS.Client\" > ");
            // Same layout as the info window template but with a 15-unit margin round the list.
            sb.Append("<StackPanel Orientation=\"Vertical\" Margin=\"15,15,15,15\"> ");
            foreach (FieldValue fieldValue in fieldValueList)
            {
                sb.Append("<StackPanel Orientation=\"Horizontal\" Margin=\"0,0,0,0\"> ");
                string dots = "";
                if (fieldValue.Field.Name != null)
                {
                    dots = ": ";
                }
                sb.Append("<TextBlock Text=\"" + fieldValue.Field.Name + dots + "\" FontWeight=\"Bold\" Foreground=\"#FF0F274E\" FontSize=\"12\" /> ");
                sb.Append("<TextBlock Text=\"" + fieldValue.Value + "\" Foreground=\"#FF0F274E\" FontSize=\"12\" FontFamily=\"Portable User Interface\" /> ");
                sb.Append("</StackPanel> ");
            }
            sb.Append("</StackPanel> ");
            sb.Append("</DataTemplate>");
            string xaml = sb.ToString();
            // Encoded as UTF-8, so characters outside ASCII in names and values survive the round
            // trip into XamlReader.
            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(xaml);
            MemoryStream stream = new MemoryStream(byteArray);
            DataTemplate data = XamlReader.Load(stream) as DataTemplate;

            return data;
        }
 

        /// <summary>
        /// The get flash control template.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        internal static string GetFlashControlTemplate()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<ControlTemplate ");
            sb.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            sb.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" ");
            sb.Append(" xmlns:esri=\"clr-namespace:ESRI.ArcGIS.Client;assembly=ESRI.ArcGIS.Client\" > ");
            // The ellipse takes its size from the bound Symbol.Size and scales about its centre
            // (RenderTransformOrigin 0.5,0.5).
            sb.Append("<Ellipse Name=\"ellipse\" Width=\"{Binding Symbol.Size}\"  Height=\"{Binding Symbol.Size}\"  IsHitTestVisible=\"False\"  RenderTransformOrigin=\"0.5,0.5\" >");
            sb.Append("<Ellipse.RenderTransform>");
            sb.Append("<ScaleTransform />");
            sb.Append("</Ellipse.RenderTransform>");
            sb.Append("<Ellipse.Fill>");
            sb.Append("<RadialGradientBrush>");
            sb.Append("<GradientStop Color=\"#00FF0000\" />");
            sb.Append("<GradientStop Color=\"#FFFF0000\" Offset=\"0.25\"/>");
            sb.Append("<GradientStop Color=\"#00FF0000\" Offset=\"0.5\"/>");
            sb.Append("<GradientStop Color=\"#FFFF0000\" Offset=\"0.75\"/>");
            sb.Append("<GradientStop Color=\"#00FF0000\" Offset=\"1\"/>");
            sb.Append("</RadialGradientBrush>");
            sb.Append("</Ellipse.Fill>");
            sb.Append(" <Ellipse.Triggers>");
            sb.Append("<EventTrigger RoutedEvent=\"Ellipse.Loaded\">");
            sb.Append("<BeginStoryboard>");
            // On Loaded the storyboard grows the ellipse from 1× to 10× while fading it from
            // opaque to transparent over one second, repeating forever.
            sb.Append("<Storyboard Storyboard.TargetName=\"ellipse\" RepeatBehavior=\"Forever\">");
            sb.Append("<DoubleAnimation BeginTime=\"0\" Storyboard.TargetProperty=\"(UIElement.RenderTransform).(ScaleTransform.ScaleX)\"  From=\"1\" To=\"10\" Duration=\"00:00:01\" />");
            sb.Append("<DoubleAnimation BeginTime=\"0\" Storyboard.TargetProperty=\"(UIElement.RenderTransform).(ScaleTransform.ScaleY)\" From=\"1\" To=\"10\" Duration=\"00:00:01\" />");
            sb.Append("<DoubleAnimation BeginTime=\"0\" Storyboard.TargetProperty=\"(UIElement.Opacity)\" From=\"1\" To=\"0\" Duration=\"00:00:01\" />");
            sb.Append("</Storyboard>");
            sb.Append("</BeginStoryboard>");
            sb.Append("</EventTrigger>");
            sb.Append("</Ellipse.Triggers>");
            sb.Append("</Ellipse>");
            sb.Append("</ControlTemplate>");
            // Returned as text, not parsed; the caller loads it.
            string xaml = sb.ToString();
            return xaml;
        }

        /// <summary>
        /// The get media flash control template.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        internal static string GetMediaFlashControlTemplate()
        {
            // Produces the same XAML text as GetFlashControlTemplate.
            StringBuilder sb = new StringBuilder();
            sb.Append("<ControlTemplate ");
            sb.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            sb.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" ");
            sb.Append(" xmlns:esri=\"clr-namespace:ESRI.ArcGIS.Client;assembly=ESRI.ArcGIS.Client\" > ");
            sb.Append("<Ellipse Name=\"ellipse\" Width=\"{Binding Symbol.Size}\"  Height=\"{Binding Symbol.Size}\"  IsHitTestVisible=\"False\"  RenderTransformOrigin=\"0.5,0.5\" >");
            sb.Append("<Ellipse.RenderTransform>");
            sb.Append("<ScaleTransform />");
            sb.Append("</Ellipse.RenderTransform>");
            sb.Append("<Ellipse.Fill>");
            sb.Append("<RadialGradientBrush>");
            sb.Append("<GradientStop Color=\"#00FF0000\" />");
            sb.Append("<GradientStop Color=\"#FFFF0000\" Offset=\"0.25\"/>");
            sb.Append("<GradientStop Color=\"#00FF0000\" Offset=\"0.5\"/>");
            sb.Append("<GradientStop Color=\"#FFFF0000\" Offset=\"0.75\"/>");
            sb.Append("<GradientStop Color=\"#00FF0000\" Offset=\"1\"/>");
            sb.Append("</RadialGradientBrush>");
            sb.Append("</Ellipse.Fill>");
            sb.Append(" <Ellipse.Triggers>");
            sb.Append("<EventTrigger RoutedEvent=\"Ellipse.Loaded\">");
            sb.Append("<BeginStoryboard>");
            sb.Append("<Storyboard Storyboard.TargetName=\"ellipse\" RepeatBehavior=\"Forever\">");
            sb.Append("<DoubleAnimation BeginTime=\"0\" Storyboard.TargetProperty=\"(UIElement.RenderTransform).(ScaleTransform.ScaleX)\"  From=\"1\" To=\"10\" Duration=\"00:00:01\" />");
            sb.Append("<DoubleAnimation BeginTime=\"0\" Storyboard.TargetProperty=\"(UIElement.RenderTransform).(ScaleTransform.ScaleY)\" From=\"1\" To=\"10\" Duration=\"00:00:01\" />");
            sb.Append("<DoubleAnimation BeginTime=\"0\" Storyboard.TargetProperty=\"(UIElement.Opacity)\" From=\"1\" To=\"0\" Duration=\"00:00:01\" />");
            sb.Append("</Storyboard>");
            sb.Append("</BeginStoryboard>");
            sb.Append("</EventTrigger>");
            sb.Append("</Ellipse.Triggers>");
            sb.Append("</Ellipse>");
            sb.Append("</ControlTemplate>");
            string xaml = sb.ToString();
            return xaml;
        }

        /// <summary>
        /// The add map tip.
        /// </summary>
        /// <param name="tipLabel">
        /// The tip label.
        /// </param>
        /// <param name="tipFieldName">
        /// The tip field name.
        /// </param>
        /// <returns>
        /// The <see cref="FrameworkElement"/>.
        /// </returns>
        public static FrameworkElement AddMapTip(string tipLabel, string tipFieldName)
        {

            StringBuilder sb = new StringBuilder();
            sb.Append("<Border esri:GraphicsLayer.MapTipHideDelay=\"00:00:01.5\" CornerRadius=\"10\" BorderBrush=\"#FF222957\" BorderThickness=\"3\" Margin=\"0,0,15,15\"");
            sb.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            sb.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" ");
            sb.Append(" xmlns:esri=\"clr-namespace:ESRI.ArcGIS.Client;assembly=ESRI.ArcGIS.Client\" > ");
            sb.Append("<Border.Background> ");
            sb.Append("<LinearGradientBrush EndPoint=\"1.038,1.136\" StartPoint=\"0.015,0.188\"> ");
            sb.Append("<GradientStop Color=\"#FFD1DFF2\"/> ");
            sb.Append("<GradientStop Color=\"#FF092959\" Offset=\"0.946\"/> ");
            sb.Append("</LinearGradientBrush> ");
            sb.Append("</Border.Background> ");
            sb.Append("<Border.Effect> ");
            sb.Append("<DropShadowEffect ShadowDepth=\"10\" BlurRadius=\"14\" Direction=\"300\" /> ");
            sb.Append("</Border.Effect> ");
            sb.Append("<StackPanel Orientation=\"Vertical\" Margin=\"20,15,20,15\"> ");
            sb.Append("<StackPanel Orientation=\"Horizontal\" Margin=\"0,0,0,6\"> ");
            // The label TextBlock is left out for a null or empty label, leaving only the bound
            // value.
            if (tipLabel != null && tipLabel.Length > 0)
            {
                sb.Append("<TextBlock Text=\"" + tipLabel + ": \" FontWeight=\"Bold\" Foreground=\"#FF0F274E\" FontSize=\"12\" /> ");
            }
            // The value binds through an indexer, so the DataContext must be indexable by
            // tipFieldName.
            sb.Append("<TextBlock Text=\"{Binding [" + tipFieldName + "]}\" Foreground=\"#FFFFFFFF\" FontSize=\"12\" FontStyle=\"Italic\" FontFamily=\"Portable User Interface\" /> ");
            sb.Append("</StackPanel> ");
            sb.Append("</StackPanel> ");
            sb.Append("</Border> ");
            string xaml = sb.ToString();
            byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(xaml);
            MemoryStream stream = new MemoryStream(byteArray);
            Border border = XamlReader.Load(stream) as Border;

            return border;
        }

        /// <summary>
        /// The add image map tip.
        /// </summary>
        /// <param name="bitmap">
        /// The bitmap.
        /// </param>
        /// <returns>
        /// The <see cref="FrameworkElement"/>.
        /// </returns>
        public static FrameworkElement AddImageMapTip(System.Drawing.Bitmap bitmap)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<Border esri:GraphicsLayer.MapTipHideDelay=\"00:00:01.5\" CornerRadius=\"10\" BorderBrush=\"#FF222957\" BorderThickness=\"3\" Margin=\"0,0,15,15\"");
            sb.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            sb.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" ");
            sb.Append(" xmlns:esri=\"clr-namespace:ESRI.ArcGIS.Client;assembly=ESRI.ArcGIS.Client\" > ");
            sb.Append("<Border.Background> ");
            sb.Append("<LinearGradientBrush EndPoint=\"1.038,1.136\" StartPoint=\"0.015,0.188\"> ");
            sb.Append("<GradientStop Color=\"#FFD1DFF2\"/> ");
            sb.Append("<GradientStop Color=\"#FF092959\" Offset=\"0.946\"/> ");
            sb.Append("</LinearGradientBrush> ");
            sb.Append("</Border.Background> ");
            sb.Append("<Border.Effect> ");
            sb.Append("<DropShadowEffect ShadowDepth=\"10\" BlurRadius=\"14\" Direction=\"300\" /> ");
            sb.Append("</Border.Effect> ");
            sb.Append("<StackPanel Orientation=\"Vertical\" Margin=\"20,15,20,15\"> ");
            sb.Append("<StackPanel Orientation=\"Horizontal\" Margin=\"0,0,0,6\"> ");
            // The Image is named so FindName can reach it after parsing and give it the bitmap.
            sb.Append("<Image x:Name=\"MyImage\"/> ");
            sb.Append("</StackPanel> ");
            sb.Append("</StackPanel> ");
            sb.Append("</Border> ");
            string xaml = sb.ToString();
            byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(xaml);
            MemoryStream stream = new MemoryStream(byteArray);
            Border border = XamlReader.Load(stream) as Border;
            System.Windows.Controls.Image myImage = border.FindName("MyImage") as System.Windows.Controls.Image;
            BitmapSource bitmapSource = null;

            // GetHbitmap creates a GDI bitmap handle owned by the caller; the finally block frees
            // it through ComUtilities.DeleteObject once the BitmapSource has been made, even when
            // that step throws.
            IntPtr bitmapSoure = bitmap.GetHbitmap();
            try
            {
                bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                             bitmapSoure,
                             IntPtr.Zero,
                             System.Windows.Int32Rect.Empty,
                             BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                Velroren.Production.Gis.Utilities.ComUtilities.DeleteObject(bitmapSoure);
            }

            // The converted bitmap becomes the image's source; the border returned holds it.
            myImage.Source = bitmapSource;

            return border;
        }

        /// <summary>
        /// The set application mouse pointer.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="mousePointer">
        /// The mouse pointer.
        /// </param>
        /// <param name="oldMousePointer">
        /// The old mouse pointer.
        /// </param>
        internal static void SetApplicationMousePointer(Map esriMap, Cursor mousePointer, out Cursor oldMousePointer)
        {
            // The previous override is handed back so the caller can later pass it to
            // RestoreApplicationMousePointer; esriMap plays no part.
            oldMousePointer = Mouse.OverrideCursor;
            // OverrideCursor applies to the whole application; SetCursor also updates the cursor
            // at once.
            Mouse.OverrideCursor = mousePointer;
            Mouse.SetCursor(mousePointer);
        }

        /// <summary>
        /// The restore application mouse pointer.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="mousePointer">
        /// The mouse pointer.
        /// </param>
        internal static void RestoreApplicationMousePointer(Map esriMap, Cursor mousePointer)
        {
            // Calls from another thread are re-queued on the map's dispatcher with the same
            // arguments and return before the cursor is restored.
            if (!esriMap.Dispatcher.CheckAccess())
            {
                esriMap.Dispatcher.BeginInvoke(new Action<Map, Cursor>(RestoreApplicationMousePointer), System.Windows.Threading.DispatcherPriority.Normal, esriMap, mousePointer);
                return;
            }

            // Passing null clears the application-wide override.
            Mouse.OverrideCursor = mousePointer;
            Mouse.SetCursor(mousePointer);
        }

        /// <summary>
        /// The get bitmap.
        /// </summary>
        /// <param name="source">
        /// The source.
        /// </param>
        /// <returns>
        /// The <see cref="Bitmap"/>.
        /// </returns>
        public static Bitmap GetBitmap(BitmapSource source)
        {
            // Format32bppPArgb is laid out as premultiplied BGRA, the same as the Pbgra32 bitmaps
            // rendered elsewhere, so pixels copy without conversion.
            Bitmap bitmap = new Bitmap(
              source.PixelWidth,
              source.PixelHeight,
              System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

            var data = bitmap.LockBits(
              new System.Drawing.Rectangle(System.Drawing.Point.Empty, bitmap.Size),
              System.Drawing.Imaging.ImageLockMode.WriteOnly,
              System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

            // Int32Rect.Empty copies the whole source into the locked buffer, sized height times
            // stride; the source must match the bitmap's pixel size.
            source.CopyPixels(
              System.Windows.Int32Rect.Empty,
              data.Scan0,
              data.Height * data.Stride,
              data.Stride);

            // Unlocking writes the copied pixels back into the bitmap.
            bitmap.UnlockBits(data);

            return bitmap;
        }

        /// <summary>
        /// The get zoom to point envelope.
        /// </summary>
        /// <param name="mapPoint">
        /// The map point.
        /// </param>
        /// <returns>
        /// The <see cref="Envelope"/>.
        /// </returns>
        internal static Envelope GetZoomToPointEnvelope(MapPoint mapPoint)
        {
            Envelope rEnv = null;
            // Builds a square around the point: ±0.5 for WGS84 and ±10000 for Web Mercator, a 20
            // km square; any other reference gives null, and the envelope carries no spatial
            // reference.
            if (mapPoint.SpatialReference.WKID == CoordinateSystem.WGS84)
            {
                // degrees
                double gap = 0.5;
                       
                rEnv = new Envelope(mapPoint.X - gap, mapPoint.Y - gap, mapPoint.X + gap, mapPoint.Y + gap);
            }
            else if (mapPoint.SpatialReference.WKID == CoordinateSystem.WEBMERCATOR)
            {
                // meters
                double gap = 10000;
                rEnv = new Envelope(mapPoint.X - gap, mapPoint.Y - gap, mapPoint.X + gap, mapPoint.Y + gap);
            }
            return rEnv;
        }

        /// <summary>
        /// The print map.
        /// </summary>
        /// <param name="mapUserControl">
        /// The map user control.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal static bool PrintMap(UserControl mapUserControl)
        {
          // Defaults to fitting the map to the page.
          return PrintMap(mapUserControl, true);
        }

        /// <summary>
        /// The print bit map.
        /// </summary>
        /// <param name="mapUserControl">
        /// The map user control.
        /// </param>
        /// <param name="fitPage">
        /// The fit page.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal static bool PrintMap(UserControl mapUserControl, bool fitPage)
        {
            // The control must be a MapControlArcGisWpf; when not fitting, its MyRoot visual is
            // printed rather than the map alone.
            MapControlArcGisWpf mapControl1 = mapUserControl as MapControlArcGisWpf;
            bool outvalue = false;
            Map esriMap = mapControl1.BaseMap;
            Visual subMap = esriMap;
            subMap = mapControl1.MyRoot;

            try
            {
                // The dialog is kept in a static field, so the last one shown stays reachable
                // after the call.
                _printDlg = new PrintDialog();
                bool? ret = _printDlg.ShowDialog();
                if (ret.HasValue && ret.Value)
                {
                    if (!fitPage)
                    {
                        _printDlg.PrintVisual(subMap, "Print Map");
                    }
                    else
                    {
                        FitPrint(_printDlg, mapUserControl);
                    }
                    // True only when the user confirmed and printing threw nothing.
                    outvalue = true;
                }
            }
            catch (Exception e)
            {
                // ignore 
            }
            return outvalue;
        }

        /// <summary>
        /// The fit print.
        /// </summary>
        /// <param name="printDlg">
        /// The print dlg.
        /// </param>
        /// <param name="mapControl">
        /// The map control.
        /// </param>
        private static void FitPrint(PrintDialog printDlg, UserControl mapControl)
        {
            // The imageable area of the chosen printer and ticket supplies an origin, used as a
            // margin, and an extent, used for the scale.
            System.Printing.PrintCapabilities capabilities = printDlg.PrintQueue.GetPrintCapabilities(printDlg.PrintTicket);

            double originWidth = capabilities.PageImageableArea.OriginWidth;
            double originHeight = capabilities.PageImageableArea.OriginHeight;
            // Origins are truncated to whole pixels for the bitmap shift.
            int originX = (int)originWidth;
            int originY = (int)originHeight;

            double width = mapControl.ActualWidth;
            double height = mapControl.ActualHeight;
            double scalex = capabilities.PageImageableArea.ExtentWidth / width; 
            double scaley = capabilities.PageImageableArea.ExtentHeight / height;
            // The smaller ratio keeps proportions: a 1000×800 control on a 750×1000 area gives
            // scalex 0.75 and scaley 1.25, so scale is 0.75.
            double scale = Math.Min(scalex, scaley);

            int nWidth = (int)width;
            int nHeight = (int)height;

            // Layout is updated first so the captured bitmap reflects the current layout.
            mapControl.UpdateLayout();
            Bitmap bitmap = MapBitMap(mapControl as MapControlArcGisWpf);

            // The bitmap is only ever shrunk: at 0.75, 1000×800 becomes 750×600, while a map
            // smaller than the page keeps its pixel size.
            if (scale < 1) 
            {
                nWidth = (int)(width * scale);
                nHeight = (int)(height * scale);
                bitmap = ResizeBitmap(bitmap, nWidth, nHeight);
            }

            // With onlyTopLeft true the origin is added as a top and left margin only, so the
            // image starts inside the printable area.
            bitmap = ShiftBitmap(bitmap, originX, originY, true);

            // The GDI handle is freed in finally once the BitmapSource exists.
            IntPtr bitmapSoure = bitmap.GetHbitmap();
            System.Windows.Media.Imaging.BitmapSource bitmapSource = null;
            try
            {
                bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                             bitmapSoure,
                             IntPtr.Zero,
                             System.Windows.Int32Rect.Empty,
                             BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                Velroren.Production.Gis.Utilities.ComUtilities.DeleteObject(bitmapSoure);
            }

            // The DrawingVisual that holds the image is sized nWidth × nHeight.
            System.Windows.Size size = new System.Windows.Size(nWidth, nHeight);
            var writer = new System.Windows.Media.DrawingVisual();
            using (var context = writer.RenderOpen())
            {
                context.DrawImage(bitmapSource, new System.Windows.Rect(size));
                context.Close();
            }

            // The same visual is written to a temporary BMP file through ExportVisual before it is
            // printed.
            ExportVisual(writer, nWidth, nHeight, "bmp", true);
            printDlg.PrintVisual(writer, "Print Map");
        }

        /// <summary>
        /// The resize bitmap.
        /// </summary>
        /// <param name="b">
        /// The b.
        /// </param>
        /// <param name="width">
        /// The width.
        /// </param>
        /// <param name="height">
        /// The height.
        /// </param>
        /// <returns>
        /// The <see cref="Bitmap"/>.
        /// </returns>
        public static Bitmap ResizeBitmap(Bitmap b, int width, int height)
        {
            // Draws the source stretched to the requested size, without keeping its proportions,
            // into a new bitmap in the default pixel format.
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage((System.Drawing.Image)result))
            {
                g.DrawImage(b, 0, 0, width, height);
            }
            return result;
        }

        /// <summary>
        /// The shift bitmap.
        /// </summary>
        /// <param name="b">
        /// The b.
        /// </param>
        /// <param name="widthMargin">
        /// The width margin.
        /// </param>
        /// <param name="heightMargin">
        /// The height margin.
        /// </param>
        /// <param name="onlyTopLeft">
        /// The only top left.
        /// </param>
        /// <returns>
        /// The <see cref="Bitmap"/>.
        /// </returns>
        public static Bitmap ShiftBitmap(Bitmap b, int widthMargin, int heightMargin, bool onlyTopLeft)
        {
            int width = b.Width;
            int height = b.Height;
            // wsub sets whether the margins enlarge the canvas on one side (1) or both (2); the
            // image is always drawn offset by the margins. 100×50 with margins 10 and 5 gives
            // 110×55 with onlyTopLeft, otherwise 120×60.
            int wsub = 2;
            if (onlyTopLeft)
            {
                wsub = 1;
            }
            int newWidth = width + (wsub * widthMargin);
            int newHeight = height + (wsub * heightMargin);
            Bitmap newBitmap = new Bitmap(newWidth, newHeight);
            using (Graphics g = Graphics.FromImage((System.Drawing.Image)newBitmap))
            {
                g.DrawImage(b, widthMargin, heightMargin, width, height);
            }
            return newBitmap;
        }

        /// <summary>
        /// The scale print.
        /// </summary>
        /// <param name="printDlg">
        /// The print dlg.
        /// </param>
        /// <param name="mapControl">
        /// The map control.
        /// </param>
        private static void ScalePrint(PrintDialog printDlg, UserControl mapControl)
        {
            // Status bar items, the navigation control and the progress bar are collapsed so they
            // are not printed; each old visibility is saved and restored at the end.
            MapControlArcGisWpf mapControl1 = mapControl as MapControlArcGisWpf;
            Visibility statusBarCoord = mapControl1.StatusBarCoordinates.Visibility;
            mapControl1.StatusBarCoordinates.Visibility = Visibility.Collapsed;
            Visibility statusBarUnits = mapControl1.StatusBarUnits.Visibility;
            mapControl1.StatusBarUnits.Visibility = Visibility.Collapsed;
            Visibility statusBarScale = mapControl1.StatusBarScale.Visibility;
            mapControl1.StatusBarScale.Visibility = Visibility.Collapsed;
            Visibility statusBarCommand = mapControl1.StatusBarCommand.Visibility;
            mapControl1.StatusBarCommand.Visibility = Visibility.Collapsed;
            Visibility statusBarSelection = mapControl1.StatusBarSelection.Visibility;
            mapControl1.StatusBarSelection.Visibility = Visibility.Collapsed;
            Visibility Slider = mapControl1.Navigation.Visibility;
            mapControl1.Navigation.Visibility = Visibility.Collapsed;
            Visibility progressBar = mapControl1.MyProgressBar.Visibility;
            mapControl1.MyProgressBar.Visibility = Visibility.Collapsed;
            System.Printing.PrintCapabilities capabilities = printDlg.PrintQueue.GetPrintCapabilities(printDlg.PrintTicket);
 
            double originWidth = capabilities.PageImageableArea.OriginWidth;
            double originHeight = capabilities.PageImageableArea.OriginHeight;
 
            double width = mapControl.ActualWidth;
            double height = mapControl.ActualHeight;
            double scalex = capabilities.PageImageableArea.ExtentWidth / width;
            double scaley = capabilities.PageImageableArea.ExtentHeight / height;
            // The smaller ratio keeps proportions; below 1 the control is scaled down.
            double scale = Math.Min(scalex, scaley);

            // The original layout transform is restored in the finally block, which also measures
            // and arranges the control again at its own size.
            Transform oldTransform = mapControl.LayoutTransform;

            Size sizeVisual = new System.Windows.Size(width, height);
            Rect visualRect2;
            visualRect2 = new Rect();

            double nWidth = width;
            double nHeight = height;
            // A smaller page scales the control with a ScaleTransform and arranges it at the
            // imageable origin; otherwise a TranslateTransform by the origin is applied and it is
            // arranged at 0,0.
            if (scale < 1)
            {
                nHeight = (height * scale);
                nWidth = (width * scale);
                Size newSizeVisual = new System.Windows.Size(nWidth, nHeight);
                mapControl.LayoutTransform = new ScaleTransform(scale, scale);
                mapControl.Measure(newSizeVisual);

                visualRect2 = new Rect(new Point(originWidth, originHeight), newSizeVisual);
                mapControl.Arrange(visualRect2);
            }
            else
            {
                nWidth = width + originWidth;
                nHeight = height + originHeight;
                Size newSizeVisual = new System.Windows.Size(nWidth, nHeight);

                mapControl.LayoutTransform = new TranslateTransform(originWidth, originHeight);
                mapControl.Measure(sizeVisual);

                visualRect2 = new Rect(new Point(0, 0), sizeVisual);
                mapControl.Arrange(visualRect2);
            }

            try
            {
                // Renders the transformed control into a DrawingVisual of nWidth × nHeight; any
                // exception is caught so the layout is still restored.
                CreateVisualFromBitmap(mapControl, nWidth, nHeight);
            }
            catch (Exception e)
            {
            }
            finally
            {
                mapControl.LayoutTransform = oldTransform;
                mapControl.Measure(sizeVisual);
                visualRect2 = new Rect(new Point(0, 0), sizeVisual);
                mapControl.Arrange(visualRect2);
                mapControl.UpdateLayout();
            }

            // Reset the visibilities
            mapControl1.StatusBarCoordinates.Visibility = statusBarCoord;
            mapControl1.StatusBarCommand.Visibility = statusBarCommand;
            mapControl1.StatusBarSelection.Visibility = statusBarSelection;
            mapControl1.Navigation.Visibility = Slider;
            mapControl1.StatusBarUnits.Visibility = statusBarUnits;
            mapControl1.StatusBarScale.Visibility = statusBarScale;
            mapControl1.MyProgressBar.Visibility = progressBar;
        }

        /// <summary>
        /// The map bit map.
        /// </summary>
        /// <param name="mapControl">
        /// The map control.
        /// </param>
        /// <returns>
        /// The <see cref="Bitmap"/>.
        /// </returns>
        internal static Bitmap MapBitMap(MapControlArcGisWpf mapControl)
        {
            // Same hide, capture and restore sequence as ScalePrint but without a layout
            // transform.
            MapControlArcGisWpf mapControl1 = mapControl as MapControlArcGisWpf;
            Visibility statusBarCoord = mapControl1.StatusBarCoordinates.Visibility;
            mapControl1.StatusBarCoordinates.Visibility = Visibility.Collapsed;

            Visibility statusBarUnits = mapControl1.StatusBarUnits.Visibility;
            mapControl1.StatusBarUnits.Visibility = Visibility.Collapsed;
            Visibility statusBarScale = mapControl1.StatusBarScale.Visibility;
            mapControl1.StatusBarScale.Visibility = Visibility.Collapsed;
            Visibility statusBarCommand = mapControl1.StatusBarCommand.Visibility;
            mapControl1.StatusBarCommand.Visibility = Visibility.Collapsed;
            Visibility statusBarSelection = mapControl1.StatusBarSelection.Visibility;
            mapControl1.StatusBarSelection.Visibility = Visibility.Collapsed;
            Visibility Slider = mapControl1.Navigation.Visibility;
            mapControl1.Navigation.Visibility = Visibility.Collapsed;
            Visibility progressBar = mapControl1.MyProgressBar.Visibility;
            mapControl1.MyProgressBar.Visibility = Visibility.Collapsed;
            // UpdateLayout makes the collapsed elements take effect before ActualWidth is read and
            // the control rendered.
            mapControl1.UpdateLayout();

            double width = mapControl.ActualWidth;
            double height = mapControl.ActualHeight;

            // CreateBitmap renders at 96 DPI, so one device-independent unit becomes one pixel.
            Bitmap bitmap = CreateBitmap(mapControl, width, height);

            // Reset the visibilities
            mapControl1.StatusBarCoordinates.Visibility = statusBarCoord;
            mapControl1.StatusBarCommand.Visibility = statusBarCommand;
            mapControl1.StatusBarSelection.Visibility = statusBarSelection;
            mapControl1.Navigation.Visibility = Slider;
            mapControl1.StatusBarUnits.Visibility = statusBarUnits;
            mapControl1.StatusBarScale.Visibility = statusBarScale;
            mapControl1.MyProgressBar.Visibility = progressBar;
            return bitmap;
        }

        /// <summary>
        /// The create bitmap.
        /// </summary>
        /// <param name="map">
        /// The map.
        /// </param>
        /// <param name="width">
        /// The width.
        /// </param>
        /// <param name="height">
        /// The height.
        /// </param>
        /// <returns>
        /// The <see cref="Bitmap"/>.
        /// </returns>
        internal static Bitmap CreateBitmap(Visual map, double width, double height)
        {
            // Sizes are rounded to whole pixels, so 640.6 becomes 641.
            int nwidth = (int)Math.Round(width);
            int nheight = (int)Math.Round(height);

            Size size = new System.Windows.Size(width, height);

            // At 96 DPI device-independent units map one to one onto pixels, and Pbgra32 matches
            // the layout GetBitmap copies into.
            RenderTargetBitmap rtb = new RenderTargetBitmap(nwidth, nheight, 96d, 96d, PixelFormats.Pbgra32);
            
            rtb.Render(map);

            Bitmap bitmap = GetBitmap(rtb);
            return bitmap;
        }

        /// <summary>
        /// The create screen shot bitmap.
        /// </summary>
        /// <param name="map">Mapcontrol</param>
        /// <param name="width">with</param>
        /// <param name="height">height</param>
        /// <returns>Bitmap</returns>
        internal static Bitmap CreateScreenShotBitmap(Visual map, double width, double height)
        {
            ScreenShot screenshot = new ScreenShot();
            // The capture is done by ScreenShot.CaptureControl; the result is cast with as, giving
            // null for an image that is not a Bitmap.
            Bitmap bitmap = screenshot.CaptureControl(map) as Bitmap;

            return bitmap;
        }

        /// <summary>
        /// The create visual from bitmap.
        /// </summary>
        /// <param name="map">
        /// The map.
        /// </param>
        /// <param name="width">
        /// The width.
        /// </param>
        /// <param name="height">
        /// The height.
        /// </param>
        /// <returns>
        /// The <see cref="Visual"/>.
        /// </returns>
        private static Visual CreateVisualFromBitmap(Visual map, double width, double height)
        {
            int nwidth = (int)Math.Round(width);
            int nheight = (int)Math.Round(height);

            Size size = new System.Windows.Size(width, height);

            RenderTargetBitmap rtb = new RenderTargetBitmap(nwidth, nheight, 96d, 96d, PixelFormats.Pbgra32);
            // Invoking an empty action at Background priority returns only after the dispatcher
            // has run work of higher priority, such as pending layout and rendering, so the
            // control is current before Render.
            map.Dispatcher.Invoke(new Action(() => { }), System.Windows.Threading.DispatcherPriority.Background);

            rtb.Render(map);

            var dv = new DrawingVisual();
            // The snapshot is placed in a DrawingVisual at the requested size, so it can be
            // printed or exported like any visual.
            using (DrawingContext dc = dv.RenderOpen())
            {
                dc.DrawImage(rtb, new Rect(size));
                dc.Close();
            }

            return dv;
        }

        /// <summary>
        /// The export visual.
        /// </summary>
        /// <param name="visual">
        /// The visual.
        /// </param>
        /// <param name="width">
        /// The width.
        /// </param>
        /// <param name="height">
        /// The height.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="createTempFile">
        /// The create temp file.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string ExportVisual(Visual visual, 
                                  double width, double height,
                                  string format, bool createTempFile)
        {
            string fileName = null;
            int nwidth = (int)Math.Round(width);
            int nheight = (int)Math.Round(height);

            var rtb = new RenderTargetBitmap(nwidth, nheight, 96, 96, PixelFormats.Pbgra32);
            rtb.Render(visual);

            BitmapEncoder encoder = null;
            // format must be jpg, png, bmp, gif or tif in lower case; anything else returns null
            // before any file work.
            switch (format)
            {
                case "jpg":
                    encoder = new JpegBitmapEncoder();
                    break;
                case "png":
                    encoder = new PngBitmapEncoder();
                    break;
                case "bmp":
                    encoder = new BmpBitmapEncoder();
                    break;
                case "gif":
                    encoder = new GifBitmapEncoder();
                    break;
                case "tif":
                    encoder = new TiffBitmapEncoder();
                    break;
            }

            if (encoder == null)
            {
                return null;
            }

            var ms = new MemoryStream();
            encoder.Frames.Add(BitmapFrame.Create(rtb));

            // The encoded image is kept in memory until the target file is known.
            encoder.Save(ms);

            if (ms != null)
            {
                // Without a temp file the path comes from a save dialog; otherwise a temporary
                // file with the format's extension is used.
                if (!createTempFile)
                {
                    Microsoft.Win32.SaveFileDialog dlg =
                        new Microsoft.Win32.SaveFileDialog
                            {
                                DefaultExt = "jpg",
                                Title = "Choose  filename and location",
                                Filter = "Bmp Files|*.bmp"
                            };
                    
                    var res = dlg.ShowDialog();
                    if (res.HasValue && res.Value)
                    {
                        fileName = dlg.FileName;
                    }
                }
                else
                {
                    fileName = GeneralUtilities.GetTemporaryFile("." + format);
                }

                // The encoded bytes in the memory stream are written to the file in one call.
                using (var file = File.OpenWrite(fileName))
                {
                    ms.WriteTo(file);
                    file.Flush();
                    file.Close();
                }
            }
            return fileName;
        }

        /// <summary>
        /// The fit bit map to print.
        /// </summary>
        /// <param name="printDlg">
        /// The print dlg.
        /// </param>
        /// <param name="map">
        /// The map.
        /// </param>
        /// <returns>
        /// The <see cref="Visual"/>.
        /// </returns>
        private static Visual FitBitMapToPrint(PrintDialog printDlg, Map map)
        {
            System.Printing.PrintCapabilities capabilities = printDlg.PrintQueue.GetPrintCapabilities(printDlg.PrintTicket);
            double width = map.ActualWidth;
            double height = map.ActualHeight;

            double ratio = height / width;
            // The smaller of the two page-to-map ratios keeps the map's proportions.
            double scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / width, capabilities.PageImageableArea.ExtentHeight / height);

            double nwidth = width;
            double nheight = height;
            if (scale < 1)
            {
                nwidth = (width * scale);
                nheight = (height * scale);
            }
          
            Size newSizeVisual = new System.Windows.Size(nwidth, nheight);

            Size sizeVisual = new System.Windows.Size(width, height);

            // The map is rendered at its own size and, when scale is below 1, drawn into a smaller
            // rectangle, so the shrink happens in the DrawingVisual rather than in layout.
            RenderTargetBitmap rtb = new RenderTargetBitmap((int)width, (int)height, 96, 96, PixelFormats.Pbgra32);
            rtb.Render(map); // the image gets drawn to the render target and 
            // we can use the render target as the source to an Image
            DrawingVisual dv = new System.Windows.Media.DrawingVisual();
            using (DrawingContext dc = dv.RenderOpen())
            {
                dc.DrawImage(rtb, new Rect(newSizeVisual));
                dc.Close();
            }

            return dv;
        }

        /// <summary>
        /// The fit bit map to print in place.
        /// </summary>
        /// <param name="printDlg">
        /// The print dlg.
        /// </param>
        /// <param name="map">
        /// The map.
        /// </param>
        private static void FitBitMapToPrintInPlace(PrintDialog printDlg, Map map)
        {
            System.Printing.PrintCapabilities capabilities = printDlg.PrintQueue.GetPrintCapabilities(printDlg.PrintTicket);
            double width = map.ActualWidth;
            double height = map.ActualHeight;

            double scalex = (capabilities.PageImageableArea.ExtentWidth / width);
            double scaley = (capabilities.PageImageableArea.ExtentHeight / height);
            double scale = Math.Min(scalex, scaley);

            Visual targetVisual = map;
            Size sizeVisual = new System.Windows.Size(width, height);
            // ressetVisual is always true, so maps that fit the page go through the second branch.
            bool ressetVisual = true;
            if (scale < 1)
            {
                try
                {
                    // The size and origin come from the page: by default the full page width with
                    // the page height times scale, and the swapped pairing when scale came from
                    // scaley.
                    Size newSizeVisual = new System.Windows.Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight * scale);
                    if (scale == scaley)
                    {
                        newSizeVisual = new System.Windows.Size(capabilities.PageImageableArea.ExtentWidth * scale, capabilities.PageImageableArea.ExtentHeight);
                    }

                    Transform oldMapTransform = map.LayoutTransform;
                    // Laid out under a ScaleTransform at that size and origin, printed, then the
                    // old transform restored and the map measured and arranged back at its own
                    // size from 0,0.
                    map.LayoutTransform = new ScaleTransform(scale, scale);

                    map.Measure(newSizeVisual);

                    Point MyPoint1 = new Point(capabilities.PageImageableArea.OriginWidth, capabilities.PageImageableArea.OriginHeight * scale);
                    if (scale == scaley)
                    {
                        MyPoint1 = new Point(capabilities.PageImageableArea.OriginWidth * scale, capabilities.PageImageableArea.OriginHeight);
                    }
                    Rect visualRect2 = new Rect(MyPoint1, newSizeVisual);

                    map.Arrange(visualRect2);

                    printDlg.PrintVisual(targetVisual, "Print Map");

                    map.LayoutTransform = oldMapTransform;
                    map.Measure(sizeVisual);
                    MyPoint1 = new Point(0, 0);
                    visualRect2 = new Rect(MyPoint1, sizeVisual);
                    map.Arrange(visualRect2);
                }
                catch (Exception e)
                {
                }
            }
            else if (ressetVisual)
            {
                try
                {
                    // Same sequence for scales of 1 or more, but the sizes and origin pair the
                    // map's own size times scale with the page values.
                    Size newSizeVisual = new System.Windows.Size(capabilities.PageImageableArea.ExtentWidth, height * scale);
                    if (scale == scaley)
                    {
                        newSizeVisual = new System.Windows.Size(width * scale, capabilities.PageImageableArea.ExtentHeight);
                    }

                    Transform oldMapTransform = map.LayoutTransform;
                    map.LayoutTransform = new ScaleTransform(scale, scale);

                    map.Measure(newSizeVisual);

                    Point MyPoint1 = new Point(capabilities.PageImageableArea.OriginWidth, height * scale);
                    if (scale == scaley)
                    {
                        MyPoint1 = new Point(width * scale, capabilities.PageImageableArea.OriginHeight);
                    }
                    Rect visualRect2 = new Rect(MyPoint1, newSizeVisual);

                    map.Arrange(visualRect2);

                    printDlg.PrintVisual(targetVisual, "Print Map");

                    map.LayoutTransform = oldMapTransform;
                    map.Measure(sizeVisual);
                    MyPoint1 = new Point(0, 0);
                    visualRect2 = new Rect(MyPoint1, sizeVisual);
                    map.Arrange(visualRect2);
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                printDlg.PrintVisual(targetVisual, "Print Map");
            }
        }

        /// <summary>
        /// The fit map to print.
        /// </summary>
        /// <param name="printDlg">
        /// The print dlg.
        /// </param>
        /// <param name="map">
        /// The map.
        /// </param>
        /// <returns>
        /// The <see cref="Visual"/>.
        /// </returns>
        private static Visual FitMapToPrint(PrintDialog printDlg, Map map)
        {
            System.Printing.PrintCapabilities capabilities = printDlg.PrintQueue.GetPrintCapabilities(printDlg.PrintTicket);
            double width = map.ActualWidth;
            double height = map.ActualHeight;

            // Unlike the other fit methods, the scale transform is applied even above 1, enlarging
            // a small map to fill the page, and it is left on the map when the method returns.
            double scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / width, capabilities.PageImageableArea.ExtentHeight / height);
            map.LayoutTransform = new ScaleTransform(scale, scale);

            Size sizeVisual = new System.Windows.Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);

            map.Measure(sizeVisual);
            map.Arrange(new Rect(new Point(capabilities.PageImageableArea.OriginWidth, capabilities.PageImageableArea.OriginHeight), sizeVisual));

            return map;
        }

        /// <summary>
        /// The clone map.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="map">
        /// The map.
        /// </param>
        /// <returns>
        /// The <see cref="Map"/>.
        /// </returns>
        private static Map CloneMap(Map esriMap, Map map)
        {
            // View settings are copied first, then cloned layers are inserted in the same order.
            map.Extent = esriMap.Extent;
            map.IsLogoVisible = esriMap.IsLogoVisible;
            map.MaximumResolution = esriMap.MaximumResolution;
            map.MinimumResolution = esriMap.MinimumResolution;


            int index = 0;
            foreach (Layer layer in esriMap.Layers)
            {
                Layer cloned = CloneLayer(layer);
                // Layers that CloneLayer cannot copy (null) are skipped and take no index.
                if (cloned != null)
                {
                    // Each clone gets an empty InitializationFailed handler.
                    cloned.InitializationFailed += delegate(object s, EventArgs e) { };
                    map.Layers.Insert(index++, cloned);
                }
            }

            return map;
        }

        /// <summary>
        /// The clone layer.
        /// </summary>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <returns>
        /// The <see cref="Layer"/>.
        /// </returns>
        private static Layer CloneLayer(Layer layer)
        {
            Layer newLayer = null;
            // Graphics layers are rebuilt by hand; any other layer uses Layer.Clone.
            if (layer is GraphicsLayer)
            {
                GraphicsLayer glayer = layer as GraphicsLayer;
                // The copy is always a plain GraphicsLayer, sharing the source's renderer and
                // clusterer objects.
                GraphicsLayer newGlayer = new GraphicsLayer();
                newGlayer.Renderer = glayer.Renderer;
                newGlayer.Clusterer = glayer.Clusterer;
                GraphicCollection graphics = new GraphicCollection();
                Graphic newGraphic;
                foreach (Graphic g in glayer.Graphics)
                {
                    // Each graphic is new, with its attributes copied pair by pair; Geometry,
                    // Symbol and TimeExtent are assigned as references, so they are shared with
                    // the source.
                    newGraphic = new Graphic();
                    foreach (KeyValuePair<string, object> kvp in g.Attributes)
                    {
                        newGraphic.Attributes.Add(kvp);
                    }
                    newGraphic.Geometry = g.Geometry;
                    newGraphic.Symbol = g.Symbol;
                    newGraphic.Selected = g.Selected;
                    newGraphic.TimeExtent = g.TimeExtent;
                    graphics.Add(newGraphic);
                }
                newGlayer.Graphics = graphics;
                newLayer = newGlayer;
                // ID, opacity, visibility and resolution limits are copied here only for graphics
                // layers.
                newLayer.ID = layer.ID;
                newLayer.Opacity = layer.Opacity;
                newLayer.Visible = layer.Visible;
                newLayer.MaximumResolution = layer.MaximumResolution;
                newLayer.MinimumResolution = layer.MinimumResolution;
            }
            else
            {
                newLayer = layer.Clone();
            }

            return newLayer;
        }

        /// <summary>
        /// The create arc.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="arc">
        /// The start point.
        /// </param>
        /// <returns>
        /// The <see cref="Path"/>.
        /// </returns>
        internal static System.Windows.Shapes.Path CreateArc(Map esriMap, Arc arc)
        {
            System.Windows.Shapes.Path notionalArc = new System.Windows.Shapes.Path();

            // Create a new PathGeometry for the arc
            PathGeometry arcGeometry = new PathGeometry();
            // Create a Figure for the PathGeometry
            PathFigure arcFigure = new PathFigure();
            // Add PathFigure to Geometry
            arcGeometry.Figures.Add(arcFigure);
            // Segments start at point
            arcFigure.StartPoint = new Point(0, 0);
            // Both arc points are converted to screen pixels; only their horizontal distance sets
            // the arc's size.
            ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint1 = GeometryFactory.Point(arc.Point1);
            Point pixelPoint = esriMap.MapToScreen(mapPoint1);
            ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint2 = GeometryFactory.Point(arc.Point2);
            Point pixelPoint2 = esriMap.MapToScreen(mapPoint2);

            // The radius is half the horizontal pixel distance: points at screen x 100 and 180
            // give radius 40 and an arc ending 80 pixels right of the figure's origin.
            double radius = (pixelPoint2.X - pixelPoint.X) / 2;
            double dimension = radius * 2;
            double wdith = Math.Abs(pixelPoint2.Y - pixelPoint.Y);
            Size radiusSize = new Size(radius, radius);
            Point ArcTo = new System.Windows.Point(dimension, 0);
            // The segment runs from 0,0 to (dimension, 0) with equal radii, no rotation, small
            // arc, clockwise and stroked, forming a half circle in local coordinates that the
            // caller must position.
            ArcSegment arcSegment = new ArcSegment(ArcTo, radiusSize, 0, false, SweepDirection.Clockwise, true);
            arcFigure.Segments.Add(arcSegment);
            // Set Path.Data
            notionalArc.Data = arcGeometry;

            return notionalArc;
        }

        /// <summary>
        /// The create u i element.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="shape">
        /// The shape.
        /// </param>
        /// <returns>
        /// The <see cref="UIElement"/>.
        /// </returns>
        internal static UIElement CreateUIElement(Map esriMap, IShape shape)
        {
            // Only Arc shapes are supported; any other shape returns null.
            if (shape is Arc)
            {
                return CreateArc(esriMap, shape as Arc);
            }
            return null;
        }

        /// <summary>
        /// The capture elevation.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        /// <param name="graphics">
        /// The graphics.
        /// </param>
        /// <param name="idFieldName">
        /// The id field name.
        /// </param>
        /// <param name="elevationFieldName">
        /// The elevation field name.
        /// </param>
        /// <param name="displayUnit">
        /// The display unit.
        /// </param>
        /// <returns>
        /// The <see cref="Dictionary{TKey,TValue}"/>.
        /// </returns>
        internal static System.Collections.Generic.Dictionary<string, List<Velroren.Production.Gis.Shape.Point>> CaptureElevation(Map esriMap, List<Graphic> graphics, string idFieldName, string elevationFieldName, Unit displayUnit)
        {
            // Elevation comes from the web service path alone.
            return CaptureWebServiceElevation(graphics, idFieldName, displayUnit);
        }

        /// <summary>
        /// The capture web service elevation.
        /// </summary>
        /// <param name="graphics">
        /// The graphics.
        /// </param>
        /// <param name="idFieldName">
        /// The id field name.
        /// </param>
        /// <param name="displayUnit">
        /// The display unit.
        /// </param>
        /// <returns>
        /// The <see cref="Dictionary{TKey,TValue}"/>.
        /// </returns>
        private static System.Collections.Generic.Dictionary<string, List<Velroren.Production.Gis.Shape.Point>> CaptureWebServiceElevation(List<Graphic> graphics, string idFieldName, Unit displayUnit)
        { 
            // The service URL, token and batch size come from MapGlobalSingleton; the batch size
            // must be stored as an int, or the unboxing cast throws.
            string webServiceUrl = MapGlobalSingleton.Instance.GetGlobal(MapGlobalSingleton.GEONAMES_SERVICE) as string;
            string token = MapGlobalSingleton.Instance.GetGlobal(MapGlobalSingleton.GEONAMES_TOKEN) as string;
            int pack = (int)MapGlobalSingleton.Instance.GetGlobal(MapGlobalSingleton.GEONAMES_SERVICE_PACK);
            // pointSet collects results across batches; it is filled in place and returned.
            System.Collections.Generic.Dictionary<string, List<Velroren.Production.Gis.Shape.Point>> pointSet = new System.Collections.Generic.Dictionary<string, List<Velroren.Production.Gis.Shape.Point>>();
            int errorFlag = GisWebService.ERRORFREE;
            string errorMsg;
            System.Collections.Generic.Dictionary<string, List<Velroren.Production.Gis.Shape.Point>> answer = null;
            // Up to ten attempts: when the service reports ERRORMAXREACHED the batch size is
            // halved and the whole list is sent again, and any other outcome ends the loop.
            // Starting at 80, the attempts use 80, 40, 20, 10 and so on.
            for (int i = 0; i < 10; i++)
            {
                answer = CaptureWebServiceElevationPack(graphics, idFieldName, webServiceUrl, token, pack, pointSet, displayUnit, out errorFlag, out errorMsg);
                if (errorFlag != GisWebService.ERRORMAXREACHED)
                {
                    break;
                } 
                pack = (int)(pack * .5);
            }
            // Null when the last attempt failed; otherwise the filled dictionary.
            return answer;
        }

        /// <summary>
        /// The capture web service elevation pack.
        /// </summary>
        /// <param name="graphics">
        /// The graphics.
        /// </param>
        /// <param name="idFieldName">
        /// The id field name.
        /// </param>
        /// <param name="webServiceUrl">
        /// The web service url.
        /// </param>
        /// <param name="token">
        /// The token.
        /// </param>
        /// <param name="pack">
        /// The pack.
        /// </param>
        /// <param name="pointSet">
        /// The point set.
        /// </param>
        /// <param name="displayUnit">
        /// The display unit.
        /// </param>
        /// <param name="errorFlag">
        /// The error flag.
        /// </param>
        /// <param name="errorMsg">
        /// The error msg.
        /// </param>
        /// <returns>
        /// The <see cref="Dictionary{TKey,TValue}"/>.
        /// </returns>
        private static System.Collections.Generic.Dictionary<string, List<Velroren.Production.Gis.Shape.Point> > CaptureWebServiceElevationPack(List<Graphic> graphics, string idFieldName, string webServiceUrl, string token, int pack, System.Collections.Generic.Dictionary<string, List< Velroren.Production.Gis.Shape.Point> >  pointSet, Unit displayUnit, out int errorFlag, out string errorMsg)
        {
            Unit elevationUnit = Unit.Meter;
            int count = 0;
            // Fixed arrays of pack entries hold one batch; count is how many slots are filled.
            double[] latitudes = new double[pack];
            double[] longitudes = new double[pack];
            double[] elevations = new double[pack];
            Velroren.Production.Gis.Shape.Point[] points = new Velroren.Production.Gis.Shape.Point[pack]; ;
            Graphic[] gs = new  Graphic[pack]; ;
            errorFlag = GisWebService.ERRORFREE; 
            errorMsg = "";
            // A null list returns the dictionary unchanged and reports no error.
            if (graphics == null)
            {
                return pointSet;
            }
            foreach (Graphic graphic in graphics)
            {
                // A full batch is sent before the next point is added; any error returns null,
                // leaving batches already applied in place.
                if (count == pack)
                {
                    elevations = GisWebService.GetElevations(webServiceUrl,  token, WebServiceFeature.GeoName, latitudes, longitudes, count, out elevationUnit, out errorFlag, out errorMsg);
                    if (errorFlag != GisWebService.ERRORFREE)
                    {
                        return null;
                    }
                    UpdateElevationPack(idFieldName, pointSet, points, gs, elevations, elevationUnit, displayUnit, count);
                    count = 0; 
                }
                MapPoint mapPoint = graphic.Geometry as MapPoint;
                // Get point in WGS 84
                Velroren.Production.Gis.Shape.Point sourcePoint = GeometryFactory.InternalPoint(mapPoint);
                // Non-point geometries are skipped and take no slot.
                if (mapPoint != null)
                {
                    // The service is given latitude and longitude in WGS84, so points in any other
                    // WKID are converted; sourcePoint, in the original reference, is what receives
                    // the elevation.
                    if (mapPoint.SpatialReference.WKID != 4326)
                    {
                        mapPoint = GeometryFactory.Point(sourcePoint, CoordinateSystem.GetWgs84());
                    }
                    double longitude = (mapPoint.X);
                    double latitude = (mapPoint.Y);
                    latitudes[count] = latitude;
                    longitudes[count] = longitude ;
                    points[count] = sourcePoint;
                    gs[count] = graphic;
                    count++;
                }
            }
            // The last partial batch is sent with its count, so 250 points with pack 100 make
            // calls of 100, 100 and 50.
            if (count > 0)
            {
                elevations = GisWebService.GetElevations(webServiceUrl, token, WebServiceFeature.GeoName, latitudes, longitudes, count, out elevationUnit, out errorFlag, out errorMsg);
                if (errorFlag != GisWebService.ERRORFREE)
                {
                    return null;
                }
                UpdateElevationPack(idFieldName, pointSet, points, gs, elevations, elevationUnit, displayUnit, count);
            }
            return pointSet;
        }

        /// <summary>
        /// The update elevation pack.
        /// </summary>
        /// <param name="idFieldName">
        /// The id field name.
        /// </param>
        /// <param name="pointSet">
        /// The point set.
        /// </param>
        /// <param name="pts">
        /// The pts.
        /// </param>
        /// <param name="gs">
        /// The gs.
        /// </param>
        /// <param name="zs">
        /// The zs.
        /// </param>
        /// <param name="elevationUnit">
        /// The elevation unit.
        /// </param>
        /// <param name="displayUnit">
        /// The display unit.
        /// </param>
        /// <param name="count">
        /// The count.
        /// </param>
        private static void UpdateElevationPack(string idFieldName, System.Collections.Generic.Dictionary<string, List<Velroren.Production.Gis.Shape.Point> > pointSet, Velroren.Production.Gis.Shape.Point[] pts, Graphic[] gs, double[] zs, Unit elevationUnit, Unit displayUnit, int count)
        {
            for (int i = 0; i < count; i++)
            { 
                double elevation = zs[i];
                Velroren.Production.Gis.Shape.Point current = pts[i];
                Graphic graphic = gs[i];
                // double.MinValue from the service is treated as no data and stored as 0.
                if (elevation == double.MinValue)
                {
                    elevation = 0;
                }
                // Converted from the service's reported unit to the display unit, then rounded to
                // a whole number, so 123.6 shown in metres becomes 124.
                elevation = Units.Convert(elevation, elevationUnit, displayUnit);
                elevation = System.Math.Round(elevation, 0);
                // The elevation and a validity flag of 1 go into the graphic's attributes; the
                // point gets Z, ValidZ and ZUnit.
                SetValue(graphic, LayerFieldName.ELEVATION, elevation);
                SetValue(graphic, LayerFieldName.ELEVATIONVALID, 1);
                current.Z = elevation;
                current.ValidZ = true;
                current.ZUnit = displayUnit;
                // Points are grouped under the graphic's id attribute read as a string, so
                // graphics sharing an id share a list; a missing or non-string id gives a null
                // key, which Dictionary rejects with an exception.
                string key = GetValue(graphic, idFieldName) as string;
                List<Velroren.Production.Gis.Shape.Point> pointList;
                if (pointSet.ContainsKey(key))
                {
                    pointList = pointSet[key];
                }
                else
                {
                    pointList = new List<Velroren.Production.Gis.Shape.Point>();
                }
                pointList.Add(current);
                pointSet[key] = pointList;
            }
        }

        /// <summary>
        /// The scale.
        /// </summary>
        /// <param name="graphics">
        /// The graphics.
        /// </param>
        /// <param name="scale">
        /// The scale.
        /// </param>
        /// <param name="renderer">
        /// The renderer.
        /// </param>
        /// <param name="clusterer">
        /// The clusterer.
        /// </param>
        internal static void Scale(GraphicCollection graphics, double scale, ESRI.ArcGIS.Client.IRenderer renderer, Clusterer clusterer)
        {
            foreach (Graphic graphic in graphics)
            {
                // Any non-null ICONIFIER value marks a graphic that is left alone.
                object o = GetValue(graphic, Data.LayerFieldName.ICONIFIER);
                if (o != null)
                {
                    // Do not scale clustered points 
                }
                else
                {
                    CustomMarkerSymbol customMarkerSymbol = null;
                    CustomPictureMarkerSymbol customPictureMarkerSymbol = null;
                    object osymbol = null;

                    // Symbol source precedence: the renderer first, then the graphic's own symbol;
                    // with only a clusterer, no symbol is touched.
                    if (renderer != null)
                    {
                        osymbol = renderer.GetSymbol(graphic);
                    }
                    else if (graphic.Symbol != null)
                    {
                        osymbol = graphic.Symbol;
                    }
                    else if (clusterer != null)
                    {
                        // No symbol for clusterers - otherwise they are removed and never redrawn 
                        osymbol = null;
                    }

                    customMarkerSymbol = osymbol as CustomMarkerSymbol;
                    customPictureMarkerSymbol = osymbol as CustomPictureMarkerSymbol;

                    if (customMarkerSymbol != null)
                    {
                        // Custom marker symbols take the factor directly, assigned only when it
                        // differs.
                        if (customMarkerSymbol.Scale != scale)
                        {
                            customMarkerSymbol.Scale = scale;
                        }
                    }

                    if (customPictureMarkerSymbol != null)
                    {
                        // Picture markers scale their ImageBrush with a ScaleTransform centred on
                        // half the symbol's width and height, so the image grows about its middle;
                        // an existing ScaleTransform is reused, and the Fill must be an
                        // ImageBrush.
                        ImageBrush imageSource = customPictureMarkerSymbol.Fill as ImageBrush;
                        Object otransform = imageSource.Transform;
                        ScaleTransform transform = null;
                        if (!(otransform is ScaleTransform))
                        {
                            transform = new ScaleTransform(scale, scale, customPictureMarkerSymbol.Width / 2, customPictureMarkerSymbol.Height / 2);
                            imageSource.Transform = transform;
                        }
                        else
                        {
                            transform = otransform as ScaleTransform;
                            transform.ScaleX = scale;
                            transform.ScaleY = scale;
                            transform.CenterX = customPictureMarkerSymbol.Width / 2;
                            transform.CenterY = customPictureMarkerSymbol.Height / 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The scale.
        /// </summary>
        /// <param name="graphics">
        /// The graphics.
        /// </param>
        /// <param name="oldEnvelope">
        /// The old envelope.
        /// </param>
        /// <param name="newEnvelope">
        /// The new envelope.
        /// </param>
        /// <param name="dataEnvelope">
        /// The data envelope.
        /// </param>
        /// <param name="fullEnvelope">
        /// The full envelope.
        /// </param>
        internal static void Scale(GraphicCollection graphics, Envelope oldEnvelope, Envelope newEnvelope, Envelope dataEnvelope, Envelope fullEnvelope)
        {
            // The factor comes from GetMapScale, and no renderer or clusterer is passed, so only
            // each graphic's own symbol is scaled.
            double scale = GetMapScale(oldEnvelope, newEnvelope, dataEnvelope, fullEnvelope);
            Scale(graphics, scale, null, null);
        }

        /// <summary>
        /// The get map scale.
        /// </summary>
        /// <param name="oldEnvelope">
        /// The old envelope.
        /// </param>
        /// <param name="newEnvelope">
        /// The new envelope.
        /// </param>
        /// <param name="dataEnvelope">
        /// The data envelope.
        /// </param>
        /// <param name="fullEnvelope">
        /// The full envelope.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetMapScale(Envelope oldEnvelope, Envelope newEnvelope, Envelope dataEnvelope, Envelope fullEnvelope)
        {
            // Maps the view size to a symbol scale kept between 0.1 and 1: views near the data's
            // size give values near 1, views near the full extent give 0.1.
            double scale = 1.0;
            double minScale = 0.1;
            double maxScale = 1.0;

            Envelope testEnvelope = dataEnvelope;
            if (fullEnvelope == null)
            {
                return 1.0;
            }
            if (dataEnvelope == null)
            {
                return 1.0;
            }
            // A data envelope in another WKID is projected into the full extent's reference before
            // the sizes are compared.
            if (dataEnvelope.SpatialReference.WKID != fullEnvelope.SpatialReference.WKID)
            {
                testEnvelope = GeometryFactory.Envelope(dataEnvelope, GeometryFactory.CoordinateSystem(fullEnvelope.SpatialReference));
            }

            // Each envelope's size is taken as height plus width.
            double maxSize = fullEnvelope.Height + fullEnvelope.Width;
            double dataSize = testEnvelope.Height + testEnvelope.Width;
            double minWindowSize = dataSize * 1.2;
            // When the data, padded by 20%, is larger than the full extent, no scaling applies.
            if (minWindowSize > maxSize)
            {
                return 1.0;
            }
            double currentSize = newEnvelope.Height + newEnvelope.Width;

            double scalef = (maxScale - minScale) / (maxSize - dataSize); 
            double scalen = minScale + ((currentSize - dataSize) * scalef);
            // Example: full size 1000, data 200, view 600 gives scalef 0.9/800 = 0.001125, scalen
            // 0.1 + 400 × 0.001125 = 0.55, so scale 0.45; a view of 1000 gives 0 and is raised to
            // 0.1.
            scale = maxScale - scalen;

            if (scale > maxScale)
            {
                scale = maxScale;
            }

            if (scale < minScale)
            {
                scale = minScale;
            }
            return scale;
        }

        /// <summary>
        /// The get closest.
        /// </summary>
        /// <param name="graphics">
        /// The graphics.
        /// </param>
        /// <param name="point">
        /// The point.
        /// </param>
        /// <returns>
        /// The <see cref="Graphic"/>.
        /// </returns>
        internal static Graphic GetClosest(List<Graphic> graphics, IPoint point)
        {
            // Graphics are turned into this library's shapes in the same order, so the index that
            // GeneralMapUtilities.GetClosest writes back selects the matching graphic.
            List<IShape> shapes = new List<IShape>();
            foreach (Graphic graphic in graphics)
            {
                shapes.Add(GeometryFactory.CreateInternal(graphic.Geometry));
            }
            int index = 0;
            GeneralMapUtilities.GetClosest(shapes, point, ref index);
            return graphics[index];
        }

        /// <summary>
        /// The get xml layer keyword.
        /// </summary>
        /// <param name="node">
        /// The node.
        /// </param>
        /// <param name="keyword">
        /// The keyword.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal static bool GetXmlLayerKeyword(System.Xml.XmlNode node, string keyword, out string value)
        {
            value = null;

            // Tries the keyword as given, then all lower case, then all upper case, so Id also
            // matches id or ID but not iD; when none is found value stays null and the result is
            // false.
            if (node.Attributes.GetNamedItem(keyword) != null)
            {
                value = node.Attributes.GetNamedItem(keyword).Value;
            }
            else if (node.Attributes.GetNamedItem(keyword.ToLower()) != null)
            {
                value = node.Attributes.GetNamedItem(keyword.ToLower()).Value;
            }
            else if (node.Attributes.GetNamedItem(keyword.ToUpper()) != null)
            {
                value = node.Attributes.GetNamedItem(keyword.ToUpper()).Value;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The is ignorable exception.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsIgnorableException(Exception e)
        {
            bool outcome = false;
            if (e != null)
            {
                if (e.StackTrace != null)
                {
                    // Ignorable only when the stack trace passes through the ArcGIS
                    // GraphicsLayer.CloseMapTip method; the match is on the exact text of that
                    // frame, parameter list included.
                    if (e.StackTrace.Contains("ESRI.ArcGIS.Client.GraphicsLayer.CloseMapTip(FrameworkElement mapTip)"))
                    {
                        outcome = true;
                    }
                }
            }
            return outcome;
        }

        /// <summary>
        /// The get layer legend.
        /// </summary>
        /// <param name="map">
        /// The map.
        /// </param>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <param name="size">
        /// The size.
        /// </param>
        /// <returns>
        /// The <see cref="LegendItemCollection"/>.
        /// </returns>
        internal static Velroren.Production.Gis.Toc.LegendItemCollection GetLayerLegend(ESRI.ArcGIS.Client.Map map, Object layer, int size)
        {
            // The collection starts empty, bound to the layer; label and system graphic layers
            // return it empty and unnamed.
            Velroren.Production.Gis.Toc.LegendItemCollection legendItems = new Velroren.Production.Gis.Toc.LegendItemCollection(layer);
            if (!(layer is GraphicLayer) && 
                !(layer is GraphicElementLayer) && 
                !(layer is LabelGraphicLayer))
            {
                Layer exLayer = layer as Layer;
                string layerName = exLayer.ID;
                WrapperSetGraphicLayer wrapperSetGraphicLayer = layer as WrapperSetGraphicLayer;
                ArcGISTiledMapServiceLayer serviceLayer = layer as ArcGISTiledMapServiceLayer;
                TiledMapServiceLayer serviceTiledLayer = layer as TiledMapServiceLayer;
                ShapeRecordSetGraphicLayer shapeRecordSetGraphicLayer = layer as ShapeRecordSetGraphicLayer;
                SpatialFileGraphicLayer spatialFileGraphicLayer = layer as SpatialFileGraphicLayer;
                WMSMapServiceLayer wmsLayer = layer as WMSMapServiceLayer;
                ArcGISDynamicMapServiceLayer arcGISDynamicMapServiceLayer = layer as ArcGISDynamicMapServiceLayer;
                LocalMapServiceTiledLayer localMapServiceTiledLayer = layer as LocalMapServiceTiledLayer;
                EmptySetLayer emptySetLayer = layer as EmptySetLayer;

                // The branches are ordered, so a layer matching several types takes the first.
                if (wrapperSetGraphicLayer != null)
                {
                    if (wrapperSetGraphicLayer.WrapperSet.LegendFactory != null)
                    {
                        // A wrapper set with its own legend factory supplies the items; with a
                        // cluster renderer, the first item of that renderer's legend is appended.
                        legendItems = wrapperSetGraphicLayer.WrapperSet.LegendFactory(layer);
                        object oRenderer = null;
                        
                        oRenderer = wrapperSetGraphicLayer.WrapperSet.SymbolRenderer;
                        
                        if (oRenderer != null && oRenderer is ClusterRenderer)
                        {
                            Velroren.Production.Gis.Toc.LegendItemCollection legendItems_ = SymbolFactory.GetRendererLegend(map, layer, layerName, oRenderer, size);
                            Velroren.Production.Gis.Toc.LegendItem legendItem = legendItems_[0];
                            legendItems.Add(legendItem);
                        }

                    }
                    else
                    {
                        // Without a factory, a single info icon labelled with the layer name is
                        // used.
                        Velroren.Production.Gis.Toc.LegendItem legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                        legendItem.Icon = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.info_32;
                        legendItem.Label = layerName;
                        legendItems.Add(legendItem);
                    }
                }
                else if (arcGISDynamicMapServiceLayer != null)
                {
                    Velroren.Production.Gis.Toc.LegendItem legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                    System.Drawing.Bitmap icon = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.gis_server_32;
                    // Each fixed icon is shrunk to size × size only when it is larger in either
                    // dimension; smaller icons keep their size.
                    if (icon.Width > size || icon.Height > size)
                    {
                        icon = Velroren.Production.Gis.Utilities.GeneralUtilities.ResizeBitmap(icon, size, size);
                    }

                    legendItem.Icon = icon;
                    legendItem.Label = layerName;
                    legendItems.Add(legendItem);
                }
                else if (serviceLayer != null)
                {
                    Velroren.Production.Gis.Toc.LegendItem legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                    System.Drawing.Bitmap icon = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.esri_32;
                    if (icon.Width > size || icon.Height > size)
                    {
                        icon = Velroren.Production.Gis.Utilities.GeneralUtilities.ResizeBitmap(icon, size, size);
                    }

                    legendItem.Icon = icon;
                    legendItem.Label = layerName;
                    legendItems.Add(legendItem);
                }
                else if (localMapServiceTiledLayer != null)
                {
                    Velroren.Production.Gis.Toc.LegendItem legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                    System.Drawing.Bitmap icon = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.globe_download_32;
                    if (icon.Width > size || icon.Height > size)
                    {
                        icon = Velroren.Production.Gis.Utilities.GeneralUtilities.ResizeBitmap(icon, size, size);
                    }

                    legendItem.Icon = icon;
                    legendItem.Label = layerName;
                    legendItems.Add(legendItem);
                }
                else if (serviceTiledLayer != null)
                {
                    Velroren.Production.Gis.Toc.LegendItem legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                    System.Drawing.Bitmap icon = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.bing_32;
                    if (icon.Width > size || icon.Height > size)
                    {
                        icon = Velroren.Production.Gis.Utilities.GeneralUtilities.ResizeBitmap(icon, size, size);
                    }

                    legendItem.Icon = icon;
                    legendItem.Label = layerName;
                    legendItems.Add(legendItem);
                }
                else if (wmsLayer != null)
                {
                    Velroren.Production.Gis.Toc.LegendItem legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                    System.Drawing.Bitmap icon = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.wms_32;
                    if (icon.Width > size || icon.Height > size)
                    {
                        icon = Velroren.Production.Gis.Utilities.GeneralUtilities.ResizeBitmap(icon, size, size);
                    }

                    legendItem.Icon = icon;
                    // WMS layers whose ID contains weather in any case use the weather icon
                    // instead, which is assigned without the size check.
                    if (layerName.ToLower().Contains("weather"))
                    {
                        legendItem.Icon = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.weather_32;
                    }
                    legendItem.Label = layerName;
                    legendItems.Add(legendItem);
                }
                else if (shapeRecordSetGraphicLayer != null)
                {
                    // A shape record set layer without a renderer leaves the collection empty
                    // apart from its name.
                    Object orenderer = shapeRecordSetGraphicLayer.SymbolRenderer;
                    if (orenderer != null)
                    {
                        legendItems = SymbolFactory.GetRendererLegend(map, layer, layerName, orenderer, size);
                    }
                }
                else if (spatialFileGraphicLayer != null)
                {
                    object orenderer = spatialFileGraphicLayer.SymbolRenderer;
                    // A spatial file layer without a renderer derives a basic one from its first
                    // graphic's symbol; with no graphics the renderer stays null and is still
                    // passed to GetRendererLegend.
                    if (orenderer == null)
                    {
                        GraphicsLayer glayer = layer as GraphicsLayer;
                        if (glayer.Graphics.Count > 0)
                        {
                            ESRI.ArcGIS.Client.Symbols.Symbol symbol = glayer.Graphics[0].Symbol;
                            orenderer = SymbolFactory.GetBasicRenderer(symbol);
                        }
                    }

                    legendItems = SymbolFactory.GetRendererLegend(map, layer, layerName, orenderer, size);
                }
                else if (emptySetLayer != null)
                {
                    Velroren.Production.Gis.Toc.LegendItem legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                    System.Drawing.Bitmap icon = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.warning_32;
                    if (icon.Width > size || icon.Height > size)
                    {
                        icon = Velroren.Production.Gis.Utilities.GeneralUtilities.ResizeBitmap(icon, size, size);
                    }

                    legendItem.Icon = icon;
                    legendItem.Label = layerName;
                    legendItems.Add(legendItem);
                }
                else
                {
                    Velroren.Production.Gis.Toc.LegendItem legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                    System.Drawing.Bitmap icon = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.flag_yellow_32;
                    if (icon.Width > size || icon.Height > size)
                    {
                        icon = Velroren.Production.Gis.Utilities.GeneralUtilities.ResizeBitmap(icon, size, size);
                    }

                    legendItem.Icon = icon;
                    legendItem.Label = layerName;
                    legendItems.Add(legendItem);
                }
                // The layer ID becomes the collection's name in every non-excluded case, including
                // when the items came from a factory.
                legendItems.Name = layerName;
            }
            return legendItems;

        }

        /// <summary>
        /// The render symbol.
        /// </summary>
        /// <param name="symbol">
        /// The symbol.
        /// </param>
        /// <param name="size">
        /// The size.
        /// </param>
        /// <param name="legend">
        /// The legend.
        /// </param>
        /// <param name="crop">
        /// The crop.
        /// </param>
        /// <returns>
        /// The <see cref="Bitmap"/>.
        /// </returns>
        public static System.Drawing.Bitmap RenderSymbol(Velroren.Production.Gis.Symbol.ISymbol symbol, int size, bool legend, bool crop)
        {
            // Hands the work to SymbolFactory, with crop passed on.
            return SymbolFactory.RenderSymbol(symbol, size, legend, crop);
        }
        

        /// <summary>
        /// The render symbol.
        /// </summary>
        /// <param name="symbol">
        /// The symbol.
        /// </param>
        /// <param name="size">
        /// The size.
        /// </param>
        /// <param name="legend">
        /// The legend.
        /// </param>
        /// <returns>
        /// The <see cref="Bitmap"/>.
        /// </returns>
        public static System.Drawing.Bitmap RenderSymbol(Velroren.Production.Gis.Symbol.ISymbol symbol, int size, bool legend)
        {
            return SymbolFactory.RenderSymbol(symbol, size, legend);
        }

        /// <summary>
        /// The get layer symbol renderer.
        /// </summary>
        /// <param name="layer">
        /// The layer.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public static object GetLayerSymbolRenderer(object layer)
        {
            object irenderer = null;
            if (layer != null)
            {
                ShapeRecordSetGraphicLayer shapeRecordSetGraphicLayer = layer as ShapeRecordSetGraphicLayer;
                SpatialFileGraphicLayer spatialFileGraphicLayer = layer as SpatialFileGraphicLayer;
                WrapperSetGraphicLayer wrapperSetGraphicLayer = layer as WrapperSetGraphicLayer;

                // Shape record set layers read the renderer from their set, the other two from the
                // layer itself; other objects give null.
                if (shapeRecordSetGraphicLayer != null)
                {
                    irenderer = shapeRecordSetGraphicLayer.ShapeRecordSet.SymbolRenderer;
                }
                else if (spatialFileGraphicLayer != null)
                {
                    irenderer = spatialFileGraphicLayer.SymbolRenderer;
                }
                else if (wrapperSetGraphicLayer != null)
                {
                    irenderer = wrapperSetGraphicLayer.SymbolRenderer;
                }
            }
            return irenderer;
        }

        /// <summary>
        /// The set legend icon size.
        /// </summary>
        /// <param name="legendIconSize">
        /// The legend icon size.
        /// </param>
        internal static void SetLegendIconSize(int legendIconSize)
        {
            // Stored under the LegendIconSize key, which GetLegendIconSize reads.
            MapGlobalSingleton.Instance.SetGlobal("LegendIconSize", legendIconSize);
        }

        /// <summary>
        /// The get legend icon size.
        /// </summary>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        internal static int GetLegendIconSize()
        {
            try
            {
                // A missing or non-int value makes the unboxing cast throw, and the method falls
                // back to 32.
                return (int)MapGlobalSingleton.Instance.GetGlobal("LegendIconSize");
            }
            catch (Exception e)
            {
            }
            return 32;
        }

        /// <summary>
        /// The extent area.
        /// </summary>
        /// <param name="extent">
        /// The extent.
        /// </param>
        /// <param name="outputUnit">
        /// The output unit.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        public static double ExtentArea(IExtent extent, Unit outputUnit)
        {
            // Project points from default projection to output projection
            Velroren.Production.Gis.Shape.PointCollection points = new Velroren.Production.Gis.Shape.PointCollection();
            // The four corners are added lower left, lower right, upper right, upper left, forming
            // the ring passed to PolygonArea.
            points.AddPoint(extent.LowerLeft);
            points.AddPoint(extent.LowerRight);
            points.AddPoint(extent.UpperRight);
            points.AddPoint(extent.UpperLeft);
            Velroren.Production.Gis.Shape.PointCollection newPoints = new Velroren.Production.Gis.Shape.PointCollection();
            foreach (IPoint p in points)
            {
                // Each corner is projected to Web Mercator, so the area is in square metres before
                // conversion; Web Mercator stretches away from the equator, so the same extent
                // yields a larger area at higher latitudes.
                Velroren.Production.Gis.Shape.Point np = GeometryFactory.ConvertShape(p, CoordinateSystem.GetWebMercator()) as Velroren.Production.Gis.Shape.Point;
                newPoints.AddPoint(np);
            }
            double area = GeneralMapUtilities.PolygonArea(newPoints);
            // Units.Convert(1, Meter, unit) gives the length factor, which is squared for area:
            // for kilometres, 0.001² turns 2,000,000 m² into 2 km².
            double outputArea = area * Math.Pow(Units.Convert(1.0, Unit.Meter, outputUnit), 2);

            return outputArea;
        }
        /// <summary>
        /// The is valid url.
        /// </summary>
        /// <param name="url">
        /// The url.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        static public bool IsValidUrl(string url)
        {
            try
            {
                // Sends a HEAD request and accepts only status 200; a non-HTTP URL makes the cast
                // give null, and that failure, like any other exception, returns false.
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = "HEAD";
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The create default label renderer.
        /// </summary>
        /// <param name="fields">
        /// The fields.
        /// </param>
        /// <param name="keyField">
        /// The key field.
        /// </param>
        /// <param name="shapeType">
        /// The shape type.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        static public object CreateDefaultLabelRenderer(List<IField> fields, IField keyField, ShapeType shapeType)
        {
            // Generic part added to arcgis specific COntrol 
            object outValue = GeneralMapUtilities.CreateDefaultLabelRenderer(fields, keyField, shapeType);
            
            // Add arcgis specific part
            ILabelProperties label = outValue as ILabelProperties;
            // When the generic renderer implements ILabelProperties, LabelCount is set from the
            // LABEL_COUNT global through Convert.ToInt32, which turns a null global into 0.
            if (label != null)
            {
                label.LabelCount = System.Convert.ToInt32(MapGlobalSingleton.Instance.GetGlobal(MapGlobalSingleton.LABEL_COUNT));
            }
            return outValue; 
        }

        /// <summary>
        /// The is same resolution.
        /// </summary>
        /// <param name="r1">
        /// The r 1.
        /// </param>
        /// <param name="r2">
        /// The r 2.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal static bool IsSameResolution(double r1, double r2)
        {
            // Both values are formatted with up to 16 fractional digits and compared as text, so
            // digits the format does not show are ignored; zero formats to an empty string with
            // this pattern.
            bool result = (r1.ToString("#.################") == r2.ToString("#.################"));
            return result;
        }

        /// <summary>
        /// The scale bar unit to unit.
        /// </summary>
        /// <param name="scaleBarUnit">
        /// The scale bar unit.
        /// </param>
        /// <returns>
        /// The <see cref="Unit"/>.
        /// </returns>
        internal static Unit ScaleBarUnitToUnit(ScaleBarUnit scaleBarUnit)
        {
            // Any scale bar unit not listed, Undefined included, falls back to NauticalMile.
            Unit unit = Unit.NauticalMile;
            if (scaleBarUnit == ScaleBarUnit.Centimeters)
            {
                unit = Unit.Centimeter;
            }
            else if (scaleBarUnit == ScaleBarUnit.DecimalDegrees)
            {
                unit = Unit.Degree;
            }
            else if (scaleBarUnit == ScaleBarUnit.Decimeters)
            {
                unit = Unit.Decimeter;
            }
            else if (scaleBarUnit == ScaleBarUnit.Feet)
            {
                unit = Unit.Feet;
            }
            else if (scaleBarUnit == ScaleBarUnit.Inches)
            {
                unit = Unit.Inches;
            }
            else if (scaleBarUnit == ScaleBarUnit.Kilometers)
            {
                unit = Unit.Kilometer;
            }
            else if (scaleBarUnit == ScaleBarUnit.Meters)
            {
                unit = Unit.Meter;
            }
            else if (scaleBarUnit == ScaleBarUnit.Miles)
            {
                unit = Unit.Mile;
            }
            else if (scaleBarUnit == ScaleBarUnit.Millimeters)
            {
                unit = Unit.Millimeter;
            }
            else if (scaleBarUnit == ScaleBarUnit.NauticalMiles)
            {
                unit = Unit.NauticalMile;
            }
            else if (scaleBarUnit == ScaleBarUnit.Yards)
            {
                unit = Unit.Yard;
            }
            return unit;
        }

        /// <summary>
        /// The unit to scale bar unit.
        /// </summary>
        /// <param name="unit">
        /// The unit.
        /// </param>
        /// <returns>
        /// The <see cref="ScaleBarUnit"/>.
        /// </returns>
        internal static ScaleBarUnit UnitToScaleBarUnit(Unit unit)
        {
            // Units without a scale bar counterpart give Undefined; NauticalMile has no branch
            // here and also gives Undefined.
            ScaleBarUnit scaleBarUnit = ScaleBarUnit.Undefined;
            if (unit == Unit.Centimeter)
            {
                scaleBarUnit = ScaleBarUnit.Centimeters;
            }
            else if (unit == Unit.Degree)
            {
                scaleBarUnit = ScaleBarUnit.DecimalDegrees;
            }
            else if (unit == Unit.Decimeter)
            {
                scaleBarUnit = ScaleBarUnit.Decimeters;
            }
            else if (unit == Unit.Feet)
            {
                scaleBarUnit = ScaleBarUnit.Feet;
            }
            else if (unit == Unit.Inches)
            {
                scaleBarUnit = ScaleBarUnit.Inches;
            }
            else if (unit == Unit.Kilometer)
            {
                scaleBarUnit = ScaleBarUnit.Kilometers;
            }
            else if (unit == Unit.Meter)
            {
                scaleBarUnit = ScaleBarUnit.Meters;
            }
            else if (unit == Unit.Mile)
            {
                scaleBarUnit = ScaleBarUnit.Miles;
            }
            else if (unit == Unit.Millimeter)
            {
                scaleBarUnit = ScaleBarUnit.Millimeters;
            }
            else if (unit == Unit.Yard)
            {
                scaleBarUnit = ScaleBarUnit.Yards;
            }
            return scaleBarUnit;
        }

        /// <summary>
        /// The intersects.
        /// </summary>
        /// <param name="extent1">
        /// The extent 1.
        /// </param>
        /// <param name="extent2">
        /// The extent 2.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool Intersects(Extent extent1, Extent extent2)
        {
            // Both extents go through GeometryFactory.Envelope so the ArcGIS Intersects test can
            // be used.
            ESRI.ArcGIS.Client.Geometry.Envelope env1 = GeometryFactory.Envelope(extent1);
            ESRI.ArcGIS.Client.Geometry.Envelope env2 = GeometryFactory.Envelope(extent2);
            return env1.Intersects(env2);
        }

        /// <summary>
        /// The get layer info.
        /// </summary>
        /// <param name="layerOrSet">
        /// The layer or set.
        /// </param>
        /// <param name="delimeter">
        /// The delimeter.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetLayerInfo(object layerOrSet, string delimeter)
        {
            string outValue = null;
            // A null delimiter becomes a single space.
            if (delimeter == null)
            {
                delimeter = " ";
            }
            if (layerOrSet != null)
            {
                ShapeRecordSetGraphicLayer shapeRecordSetGraphicLayer = layerOrSet as ShapeRecordSetGraphicLayer;
                SpatialFileGraphicLayer spatialFileGraphicLayer = layerOrSet as SpatialFileGraphicLayer;
                WrapperSetGraphicLayer wrapperSetGraphicLayer = layerOrSet as WrapperSetGraphicLayer;
                EmptySetLayer emptySetLayer = layerOrSet as EmptySetLayer;
                OpenStreetMapLayer OpenStreetLayer = layerOrSet as OpenStreetMapLayer;
                LocalMapServiceTiledLayer localMapServiceTiledLayer = layerOrSet as LocalMapServiceTiledLayer;
                ArcGISTiledMapServiceLayer serviceLayer = layerOrSet as ArcGISTiledMapServiceLayer;
                ESRI.ArcGIS.Client.Bing.TileLayer bingLayer = layerOrSet as ESRI.ArcGIS.Client.Bing.TileLayer;
                WMSMapServiceLayer wmsLayer = layerOrSet as WMSMapServiceLayer;
                ShapeRecordSet shapeRecordSet = layerOrSet as ShapeRecordSet;
                SpatialFileSet spatialFileSet = layerOrSet as SpatialFileSet;
                WrapperSet wrapperSet = layerOrSet as WrapperSet;
                EmptySet emptySet = layerOrSet as EmptySet;

                // Set-backed layers call this method again with their set, so the text describes
                // the set, not the layer.
                if (shapeRecordSetGraphicLayer != null)
                {
                    return GetLayerInfo(shapeRecordSetGraphicLayer.ShapeRecordSet, delimeter);
                }
                else if (spatialFileGraphicLayer != null)
                {
                    return GetLayerInfo(spatialFileGraphicLayer.SpatialFileSet, delimeter);
                }
                else if (wrapperSetGraphicLayer != null)
                {
                    return GetLayerInfo(wrapperSetGraphicLayer.WrapperSet, delimeter);
                }
                else if (serviceLayer != null)
                {
                    string copyright = "";
                    if (serviceLayer.CopyrightText != null && serviceLayer.CopyrightText.Length > 0)
                    {
                        copyright = delimeter + Properties.Resources.CopyRightString + " " + serviceLayer.CopyrightText;
                    }
                    outValue = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.ArcGISServer + delimeter + "Url: " + serviceLayer.Url + copyright;
                }
                else if (bingLayer != null)
                {
                    string style = bingLayer.LayerStyle.ToString();
                    string server = bingLayer.ServerType.ToString();

                    outValue = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.BingServer + delimeter +
                     Properties.Resources.LayerString +
                     Properties.Resources.ServerString + " " + style + delimeter + " " + server;
                }
                else if (wmsLayer != null)
                {
                    string mapString = "";
                    if (wmsLayer.Map != null && wmsLayer.Map.Length > 0)
                    {
                        mapString = delimeter + Properties.Resources.MapString + " " + wmsLayer.Map;
                    }
                    string layers = wmsLayer.Layers;
                    string service = wmsLayer.ServiceName;
                    string version = wmsLayer.Version;
                    string format = wmsLayer.Format;
                    // The EPSG: prefix is stripped from the WMS reference, so EPSG:3857 shows as
                    // 3857.
                    string crs = wmsLayer.Srs.Replace("EPSG:", "");
                    outValue = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.WMSServer + delimeter + "Url: " +
                        service + mapString + delimeter + Properties.Resources.LayersString + " " + layers + delimeter +
                        Properties.Resources.VersionString + " " + version + delimeter + Properties.Resources.FormatString + " " + format + delimeter +
                        "Crs: " + crs;
                }
                else if (emptySetLayer != null)
                {
                    outValue = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.EmptySetString;
                }
                else if (OpenStreetLayer != null)
                {
                    outValue = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.OpenStreetServer;
                }
                else if (localMapServiceTiledLayer != null)
                {
                    outValue = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.CachedServer + delimeter + "Url: " + localMapServiceTiledLayer.BaseUrl;
                }
                // The set checks form a second, separate chain that runs after the layer chain and
                // can overwrite its result; this is how the recursive calls produce text.
                if (shapeRecordSet != null)
                {
                    outValue = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.ShapeRecordSet;
                }
                else if (spatialFileSet != null)
                {
                    // Spatial file sets also report their path.
                    outValue = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.ShapefileSet + delimeter + Velroren.Production.Gis.ArcGisWpf.Properties.Resources.PathString + " " + spatialFileSet.Path;
                }
                else if (wrapperSet != null)
                {
                    outValue = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.WrapperSetString;
                }
                else if (emptySet != null)
                {
                    outValue = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.EmptySetString;
                }

            }
            return outValue;
        }

        /// <summary>
        /// The get set fields.
        /// </summary>
        /// <param name="set">
        /// The set.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        public static List<IField> GetSetFields(Object set)
        {
            SpatialFileSet spatialFileSet = set as SpatialFileSet;
            WrapperSet wrapperSet = set as WrapperSet;
            ShapeRecordSet shapeRecordSet = set as ShapeRecordSet;
            // Returns the set's field list, or null for anything else, layers included.
            if (spatialFileSet != null)
            {
                return spatialFileSet.Fields;
            }
            else if (wrapperSet != null)
            {
                return wrapperSet.Fields;
            }
            else if (shapeRecordSet != null)
            {
                return shapeRecordSet.Fields;
            }
            return null;
        }

        /// <summary>
        /// The refresh map layers.
        /// </summary>
        /// <param name="esriMap">
        /// The esri map.
        /// </param>
        public static void RefreshMapLayers(Map esriMap)
        {
            foreach (Layer layer in esriMap.Layers)
            {
                GraphicsLayer gl = layer as GraphicsLayer;
                // Only graphics layers are refreshed here.
                if (gl != null)
                {
                    gl.Refresh();
                }
            }
        }

        /// <summary>
        /// The valid geometry.
        /// </summary>
        /// <param name="geometry">
        /// The geometry.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal static bool ValidGeometry(ESRI.ArcGIS.Client.Geometry.Geometry geometry)
        {
            // Points and polygons pass without inspection, polylines need at least one vertex
            // across all paths, multipoints and envelopes pass, and anything else, null included,
            // is invalid.
            bool outcome = true;
            ESRI.ArcGIS.Client.Geometry.MapPoint point = geometry as ESRI.ArcGIS.Client.Geometry.MapPoint;
            ESRI.ArcGIS.Client.Geometry.Polygon polygon = geometry as ESRI.ArcGIS.Client.Geometry.Polygon;
            ESRI.ArcGIS.Client.Geometry.Polyline polyline = geometry as ESRI.ArcGIS.Client.Geometry.Polyline;
            ESRI.ArcGIS.Client.Geometry.MultiPoint multiPoint = geometry as ESRI.ArcGIS.Client.Geometry.MultiPoint;
            ESRI.ArcGIS.Client.Geometry.Envelope envelope = geometry as ESRI.ArcGIS.Client.Geometry.Envelope;

            if (point == null && polygon == null)
            {
                if (polyline != null)
                {
                    if (polyline.Paths != null)
                    {
                        int count = 0;
                        foreach (ESRI.ArcGIS.Client.Geometry.PointCollection path in polyline.Paths)
                        {
                            count += path.Count;
                        }
                        // A polyline whose paths are all empty counts as invalid.
                        if (count == 0)
                        {
                            outcome = false;
                        }
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                else if (multiPoint == null && envelope == null)
                {
                    outcome = false;
                }
            }
            return outcome;
        }

        /// <summary>
        /// The get extent area.
        /// </summary>
        /// <param name="iextent">
        /// The iextent.
        /// </param>
        /// <param name="unit">
        /// The unit.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        public static double GetExtentArea(IExtent iextent, Unit unit)
        {
            // Uses GeometryFactory.ConvertShapes as the projection callback.
            double outValue = GetExtentArea(iextent, unit, GeometryFactory.ConvertShapes);
            return outValue;
        }

        /// <summary>
        /// The get extent area.
        /// </summary>
        /// <param name="extent">
        /// The extent.
        /// </param>
        /// <param name="unit">
        /// The unit.
        /// </param>
        /// <param name="convert">
        /// The convert.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        public static double GetExtentArea(IExtent extent, Unit unit, ConvertDataCallBack convert)
        {
            double outValue;
            Velroren.Production.Gis.Shape.PointCollection points = new Velroren.Production.Gis.Shape.PointCollection();
            List<IShape> shapes = new List<IShape>();
            shapes.Add(extent);
            // The callback projects the extent as a whole from its own CRS into Web Mercator,
            // unlike ExtentArea, which projects corner by corner; the first shape returned must be
            // an IExtent.
            List<IShape> oshapes = convert(shapes, extent.Crs, CoordinateSystem.GetWebMercator());
            IExtent newExtent = oshapes[0] as IExtent;
            points.AddPoint(newExtent.LowerLeft);
            points.AddPoint(newExtent.LowerRight);
            points.AddPoint(newExtent.UpperRight);
            points.AddPoint(newExtent.UpperLeft);
            double Area = GeneralMapUtilities.PolygonArea(points);
            // Same squared unit factor as ExtentArea.
            outValue = Area * Math.Pow(Units.Convert(1.0, Unit.Meter, unit), 2);

            return outValue;
        }

        /// <summary>
        /// The get area extent.
        /// </summary>
        /// <param name="currentExtent">
        /// The current extent.
        /// </param>
        /// <param name="requestedArea">
        /// The requested area.
        /// </param>
        /// <param name="requestedAreaUnit">
        /// The requested area unit.
        /// </param>
        /// <returns>
        /// The <see cref="IExtent"/>.
        /// </returns>
        public static IExtent GetAreaExtent(IExtent currentExtent, double requestedArea, Unit requestedAreaUnit)
        {
            double width = (currentExtent.Maxx - currentExtent.Minx);
            double height = (currentExtent.Maxy - currentExtent.Miny);
            // The new extent keeps the current height-to-width ratio.
            double ratio = height / width;
            // For area A and ratio r, a full width w with w × (r × w) = A gives w = √(A / r), and
            // ewidth is half of it: A 400 with r 1 gives ewidth 10.
            double ewidth = Math.Sqrt(requestedArea / ratio) / 2.0;
            // The half width, computed in the requested unit, is converted to metres with that
            // unit, so requestedAreaUnit must be a length unit.
            ewidth = Units.Convert(ewidth, requestedAreaUnit, Unit.Meter);
            // eheight is r times ewidth; both are half sizes measured from the centre.
            double eheight = ratio * ewidth;

            // The centre is the centroid of the current extent taken as a polygon, or 0,0 in WGS84
            // when none is computed.
            IPoint centerPoint = GeneralMapUtilities.GetCentroid(new Velroren.Production.Gis.Shape.Polygon(currentExtent));
            if (centerPoint == null)
            {
                centerPoint = new Velroren.Production.Gis.Shape.Point(0, 0, 0, CoordinateSystem.GetWgs84());
            }

            // The box is built in Web Mercator around the projected centre.
            Velroren.Production.Gis.Shape.Point center = GeometryFactory.ConvertShape(centerPoint, (CoordinateSystem.GetWebMercator())) as Velroren.Production.Gis.Shape.Point;
            double xmin = center.X - ewidth;
            double xmax = center.X + ewidth;
            double ymin = center.Y - eheight;
            double ymax = center.Y + eheight;
            Velroren.Production.Gis.Shape.Extent newShapeExtent = new Velroren.Production.Gis.Shape.Extent(CoordinateSystem.GetWebMercator(), xmin, ymin, xmax, ymax);
            IShape returnDomain;
            IExtent returnExtent;

            // Converted back to the current extent's CRS code; only the code carries over, not its
            // Id or Wkt.
            returnDomain = GeometryFactory.ConvertShape(newShapeExtent, new CoordinateSystem(currentExtent.Crs.Code));
            returnExtent = returnDomain as IExtent;

            return returnExtent;
        }

        /// <summary>
        /// The is same crs.
        /// </summary>
        /// <param name="matchCrs">
        /// The match crs.
        /// </param>
        /// <param name="testCrs">
        /// The test crs.
        /// </param>
        /// <param name="canCodeList">
        /// The can code list.
        /// </param>
        /// <param name="canCodeString">
        /// The can code string.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsSameCrs(ICoordinateSystem matchCrs, ICoordinateSystem testCrs, out List<string> canCodeList, out string canCodeString)
        {
            canCodeList = new List<string>();
            canCodeString = "";
            bool outcome = false;
            // With null on either side the result is false and both outputs are empty.
            if (matchCrs != null && testCrs != null)
            {
                int matchCode = matchCrs.Code;
                int testCode = testCrs.Code;
                // The four codes in the first case form one interchangeable group: a match code
                // from the group accepts any test code from it, and the out values list all four.
                switch (matchCode)
                {
                    case 102100: 
                    case 102113:
                    case 3857:
                    case 3785:
                        canCodeList.Add("102100");
                        canCodeList.Add("102113");
                        canCodeList.Add("3857");
                        canCodeList.Add("3785");
                        foreach(string s in canCodeList)
                        {
                            // canCodeString is the list joined by single spaces.
                            canCodeString = canCodeString + s + " ";
                        }
                        canCodeString = canCodeString.Trim();
                        outcome = (testCode == 102100 ||
                                   testCode == 102113 ||
                                   testCode == 3857 ||
                                   testCode == 3785);
                        break;
                    default:
                        // Any other code matches only itself, and the outputs hold just that code.
                        string cc = matchCode.ToString();
                        canCodeList.Add(cc);
                        canCodeString = cc;
                        outcome = (matchCode == testCode);
                        break;

                }
            }

            return outcome; 
        }


    }
}
