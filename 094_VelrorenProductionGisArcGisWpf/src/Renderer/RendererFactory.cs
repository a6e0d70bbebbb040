/*
 * Translates the application's renderer definitions into ArcGIS renderers and symbols. Create
 * checks a definition's runtime type in the order bubble, basic, unique, cluster, hands it to the
 * matching builder, and returns null for any other type. ShapeSymbol does the same for bubble,
 * basic and unique definitions but returns one converted symbol instead of a renderer. Basic
 * definitions become a SimpleRenderer with one symbol, unique definitions a UniqueValueRenderer
 * with one entry per category, and bubble definitions a CustomBubbleRenderer. Font symbols come
 * back from SymbolFactory wrapped in CustomFontSymbol, and the renderer builders unwrap its inner
 * Symbol before using it.
 */
using System;
using Velroren.Production.Gis.Renderer;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Symbols;
using System.Windows;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using System.Collections;

using Velroren.Production.Gis.Symbol;

using Velroren.Production.Gis.ArcGisWpf.Symbol;


namespace Velroren.Production.Gis.ArcGisWpf.Renderer
{
    public class RendererFactory
    {   
        static RendererFactory()
        {
        }

        public static IRenderer ProportionalSymbolRenderer(BubbleRenderer bubbleRenderer)
        {
            return null;            
        }

        static IRenderer ProportionalCustomChartSymbolRenderer(Velroren.Production.Gis.Renderer.ChartRenderer bRenderer, object layer)
        {
            return null;
        }

        public static IRenderer ProportionalCustomColorSymbolRenderer(BubbleColorRenderer bubbleRenderer)
        {
            return null;
        }

        /// <summary>
        /// CustomBubbleRenderer copies its sizing settings from the definition once, in its
        /// constructor.
        /// </summary>
        public static IRenderer ProportionalCustomSymbolRenderer(BubbleRenderer bubbleRenderer, object layer)
        {
            CustomBubbleRenderer render = new CustomBubbleRenderer(bubbleRenderer);
            render.Layer = layer;
            return render;
        }

        public static IRenderer BarrelCustomSymbolRenderer(BarrelRenderer barrelRenderer)
        {
            return null;
        }

        public static IRenderer MultipleCustomSymbolRenderer(MultipleRenderer renderer, object layer)
        {
            return null;            
        }

        static public IRenderer BarrelCustomSymbolRenderer(BarrelRenderer barrelRenderer, object layer)
        {
            return null;
        }

        #region Converts Velroren.Production.Gis RendererS into ESRI RendererS

        /// <summary>
        /// Returns the definition's symbol converted as it is, with no per-value sizing.
        /// </summary>
        internal static object ProportionalSymbol(BubbleRenderer bubbleRenderer)
        {            
            return SymbolFactory.Create(bubbleRenderer.Symbol);
        }

        /// <summary>
        /// Wraps an already converted ArcGIS symbol so that every graphic is drawn with it;
        /// CustomSymbolClusterer uses this for its cluster-of-one symbol.
        /// </summary>
        internal static IRenderer BasicSymbolRenderer(ESRI.ArcGIS.Client.Symbols.Symbol symbol)
        {
            SimpleRenderer render = new SimpleRenderer();
            render.Symbol = symbol;
            return render;
        }
        
