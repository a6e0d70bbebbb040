/*
 * Hosts an Open Inventor scene inside a WPF control through a Windows Forms host, and exposes
 * zoom, pan, picking, layers and iconification over it. The constructor wires together the scene,
 * the event dispatcher, keyboard integration, the cursor stack and the navigator. The navigator
 * becomes usable only after both the world bounds and a viewport size are known. Renderers
 * register here, request drawing through DrawingRequested, which runs on the WPF dispatcher, and
 * are called back after zooms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Forms.Integration;
using Microsoft.Win32;
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Drawing.Impl.Events;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Control = System.Windows.Forms.Control;
using IDisposable = System.IDisposable;
using IPickable = Velroren.Production.Common.Visualization.Drawing.IPickable;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public partial class Canvas : ICanvas, IRendererHost, IZoomable, IPanable, IPickable, IDisposable, IViewControl, ILayerControl
    {
        internal const string PartFormsHost = "PART_FormsHost";
        private readonly IDrawingCoordinateConverter _coordinateConverter;
        private readonly ICursorStack _cursorStack;
        /// <summary>
        /// Holds the scene and the event components so that Dispose and the finalizer release them
        /// together.
        /// </summary>
        private readonly System.Reactive.Disposables.CompositeDisposable _disposablesTracker;

        private readonly IEventDispatcherInternal _eventDispatcher;
        private readonly IEventHandlerHostInternal _eventHandlerHost;
        private readonly IKeyboardEventIntegrator _keyboardIntegrator;
        private readonly Navigator _navigator;
        private readonly ICanvasScene _scene;
        /// <summary>
        /// Picking, bounds, object counts and zoom callbacks all iterate this list in insertion
        /// order.
        /// </summary>
        private readonly List<IRenderer> _renderers = new List<IRenderer>();
        private bool _isPeerInitialized;
        /// <summary>
        /// Set once the navigator has been initialized from both _worldBound and _viewPort; ZoomIn
        /// and ZoomOut do nothing until then.
        /// </summary>
        private bool _navigatorInitialzed;

        private AutomationPeer _peer;
        private ViewPort _viewPort;
        /// <summary>
        /// Null until InitializeBounds runs, and ViewportChanged waits for it before initializing
        /// the navigator.
        /// </summary>
        private Bounds<Coordinates3D<ModelCT>> _worldBound;

        public Canvas(ICoordinateSystemSource model) :
            this(model, new CanvasScene(), new EventDispatcher(), new KeyboardEventIntegrator())
        {
        }

        // For Testing
        internal Canvas(ICoordinateSystemSource model,
            ICanvasScene canvasScene,
            IEventDispatcherInternal eventDispatcher,
            IKeyboardEventIntegrator keyboardEventIntegrator)
        {
            _disposablesTracker = new System.Reactive.Disposables.CompositeDisposable();

            InitializeComponent();

            _scene = canvasScene;
            _disposablesTracker.Add(canvasScene);

            _eventDispatcher = eventDispatcher;
            _keyboardIntegrator = keyboardEventIntegrator;

            // Each out argument is the readonly field itself, so inside the helper the field holds
            // the new object as soon as the out parameter is assigned. _eventDispatcher,
            // _keyboardIntegrator and _scene must already be set, because the helpers read them.
            SetupEventPropagationTree(out _eventHandlerHost);
            SetupCursorManagement(out _cursorStack);

            FormsHost.Child = _scene.HostForm;
            _coordinateConverter = new OivCoordinateConverter(model.GetCoordinateSystem(), 0.00001);

            _navigator = new Navigator(_eventHandlerHost, _scene, _coordinateConverter);
            _scene.HostForm.Resize += ViewportChanged;

            _scene.InstallNavigator(_navigator);
            _scene.InstallEventDispatcher(_eventDispatcher);
            _scene.InstallCanvas(this);
        }

        public void SetPickable(bool isEnabled)
        {
            ((IPickable)_scene).SetPickable(isEnabled);
        }

        public void SetCoordinateReferencePoint(Coordinates2D<ModelCT> referencePoint)
        {
            _coordinateConverter.ReferencePoint = referencePoint;
        }

        /// <summary>
        /// Unhooks the resize handler before the tracked components are disposed, and suppresses
        /// the finalizer since it would only release the tracker again.
        /// </summary>
        public void Dispose()
        {
            _scene.HostForm.Resize -= ViewportChanged;
            _disposablesTracker.Dispose();
            HostGrid.Children.Clear();
            FormsHost.Dispose();
            GC.SuppressFinalize(this);
        }

        public IEventHandlerHost EventHandlerHost => _eventHandlerHost;

        public ICursorStack CursorStack => _cursorStack;

        public void AddRenderer(IRenderer renderer)
        {
            _renderers.Add(renderer);
        }

        public void RemoveRenderer(IRenderer renderer)
        {
            _renderers.Remove(renderer);
        }

        /// <summary>
        /// Only resets the automation peer's child cache when a peer exists; the renderer list is
        /// changed through RemoveRenderer.
        /// </summary>
        public void RendererRemoved()
        {
            RefreshAutomationCache();
        }

        public IScreenConvert ScreenConverter => _navigator;

        public IEnumerable<IPickedItem> FindObjects(IViewObject viewObject)
        {
            // Merges renderer hits and scene hits with Union, which also drops duplicates by
            // default equality.
            return _renderers.SelectMany(renderer => renderer.FindObjects(viewObject)).Union(_scene.FindObjects(viewObject));
        }

        public IEnumerable<IPickedItem> FindObjects(IBounds<Coordinates2D<ModelCT>> bounds)
        {
            // Area picking asks only the renderers, not the scene.
            return _renderers.SelectMany(renderer => renderer.FindObjects(bounds));
        }

        public Control HostForm => _scene.HostForm;

        /// <summary>
        /// If a viewport is already known, the navigator is initialized now; otherwise the next
        /// resize does it.
        /// </summary>
        public void InitializeBounds(Bounds<Coordinates3D<ModelCT>> bounds)
        {
            _worldBound = bounds;
            if (_viewPort != null)
            {
                _navigator.Initialize(bounds, _viewPort);
                _navigatorInitialzed = true;
            }
        }

        void IRendererHost.DrawingRequested(IRenderer renderer, bool mapUpdated)
        {
            // Queued on the WPF dispatcher rather than run inline, so the call returns at once and
            // rendering happens on the control's thread.
            this.Dispatcher.InvokeAsync(() => DoRendering(renderer, mapUpdated));
        }

        public void ZoomIn(double factor)
        {
            if (factor <= 0)
            {
                throw new ArgumentException("Zoom factor must be positive", nameof(factor));
            }

            if (_navigatorInitialzed)
            {
                // Scales by 1 - factor, so a factor of 0.2 gives 0.8. ZoomOut with the same factor
                // scales by 1 / 0.8 = 1.25, so the pair cancels out.
                _navigator.Zoom(1 - factor);
                RendererCallback();
            }
        }

        public void ZoomOut(double factor)
        {
            if (factor <= 0)
            {
                throw new ArgumentException("Zoom factor must be positive", nameof(factor));
            }

            if (_navigatorInitialzed)
            {
                _navigator.Zoom(1 / (1 - factor));
                RendererCallback();
            }
        }

        /// <summary>
        /// Passes the shared converter to each renderer after a zoom or a bounding-box change;
        /// panning does not call it.
        /// </summary>
        private void RendererCallback()
        {
            foreach (var renderer in _renderers)
            {
                renderer.RenderCallback(_coordinateConverter);
            }
        }

        public void Zoom(double percentFactor, Coordinates2D<ScreenCT> center)
        {
            if (percentFactor <= 0)
            {
                throw new ArgumentException("Zoom factor must be positive", nameof(percentFactor));
            }
            _navigator.Zoom(percentFactor, center);
            RendererCallback();
        }

        public void Pan(Coordinates2D<ScreenCT> displacement)
        {
            _navigator.Pan(displacement);
        }

        public double GetViewResolution()
        {
            return _navigator.ViewResolution;
        }

        public void SetViewResolution(double resolution)
        {
            if (resolution <= 0)
            {
                throw new ArgumentException("View resolution must be positive", nameof(resolution));
            }
            _navigator.ViewResolution = resolution;
        }

        public Coordinates2D<ModelCT> GetViewCenter()
        {
            return _navigator.ViewCenter;
        }

        public void SetViewCenter(Coordinates2D<ModelCT> center)
        {
            _navigator.ViewCenter = center;
        }

        /// <summary>
        /// forceDeiconied takes priority and de-iconifies with no center. Otherwise a null zoomedIn
        /// changes nothing, and a value runs the size check for that zoom direction.
        /// </summary>
        public void ToggleIconification(bool forceDeiconied, bool? zoomedIn = null)
        {
            if (forceDeiconied)
            {
                _scene.ToggleIconification(false, null);
            }
            else if (zoomedIn != null)
            {
                CheckIconification(zoomedIn.Value);
            }
        }

        public void SetDynamicScalerFactor(float factor)
        {
            _scene.SetDynamicScalerFactor(factor);
        }

        /// <summary>
		/// Set the canvas style
		/// </summary>
		public void SetCanvasStyle(CanvasStyle canvasStyle)
        {
            _scene.CanvasStyle = canvasStyle;
        }

        public void SetBoundingBox(Coordinates2D<ModelCT> min, Coordinates2D<ModelCT> max)
        {
            // Takes the larger of the per-axis model units per pixel so that the whole box fits. A
            // 1000 by 500 box in a 500 by 500 viewport gives 2 and 1, so the resolution is 2,
            // centred on the box midpoint. A viewport must already exist, which requires at least
            // one resize.
            var yResolution = (max.Y - min.Y) / _viewPort.Height;
            var xResolution = (max.X - min.X) / _viewPort.Width;
            _navigator.ViewResolution = Math.Max(yResolution, xResolution);
            _navigator.ViewCenter = (min + max) / 2;
            RendererCallback();
        }

        public IBounds<Coordinates2D<ModelCT>> GetViewBounds()
        {
            return _navigator.ViewBounds;
        }

        ~Canvas()
        {
            _disposablesTracker.Dispose();
        }

        /// <summary>
        /// In an Open Inventor separator a translation shifts the children that follow it, so
        /// content added to this layer later sits at z = zValue.
        /// </summary>
        public IViewObject CreateLayer(double zValue)
        {
            var result = _scene.CreateLayer();
            var separator = (SoSeparator)result.GetSoSeparator();
            var translation = new SoTranslation();
            translation.translation.Value = new OIV.Inventor.SbVec3f(0, 0, Convert.ToSingle(zValue));
            separator.AddChild(translation);
            return result;
        }

        public IViewObject GetBaseLayer()
        {
            return _scene.BaseMapRoot;
        }

        private void RefreshAutomationCache()
        {
            if (_peer != null)
            {
                _peer.ResetChildrenCache();
            }
        }

        /// <summary>
        /// The dispatcher gets the handler host first, then mouse and keyboard receivers built over
        /// that host, and keyboard integration is hooked to the dispatcher. All three long-lived
        /// parts join the disposal tracker.
        /// </summary>
        private void SetupEventPropagationTree(out IEventHandlerHostInternal eventHandlerHost)
        {
            eventHandlerHost = new EventHandlerHost();
            var keyboardEventReceiver = new KeyboardEventReceiver(_eventHandlerHost);
            var mouseEventReceiver = new MouseEventReceiver(_eventDispatcher, _eventHandlerHost);

            _eventDispatcher.Install(_eventHandlerHost);
            _eventDispatcher.Install(mouseEventReceiver);
            _eventDispatcher.Install(keyboardEventReceiver);
            _keyboardIntegrator.InstallKeyboardSupport(_eventDispatcher);

            _disposablesTracker.Add(_keyboardIntegrator);
            _disposablesTracker.Add(_eventDispatcher);
            _disposablesTracker.Add(_eventHandlerHost);
        }

        private void SetupCursorManagement(out ICursorStack cursorStack)
        {
            cursorStack = new CursorStack();
            // _cursorStack is the field behind the out parameter and was just assigned, so it can
            // be hooked to the scene here.
            _cursorStack.InstallController(_scene);
        }

        /// <summary>
        /// Rebuilds the viewport from the host form's size on every resize, passing height first.
        /// The first size seen with bounds already set initializes the navigator, and later sizes
        /// only update it. If bounds are still missing, the size is kept and InitializeBounds
        /// completes the initialization.
        /// </summary>
        private void ViewportChanged(object sender, EventArgs e)
        {
            var control = (Control)sender;
            bool wasInitiallyNull = _viewPort == null;
            _viewPort = new ViewPort(control.Height, control.Width);
            if (_worldBound == null)
            {
                return;
            }
            
            if (wasInitiallyNull)
            {
                _navigator.Initialize(_worldBound, _viewPort);
                _navigatorInitialzed = true;
            }
            else
            {
                _navigator.UpdateViewPort(_viewPort);
            }
        }

        /// <summary>
        /// Unions the renderers' bounds and skips renderers that have none. With none at all, min
        /// stays at double.MaxValue above max at double.MinValue, so the result is null.
        /// </summary>
        private Bounds<Coordinates2D<ModelCT>> GetNetworkBounds()
        {
            var minX = double.MaxValue;
            var minY = double.MaxValue;
            var maxX = double.MinValue;
            var maxY = double.MinValue;

            foreach (var renderer in _renderers)
            {
                var bounds = renderer.Bounds;

                if (bounds == null)
                {
                    continue;
                }

                minX = Math.Min(minX, bounds.Min.X);
                minY = Math.Min(minY, bounds.Min.Y);
                maxX = Math.Max(maxX, bounds.Max.X);
                maxY = Math.Max(maxY, bounds.Max.Y);
            }

            return minX <= maxX ? new Bounds<Coordinates2D<ModelCT>>(new Coordinates2D<ModelCT>(minX, minY),
                    new Coordinates2D<ModelCT>(maxX, maxY))
                : null;
        }

        private void DoRendering(IRenderer renderer, bool mapUpdated)
        {
            if (renderer == null)
            {
                return;
            }
            
            // A map update draws under the base map root and anything else under the network root.
            // The automation cache is then reset to reflect the new content.
            renderer.Render(mapUpdated ? _scene.BaseMapRoot : _scene.NetworkRoot, _coordinateConverter);
            RefreshAutomationCache();
        }

        /// <summary>
        /// The result is cached after the first call, including a null peer. A peer is created only
        /// when the current user's registry key Software\company\product of the entry assembly
        /// holds a nonzero integer EnableAutomation value; otherwise the method returns null.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            if (_isPeerInitialized)
                return _peer;

            var assemblyAdapter = new AssemblyAdapter(Assembly.GetEntryAssembly());
            var root = Registry.CurrentUser.OpenSubKey(System.IO.Path.Combine("Software", assemblyAdapter.GetCompany(), assemblyAdapter.GetProduct()));
            if (root != null)
            {
                var enabled = root.GetValue("EnableAutomation");
                if (enabled is int && (int)enabled != 0)
                {
                    _peer = new ElementAutomationPeer(new RootAutomation(_scene),
                        new AutomationOivCrawler(new AutomationStrategyMasterFactory()),
                        new AutomationScreenProjector(FormsHost, _navigator),
                        base.OnCreateAutomationPeer());
                }
            }

            _isPeerInitialized = true;
            return _peer;
        }

        /// <summary>
        /// Needs the renderers' combined bounds and at least two objects in total. The bounds
        /// corners are projected to the screen at z 2, and the spans are max.X - min.X and min.Y -
        /// max.Y. Zooming out with both spans under 50, for example 40 by 30, iconifies around the
        /// bounds midpoint converted to scene coordinates. Zooming in with either span at 50 or
        /// more, or at the navigator's zoom limit, de-iconifies.
        /// </summary>
        private void CheckIconification(bool zoomedIn)
        {
            var bounds = GetNetworkBounds();
            if (bounds == null || _renderers.Sum(renderer => renderer.ObjectsCount) < 2)
            {
                return;
            }

            var min = _navigator.ModelToScreen(new Coordinates3D<ModelCT>(bounds.Min.X, bounds.Min.Y, 2));
            var max = _navigator.ModelToScreen(new Coordinates3D<ModelCT>(bounds.Max.X, bounds.Max.Y, 2));

            var mid = (bounds.Min + bounds.Max) / 2;

            var convertedMid = _coordinateConverter.ConvertFromModelToOiv(mid);

            if (!zoomedIn && max.X - min.X < 50 && min.Y - max.Y < 50)
            {
                _scene.ToggleIconification(true, convertedMid);
            }

            if (zoomedIn && (max.X - min.X >= 50 || min.Y - max.Y >= 50 || _navigator.ReachedZoomLimit))
            {
                _scene.ToggleIconification(false, convertedMid);
            }
        }
    }
}
