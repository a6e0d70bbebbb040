/*
 * Builds one ArcGIS graphics layer from a NetworkSet: each junction becomes a point record and
 * each edge becomes a line record, in two child ShapeRecordSetGraphicLayer instances whose
 * graphics are copied into this layer. Initialize stores the inputs, AddNetworkSet resolves the
 * coordinate system, copies renderer settings, builds the children and sets a group renderer, and
 * only then are map and network events subscribed. When the network's coordinate system has the
 * screen code, the layer is not anchored: junction coordinates are rescaled from the stored extent
 * to a new one, and this is repeated on every map extent update. Dispose detaches the event
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Gis.ArcGisWpf.Renderer;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using ESRI.ArcGIS.Client.Geometry;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// This class defines a class to encapsulate a network 
    /// name is the key to identify itself.
    /// </summary>
    public class NetworkSetGraphicGroupLayer : ESRI.ArcGIS.Client.GraphicsLayer, Velroren.Production.Gis.Layer.IBasicLayer, IDisposable
    {

        #region Static Properties
        /// <summary>
        /// Key under which the line child's renderer is stored in the group renderer and passed to
        /// the line child layer.
        /// </summary>
        public const string LINERENDERERNAME = "LineRenderer";
        public const string POINTRENDERERNAME = "PointRenderer";
        #endregion


        #region Internal Member Variables

        /// <summary>
        /// Source of OnMapExtentUpdated and CurrentExtent for the screen-space rescaling.
        /// </summary>
        private IMap _map;
        private NetworkSet _network;     
        private string _name;
        private ShapeRecordSetGraphicLayer _lineLayer;
        private ShapeRecordSetGraphicLayer _pointLayer;
        private ShapeRecordSet _pointShapeRecordSet;
        private ShapeRecordSet _lineShapeRecordSet;
        /// <summary>
        /// Copied from the child layers' Count each time they are rebuilt.
        /// </summary>
        private int _pointCount;
        private int _lineCount;
        private bool _lineLabelDisplayed = true;
        private bool _pointLabelDisplayed = true;
        /// <summary>
        /// Current extent; GeoReference maps points from this extent, and it is replaced after each
        /// rescale and each rebuild.
        /// </summary>
        private IExtent _extent;
        /// <summary>
        /// Set from the first non-null extent computed in CreateGraphicGroupLayer and never changed
        /// afterwards.
        /// </summary>
        private IExtent _originalExtent;
        /// <summary>
        /// Coordinate system that IsAnchored tests and that the child record sets take; overwritten
        /// from the network in AddNetworkSet and on OnNetworkCrsChanged.
        /// </summary>
        private ICoordinateSystem _crs = CoordinateSystem.GetWgs84();

        private object _pointSymbolRenderer;
        private object _pointLabelRenderer;
        private object _pointSelectionRenderer;
        private Field _pointKeyField;
        private Field _lineKeyField;
        private object _lineSymbolRenderer;
        private object _lineSelectionRenderer;
        private object _lineLabelRenderer;
        private SetCollection _networkSetCollection;
        private SetCollection _shapeRecordSetCollection;
        public string _rendererName = "RendererName";
        private string _id;
       

        #endregion

        #region  Events
        public event EventHandler<StringEventArgs> OnShapeRecordSetLayersUpdated;
        internal virtual void RaiseShapeRecordSetLayersUpdatedEvent(StringEventArgs args)
        {
            // Copying the delegate to a local first means a handler removed after the null check
            // cannot turn the call into a null dereference.
            EventHandler<StringEventArgs> handler = OnShapeRecordSetLayersUpdated;
            if (handler != null)
            {
                handler(this, args);
            }
        }
        #endregion


        #region Constructors ... etc
        /// <summary>
        /// Constructor
        /// </summary>
        private NetworkSetGraphicGroupLayer()
        {
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public NetworkSetGraphicGroupLayer(IMap map, NetworkSet networkSet, SetCollection networkSetCollection, SetCollection shapeRecordSetCollection, IExtent extent)
        {
            Initialize(map, networkSet, networkSetCollection, shapeRecordSetCollection, extent);
        }

        /// <summary>
        /// Order matters: fields must be set before AddNetworkSet, which reads _network and
        /// _extent, and events are subscribed only after the children exist.
        /// </summary>
        protected void Initialize(IMap map, NetworkSet networkSet, SetCollection networkSetCollection, SetCollection shapeRecordSetCollection, IExtent extent)
        {
            // Attached once here; the handler detaches itself after its first call.
            Dispatcher.UnhandledException += Dispatcher_UnhandledException;

            _map = map;
            _network = networkSet;
            _networkSetCollection = networkSetCollection;
            _shapeRecordSetCollection = shapeRecordSetCollection;
            _extent = extent;

            AddNetworkSet(networkSet, extent);
            SubScribe();
        }

        /// <summary>
        /// Gives the network a coordinate system if it has none: the extent's, else WGS84.
        /// </summary>
        private void AddNetworkSet(NetworkSet network, IExtent extent)
        {
            #region init internal properties
            (this as Velroren.Production.Gis.Layer.IBasicLayer).Id = network.Id;
            if (_network.Crs == null)
            {
                if (_extent != null)
                {
                    _network.Crs = _extent.Crs;
                }
                else
                {
                    _network.Crs = CoordinateSystem.GetWgs84();
                }
            }
            _crs = _network.Crs;

            _name = network.Id;
            _lineSymbolRenderer = _network.LineSymbolRenderer;
            _lineLabelRenderer = _network.LineLabelRenderer;
            _lineLabelDisplayed = _network.LineLabelDisplayed;
            _pointLabelDisplayed = _network.PointLabelDisplayed;
            _lineSelectionRenderer = _network.LineSelectionRenderer;
            _pointSymbolRenderer = _network.PointSymbolRenderer;
            _pointLabelRenderer = _network.PointLabelRenderer;
            _pointSelectionRenderer = _network.PointSelectionRenderer;
            _pointKeyField = _network.PointKeyField;
            _lineKeyField = _network.LineKeyField;            
            // The source extent for rescaling is the network's stored extent, not the extent
            // argument, which only gives the target.
            _extent = _network.Extent;

            // adjust to fix screen
            if (!IsAnchored())
            {
                // For screen coordinates the passed extent is adjusted, then every junction is
                // moved into it before any graphics are built.
                extent = GeneralMapUtilities.AdjustExtent(extent);
                AdjustShapeRecordGeometry(extent);
            }

            #endregion


            CreateGraphicGroupLayer();
            SetGroupRenderer();
        }




        /// <summary>
        /// !!This method can only be used for screen crs
        /// </summary>
        private void _map_OnMapExtentUpdated(object sender, EventArgs e)
        {
            if (!IsAnchored())
            {
                IExtent newExtent = _map.CurrentExtent;
                // The current extent is passed through MapUtilities.Expand with factors 0.8 and
                // then AdjustExtent before being used as the target for rescaling.
                newExtent = MapUtilities.Expand(newExtent, 0.8, 0.8);
                newExtent = GeneralMapUtilities.AdjustExtent(newExtent);
                AdjustShapeRecordGeometry(newExtent);
                // Rebuilds both children and all graphics from the moved records.
                CreateGraphicGroupLayer();
            }
        }

        /// <summary>
        /// Junctions are moved first because each edge record is then rebuilt by
        /// ShapeRecord.UpdateShapeRecord from the already moved junction records; swapping the
        /// loops would draw edges at the old positions.
        /// </summary>
        private void AdjustShapeRecordGeometry(IExtent newExtent)
        {
            if (newExtent == null)
            {
                return;
            }
            foreach (IJunction junction in _network.Junctions)
            {
                ShapeRecord shapeRecord = junction.Value;
                // Assumes the junction's shape value is a Point; GeoReference reads its X and Y.
                IShape shape = shapeRecord.GetValue(shapeRecord.ShapeField) as IShape;
                Point fromPoint = shape as Point;
                Point toPoint = GeoReference(fromPoint, newExtent);
                shapeRecord.SetValue(shapeRecord.ShapeField, toPoint);
                // The updated record is written back through BackDoorValue.
                junction.BackDoorValue = shapeRecord;
                
            }
            foreach (IEdge edge in _network.Edges)
            {
                ShapeRecord value = edge.Value;
                ShapeRecord fromValue = edge.FromJunction.Value;
                ShapeRecord toValue = edge.ToJunction.Value;
                ShapeRecord newValue = ShapeRecord.UpdateShapeRecord(value, fromValue, toValue);
                edge.BackDoorValue = newValue;
            }
            // Storing the target as the new source makes the next rescale start from where the
            // points now are.
            _extent = newExtent;
        }
      
        /// <summary>
        /// Linear mapping of a point from _extent to newExtent keeping its relative position; e.g.
        /// from x in 0..100 to 200..400, x = 25 gives ratio 0.25 and 200 + 200 × 0.25 = 250.
        /// </summary>
        private Point GeoReference(Point fromPoint, IExtent newExtent)
        {
            double x = fromPoint.X;
            double y = fromPoint.Y;

            double toWidth = newExtent.Maxx - newExtent.Minx;
            double fromeWidth = _extent.Maxx - _extent.Minx;
            double toHeight = newExtent.Maxy - newExtent.Miny;
            double fromHeight = _extent.Maxy - _extent.Miny;

            double relationX = x - _extent.Minx;
            double relationY = y - _extent.Miny;

            // A zero-width or zero-height source gives ratio 1, so the point lands on the target's
            // Maxx or Maxy edge instead of dividing by zero.
            double widthRatio = 1;
            if (fromeWidth != 0)
            {
                widthRatio = relationX / fromeWidth;
            }
            double heightRatio = 1;
            if (fromHeight != 0)
            {
                heightRatio = relationY / fromHeight;
            }

            double x1 = newExtent.Minx + toWidth * widthRatio;
            double y1 = newExtent.Miny + toHeight * heightRatio;

            Point toPoint = new Point(x1, y1, newExtent.Crs);
            // The new point keeps the old point's Id.
            toPoint.Id = fromPoint.Id;
            return toPoint;
        }
        
            

        #endregion

        #region Internal Methods


        /// <summary>
        /// True when there is no coordinate system or its code differs from the screen coordinate
        /// system's code; false only for screen coordinates.
        /// </summary>
        public bool IsAnchored()
        {
            bool anchor = true;
            if (_crs != null)
            {
                anchor = _crs.Code != CoordinateSystem.GetScreen().Code;
            }
            return anchor;
        }

        private void SetGroupRenderer()
        {
            // Combines both children's renderers under the LINERENDERERNAME and POINTRENDERERNAME
            // keys.
            CustomGroupRenderer groupRenderer = new CustomGroupRenderer();
            groupRenderer.RendererName = _rendererName;
            if (_lineLayer.Renderer != null)
            {
                groupRenderer.SetSymbolRendererer(LINERENDERERNAME, _lineLayer.Renderer);
            }
            if (_pointLayer.Renderer != null)
            {
                groupRenderer.SetSymbolRendererer(POINTRENDERERNAME, _pointLayer.Renderer);                
            }
            
            // If neither child has a renderer, this layer's existing Renderer is left unchanged.
            if (_lineLayer.Renderer != null || _pointLayer.Renderer != null)
            {
                this.Renderer = groupRenderer;
            }
        }
       
        /// <summary>
        /// Rebuilds from scratch: clearing first keeps repeated rebuilds on map extent changes from
        /// stacking duplicate graphics.
        /// </summary>
        private void CreateGraphicGroupLayer()
        {
            Graphics.Clear();

            // The line layer is built first; CreatePointLayer does not depend on it.
            _lineLayer = CreateLineLayer();
            _pointLayer = CreatePointLayer();
            AddGraphics(_pointLayer,_lineLayer);          

            Envelope newExtent = _lineLayer.Extent;
            // Point extent is merged only when the line extent exists; with no line extent the
            // point extent is ignored and _extent stays as it was.
            if (_pointLayer.Extent != null && newExtent != null)
            {
                newExtent.Union(_pointLayer.Extent);
            }
            
            if (newExtent != null)
            {
                _extent = GeometryFactory.Extent(newExtent);                        
                // The stored extent is the combined envelope passed through MapUtilities.Expand
                // with factors 1.1.
                newExtent = MapUtilities.Expand(newExtent,1.1,1.1);
                _extent = GeometryFactory.Extent(newExtent);
                if (_originalExtent == null)
                {
                    _originalExtent = _extent;
                }
            }
        }

        /// <summary>
        /// Lines get Z index 1 and points Z index 2, so junction symbols draw above the edges that
        /// meet at them.
        /// </summary>
        private void AddGraphics(ShapeRecordSetGraphicLayer pointLayer,ShapeRecordSetGraphicLayer lineLayer)
        {
            foreach (ESRI.ArcGIS.Client.Graphic graphic in lineLayer.GetGraphics())
            {
                graphic.SetZIndex(1);           
                this.Graphics.Add(graphic);
            }

            foreach (ESRI.ArcGIS.Client.Graphic graphic in pointLayer.GetGraphics())
            {
                graphic.SetZIndex(2);
                this.Graphics.Add(graphic);
            }
        }

        /// <summary>
        /// Collects junction records by walking the edges, so a junction shared by several edges is
        /// added once thanks to the Match check.
        /// </summary>
        private ShapeRecordSetGraphicLayer CreatePointLayer()
        {
            int edgeCount = _network.EdgeCount;
            _pointShapeRecordSet = new ShapeRecordSet();
            _pointShapeRecordSet.Editable = _network.Editable;
            _pointShapeRecordSet.StorageType = _network.StorageType;
            _pointShapeRecordSet.Crs = _crs;

            // 坐标系无效时，比如某些ESRI接口返回的坐标系可能是无效的（如：Web_Mercator）
            if (!_crs.IsValid())
            {
                _pointShapeRecordSet.Crs = _extent.Crs;
            }


            _pointShapeRecordSet.SymbolRenderer = _pointSymbolRenderer;
            _pointShapeRecordSet.LabelRenderer = _pointLabelRenderer;
            _pointShapeRecordSet.LabelDisplayed = _pointLabelDisplayed;
            _pointShapeRecordSet.SelectionRenderer = _pointSelectionRenderer;
            // Renderers for the Anchor map sub-type are set besides the default ones.
            _pointShapeRecordSet.SetSymbolRenderer(_network.GetPointSymbolRenderer(MapSubType.Anchor), MapSubType.Anchor);
            _pointShapeRecordSet.SetLabelRenderer(_network.GetPointLabelRenderer(MapSubType.Anchor), MapSubType.Anchor);
            _pointShapeRecordSet.SetSelectionRenderer(_network.GetPointSelectionRenderer(MapSubType.Anchor), MapSubType.Anchor);
            _pointShapeRecordSet.KeyField = _pointKeyField;
            _pointShapeRecordSet.Id = _network.Id + "_point";
            foreach (Edge edge in _network.Edges)
            {              
                Junction fromJunction = edge.FromJunction;
                if (fromJunction == null)
                {
                    // A missing junction shows an error and returns null from this method without
                    // building a layer.
                    string message = "CreatePointLayer --> From junction is null in edge " + edge.Id;
                    MapUtilities.ShowException(null, message, true);
                    return null;
                }
                ShapeRecord fromJunctionRecord = edge.FromJunction.Value;


                Junction toJunction = edge.ToJunction;
                if (toJunction == null)
                {
                    string message = "CreatePointLayer --> To junction is null in edge " + edge.Id;
                    MapUtilities.ShowException(null, message, true);
                    return null;
                }
                ShapeRecord toJunctionRecord = edge.ToJunction.Value;
               
                // Null junction records are skipped.
                if (fromJunctionRecord!=null && !_pointShapeRecordSet.Match(fromJunctionRecord))
                {
                    _pointShapeRecordSet.Add(fromJunctionRecord);
                }

                if (toJunctionRecord != null && !_pointShapeRecordSet.Match(toJunctionRecord))
                {
                    _pointShapeRecordSet.Add(toJunctionRecord);
                }
             
            }

            // Junctions with no edge are not reached by the loop above and are added here without
            // a Match check.
            List<IJunction> disconnectedJunctions = _network.GetDisconnectedJunctions();
            foreach (IJunction junction in disconnectedJunctions)
            {
                ShapeRecord junctionRecord = junction.Value;
                _pointShapeRecordSet.Add(junctionRecord);              
            }
  
            // This assignment replaces the key field set from _pointKeyField above, so the point
            // set's final key is NetworkSet.JunctionIdField, with the junction name as tooltip
            // field.
            _pointShapeRecordSet.KeyField = NetworkSet.JunctionIdField;
            List<IField> tipFields = new List<IField>();
            tipFields.Add(NetworkSet.JunctionNameField);
            _pointShapeRecordSet.TipFields = tipFields;
            // The child is built with the point renderer key and the shared renderer name, and its
            // Parent is this layer.
            ShapeRecordSetGraphicLayer pointLayer = new ShapeRecordSetGraphicLayer(_map, _pointShapeRecordSet, _shapeRecordSetCollection, _rendererName, POINTRENDERERNAME, true);
            pointLayer.Parent = this;
            _pointCount = pointLayer.Count; ;
            return pointLayer;
        }

        /// <summary>
        /// Each edge contributes one record; the edge's own record is used when it already has a
        /// shape.
        /// </summary>
        private ShapeRecordSetGraphicLayer CreateLineLayer()
        {
            int edgeCount = _network.EdgeCount;
            _lineShapeRecordSet = new ShapeRecordSet();
            _lineShapeRecordSet.Editable = _network.Editable;
            _lineShapeRecordSet.StorageType = _network.StorageType;
            _lineShapeRecordSet.Crs = _crs;

            // 坐标系无效时，比如某些ESRI接口返回的坐标系可能是无效的（如：Web_Mercator）
            if (!_crs.IsValid())
            {
                _lineShapeRecordSet.Crs = _extent.Crs;
            }

            _lineShapeRecordSet.SymbolRenderer = _lineSymbolRenderer;
            _lineShapeRecordSet.LabelRenderer = _lineLabelRenderer;
            _lineShapeRecordSet.LabelDisplayed = _lineLabelDisplayed;
            _lineShapeRecordSet.SelectionRenderer = _lineSelectionRenderer;
            _lineShapeRecordSet.SetSymbolRenderer(_network.GetLineSymbolRenderer(MapSubType.Branch), MapSubType.Branch);
            _lineShapeRecordSet.SetLabelRenderer(_network.GetLineLabelRenderer(MapSubType.Branch), MapSubType.Branch);
            _lineShapeRecordSet.SetSelectionRenderer(_network.GetLineSelectionRenderer(MapSubType.Branch), MapSubType.Branch);
            _lineShapeRecordSet.KeyField = _lineKeyField;
            _lineShapeRecordSet.Id = _network.Id + "_line";
            foreach (Edge edge in _network.Edges)
            {
                ShapeRecord currentValue = edge.Value;
                // Unlike CreatePointLayer there is no null check on FromJunction or ToJunction
                // here.
                ShapeRecord fromValue = edge.FromJunction.Value;
                ShapeRecord toValue = edge.ToJunction.Value;
                ShapeRecord newCurrentValue = edge.Value;               

                IShape newShape = newCurrentValue.GetValue(newCurrentValue.ShapeField) as IShape;
                if (newShape == null)
                {
                    // Edges without a stored shape get one built by ShapeRecord.UpdateShapeRecord
                    // from their edge and junction records.
                    newCurrentValue=ShapeRecord.UpdateShapeRecord(currentValue, fromValue, toValue);
                    newShape = newCurrentValue.GetValue(newCurrentValue.ShapeField) as IShape;
                }

                // setup shape type
                if (_lineShapeRecordSet.ShapeType == ShapeType.Empty)
                {
                   IField shapeField=currentValue.ShapeField;                    
                   ShapeType shapeType = newShape.ShapeType;
                   _lineShapeRecordSet.ShapeType = shapeType;
                }

                _lineShapeRecordSet.Add(newCurrentValue);
            }   
            // As for points, the final key is NetworkSet.EdgeIdField and the tooltip field is the
            // edge name.
            _lineShapeRecordSet.KeyField = NetworkSet.EdgeIdField;
            List<IField> tipFields = new List<IField>();
            tipFields.Add(NetworkSet.EdgeNameField);
            _lineShapeRecordSet.TipFields = tipFields;

            ShapeRecordSetGraphicLayer lineLayer = new ShapeRecordSetGraphicLayer(_map, _lineShapeRecordSet, _shapeRecordSetCollection, _rendererName, LINERENDERERNAME, true);
            lineLayer.Parent = this;
            _lineCount = lineLayer.Count;
            return lineLayer;
           
        }
        #endregion

        /// <summary>
        /// Finalizer also detaches the map and network handlers, like Dispose.
        /// </summary>
        ~NetworkSetGraphicGroupLayer()
        {
            UnSubScribe();
        }

        private void SubScribe()
        {
            // Keeps this layer reachable from the map and the network until UnSubScribe runs.
            _map.OnMapExtentUpdated += new EventHandler<EventArgs>(_map_OnMapExtentUpdated);
            _network.OnNetworkCrsChanged += new EventHandler<EventArgs>(HandleNetworkCrsChanged);
        }

        private void UnSubScribe()
        {
            _map.OnMapExtentUpdated -= _map_OnMapExtentUpdated;
            _network.OnNetworkCrsChanged -= HandleNetworkCrsChanged;
        }

        /// <summary>
        /// Tracks the network's new coordinate system, which changes what IsAnchored returns on
        /// later map extent updates; the sender must be a NetworkSet.
        /// </summary>
        private void HandleNetworkCrsChanged(object sender, EventArgs e)
        {                      
            NetworkSet network = sender as NetworkSet;
            _crs = network.Crs;
           
            if (IsAnchored())
            {
                double spacing = _network.EdgeIntervalLength;
            }                          
        }

        #region Public Properties
        public NetworkSet Network
        {
            get { return _network; }
            // Replacing the network does not move event subscriptions or rebuild the child layers.
            set
            {
                _network = value;
               
            }
        }

        /// <summary>
        /// Explicit interface implementation; keeps _id and the base ArcGIS layer ID equal.
        /// </summary>
        string Velroren.Production.Gis.Layer.IBasicLayer.Id
        {
			get { return _id; }
			set	
			{				
				_id = value;
                base.ID = value;
			}
		}
        #endregion
        #region Disposable

        public void Dispose()
        {
            UnSubScribe();            
        }
        #endregion

        /// <summary>
        /// Marks an unhandled dispatcher exception as handled only when
        /// MapUtilities.IsIgnorableException accepts it.
        /// </summary>
        private void Dispatcher_UnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            if (e != null)
            {
                if (MapUtilities.IsIgnorableException(e.Exception))
                {
                    e.Handled = true;
                }
            }

            // Detaching here means this layer sees at most one unhandled dispatcher exception
            // after Initialize.
            Dispatcher.UnhandledException -= Dispatcher_UnhandledException;
        }


    }
}
