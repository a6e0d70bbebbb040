// Stand-in for the ESRI ArcGIS API for WPF, which can't be had here: the map, its layers and
// graphics. The map keeps an extent and converts between screen and map coordinates over its
// size; layers and graphics hold what is set on them. Nothing is drawn and no map service is
// called: a service layer reports that it failed to initialize.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ESRI.ArcGIS.Client.Geometry;
using ESRI.ArcGIS.Client.Graphics;
using ESRI.ArcGIS.Client.Symbols;

namespace ESRI.ArcGIS.Client
{
    public class Map : Control
    {
        private readonly LayerCollection _layers = new LayerCollection();
        private Envelope _extent;

        public Map()
        {
            _layers.CollectionChanged += Layers_CollectionChanged;
        }

        public class MouseEventArgs : EventArgs
        {
            public MapPoint MapPoint { get; set; }

            public Point ScreenPoint { get; set; }
        }

        public event EventHandler<ExtentEventArgs> ExtentChanging;

        public event EventHandler<ExtentEventArgs> ExtentChanged;

        public event EventHandler<MouseEventArgs> MouseClick;

        public LayerCollection Layers { get { return _layers; } }

        public bool IsLogoVisible { get; set; }

        public double MinimumResolution { get; set; }

        public double MaximumResolution { get; set; }

        /// <summary>
        /// The extent shown; setting it raises ExtentChanging and ExtentChanged.
        /// </summary>
        public Envelope Extent
        {
            get { return _extent; }
            set
            {
                Envelope old = _extent;
                _extent = value;
                ExtentEventArgs args = new ExtentEventArgs { OldExtent = old, NewExtent = value };
                EventHandler<ExtentEventArgs> changing = ExtentChanging;
                if (changing != null) changing(this, args);
                EventHandler<ExtentEventArgs> changed = ExtentChanged;
                if (changed != null) changed(this, args);
            }
        }

        /// <summary>
        /// The extent's reference, else that of the first layer that has one.
        /// </summary>
        public SpatialReference SpatialReference
        {
            get
            {
                if (_extent != null && _extent.SpatialReference != null)
                    return _extent.SpatialReference;
                Layer layer = _layers.FirstOrDefault(l => l.SpatialReference != null);
                return layer == null ? null : layer.SpatialReference;
            }
        }

        /// <summary>
        /// Map units per pixel across the map's width.
        /// </summary>
        public double Resolution
        {
            get { return _extent == null || ActualWidth <= 0 ? 0 : _extent.Width / ActualWidth; }
        }

        public void ZoomTo(Geometry.Geometry geometry)
        {
            if (geometry != null && geometry.Extent != null)
                Extent = geometry.Extent;
        }

        public void ZoomToResolution(double resolution)
        {
            if (_extent == null)
                return;
            MapPoint center = _extent.GetCenter();
            double halfWidth = resolution * ActualWidth / 2, halfHeight = resolution * ActualHeight / 2;
            Extent = new Envelope(center.X - halfWidth, center.Y - halfHeight, center.X + halfWidth, center.Y + halfHeight) { SpatialReference = _extent.SpatialReference };
        }

        /// <summary>
        /// Moves the extent, unchanged in size, to center on the geometry.
        /// </summary>
        public void PanTo(Geometry.Geometry geometry)
        {
            if (_extent == null || geometry == null || geometry.Extent == null)
                return;
            MapPoint center = geometry.Extent.GetCenter(), current = _extent.GetCenter();
            double dx = center.X - current.X, dy = center.Y - current.Y;
            Extent = new Envelope(_extent.XMin + dx, _extent.YMin + dy, _extent.XMax + dx, _extent.YMax + dy) { SpatialReference = _extent.SpatialReference };
        }

        public MapPoint ScreenToMap(Point screenPoint)
        {
            if (_extent == null || ActualWidth <= 0 || ActualHeight <= 0)
                return null;
            return new MapPoint(_extent.XMin + screenPoint.X * _extent.Width / ActualWidth,
                _extent.YMax - screenPoint.Y * _extent.Height / ActualHeight, SpatialReference);
        }

        public Point MapToScreen(MapPoint mapPoint)
        {
            if (_extent == null || _extent.Width <= 0 || _extent.Height <= 0)
                return new Point(double.NaN, double.NaN);
            return new Point((mapPoint.X - _extent.XMin) * ActualWidth / _extent.Width,
                (_extent.YMax - mapPoint.Y) * ActualHeight / _extent.Height);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            EventHandler<MouseEventArgs> click = MouseClick;
            Point screenPoint = e.GetPosition(this);
            if (click != null)
                click(this, new MouseEventArgs { ScreenPoint = screenPoint, MapPoint = ScreenToMap(screenPoint) });
        }

