using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;
using ESRI.ArcGIS.Client;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.ArcGisWpf.Symbol;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;
using Extent = Velroren.Production.Gis.Shape.Extent;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// The map's annotation layer: each graphic shape added through the map becomes one graphic,
    /// drawn with the shape's symbol in the map's coordinate system and kept under the shape's id.
    /// A click on the graphic is raised on the graphic shape. Shapes with a Custom element go to
    /// GraphicElementLayer instead.
    /// </summary>
    public class GraphicLayer : GraphicsLayer, IBasicLayer, IDisposable
    {
        private readonly IMap _map;
        private readonly int _zIndex;
        private string _id;
        private readonly Dictionary<string, IGraphicShape> _graphicsById = new Dictionary<string, IGraphicShape>();
        private readonly Dictionary<string, Graphic> _graphics = new Dictionary<string, Graphic>();

        public GraphicLayer(IMap map, int zIndex)
        {
            _map = map;
            _zIndex = zIndex;
        }

        public List<IGraphicShape> GraphicShapes
        {
            get { return new List<IGraphicShape>(_graphicsById.Values); }
        }

        /// <summary>
        /// Adds a graphic for the shape, replacing one with the same id; null when the shape has
        /// no geometry the map can draw.
        /// </summary>
        public Graphic AddGraphic(IGraphicShape graphicShape)
        {
            if (graphicShape == null || graphicShape.Shape == null)
                return null;
            ESRI.ArcGIS.Client.Geometry.Geometry geometry = GeometryFactory.Create(graphicShape.Shape, _map.Crs);
            if (geometry == null)
                return null;
            string id = graphicShape.Shape.Id ?? Guid.NewGuid().ToString();
            RemoveGraphic(id);

            Graphic graphic = new Graphic();
            graphic.Geometry = geometry;
            object symbol = SymbolFactory.Create(graphicShape.Symbol);
            CustomFontSymbol fontSymbol = symbol as CustomFontSymbol;
            graphic.Symbol = (fontSymbol != null ? fontSymbol.Symbol : symbol) as ESRI.ArcGIS.Client.Symbols.Symbol;
            MapUtilities.SetValue(graphic, Data.LayerFieldName.ID, id);
            if (graphicShape.Shape.Name != null)
                MapUtilities.SetValue(graphic, Data.LayerFieldName.NAME, graphicShape.Shape.Name);
            graphic.SetZIndex(_zIndex);
            graphic.MouseLeftButtonUp += graphic_MouseLeftButtonUp;

            _graphicsById[id] = graphicShape;
            _graphics[id] = graphic;
            Graphics.Add(graphic);
            return graphic;
        }

        internal void AddGraphics(List<IGraphicShape> graphicShapes)
        {
            foreach (IGraphicShape graphicShape in graphicShapes)
            {
                AddGraphic(graphicShape);
            }
        }

        /// <summary>
        /// Adds the shape and, at the shape's place, its text drawn with the text's symbol.
        /// </summary>
        internal void AddGraphic(IGraphicShape graphicShape, IGraphicText graphicText)
        {
            Graphic graphic = AddGraphic(graphicShape);
            if (graphic == null || graphicText == null)
                return;
            ESRI.ArcGIS.Client.Symbols.TextSymbol textSymbol = SymbolFactory.TextMarker(graphicText.Symbol as Gis.Symbol.TextSymbol ?? new Gis.Symbol.TextSymbol());
            textSymbol.Text = graphicText.Text;
            Graphic text = new Graphic { Geometry = graphic.Geometry.Extent.GetCenter(), Symbol = textSymbol };
            MapUtilities.SetValue(text, Data.LayerFieldName.PARENTID, MapUtilities.GetValue(graphic, Data.LayerFieldName.ID));
            text.SetZIndex(_zIndex);
            Graphics.Add(text);
        }

        internal Graphic Get(string id)
        {
            Graphic graphic;
            return id != null && _graphics.TryGetValue(id, out graphic) ? graphic : null;
        }

        internal bool Has(string id)
        {
            return id != null && _graphicsById.ContainsKey(id);
        }

        /// <summary>
        /// Removes the shape's graphic and its text.
        /// </summary>
        internal void RemoveGraphic(string id)
        {
            Graphic graphic = Get(id);
            if (graphic == null)
                return;
            graphic.MouseLeftButtonUp -= graphic_MouseLeftButtonUp;
            Graphics.Remove(graphic);
            for (int index = Graphics.Count - 1; index >= 0; --index)
            {
                if (id.Equals(MapUtilities.GetValue(Graphics[index], Data.LayerFieldName.PARENTID)))
                    Graphics.RemoveAt(index);
            }
            _graphics.Remove(id);
            _graphicsById.Remove(id);
        }

        /// <summary>
        /// The union of the graphics' extents; null when the layer is empty.
        /// </summary>
        public IExtent Extent
        {
            get
            {
                bool validExtent = false;
                ESRI.ArcGIS.Client.Geometry.Envelope envelope = GraphicLayerUtilities.GetAreaOfInterest(Graphics, _map.Crs, ref validExtent);
                return envelope == null ? null : GeometryFactory.Extent(envelope);
            }
        }

        internal void Clear()
        {
            Dispatcher.Invoke(new Action(ClearUI), DispatcherPriority.Normal);
        }

        private void ClearUI()
        {
            foreach (Graphic graphic in _graphics.Values)
            {
                graphic.MouseLeftButtonUp -= graphic_MouseLeftButtonUp;
            }
            _graphics.Clear();
            _graphicsById.Clear();
            Graphics.Clear();
        }

        private void graphic_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            string id = MapUtilities.GetValue(sender as Graphic, Data.LayerFieldName.ID) as string;
            GraphicShape graphicShape = (id != null && _graphicsById.ContainsKey(id) ? _graphicsById[id] : null) as GraphicShape;
            if (graphicShape != null)
                graphicShape.RaiseGraphicClickEvent(graphicShape);
        }

        string IBasicLayer.Id
        {
            get { return _id; }
            set
            {
                _id = value;
                ID = value;
            }
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
