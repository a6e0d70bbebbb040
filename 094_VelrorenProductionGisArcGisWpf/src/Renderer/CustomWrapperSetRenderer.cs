using System.Collections.Generic;
using ESRI.ArcGIS.Client;
using Velroren.Production.Gis.ArcGisWpf.Layer;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.ArcGisWpf.Symbol;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Renderer
{
    /// <summary>
    /// Gives each graphic of a wrapper set layer its symbol: the set's draw callback is asked
    /// first, with the graphic's fields, the map extent and the phase (highlighted, selected or
    /// standard); without one, the set's symbol renderer decides, else the graphic keeps its own.
    /// </summary>
    public class CustomWrapperSetRenderer : IRenderer
    {
        private readonly ESRI.ArcGIS.Client.Map _esriMap;
        private readonly WrapperSet _wrapperSet;
        private readonly WrapperSetGraphicLayer _layer;

        public CustomWrapperSetRenderer(ESRI.ArcGIS.Client.Map esriMap, WrapperSet wrapperSet, WrapperSetGraphicLayer layer)
        {
            _esriMap = esriMap;
            _wrapperSet = wrapperSet;
            _layer = layer;
        }

        public ESRI.ArcGIS.Client.Symbols.Symbol GetSymbol(Graphic graphic)
        {
            if (graphic == null)
                return null;
            object symbol;
            if (_wrapperSet.RendererDrawCallBack != null)
            {
                Dictionary<string, object> fieldValues = new Dictionary<string, object>(graphic.Attributes);
                DrawPhase drawPhase = true.Equals(MapUtilities.GetValue(graphic, Data.LayerFieldName.HIGHLIGHTED)) ? DrawPhase.HIGHLIGHT
                    : graphic.Selected ? DrawPhase.SELECTION : DrawPhase.STANDARD;
                string recordId = MapUtilities.GetValue(graphic, Data.LayerFieldName.SHAPERECORDID) as string;
                symbol = _wrapperSet.RendererDrawCallBack(_wrapperSet, recordId, Data.TypeFactory.ShapeType(graphic.Geometry),
                    _esriMap.Extent == null ? null : GeometryFactory.Extent(_esriMap.Extent), fieldValues, drawPhase, _layer.Graphics.Count);
            }
            else if (_wrapperSet.SymbolRenderer != null)
            {
                symbol = SymbolFactory.CreateRendererSymbol(_wrapperSet.SymbolRenderer, graphic);
            }
            else
            {
                symbol = graphic.Symbol;
            }
            CustomFontSymbol fontSymbol = symbol as CustomFontSymbol;
            return (fontSymbol != null ? fontSymbol.Symbol : symbol) as ESRI.ArcGIS.Client.Symbols.Symbol;
        }
    }
}
