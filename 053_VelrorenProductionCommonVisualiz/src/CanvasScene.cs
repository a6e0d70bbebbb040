/*
 * Hosts an Open Inventor plane viewer inside a WinForms control and builds the scene graph that
 * view objects are drawn into. The graph holds a root, a base map layer root, and a switch that
 * shows either the full network tree or a single network icon. Mouse button, move and wheel events
 * from the viewer go through EventCb, which converts positions to top-left screen and model
 * coordinates, ray-picks tagged separators and passes the result to the installed event
 * dispatcher. New children of the network root go into an edit region and are moved to a bulk
 * region in batches once too many build up. The navigator, event dispatcher and canvas must be
 * installed before the first mouse event arrives.
 */
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Drawing.Impl.Events;
using Velroren.Production.Common.Visualization.Drawing.Impl.Properties;
using Velroren.Production.Common.Visualization.Drawing.Impl.Utilities;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using OIV.Inventor;
using OIV.Inventor.Actions;
using OIV.Inventor.Events;
using OIV.Inventor.Nodes;
using OIV.Inventor.Win;
using OIV.Inventor.Win.Viewers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Drawing = System.Drawing;
using Input = System.Windows.Input;

using Location2Event = OIV.Inventor.Events.SoLocation2Event;
using MouseButtonEvent = OIV.Inventor.Events.SoMouseButtonEvent;

