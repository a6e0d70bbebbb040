/*
 * Chooses each graphic's symbol by delegating to one of several named renderers, keyed by the
 * value of the graphic's attribute named by RendererName. A missing or non-string value, or a key
 * with no registered renderer, falls back to the symbol already set on the graphic.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Symbols;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.ArcGisWpf.Symbol;
using Velroren.Production.Gis.ArcGisWpf.Utilities;


namespace Velroren.Production.Gis.ArcGisWpf.Renderer
{
    public class CustomGroupRenderer : IRenderer
    {
        private string _rendererName;
        private Dictionary<string, ESRI.ArcGIS.Client.IRenderer> _symbolRenderers = new Dictionary<string, ESRI.ArcGIS.Client.IRenderer>();

        /// <summary>
        /// Keeps the caller's dictionary object itself, so later SetSymbolRendererer calls also
        /// change that dictionary.
        /// </summary>
        public CustomGroupRenderer(Dictionary<string, ESRI.ArcGIS.Client.IRenderer> symbolRenderers)
        {
            _symbolRenderers = symbolRenderers;
        }

        public CustomGroupRenderer()
        {

        }
        #region IRenderer Members

        public ESRI.ArcGIS.Client.Symbols.Symbol GetSymbol(Graphic graphic)
        {
            string rendererName = MapUtilities.GetValue(graphic, RendererName) as string;

            ESRI.ArcGIS.Client.IRenderer renderer = null;
            if (rendererName != null && _symbolRenderers.ContainsKey(rendererName))
            {
                renderer = _symbolRenderers[rendererName];
            }

            ESRI.ArcGIS.Client.Symbols.Symbol sym = null;
            if (renderer == null)
            {
                sym = graphic.Symbol;
            }
            else
            {
                sym = renderer.GetSymbol(graphic);
            }
            return sym;
        }

        public void SetSymbolRendererer(string name, ESRI.ArcGIS.Client.IRenderer renderer)
        {
            // Assigning through the indexer replaces any renderer already registered under the
            // same name.
            _symbolRenderers[name] = renderer;
        }

        public ESRI.ArcGIS.Client.IRenderer GetSymbolRendererer(string name)
        {
            // Unlike GetSymbol, this throws KeyNotFoundException for an unknown name.
            return _symbolRenderers[name];
        }

        public string RendererName
        {
            get
            {
                return _rendererName;
            }
            set
            {
                _rendererName = value;
            }
        }
        #endregion
    }
}
