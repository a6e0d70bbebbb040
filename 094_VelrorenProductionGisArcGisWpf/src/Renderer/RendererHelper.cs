/*
 * Reads and writes a layer's symbol fill and outline colors, and gets or sets the label renderer
 * of layers and data sets. Each color method resolves a symbol the same way: with a renderer it
 * asks SymbolHelper.Symbol using the renderer and legend, and without one it takes the first
 * legend item's SourceSymbol. Getters return black when no symbol is found, and setters then do
 * nothing. The label renderer methods unwrap a graphic layer to its underlying set and read or
 * write that set's LabelRenderer.
 */
using System.Drawing;

using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;

using Velroren.Production.Gis.ArcGisWpf.Layer;
using Velroren.Production.Gis.ArcGisWpf.Symbol;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Toc;
using Velroren.Production.Gis.Utilities;

using SymbolHelper = Velroren.Production.Gis.ArcGisWpf.Symbol.SymbolHelper;
using GisSymbolHelper = Velroren.Production.Gis.Symbol.SymbolHelper;

namespace Velroren.Production.Gis.ArcGisWpf.Renderer
{
    /// <summary>
    /// Has only static members and keeps no state between calls.
    /// </summary>
    public class RendererHelper
    {
        /// <summary>
        /// Obtains the color
        /// </summary>
        public static Color GetColor(object renderer, LegendItemCollection legend)
        {
            // Black is the result whenever no symbol resolves, for example a null renderer with an
            // empty legend.
            var color = Color.Black;

            // With a null renderer the legend's Count is read unchecked, so the legend must not be
            // null on that path.
            if (renderer != null)
            {
                // Obtain it from the renderer
                ISymbol symbol = SymbolHelper.Symbol(renderer, legend) as ISymbol;
                // The as cast gives null when the resolved object is not an ISymbol, and the
                // default black is kept.
                if (symbol != null)
                	color = symbol.Color;
            }
            else
            {
                // Obtain it from the legend
                if (legend.Count > 0)
                {
                    // Only the first legend item is consulted; any later items are ignored.
                    LegendItem legendItem = legend[0];
                    ISymbol symbol = legendItem.SourceSymbol;
                    if (symbol != null)
	                	color = symbol.Color;
                }
            }

            return color;
        }
        
        /// <summary>
        /// Sets the color if there is a renderer else it sets the color for the legend
        /// </summary>
        public static void SetColor(object renderer, Color color, LegendItemCollection legend)
        {
            // Uses the same resolution as GetColor, so a color set here is what GetColor reads
            // back for the same renderer and legend.
            if (renderer != null)
            {
                ISymbol symbol = SymbolHelper.Symbol(renderer, legend) as ISymbol;
                if (symbol != null)
                {
                    // If no ISymbol resolves, the call ends without changing anything or reporting
                    // it.
                    symbol.Color = color;
                }
            }
            else
            {
                // Set it to the legend
                if (legend.Count > 0)
                {
                    LegendItem legendItem = legend[0];
                    ISymbol symbol = legendItem.SourceSymbol;
                    if (symbol != null)
                        symbol.Color = color;
                }
            }
        }
        
        /// <summary>
        /// Follows GetColor's resolution but reads the outline through
        /// GisSymbolHelper.GetOutlineColor, again defaulting to black.
        /// </summary>
        internal static Color GetOutlineColor(object renderer, LegendItemCollection legend)
        {
            var color = Color.Black;

            if (renderer != null)
            {
                // Obtain it from the renderer
                ISymbol symbol = SymbolHelper.Symbol(renderer, legend) as ISymbol;
                if (symbol != null)
                    color = GisSymbolHelper.GetOutlineColor(symbol);
            }
            else
            {
                // Obtain it from the legend
                if (legend.Count > 0)
                {
                    LegendItem legendItem = legend[0];
                    ISymbol symbol = legendItem.SourceSymbol;
                    if (symbol != null)
                        color = GisSymbolHelper.GetOutlineColor(symbol);
                }
            }

            return color;
        }
        
        /// <summary>
        /// Follows SetColor's resolution but writes the outline through
        /// GisSymbolHelper.SetOutlineColor.
        /// </summary>
        internal static void SetOutlineColor(object renderer, Color color, LegendItemCollection legend)
        {
            if (renderer != null)
            {
                // Update the renderer
                ISymbol symbol = SymbolHelper.Symbol(renderer, legend) as ISymbol;
                if (symbol != null)
                {
                    GisSymbolHelper.SetOutlineColor(symbol, color);
                }
            }
            else
            {
                // Just apply it to the legend
                if (legend.Count > 0)
                {
                    LegendItem legendItem = legend[0];
                    ISymbol symbol = legendItem.SourceSymbol;
                    if (symbol != null)
                        GisSymbolHelper.SetOutlineColor(symbol, color);
                }
            }
        }

        /// <summary>
        /// LabelRenderer
        /// </summary>
        public static object LabelRenderer(object layerOrSet)
        {
            // Stays null for null input or for any object that is none of the six recognized
            // types.
            object renderer = null;
            if (layerOrSet != null)
            {
                var shpGl = layerOrSet as ShapeRecordSetGraphicLayer;
                var sfGl = layerOrSet as SpatialFileGraphicLayer;
                var wsGl = layerOrSet as WrapperSetGraphicLayer;
                var shp = layerOrSet as ShapeRecordSet;
                var sf = layerOrSet as SpatialFileSet;
                var ws = layerOrSet as WrapperSet;
                
                // A graphic layer recurses once with its underlying set; a SpatialFileGraphicLayer
                // yields its SpatialFileSet's LabelRenderer, or null if that set is null.
                if (shpGl != null)
                    return LabelRenderer(shpGl.ShapeRecordSet);
                if (sfGl != null)
                    return LabelRenderer(sfGl.SpatialFileSet);
                if (wsGl != null)
                    return LabelRenderer(wsGl.WrapperSet);
                
                // The checks run in order, so the first matching set type supplies the result.
                if (shp != null)
                    renderer = shp.LabelRenderer;
                else if (sf != null)
                    renderer = sf.LabelRenderer;
                else if (ws != null)
                    renderer = ws.LabelRenderer;
            }
            return renderer;
        }

        /// <summary>
        /// Sets the LabelRenderer
        /// </summary>
        public static void SetLabelRenderer(object layerOrSet, object renderer)
        {
            if (layerOrSet != null)
            {
                var shpGl = layerOrSet as ShapeRecordSetGraphicLayer;
                var sfGl = layerOrSet as SpatialFileGraphicLayer;
                var wsGl = layerOrSet as WrapperSetGraphicLayer;
                var shp = layerOrSet as ShapeRecordSet;
                var sf = layerOrSet as SpatialFileSet;
                var ws = layerOrSet as WrapperSet;
                
                // Graphic layers hand the renderer to their underlying set by recursion.
                if (shpGl != null)
                    SetLabelRenderer(shpGl.ShapeRecordSet, renderer);
                else if (sfGl != null)
                    SetLabelRenderer(sfGl.SpatialFileSet, renderer);
                else if (wsGl != null)
                    SetLabelRenderer(wsGl.WrapperSet, renderer);
                
                // After a graphic-layer call these checks still run, but for an object that is
                // only a graphic layer all three casts are null, so nothing further is assigned.
                if (shp != null)
                    shp.LabelRenderer = renderer;
                else if (sf != null)
                    sf.LabelRenderer = renderer;
                else if (ws != null)
                    ws.LabelRenderer = renderer;
            }
        }
    }
}
