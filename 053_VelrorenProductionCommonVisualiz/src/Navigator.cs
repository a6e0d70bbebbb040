/*
 * Keeps a camera over a bounded world and maps points between model, scene (Oiv) and screen
 * coordinates. Initialize must run first: it stores the world bounds and viewport and fits the
 * camera to the world. Every camera change (resolution, center, zoom, pan, viewport resize) goes
 * through Update. Update first clamps the requested camera with EndOfWorld so the view neither
 * exceeds nor leaves the world, then applies it to the scene, refreshes the cached visible
 * corners, renders and publishes a viewport-changed event.
 */
using System;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class Navigator : IScreenConvert
    {
        /// <summary>
        /// Viewports smaller than this many pixels in either dimension are ignored by
        /// UpdateViewPort.
        /// </summary>
        private const int viewPortMinSize = 5;
        /// <summary>
        /// Lower limit for the model-units-per-pixel resolution; zooming in further is capped here.
        /// </summary>
        private readonly double _maxResolution = 1492910687071374E-16;
        private readonly ICanvasScene _canvasScene;
        private readonly IDrawingCoordinateConverter _converter;
        private readonly IEventHandlerHostInternal _eventDispatcher;
        /// <summary>
        /// The camera is held in Oiv units: center, visible height, and width-to-height ratio.
        /// </summary>
        private Coordinates2D<OivCT> _camCenter;
        private double _camHeight;
        private double _camRatio;
        /// <summary>
        /// Model units per pixel, recomputed by EndOfWorld on every Update.
        /// </summary>
        private double _resolution = 1;
        /// <summary>
        /// Visible model-space corners, refreshed after each Update; the defaults apply only before
        /// Initialize.
        /// </summary>
        private Coordinates3D<ModelCT> _scrMax = new Coordinates3D<ModelCT>(1, 1, 0);
        private Coordinates3D<ModelCT> _scrMin = new Coordinates3D<ModelCT>(-1, -1, 0);
        private ViewPort _viewPort;

        public Navigator(IEventHandlerHostInternal eventDispatcher, ICanvasScene canvasScene, IDrawingCoordinateConverter converter)
        {
            _eventDispatcher = eventDispatcher;
            _canvasScene = canvasScene;
            _converter = converter;
        }

        private Bounds<Coordinates3D<ModelCT>> _worldBound;

        public bool ReachedZoomLimit { get; private set; }

        public double ViewResolution
        {
            get
            {
                // The height is floored at 1 pixel so an empty viewport does not divide by zero.
                var height = _viewPort.Height > 1 ? _viewPort.Height : 1;
                return (_scrMax.Y - _scrMin.Y) / height;
            }
            set
            {
                if (value <= 0)
                    throw new ArgumentException("View resolution must be positive", "ViewResolution");
                // Requests finer than _maxResolution are raised to it rather than rejected.
                value = Math.Max(_maxResolution, value);
                double height = _viewPort.Height > 1 ? _viewPort.Height : 1;
                // Resolution times pixel height gives the visible model height, which is then
                // converted to Oiv for the camera.
                height = value*height;
                _camHeight = _converter.ConvertFromModelToOiv(height);
                Update(_camCenter, _camHeight, _camRatio);
            }
        }

        public Coordinates2D<ModelCT> ViewCenter
        {
            get { return _converter.ConvertFromOivToModel(_camCenter); }
            set
            {
                _camCenter = _converter.ConvertFromModelToOiv(value);
                Update(_camCenter, _camHeight, _camRatio);
            }
        }

        public Bounds<Coordinates2D<ModelCT>> ViewBounds
        {
            get { return new Bounds<Coordinates2D<ModelCT>>(_scrMin, _scrMax); }
        }

        public Coordinates2D<ScreenCT> ModelToScreen(Coordinates3D<ModelCT> modelCoord)
        {
            var widthX = _viewPort.Width*(modelCoord.X - _scrMin.X)/(_scrMax.X - _scrMin.X);
            var heightY = _viewPort.Height*(modelCoord.Y - _scrMin.Y)/(_scrMax.Y - _scrMin.Y);
            // Screen Y grows downward, so the model Y fraction is flipped. Example: visible Y
            // 0..100, viewport 200 px high, model Y 25 gives 50, then 200 - 50 = 150.
            heightY = _viewPort.Height - heightY;
            return new Coordinates2D<ScreenCT>(widthX, heightY);
        }

        public Coordinates3D<ModelCT> ScreenToModel(Coordinates2D<ScreenCT> screenCoord)
        {
            var viewWidth = screenCoord.X;
            // Inverse of ModelToScreen: undo the Y flip, then interpolate linearly across the
            // visible model rectangle.
            var viewHeight = _viewPort.Height - screenCoord.Y;
            var x = _scrMin.X + (_scrMax.X - _scrMin.X)*viewWidth/_viewPort.Width;
            var y = _scrMin.Y + (_scrMax.Y - _scrMin.Y)*viewHeight/_viewPort.Height;
            return new Coordinates3D<ModelCT>(x, y, 0);
        }

        public void Initialize(Bounds<Coordinates3D<ModelCT>> worldBound, ViewPort viewPort)
        {
            _worldBound = worldBound;
            _viewPort = viewPort;
            InitializeCamera();
        }

        public void UpdateViewPort(ViewPort viewPort)
        {
            // _worldBound is set only by Initialize, so it serves as the initialized flag.
            if (_worldBound == null)
                throw new ArgumentException("Navigator must be first initialized before update.");

            if (viewPort.Height < viewPortMinSize || viewPort.Width < viewPortMinSize)
                return;

            var camHeight = _camHeight;
            var camWidth = _camHeight*_camRatio;

            // Keeps the units-per-pixel scale: a camera of height 10 over 100 px becomes height 20
            // when the viewport grows to 200 px.
            var height = camHeight*viewPort.Height/_viewPort.Height;
            var ratio = (double) viewPort.Width/(double) viewPort.Height;
            var width = height*ratio;

            var widthD = (width - camWidth)/2;
            var heightD = (height - camHeight)/2;

            // Shifting the center by half the size change keeps the top-left corner of the view
            // fixed while the view grows or shrinks toward the right and bottom.
            var center = _camCenter + new Coordinates2D<OivCT>(widthD, -heightD);

            _viewPort = viewPort;
            Update(center, height, ratio);
        }

        public void Zoom(double zoomFactor)
        {
            zoomFactor = AdjustZoomFactorForEndOfWorld(zoomFactor);
            // A factor that is effectively 1, including one already capped to 1 at the zoom limit,
            // causes no update or event.
            if (AlmostEqual(zoomFactor, 1, 1E-06))
                return;
            // A factor below 1 shrinks the camera height, which means zooming in and is reported
            // as such.
            Update(_camCenter, _camHeight*zoomFactor, _camRatio, zoomFactor < 1);
        }

        private double AdjustZoomFactorForEndOfWorld(double zoomFactor)
        {
            var resolutionUpdate = _resolution*zoomFactor;
            Console.WriteLine(resolutionUpdate);

            // The flag is also set when the new resolution is within 0.0001 of the limit, not only
            // below it.
            if (resolutionUpdate < _maxResolution || AlmostEqual(resolutionUpdate, _maxResolution, 0.0001))
            {
                
                ReachedZoomLimit = true;
            }
            else
            {
                
                ReachedZoomLimit = false;
            }

            if (resolutionUpdate < _maxResolution)
                zoomFactor = _maxResolution/_resolution;

            return zoomFactor;
        }

        private static bool AlmostEqual(double value1, double value2, double delta)
        {
            return Math.Abs(value1 - value2) < delta;
        }

        public void Zoom(double zoomFactor, Coordinates2D<ScreenCT> cursor)
        {
            zoomFactor = AdjustZoomFactorForEndOfWorld(zoomFactor);

            // A missing cursor, or one outside the viewport, falls back to a zoom about the view
            // center.
            if (cursor == null || cursor.X < 0 || cursor.Y < 0
                || cursor.X > _viewPort.Width || cursor.Y > _viewPort.Height)
            {
                Zoom(zoomFactor);
                return;
            }

            var cursorModel = ScreenToModel(cursor);
            var cursorOiv = _converter.ConvertFromModelToOiv(cursorModel);

            var screenModelCenter = (_scrMin + _scrMax)/2;
            var screenOivCenter = _converter.ConvertFromModelToOiv(screenModelCenter);

            var diff = cursorOiv - screenOivCenter;
            var diffPost = diff*zoomFactor;
            // Moving the center by diff·(1 − factor) keeps the point under the cursor fixed.
            // Example: cursor 10 units right of center with factor 0.5 moves the center 5 units
            // right.
            Coordinates2D<OivCT> center = diff - diffPost;

            if (AlmostEqual(zoomFactor, 1, 1E-06))
                return;

            Update(_camCenter + center, _camHeight*zoomFactor, _camRatio, zoomFactor < 1);
        }

        public void Pan(Coordinates2D<ScreenCT> displacement)
        {
            // The pixel displacement is measured against screen origin (0,0) in Oiv space, and the
            // camera moves the opposite way so the content follows the pointer.
            var scrMinOivCoord = _converter.ConvertFromModelToOiv(ScreenToModel(new Coordinates2D<ScreenCT>(0, 0)));
            var displacementOivCoord = _converter.ConvertFromModelToOiv(ScreenToModel(displacement));

            var diff = displacementOivCoord - scrMinOivCoord;
            var newCtr = _camCenter - new Coordinates2D<OivCT>(diff.X, diff.Y);

            Update(newCtr, _camHeight, _camRatio);
        }

        /// <summary>
        /// Corrects the requested camera in place. It first shrinks the camera if the view is
        /// larger than the world, then slides it inside the world bounds. It also recomputes
        /// _resolution and returns whether anything changed.
        /// </summary>
        private bool EndOfWorld(ref Coordinates2D<OivCT> camCenter, ref double camHeight, ref double camRatio)
        {
            var adjusted = false;
            // True when this request changes the camera height, as a zoom does.
            var inhibitCamHeightUpdate = Math.Abs(camHeight - _camHeight) > 1E-05;
            // The camera is applied to the scene provisionally so the resulting visible corners
            // can be read back.
            _canvasScene.SetCamera(camCenter, camHeight, camRatio);
            Coordinates3D<ModelCT> scrMin;
            Coordinates3D<ModelCT> scrMax;
            GetScreenMinAndMax(out scrMin, out scrMax);

            double xMin = scrMin.X;
            double yMin = scrMin.Y;
            double xMax = scrMax.X;
            double yMax = scrMax.Y;

            var scale = GetScale(scrMax, scrMin);
            if (scale < 0.999999999999999)
            {
                camHeight = camHeight*scale;
                // If shrinking brings a changed height back to within 0.001 of the current one,
                // the whole request is dropped and the current camera is kept.
                if (inhibitCamHeightUpdate && Math.Abs(camHeight - _camHeight) < 0.001)
                {
                    camCenter = _camCenter;
                    camHeight = _camHeight;
                    camRatio = _camRatio;
                }
                _canvasScene.SetCamera(camCenter, camHeight, camRatio);
                GetScreenMinAndMax(out scrMin, out scrMax);

                xMin = scrMin.X;
                yMin = scrMin.Y;
                xMax = scrMax.X;
                yMax = scrMax.Y;
                adjusted = true;
            }

            // The scrMin and scrMax passed here are the corners after any shrink, so their spans
            // define the window width and height to preserve.
            CheckBorders(scrMax, scrMin, ref xMin, ref xMax, ref yMin, ref yMax, ref adjusted);
            var center = new Coordinates3D<ModelCT>((xMin + xMax)/2, (yMin + yMax)/2, 0);
            camCenter = _converter.ConvertFromModelToOiv(center);

            // _resolution is derived from the clamped bounds, which is what
            // AdjustZoomFactorForEndOfWorld compares against the limit.
            _resolution = (yMax - yMin)/_viewPort.Height;
            return adjusted;
        }

        /// <summary>
        /// Slides the window inside the world while keeping its size. Example: world X 0..100 and
        /// window -10..40 becomes 0..50. The max checks run after the min checks, so a window wider
        /// than the world ends up aligned to the max edge.
        /// </summary>
        private void CheckBorders(Coordinates3D<ModelCT> scrMax, Coordinates3D<ModelCT> scrMin, ref double xMin,
                                  ref double xMax, ref double yMin, ref double yMax, ref bool adjusted)
        {
            if (xMin < _worldBound.Min.X)
            {
                xMin = _worldBound.Min.X;
                xMax = xMin + (scrMax.X - scrMin.X);
                adjusted = true;
            }
            if (xMax > _worldBound.Max.X)
            {
                xMax = _worldBound.Max.X;
                xMin = xMax - (scrMax.X - scrMin.X);
                adjusted = true;
            }
            if (yMin < _worldBound.Min.Y)
            {
                yMin = _worldBound.Min.Y;
                yMax = yMin + (scrMax.Y - scrMin.Y);
                adjusted = true;
            }
            if (yMax > _worldBound.Max.Y)
            {
                yMax = _worldBound.Max.Y;
                yMin = yMax - (scrMax.Y - scrMin.Y);
                adjusted = true;
            }
        }

        private void GetScreenMinAndMax(out Coordinates3D<ModelCT> scrMin, out Coordinates3D<ModelCT> scrMax)
        {
            // The scene is sampled at screen points (-1,-1) and (1,1) for the two visible corners,
            // which are then converted to model coordinates.
            var scrMinSceneCoord = _canvasScene.GetOivCoord(new Coordinates2D<ScreenCT>(-1, -1));
            var scrMaxSceneCoord = _canvasScene.GetOivCoord(new Coordinates2D<ScreenCT>(1, 1));
            scrMin = _converter.ConvertFromOivToModel(scrMinSceneCoord);
            scrMax = _converter.ConvertFromOivToModel(scrMaxSceneCoord);
        }

        /// <summary>
        /// Returns the factor needed to fit the view inside the world, or 1 if it already fits.
        /// Example: world 100×100 and view 200×150 give x 0.5 and y 0.667, so 0.5.
        /// </summary>
        private double GetScale(Coordinates3D<ModelCT> scrMax, Coordinates3D<ModelCT> scrMin)
        {
            var xScale = 1.0;
            var yScale = 1.0;
            var scale = 1.0;

            if (scrMax.X - scrMin.X > _worldBound.Max.X - _worldBound.Min.X)
                xScale = (_worldBound.Max.X - _worldBound.Min.X)/(scrMax.X - scrMin.X);

            if (scrMax.Y - scrMin.Y > _worldBound.Max.Y - _worldBound.Min.Y)
                yScale = (_worldBound.Max.Y - _worldBound.Min.Y)/(scrMax.Y - scrMin.Y);

            scale = Math.Min(xScale, yScale);
            return scale;
        }

        private void InitializeCamera()
        {
            var min = _worldBound.Min;
            var max = _worldBound.Max;

            var minOiv = _converter.ConvertFromModelToOiv(min);
            var maxOiv = _converter.ConvertFromModelToOiv(max);

            var center = (minOiv + maxOiv)/2;

            // h is the world's height/width ratio and w is the viewport's width/height ratio. When
            // h·w > 1 the world is relatively taller, so its height is fitted; otherwise its width
            // is fitted. Example: a 200×100 world in an 800×400 viewport gives 1, so height =
            // 200/2.
            var h = (max.Y - min.Y)/(max.X - min.X);
            var w = ((double) _viewPort.Width)/(double) _viewPort.Height;

            double height;
            if (h*w > 1)
                height = maxOiv.Y - minOiv.Y;
            else
                height = (maxOiv.X - minOiv.X)/w;

            Update(center, height, w);
        }

        /// <summary>
        /// zoomedIn stays null for changes that are not zooms, and it is passed through to the
        /// viewport-changed event.
        /// </summary>
        private void Update(Coordinates2D<OivCT> camCenter, double camHeight, double camRatio, bool? zoomedIn = null)
        {
            EndOfWorld(ref camCenter, ref camHeight, ref camRatio);

            _camCenter = camCenter;
            _camHeight = camHeight;
            _camRatio = camRatio;
            _canvasScene.SetCamera(_camCenter, _camHeight, _camRatio);
            // The screen scale is Oiv units per pixel of viewport height.
            _canvasScene.SetScreenScale(_camHeight/_viewPort.Height);
            UpdateScreenMinMax();

            _canvasScene.Render();
            var bounds = new Bounds<Coordinates2D<ModelCT>>(_scrMin, _scrMax);
            _eventDispatcher.PublishViewportChanged(new ViewPortChangedEventArg(new VisibleBounds(bounds, ViewResolution), zoomedIn));
            return;
        }

        private void UpdateScreenMinMax()
        {
            var scrMinSceneCoord = _canvasScene.GetOivCoord(new Coordinates2D<ScreenCT>(-1, -1));
            var scrMaxSceneCoord = _canvasScene.GetOivCoord(new Coordinates2D<ScreenCT>(1, 1));
            _scrMin = _converter.ConvertFromOivToModel(scrMinSceneCoord);
            _scrMax = _converter.ConvertFromOivToModel(scrMaxSceneCoord);
        }

        public Coordinates2D<ScreenCT> ConvertFromSceneToScreen(Coordinates2D<OivCT> point)
        {
            var relativePosition = point - _camCenter;

            // These are pixels per Oiv unit on each axis. The point is placed relative to the
            // viewport center, with Y negated because screen Y grows downward.
            var ratePH = _viewPort.Height/_camHeight;
            var ratePW = _viewPort.Width/(_camHeight*_camRatio);

            var drawingX = ratePW*relativePosition.X + _viewPort.Center.X;
            var drawingY = (-1)*ratePH*relativePosition.Y + _viewPort.Center.Y;
            return new Coordinates2D<ScreenCT>(drawingX, drawingY);
        }
    }
}