using WinViewer = OIV.Inventor.Win.Viewers.SoWinViewer;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
   internal sealed class CanvasScene : ICanvasScene, ICursorController, IPickable, IDisposable
   {
      /// <summary>
      /// Turns the raw wheel delta into notches: one standard Windows notch of 120 becomes 1.0, so
      /// a delta of -240 is reported as -2.
      /// </summary>
      private const double MouseWheelScalingFactor = 1.0 / 120;

      private readonly Control _hostForm;
      private readonly SoSeparator _networkIcon;
      private readonly SoSwitch _networkSwitch;
      private readonly SoSeparator _root;

      /// <summary>
      /// When the edit list grows past the high mark, its oldest entries are moved to the bulk root
      /// until only the low-mark count is left; with 20 and 10, adding the 21st object moves 11 of
      /// them.
      /// </summary>
      private readonly int _editQueueHighMark = 20;
      private readonly int _editQueueLowMark = 10;

      private readonly IViewObject _networkBulkRoot;
      private readonly IViewObject _networkEditRoot;
      /// <summary>
      /// Holds the nodes that are handed to several view objects (cluster circle, icon and both
      /// scalers) so they can be released as one group in Dispose.
      /// </summary>
      private readonly SoSeparator _sharedObjects;
      private readonly IViewObject _rootViewObject;
      private readonly List<IViewObject> _editViewObjects;

      private readonly SoBaseColor _backgroundColorForAutomation; // See comment setting background color below for more info

      /// <summary>
      /// Each SoScale instance is inserted into several subtrees, so one SetValue rescales every
      /// place it appears; the fixed one gets the screen scale and the dynamic one gets that scale
      /// times _dynamicScreenScalerFactor.
      /// </summary>
      private readonly SoScale _fixedScreenScaler;
      private readonly SoScale _dynamicScreenScaler;
      private float _fixedScreenScale;
      private float _dynamicScreenScalerFactor = 1f;
      private ICanvas _canvas;
      private IEventReceiver _eventDispatcher;
      private bool _isDisposed;
      private bool _isPickEnabled;
      private Navigator _navigator;
      private SoTranslation _networkTrans;
      private SoWinPlaneViewer _viewer;

      private readonly IViewObject _mapRoot;
      private CanvasStyle _canvasStyle;

      public CanvasScene()
      {
         // Open Inventor must be initialised before any node or viewer is created, so this call
         // has to stay first.
         SoWin.Init();
         _sharedObjects = new SoSeparator();
         _backgroundColorForAutomation = new SoBaseColor();
         _hostForm = new Control();
         _fixedScreenScaler = new SoScale();
         _dynamicScreenScaler = new SoScale();
         _viewer = new SoWinPlaneViewer(_hostForm, "OIVViewer", true, SoWinFullViewer.BuildFlags.BUILD_NONE,
            WinViewer.Types.BROWSER);
         // SetCamera casts the camera to SoOrthographicCamera and sets its height, so this camera
         // type is required.
         _viewer.SetCameraType(typeof (SoOrthographicCamera));
         var clusterCircle = CreateClusterCircle();
         var clusterIcon = CreateIcon(Resources.flowdirection_16, 16);
         var viewObject = new ViewObject(this, _fixedScreenScaler, _dynamicScreenScaler, clusterCircle, clusterIcon);
         _root = viewObject.Separator;
         UserDataUtility.SetUserData(_root, "RootViewObject", "", "");
         _rootViewObject = viewObject;
         _viewer.SetStealFocus(true);
         SetBackgroundColor(new SbColor(0.2f, 0.2f, 0.2f), "Initialize");
         _root.AddChild(_backgroundColorForAutomation); // To make background color available to automation
         _viewer.SetCursorStyle(WinViewer.CursorStyles.SHADOW);
         _viewer.SetTransparencyType(SoGLRenderAction.TransparencyTypes.BLEND);
         _viewer.SetSceneGraph(_root);
         // With viewing off, the viewer does not navigate by itself and hands input to EventCb
         // instead, where the navigator and dispatcher handle it.
         _viewer.SetViewing(false);
         _viewer.EventFunction = EventCb;

         var lm = new SoLightModel {model = {Value = SoLightModel.Models.BASE_COLOR}}; //turn off lighting
         _root.AddChild(lm);

         // enable AntiAliasing
         _viewer.GetCamera().viewportMapping.Value = SoCamera.ViewportMappings.LEAVE_ALONE;
         _viewer.GetSceneManager().SetAntialiasing(0.5f, SoSceneManager.AntialiasingModes.SUPERSAMPLING);

         // BaseMapRoot and every layer returned by CreateLayer are all created from this same
         // _mapRoot.
         _mapRoot = viewObject.Create();
         BaseMapRoot = _mapRoot.Create();

         // Child 0 of the switch is the full network tree and child 1 is the network icon;
         // ToggleIconification chooses between them, and the tree is shown at start.
         _networkSwitch = new SoSwitch();
         NetworkRoot = new ViewObject(this, _fixedScreenScaler, _dynamicScreenScaler, clusterCircle, clusterIcon);
         _networkSwitch.AddChild((SoNode)NetworkRoot.GetSoSeparator());
         _networkIcon = CreateNetworkIcon();
         _networkSwitch.AddChild(_networkIcon);
         _networkSwitch.whichChild.Value = 0;
         _root.AddChild(_networkSwitch);
         // CreateViewObject puts new network children under the edit root and later moves them to
         // the bulk root in batches.
         _networkBulkRoot = NetworkRoot.Create();
         _networkEditRoot = NetworkRoot.Create();
         _editViewObjects = new List<IViewObject>();
         _sharedObjects.AddChild(clusterCircle);
         _sharedObjects.AddChild(_fixedScreenScaler);
         _sharedObjects.AddChild(_dynamicScreenScaler);
         _sharedObjects.AddChild(clusterIcon);
      }

      public IViewObject Root
      {
         get { return _rootViewObject; }
      }

      public IViewObject NetworkRoot { get; private set; }

      public IViewObject BaseMapRoot { get; private set; }

      public Control HostForm
      {
         get { return _hostForm; }
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Only X and Y of the center are applied, and the camera keeps its current Z; the ratio goes
      /// straight into aspectRatio, which is width divided by height.
      /// </summary>
      public void SetCamera(Coordinates2D<OivCT> center, double height, double ratio)
      {
         var camera = (SoOrthographicCamera) _viewer.GetCamera();
         camera.position.Value = new SbVec3f((float) center.X, (float) center.Y, camera.position.Value.Z);
         camera.height.Value = (float) height;
         camera.aspectRatio.Value = (float) ratio;
      }

      public void Render()
      {
         _viewer.Render();
      }

      public void ViewAll()
      {
         // ViewAll fits the whole scene first; the following ScaleHeight multiplies that fitted
         // height, so a height of 100 becomes 65.
         _viewer.ViewAll();
         // scaling height with some margin for smooth in/out navigation from top level
         _viewer.GetCamera().ScaleHeight(0.65f);
      }

      /// <summary>
      /// Maps normalized device coordinates (each from -1 to 1, with 0,0 at the center) to world
      /// coordinates by inverting the camera's view-volume matrix. The input depth is taken as 0,
      /// and the result's Z is forced to 0.
      /// </summary>
      public Coordinates3D<OivCT> GetOivCoord(Coordinates2D<ScreenCT> normScrCoord)
      {
         if (normScrCoord.X < -1 || normScrCoord.X > 1 || normScrCoord.Y < -1 || normScrCoord.Y > 1)
         {
            throw new ArgumentException("Normalized screen coordinates must be from -1 to 1", "normScrCoord");
         }
         var viewVolume = _viewer.GetCamera().GetViewVolume();
         var viewMatrix = viewVolume.GetMatrix();
         // The matrix is copied into double precision so that the inversion and the point
         // transform both run in doubles.
         var viewMatrixD = new SbMatrixd();
         viewMatrixD.SetValue(viewMatrix);
         SbMatrixd invertViewMatrixD = viewMatrixD.Inverse();
         var pSb = new SbVec3d(normScrCoord.X, normScrCoord.Y, 0);
         SbVec3d mSb;
         invertViewMatrixD.MultVecMatrix(pSb, out mSb);
         return new Coordinates3D<OivCT>(mSb.X, mSb.Y, 0);
      }

      public void InstallNavigator(Navigator navigator)
      {
         _navigator = navigator;
      }

      public void InstallEventDispatcher(IEventReceiver eventDispatcher)
      {
         _eventDispatcher = eventDispatcher;
      }

      public void InstallCanvas(ICanvas canvas)
      {
         _canvas = canvas;
      }

      public void SetCursor(Cursor cursor)
      {
         _viewer.Cursor = cursor;
      }

      /// <summary>
      /// Both scalers are refreshed because the dynamic scale is derived from the fixed one; for
      /// example, scale 2 with factor 0.5 gives 2 and 1.
      /// </summary>
      public void SetScreenScale(double scale)
      {
         if (scale <= 0)
         {
            throw new ArgumentException("Screen scale must be positive", "scale");
         }

         _fixedScreenScale = (float) scale;
         SetFixedScreenScale();
         SetDynamicScreenScale();
      }

      /// <summary>
      /// Only the dynamic scaler changes: its value is the current fixed scale times this factor,
      /// so factor 1.5 with scale 2 gives 3.
      /// </summary>
      public void SetDynamicScalerFactor(float factor)
      {
         _dynamicScreenScalerFactor = factor;
         SetDynamicScreenScale();
      }

      /// <summary>
      /// This flag governs picking on mouse moves only; button events pick whatever its value.
      /// </summary>
      public void SetPickable(bool isEnabled)
      {
         _isPickEnabled = isEnabled;
      }

      /// <summary>
      /// A null position leaves the icon where it is; otherwise the icon is moved before the switch
      /// changes. whichChild is written only when it differs, which avoids a scene notification
      /// when nothing changes.
      /// </summary>
      public void ToggleIconification(bool iconified, Coordinates2D<OivCT> iconPosition)
      {
         if (iconPosition != null)
         {
            _networkTrans.translation.SetValue(Convert.ToSingle(iconPosition.X), Convert.ToSingle(iconPosition.Y), 2);
         }

         int childNum = iconified ? 1 : 0;
         if (childNum != _networkSwitch.whichChild.Value)
         {
            _networkSwitch.whichChild.Value = childNum;
         }
      }

      /// <summary>
      ///    This function implements bulk and edit view objects feature for network creation
      ///    It will be used for newly created network with root viewobject and for regular view objects also
      /// </summary>
      public IViewObject CreateViewObject(IViewObject viewObject)
      {
         ViewObject soParentViewObject;
         // Only direct children of NetworkRoot go through the edit region; children of any other
         // view object, including deeper network objects, are attached straight under their
         // parent's separator.
         if (viewObject == NetworkRoot && _networkBulkRoot != null && _networkEditRoot != null)
         {
            // put new object in edit region
            soParentViewObject = (ViewObject) _networkEditRoot;
            var newViewObject = new ViewObject(soParentViewObject);
            soParentViewObject.Separator.AddChild(newViewObject.Separator);
            // The list keeps creation order, so index 0 is always the oldest object still in the
            // edit region.
            _editViewObjects.Add(newViewObject);

            if (_editViewObjects.Count > _editQueueHighMark)
            {
               while (_editViewObjects.Count > _editQueueLowMark)
               {
                  IViewObject viewObj = _editViewObjects[0];
                  _editViewObjects.Remove(viewObj);
                  // Objects already marked removed are dropped from the list without being
                  // reparented.
                  if (!viewObj.IsRemoved)
                  {
                     viewObj.SetParent(_networkBulkRoot);
                  }
               }
            }
            return newViewObject;
         }
         // The parent must be this assembly's ViewObject, because its Separator is needed to
         // attach the child; any other IViewObject type makes this cast throw
         // InvalidCastException.
         soParentViewObject = (ViewObject) viewObject;
         var vo = new ViewObject(soParentViewObject);
         soParentViewObject.Separator.AddChild(vo.Separator);
         return vo;
      }

      /// <summary>
      /// Only forgets the object in the edit list, so a later batch move will not touch it; the
      /// scene graph itself is not changed here.
      /// </summary>
      public void RemoveViewObject(IViewObject viewObject)
      {
         _editViewObjects.Remove(viewObject);
      }

      /// <summary>
      /// Answers pick lookups for nodes the scene owns itself. Only the network icon separator
      /// produces an item, carrying the default Id and the object's Z position; anything else
      /// yields nothing.
      /// </summary>
      public IEnumerable<IPickedItem> FindObjects(IViewObject viewObject)
      {
         if (viewObject.GetSoSeparator().Equals(_networkIcon) == true)
         {
            yield return new PickedItem(default(Id), "NetworkIconViewObject", new Port(), -1, viewObject.Position.Z);
         }
         yield break;
      }

      public IViewObject CreateLayer()
      {
         return _mapRoot.Create();
      }

      public CanvasStyle CanvasStyle
      {
         get { return _canvasStyle; }
         // Setting null clears the stored style but leaves the current background color. An equal
         // style is ignored, so the background and its automation tags are rewritten only on a
         // real change.
         set
         {
            if (value == null)
            {
               _canvasStyle = null;
            }
            else if (!value.Equals(_canvasStyle))
            {
               _canvasStyle = value;
               SetBackgroundColor(value.GetStyle<Drawing::Color>(CanvasStyle.StyleKey.BackgroundColor).ToSbColor(),
                  value.GetStyle<string>(CanvasStyle.StyleKey.Id));
            }
         }
      }

      ~CanvasScene()
      {
         Dispose(false);
      }

      /// <summary>
      /// The viewer and the shared nodes are released only on an explicit Dispose; the finalizer
      /// path just marks the instance disposed. A second Dispose call does nothing.
      /// </summary>
      private void Dispose(bool isDisposing)
      {
         if (!_isDisposed && isDisposing)
         {
            _viewer.Dispose();
            _sharedObjects.Dispose();
            _viewer = null;
         }
         _isDisposed = true;
      }

      /// <summary>
      /// Button events are mapped to left, middle and right, and any other button is ignored.
      /// Returning true for every event tells the viewer that the event has been handled.
      /// </summary>
      private bool EventCb(SoEvent ev)
      {
         if (ev is MouseButtonEvent)
         {
            var mbEv = (MouseButtonEvent) ev;
            MouseButtonEvent.Buttons mbe = mbEv.GetButton();

            var mousePos = GetMousePosition(mbEv);
            Input::MouseButton? inputButton = null;
            switch (mbe)
            {
               case MouseButtonEvent.Buttons.BUTTON1:
                  inputButton = Input::MouseButton.Left;
                  break;
               case MouseButtonEvent.Buttons.BUTTON2:
                  inputButton = Input::MouseButton.Middle;
                  break;
               case MouseButtonEvent.Buttons.BUTTON3:
                  inputButton = Input::MouseButton.Right;
                  break;
            }
            if (inputButton != null)
            {
               var mouseModelPosition = _navigator.ScreenToModel(mousePos);
               // No picking is done while the hand cursor is on top of the canvas cursor stack, so
               // button events then carry an empty pick list.
               IEnumerable<IPickedItem> oivPicked = Cursors.Hand.Equals(_canvas.CursorStack.Peek())
                  ? Enumerable.Empty<PickedItem>()
                  : PickObjects(ev.GetPosition());
               bool isPointInBounds = _navigator.ViewBounds.Contains2D(mouseModelPosition);
               switch (mbEv.GetState())
               {
                  case MouseButtonEvent.States.DOWN:
                     _eventDispatcher.OnMouseButtonDown(new MousePressEventInfo((Input::MouseButton) inputButton,
                        mousePos,
                        mouseModelPosition, oivPicked.ToList(), false, isPointInBounds));
                     break;
                  // A double click is reported as a button-down with the double-click flag set,
                  // not as a separate event.
                  case MouseButtonEvent.States.DOUBLE_CLICK:
                     _eventDispatcher.OnMouseButtonDown(new MousePressEventInfo((Input::MouseButton) inputButton,
                        mousePos,
                        mouseModelPosition, oivPicked.ToList(), true, isPointInBounds));
                     break;
                  case MouseButtonEvent.States.UP:
                     _eventDispatcher.OnMouseButtonUp(new MouseButtonEventInfo((Input::MouseButton) inputButton,
                        mousePos,
                        mouseModelPosition, oivPicked.ToList(), isPointInBounds));
                     break;
               }
            }
         }
         else if (ev is Location2Event)
         {
            var lEv = (Location2Event) ev;
            Coordinates2D<ScreenCT> mousePos = GetMousePosition(lEv);
            Coordinates3D<ModelCT> mouseModelPosition = _navigator.ScreenToModel(mousePos);
            bool isPointInBounds = _navigator.ViewBounds.Contains2D(mouseModelPosition);
            // Moves are picked only after SetPickable(true), because a ray pick would otherwise
            // run on every move.
            IEnumerable<IPickedItem> oivPicked = _isPickEnabled
               ? PickObjects(ev.GetPosition())
               : Enumerable.Empty<PickedItem>();
            var eventInfo = new MouseEventInfo(mousePos, mouseModelPosition, oivPicked.ToList(), isPointInBounds);

            switch (lEv.GetEventSource())
            {
               case Location2Event.EventSources.MOUSE_ENTER:
                  _eventDispatcher.OnMouseEnter(eventInfo);
                  break;
               case Location2Event.EventSources.MOUSE_LEAVE:
                  _eventDispatcher.OnMouseLeave(eventInfo);
                  break;
               case Location2Event.EventSources.MOUSE_MOVE: // Handles only move event
                  _eventDispatcher.OnMouseMove(eventInfo);
                  break;
            }
         }
         else if (ev is SoMouseWheelEvent)
         {
            var mwEv = (SoMouseWheelEvent) ev;
            Coordinates2D<ScreenCT> mousePos = GetMousePosition(mwEv);
            // Wheel events carry only the screen position and the notch count; no model position
            // or pick is computed for them.
            double delta = MouseWheelScalingFactor*mwEv.GetDelta();
            var mouseWheelEventInfo = new MouseWheelEventInfo(mousePos, delta);
            _eventDispatcher.OnMouseWheelScroll(mouseWheelEventInfo);
         }

         return true;
      }


      /// <summary>
      /// Open Inventor measures Y from the bottom of the viewport; subtracting from the viewport
      /// height flips it to a top-left origin, so y 100 in a 600-pixel-high viewport becomes 500.
      /// </summary>
      private Coordinates2D<ScreenCT> GetMousePosition(SoEvent ev)
      {
         short xa, ya, dima, dimb;
         _viewer.GetViewport(out xa, out ya, out dima, out dimb);
         return new Coordinates2D<ScreenCT>(ev.GetPosition().X, dimb - ev.GetPosition().Y);
      }


      /// <summary>
      /// Ray-picks everything within 2 pixels of the point and walks each hit's path from root to
      /// tail. Port and connection-point separators are yielded as soon as they are met. For the
      /// main object types, the deepest matching separator on the path is kept and yielded after
      /// the walk. Because this is an iterator, no pick runs until the result is enumerated.
      /// </summary>
      private IEnumerable<SoSeparator> PickOIV(SbVec2s mousePos)
      {
         var rayPick = new SoRayPickAction(_viewer.GetViewportRegion());
         rayPick.SetRadius(2);
         rayPick.SetPoint(mousePos);
         rayPick.SetPickAll(true);
         // The pick traverses the graph as rendering does, so only the active child of the network
         // switch can be hit.
         rayPick.Apply(_viewer.GetSceneManager().GetSceneGraph());
         SoPickedPointList pickedPtList = rayPick.GetPickedPointList();
         int numPts = pickedPtList.Count;

         for (int j = 0; j < numPts; j++)
         {
            SoSeparator hitObject = null;
            SoPickedPoint pickedPt = pickedPtList[j];
            if (pickedPt != null)
            {
               SoPath pickedPath = pickedPt.GetPath();
               if (pickedPath != null)
               {
                  for (int i = 0; i < pickedPath.Length; i++)
                  {
                     var userString = UserDataUtility.GetObjectType(pickedPath.GetNode(i)) as string;
                     if (userString != null)
                     {
                        if (userString == "ClusterViewObject" ||
                            userString == "NodeViewObject" ||
                            userString == "ConnectionViewObject" ||
                            userString == "AnnotationViewObject" ||
                            userString == "CommentViewObject" ||
                            userString == "NetworkIconViewObject")
                        {
                           hitObject = pickedPath.GetNode(i) as SoSeparator;
                        }
                        if (userString == "NodePortViewObject" ||
                            userString == "ConnectionPointViewObject")
                        {
                           yield return pickedPath.GetNode(i) as SoSeparator;
                        }
                     }
                  }
                  if (hitObject != null)
                  {
                     yield return hitObject;
                  }
               }
            }
            hitObject = null;
         }
      }

      /// <summary>
      /// Wraps each picked separator in a temporary ViewObject and lets the installed canvas turn
      /// it into picked items; one separator may yield none or several.
      /// </summary>
      private IEnumerable<IPickedItem> PickObjects(SbVec2s mousePos)
      {
         return PickOIV(mousePos)
            .Select(oiv => new ViewObject(this, null, null, null, null, oiv))
            .SelectMany(viewObject => _canvas.FindObjects(viewObject));
      }

      /// <summary>
      /// Builds a filled white disc of radius 16 from 40 segments, with a black outline 3 pixels
      /// wide. The loop runs 41 times and uses i%40, so the last rim point equals the first (angle
      /// 0) and both the fill and the outline close.
      /// </summary>
      private SoSeparator CreateClusterCircle()
      {
         var circleSep = new SoSeparator();

         const float radius = 16;
         const int subDivisions = 40;

         #region circle

         var circle = new SoTriangleStripSet();
         var circleVP = new SoVertexProperty();
         var lineVP = new SoVertexProperty();
         // while not strictly necessary to close the circle, the picking works better
         int numVertsInFill = 0;
         int numVertsInLine = 0;
         double subDivisionAngle = 2*Math.PI/subDivisions;
         for (int i = 0; i <= subDivisions; i++)
         {
            double currAngle = subDivisionAngle*(i%subDivisions);
            var xVert = (float) (radius*Math.Cos(currAngle));
            var yVert = (float) (radius*Math.Sin(currAngle));
            // Fill vertices alternate between the center and a rim point, 82 in all. The strip's
            // triangles (rim k, center, rim k+1) form the disc, and the ones in between, which
            // repeat the center, are degenerate.
            circleVP.vertex.Set1Value(numVertsInFill++, 0, 0, 0);
            circleVP.vertex.Set1Value(numVertsInFill++, xVert, yVert, 0);
            // The outline holds just the 41 rim points as one line strip.
            lineVP.vertex.Set1Value(numVertsInLine++, xVert, yVert, 0);
         }
         circle.numVertices.SetValue(numVertsInFill);
         circle.vertexProperty.Value = circleVP;
         var lineStrip = new SoLineSet();
         lineStrip.numVertices.SetValue(numVertsInLine);
         lineStrip.vertexProperty.Value = lineVP;

         #endregion

         #region colors

         var fill = new SoBaseColor();
         fill.rgb.SetValue(1, 1, 1);
         var line = new SoBaseColor();
         line.rgb.SetValue(0, 0, 0);

         var circleLine = new SoDrawStyle();
         circleLine.lineWidth.Value = 3;

         #endregion

         // Order matters: each color node applies to the shapes after it, so the fill is drawn in
         // white and the draw style and line strip in black.
         circleSep.AddChild(fill);
         circleSep.AddChild(circle);
         circleSep.AddChild(line);
         circleSep.AddChild(circleLine);
         circleSep.AddChild(lineStrip);
         return circleSep;
      }

      /// <summary>
      /// _networkTrans is assigned here, so ToggleIconification depends on this having run in the
      /// constructor. The shared _fixedScreenScaler follows the translation, which keeps the icon
      /// at a fixed screen size while its position stays in model units.
      /// </summary>
      private SoSeparator CreateNetworkIcon()
      {
         var networkIcon = new SoSeparator();
         SoSeparator networkIconRoot = CreateIcon(Resources.mapnetwork_48, 48);
         _networkTrans = new SoTranslation();
         _networkTrans.translation.Value = new SbVec3f(0, 0, 0);
         networkIcon.AddChild(_networkTrans);
         networkIcon.AddChild(_fixedScreenScaler);
         networkIcon.AddChild(networkIconRoot);
         // This tag lets PickOIV and FindObjects recognise hits on the icon.
         UserDataUtility.SetUserData(networkIcon, "NetworkIconViewObject", "", "");
         return networkIcon;
      }

      /// <summary>
      /// Builds a dim-by-dim textured square centered on the origin, so 16 gives corners at plus or
      /// minus 8. Texture coordinates are inset by half a texel (0.5/16 = 0.03125 for 16) so that
      /// sampling stays inside the image's edge pixels.
      /// </summary>
      private SoSeparator CreateIcon(Drawing::Bitmap bmap, int dim)
      {
         var texture = new SoTexture2();
         var image = new BitmapImageWrapper(bmap);
         texture.internalFormat.Value = SoTexture.InternalFormats.RGBA8;
         texture.image.SetValue(new SbVec2i32(image.Width, image.Height), 4, image.Image);
         var tt = new SoTextureCoordinate2();
         float xdel = 0.5f/dim;
         float ydel = 0.5f/dim;
         // The lower vertices get t near 1 and the upper ones t near 0, which pairs the image's
         // first rows with the top of the square.
         tt.point.Set1Value(0, xdel, 1 - ydel);
         tt.point.Set1Value(1, 1 - xdel, 1 - ydel);
         tt.point.Set1Value(2, 1 - xdel, ydel);
         tt.point.Set1Value(3, xdel, ydel);

         float rdim = dim/2.0f;
         float tdim = dim/2.0f;

         var vertices = new SoCoordinate3();
         vertices.point[0] = new SbVec3f(-rdim, -tdim, 0);
         vertices.point[1] = new SbVec3f(rdim, -tdim, 0);
         vertices.point[2] = new SbVec3f(rdim, tdim, 0);
         vertices.point[3] = new SbVec3f(-rdim, tdim, 0);

         var face = new SoFaceSet();
         face.numVertices.SetValue(4);

         var binding = new SoTextureCoordinateBinding {value = {Value = SoTextureCoordinateBinding.Bindings.PER_VERTEX}};

         var mtl = new SoMaterial();
         mtl.ambientColor.SetValue(.7f, .7f, .7f);
         mtl.diffuseColor.SetValue(1f, 1f, 1f);
         var s = new SoSeparator();
         s.AddChild(mtl);
         s.AddChild(texture);
         s.AddChild(tt);
         s.AddChild(vertices);
         s.AddChild(binding);
         s.AddChild(face);
         s.renderCaching.Value = SoSeparator.Cachings.OFF;
         return s;
      }

      private void SetFixedScreenScale()
      {
         SetScreenScaleValue(_fixedScreenScaler, _fixedScreenScale);
      }

      private void SetDynamicScreenScale()
      {
         SetScreenScaleValue(_dynamicScreenScaler, _fixedScreenScale*_dynamicScreenScalerFactor);
      }

      /// <summary>
      /// Skips the write when X already matches, since setting a field notifies the scene graph
      /// even when the value is unchanged.
      /// </summary>
      private void SetScreenScaleValue(SoScale scaler, float newScale)
      {
         SbVec3f currentScale = scaler.scaleFactor.Value;
         if (Math.Abs(newScale - currentScale.X) > float.Epsilon)
         {
            // Note that 'newScale' is for both X and Y axes.  Ignoring Z axe.
            scaler.scaleFactor.SetValue(newScale, newScale, 1);
         }
      }

      /// <summary>
      /// Updates the viewer background and the mirror node together, and re-tags that node with the
      /// background-color key and the given Id.
      /// </summary>
      private void SetBackgroundColor(SbColor sbColor, string automationId)
      {
         _viewer.SetBackgroundColor(sbColor);
         // To make background color available to automation. Scene.Background is not a part of scene graph.
         // Hence in automation, Canvas Scene needs to be enumerated and GetBackgroundColor shouldn't be called.
         _backgroundColorForAutomation.rgb.SetValue(sbColor.R, sbColor.G, sbColor.B);
         UserDataUtility.SetUserData(_backgroundColorForAutomation, "ColorProperty",
            CanvasStyle.StyleKey.BackgroundColor.ToString(),
            automationId);
      }
   }
}