        /// <summary>
        /// Each branch converts the symbol through SymbolFactory and casts the result, and the
        /// direct casts throw InvalidCastException if the factory returns anything other than an
        /// ArcGIS symbol. A symbol of none of the five checked types leaves the renderer with no
        /// symbol set.
        /// </summary>
        public static IRenderer BasicSymbolRenderer(BasicRenderer renderer)
        {
            SimpleRenderer render = new SimpleRenderer();
            if ( renderer.Symbol is Velroren.Production.Gis.Symbol.PointSymbol)
            {
                Velroren.Production.Gis.Symbol.PointSymbol symbol = (Velroren.Production.Gis.Symbol.PointSymbol)renderer.Symbol;
                object marker = Velroren.Production.Gis.ArcGisWpf.Symbol.SymbolFactory.Create(symbol);

                ESRI.ArcGIS.Client.Symbols.Symbol sym = (ESRI.ArcGIS.Client.Symbols.Symbol)marker;
                render.Symbol = sym;
            }
            else if (renderer.Symbol is Velroren.Production.Gis.Symbol.FontSymbol)
            {
                Velroren.Production.Gis.Symbol.FontSymbol symbol = (Velroren.Production.Gis.Symbol.FontSymbol)renderer.Symbol;
                object marker = Velroren.Production.Gis.ArcGisWpf.Symbol.SymbolFactory.Create(symbol);

                CustomFontSymbol font = marker as CustomFontSymbol;
                // The inner Symbol of a CustomFontSymbol is used, and it becomes null if that
                // inner object is not an ArcGIS symbol.
                ESRI.ArcGIS.Client.Symbols.Symbol sym = font != null ? font.Symbol as ESRI.ArcGIS.Client.Symbols.Symbol : (ESRI.ArcGIS.Client.Symbols.Symbol)marker;
                render.Symbol = sym;
            }
            else if (renderer.Symbol is Velroren.Production.Gis.Symbol.LineSymbol)
            {
                Velroren.Production.Gis.Symbol.LineSymbol symbol = (Velroren.Production.Gis.Symbol.LineSymbol)renderer.Symbol;
                object marker = Velroren.Production.Gis.ArcGisWpf.Symbol.SymbolFactory.Create(symbol);

                ESRI.ArcGIS.Client.Symbols.Symbol sym = (ESRI.ArcGIS.Client.Symbols.Symbol)marker;
                render.Symbol = sym;
            }
            else if (renderer.Symbol is Velroren.Production.Gis.Symbol.FillSymbol)
            {
                Velroren.Production.Gis.Symbol.FillSymbol symbol = (Velroren.Production.Gis.Symbol.FillSymbol)renderer.Symbol;
                object marker = Velroren.Production.Gis.ArcGisWpf.Symbol.SymbolFactory.Create(symbol);

                ESRI.ArcGIS.Client.Symbols.Symbol sym = (ESRI.ArcGIS.Client.Symbols.Symbol)marker;
                render.Symbol = sym;
            }
            else if (renderer.Symbol is Velroren.Production.Gis.Symbol.BitmapSymbol)
            {
                Velroren.Production.Gis.Symbol.BitmapSymbol symbol = (Velroren.Production.Gis.Symbol.BitmapSymbol)renderer.Symbol;
                object marker = Velroren.Production.Gis.ArcGisWpf.Symbol.SymbolFactory.Create(symbol);

                ESRI.ArcGIS.Client.Symbols.Symbol sym = (ESRI.ArcGIS.Client.Symbols.Symbol)marker;
                render.Symbol = sym;
            }
            return render;
        }
  