        private void Layers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems == null)
                return;
            foreach (Layer layer in e.NewItems)
            {
                layer.OwnerMap = this;
                layer.Initialize();
            }
        }
    }

    public class LayerCollection : ObservableCollection<Layer>
    {
        public Layer this[string id]
        {
            get { return this.FirstOrDefault(l => l.ID == id); }
        }

        /// <summary>
        /// The union of the layers' full extents; null when none has one.
        /// </summary>
        public Envelope GetFullExtent()
        {
            Envelope extent = null;
            foreach (Layer layer in this)
            {
                Envelope full = layer.FullExtent;
                extent = extent == null ? full : extent.Union(full);
            }
            return extent;
        }
    }

    public class Layer : DependencyObject, INotifyPropertyChanged
    {
        private bool _visible = true;
        private double _opacity = 1;

        public event EventHandler<EventArgs> Initialized;

        public event EventHandler<EventArgs> InitializationFailed;

        public event PropertyChangedEventHandler PropertyChanged;

        public string ID { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; OnPropertyChanged("Visible"); }
        }

        public double Opacity
        {
            get { return _opacity; }
            set { _opacity = value; OnPropertyChanged("Opacity"); }
        }

        public double MinimumResolution { get; set; }

        public double MaximumResolution { get; set; }

        public bool IsHitTestVisible { get; set; } = true;

        public SpatialReference SpatialReference { get; set; }

        public virtual Envelope FullExtent { get; protected set; }

        public bool IsInitialized { get; private set; }

        public Exception InitializationFailure { get; protected set; }

        internal Map OwnerMap { get; set; }

        /// <summary>
        /// Marks the layer initialized and raises Initialized.
        /// </summary>
        public virtual void Initialize()
        {
            IsInitialized = true;
            EventHandler<EventArgs> handler = Initialized;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected void FailInitialization(Exception failure)
        {
            InitializationFailure = failure;
            EventHandler<EventArgs> handler = InitializationFailed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// A new layer of the same type with the same settings.
        /// </summary>
        public Layer Clone()
        {
            Layer clone = (Layer)Activator.CreateInstance(GetType());
            clone.ID = ID;
            clone.Visible = Visible;
            clone.Opacity = Opacity;
            clone.MinimumResolution = MinimumResolution;
            clone.MaximumResolution = MaximumResolution;
            clone.SpatialReference = SpatialReference;
            CopyTo(clone);
            return clone;
        }

        protected virtual void CopyTo(Layer clone) { }

        /// <summary>
        /// Stops the layer's pending requests; nothing is requested here.
        /// </summary>
        public virtual void Cancel() { }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class GraphicsLayer : Layer
    {
        private GraphicCollection _graphics = new GraphicCollection();

        public GraphicCollection Graphics
        {
            get { return _graphics; }
            set { _graphics = value ?? new GraphicCollection(); OnPropertyChanged("Graphics"); }
        }

        public IRenderer Renderer { get; set; }

        public Clusterer Clusterer { get; set; }

        public FrameworkElement MapTip { get; set; }

        public void ClearGraphics()
        {
            _graphics.Clear();
        }

        public void Refresh()
        {
            OnPropertyChanged("Graphics");
        }

        public IEnumerable<Graphic> FindGraphicsInHostCoordinates(Point point)
        {
            return FindGraphicsInHostCoordinates(new Rect(point, point));
        }

        /// <summary>
        /// The graphics whose extent meets the map area under the screen rectangle.
        /// </summary>
        public IEnumerable<Graphic> FindGraphicsInHostCoordinates(Rect rect)
        {
            Map map = OwnerMap;
            MapPoint topLeft = map == null ? null : map.ScreenToMap(rect.TopLeft);
            MapPoint bottomRight = map == null ? null : map.ScreenToMap(rect.BottomRight);
            if (topLeft == null || bottomRight == null)
                return Enumerable.Empty<Graphic>();
            Envelope area = new Envelope(topLeft, bottomRight);
            return _graphics.Where(g => g.Geometry != null && area.Intersects(g.Geometry.Extent)).ToList();
        }
    }

    public class ElementLayer : Layer
    {
        public static readonly DependencyProperty EnvelopeProperty = DependencyProperty.RegisterAttached("Envelope", typeof(Envelope), typeof(ElementLayer));

        private readonly ObservableCollection<UIElement> _children = new ObservableCollection<UIElement>();

        public ObservableCollection<UIElement> Children { get { return _children; } }

        public static Envelope GetEnvelope(UIElement element)
        {
            return (Envelope)element.GetValue(EnvelopeProperty);
        }

        public static void SetEnvelope(UIElement element, Envelope envelope)
        {
            element.SetValue(EnvelopeProperty, envelope);
        }
    }

    /// <summary>
    /// A layer drawn from a map service, which can't be reached here: added to a map, it reports
    /// that it failed to initialize.
    /// </summary>
    public class ServiceLayer : Layer
    {
        public string Url { get; set; }

        public string Token { get; set; }

        public ICredentials Credentials { get; set; }

        public string Units { get; set; }

        public Envelope InitialExtent { get; set; }

        public string CopyrightText { get; set; }

        public override void Initialize()
        {
            FailInitialization(new InvalidOperationException("The map service " + Url + " can't be reached here."));
        }

        protected override void CopyTo(Layer clone)
        {
            ServiceLayer layer = (ServiceLayer)clone;
            layer.Url = Url;
            layer.Token = Token;
            layer.Credentials = Credentials;
        }
    }

    public class TiledMapServiceLayer : ServiceLayer { }

    public class DynamicMapServiceLayer : ServiceLayer
    {
        public delegate void OnUrlComplete(string url, int width, int height, Envelope extent);

        public virtual void GetUrl(Envelope extent, int width, int height, OnUrlComplete onComplete) { }

        public void Refresh()
        {
            OnPropertyChanged("Url");
        }
    }

    public class ArcGISTiledMapServiceLayer : TiledMapServiceLayer { }

    public class ArcGISDynamicMapServiceLayer : DynamicMapServiceLayer { }

    public class ArcGISImageServiceLayer : DynamicMapServiceLayer { }

    public class TimeExtent
    {
        public DateTime Start { get; set; }

        public DateTime End { get; set; }
    }

    public class Graphic : DependencyObject
    {
        private readonly ObservableDictionary _attributes = new ObservableDictionary();
        private int _zIndex;

        public Graphic()
        {
            _attributes.ValueChanged += (sender, e) =>
            {
                EventHandler<DictionaryChangedEventArgs> handler = AttributeValueChanged;
                if (handler != null) handler(this, e);
            };
        }

        public event EventHandler<DictionaryChangedEventArgs> AttributeValueChanged;

        public event MouseEventHandler MouseEnter;

        public event MouseEventHandler MouseLeave;

        public event MouseEventHandler MouseMove;

        public event MouseButtonEventHandler MouseLeftButtonDown;

        public event MouseButtonEventHandler MouseLeftButtonUp;

        public IDictionary<string, object> Attributes { get { return _attributes; } }

        public Geometry.Geometry Geometry { get; set; }

        public Symbol Symbol { get; set; }

        public bool Selected { get; set; }

        public FrameworkElement MapTip { get; set; }

        public TimeExtent TimeExtent { get; set; }

        public void SetZIndex(int zIndex)
        {
            _zIndex = zIndex;
        }

        public int GetZIndex()
        {
            return _zIndex;
        }
    }

    /// <summary>
    /// The attribute dictionary of a graphic, which reports each value set.
    /// </summary>
    internal class ObservableDictionary : Dictionary<string, object>, IDictionary<string, object>
    {
        public event EventHandler<DictionaryChangedEventArgs> ValueChanged;

        object IDictionary<string, object>.this[string key]
        {
            get { return this[key]; }
            set
            {
                this[key] = value;
                EventHandler<DictionaryChangedEventArgs> handler = ValueChanged;
                if (handler != null) handler(this, new DictionaryChangedEventArgs { Key = key });
            }
        }
    }

    public class GraphicCollection : ObservableCollection<Graphic>
    {
        public GraphicCollection() { }

        public GraphicCollection(IEnumerable<Graphic> graphics) : base(graphics) { }
    }

    public interface IRenderer
    {
        Symbol GetSymbol(Graphic graphic);
    }

    public class SimpleRenderer : IRenderer
    {
        public Symbol Symbol { get; set; }

        public Symbol GetSymbol(Graphic graphic)
        {
            return Symbol;
        }
    }

    public class UniqueValueInfo
    {
        public object Value { get; set; }

        public Symbol Symbol { get; set; }
    }

    /// <summary>
    /// Picks the symbol of the info whose value equals the graphic's attribute, else the default.
    /// </summary>
    public class UniqueValueRenderer : IRenderer
    {
        private readonly ObservableCollection<UniqueValueInfo> _infos = new ObservableCollection<UniqueValueInfo>();

        public string Attribute { get; set; }

        public Symbol DefaultSymbol { get; set; }

        public ObservableCollection<UniqueValueInfo> Infos { get { return _infos; } }

        public Symbol GetSymbol(Graphic graphic)
        {
            object value;
            if (graphic != null && Attribute != null && graphic.Attributes.TryGetValue(Attribute, out value))
            {
                UniqueValueInfo info = _infos.FirstOrDefault(i => Equals(i.Value, value) || (i.Value != null && value != null && i.Value.ToString() == value.ToString()));
                if (info != null)
                    return info.Symbol;
            }
            return DefaultSymbol;
        }
    }

    public class ExtentEventArgs : EventArgs
    {
        public Envelope OldExtent { get; set; }

        public Envelope NewExtent { get; set; }
    }

    public class Clusterer { }

    public class GraphicsClusterer : Clusterer
    {
        protected virtual Graphic OnCreateGraphic(GraphicCollection cluster, MapPoint center, int maxClusterCount) { return null; }
    }

    public enum DrawMode { None, Point, Polyline, Polygon, Rectangle, Freehand, Circle, Ellipse, LineSegment }

    /// <summary>
    /// Draws a geometry on the map from the user's clicks. With no map drawn here, only the
    /// settings are kept and CompleteDraw ends a drawing that was begun.
    /// </summary>
    public class Draw
    {
        public Draw() { }

        public Draw(Map map) { Map = map; }

        public event EventHandler DrawBegin;

        public event EventHandler<DrawEventArgs> DrawComplete;

        public event EventHandler<VertexAddedEventArgs> VertexAdded;

        public Map Map { get; set; }

        public DrawMode DrawMode { get; set; }

        public bool IsEnabled { get; set; }

        public LineSymbol LineSymbol { get; set; }

        public FillSymbol FillSymbol { get; set; }

        public void CompleteDraw()
        {
            EventHandler<DrawEventArgs> handler = DrawComplete;
            if (handler != null) handler(this, new DrawEventArgs());
        }
    }

    public class DrawEventArgs : EventArgs
    {
        public Geometry.Geometry Geometry { get; set; }
    }

    public class VertexAddedEventArgs : EventArgs
    {
        public MapPoint Vertex { get; set; }
    }

    /// <summary>
    /// Edits the graphics layers of a map. Here the commands only clear the selection of those
    /// layers; selecting needs a drawing on the map.
    /// </summary>
    public class Editor
    {
        private readonly EditorCommand _select, _clearSelection, _cancelActive;

        public Editor()
        {
            _select = new EditorCommand(p => { });
            _clearSelection = new EditorCommand(p => ClearSelected());
            _cancelActive = new EditorCommand(p => { });
        }

        public enum EditAction { None, Select, ClearSelection, Add, Cut, Reshape, Union, EditVertices, DeleteSelected, Save, Cancel }

        public class Change
        {
            public Layer Layer { get; set; }

            public Graphic Graphic { get; set; }
        }

        public class EditEventArgs : EventArgs
        {
            public EditAction Action { get; set; }

            public IEnumerable<Change> Edits { get; set; }
        }

        public event EventHandler<EditEventArgs> EditCompleted;

        public Map Map { get; set; }

        public IEnumerable<string> LayerIDs { get; set; }

        public DrawMode SelectionMode { get; set; }

        public bool ContinuousMode { get; set; }

        public bool AutoComplete { get; set; }

        public ICommand Select { get { return _select; } }

        public ICommand ClearSelection { get { return _clearSelection; } }

        public ICommand CancelActive { get { return _cancelActive; } }

        private void ClearSelected()
        {
            List<Change> changes = new List<Change>();
            if (Map != null)
            {
                foreach (GraphicsLayer layer in Map.Layers.OfType<GraphicsLayer>().Where(l => LayerIDs == null || LayerIDs.Contains(l.ID)))
                {
                    foreach (Graphic graphic in layer.Graphics.Where(g => g.Selected))
                    {
                        graphic.Selected = false;
                        changes.Add(new Change { Layer = layer, Graphic = graphic });
                    }
                }
            }
            EventHandler<EditEventArgs> handler = EditCompleted;
            if (handler != null) handler(this, new EditEventArgs { Action = EditAction.ClearSelection, Edits = changes });
        }

        private class EditorCommand : ICommand
        {
            private readonly Action<object> _execute;

            public EditorCommand(Action<object> execute) { _execute = execute; }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) { return true; }

            public void Execute(object parameter) { _execute(parameter); }
        }
    }

    public class ScaleBar : Control
    {
        public static readonly DependencyProperty MapProperty = DependencyProperty.Register("Map", typeof(Map), typeof(ScaleBar));

        public Map Map { get { return (Map)GetValue(MapProperty); } set { SetValue(MapProperty, value); } }

        public ScaleBarUnit DisplayUnit { get; set; }
    }

    public enum ScaleBarUnit { Undefined, DecimalDegrees, Inches, Feet, Yards, Miles, NauticalMiles, Millimeters, Centimeters, Decimeters, Meters, Kilometers }
}

namespace ESRI.ArcGIS.Client.Graphics
{
    public class DictionaryChangedEventArgs : EventArgs
    {
        public string Key { get; set; }
    }
}

namespace ESRI.ArcGIS.Client.Behaviors
{
    using System.Windows.Interactivity;

    /// <summary>
    /// Keeps the map's extent when the map is resized. Nothing is drawn here, so it only attaches.
    /// </summary>
    public class MaintainExtentBehavior : Behavior<Map> { }
}