        /// <summary>
        /// Builds a UniqueValueRenderer matched on the field named by Field0. The definition must
        /// implement IUniqueRenderer: a failed as-cast leaves unique null, and reading Field0 then
        /// throws NullReferenceException.
        /// </summary>
        public static IRenderer UniqueSymbolRenderer(UniqueRenderer renderer, object layer)
        {
            IUniqueRenderer unique = renderer as IUniqueRenderer;
            ESRI.ArcGIS.Client.UniqueValueRenderer uniqueRenderer = new ESRI.ArcGIS.Client.UniqueValueRenderer();
            string name = unique.Field0.Name;

            uniqueRenderer.Attribute = name;
            object defaultSymbol = SymbolFactory.Create(renderer.DefaultSymbol);
            CustomFontSymbol defaultFont = defaultSymbol as CustomFontSymbol;
            // Values that match no category are drawn with this default symbol, unwrapped from
            // CustomFontSymbol when needed.
            uniqueRenderer.DefaultSymbol = defaultFont != null ? defaultFont.Symbol as ESRI.ArcGIS.Client.Symbols.Symbol : defaultSymbol as ESRI.ArcGIS.Client.Symbols.Symbol;
            System.Collections.ArrayList values = unique.GetValues();
            // Each value is a category value matched against the attribute.
            foreach (object orgValue in values)
            {                   
                object symbol = unique.GetSymbol(orgValue);
                object shapeSymbol = SymbolFactory.Create(symbol);
                ESRI.ArcGIS.Client.Symbols.Symbol shape = shapeSymbol as ESRI.ArcGIS.Client.Symbols.Symbol;

                // If the converted symbol is neither an ArcGIS symbol nor a CustomFontSymbol,
                // shape stays null and the entry is still added without a symbol.
                if (shape == null)
                {
                    CustomFontSymbol font = shapeSymbol as CustomFontSymbol;
                    if (font != null)
                    {
                        shape = font.Symbol as ESRI.ArcGIS.Client.Symbols.Symbol;
                    }
                }

                ESRI.ArcGIS.Client.UniqueValueInfo info = new UniqueValueInfo();
                info.Symbol = shape;                
                // The category value is kept unconverted as the match key.
                info.Value = orgValue;
                uniqueRenderer.Infos.Add(info);
            }            
            return uniqueRenderer;
        }
        /// <summary>
        /// Returns only the converted default symbol, not a per-category symbol.
        /// </summary>
        private static object UniqueSymbol(UniqueRenderer renderer)
        {
            return SymbolFactory.Create(renderer.DefaultSymbol);
        }
        
        internal static IRenderer ChartSymbolRenderer(ChartRenderer  renderer)
        {            
            return null;            
        }

        
        /// <summary>
        /// Unlike BasicSymbolRenderer, this returns the factory result without unwrapping a
        /// CustomFontSymbol.
        /// </summary>
        private static object BasicSymbol(BasicRenderer renderer)
        {
            return SymbolFactory.Create(renderer.Symbol);
        }


        /// <summary>
        /// The first matching type check wins, so a definition type that derives from more than one
        /// checked type takes the earliest branch.
        /// </summary>
        internal static IRenderer Create(object renderer, object layer)
        {
            if (renderer is BubbleRenderer)
            {
                BubbleRenderer bRenderer = (BubbleRenderer)renderer;
                return ProportionalCustomSymbolRenderer(bRenderer, layer);                
            }            
            if (renderer is BasicRenderer)
            {
                BasicRenderer b = (BasicRenderer)renderer;
                return BasicSymbolRenderer(b);
            }
            if (renderer is UniqueRenderer)
            {
                UniqueRenderer b = (UniqueRenderer)renderer;                
                object simpleRenderer = UniqueSymbolRenderer(b, layer);
                IRenderer render = simpleRenderer as IRenderer;
                return render;                
            }
            if (renderer is ClusterRenderer)
            {
                ClusterRenderer b = (ClusterRenderer)renderer;
                // A cluster definition becomes a plain renderer that draws every graphic with its
                // DefaultSymbol; sizing by member count is done in CustomSymbolClusterer.
                return BasicSymbolRenderer(new BasicRenderer() { Symbol = b.DefaultSymbol });
            }
            return null;
        }

        /// <summary>
        /// There is no cluster branch here, so a ClusterRenderer that is not also one of the three
        /// checked types returns null.
        /// </summary>
        internal static object ShapeSymbol(object renderer)
        {
            if (renderer is BubbleRenderer)
            {
                BubbleRenderer b = (BubbleRenderer)renderer;
                return ProportionalSymbol(b);
            }            
            if (renderer is BasicRenderer)
            {
                BasicRenderer b = (BasicRenderer)renderer;
                return BasicSymbol(b);
            }
            if (renderer is UniqueRenderer)
            {
                UniqueRenderer b = (UniqueRenderer)renderer;
                return UniqueSymbol(b);
            }
            return null;
        }

        #endregion
    }
}
