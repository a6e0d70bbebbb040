/*
 * Picks the symbol to draw for a legend's selected item. It tries the item's own source symbol
 * first, then the UniqueRenderer's symbol for the item's value, and last the renderer-only lookup
 * in the other SymbolHelper.
 */
using ESRI.ArcGIS.Client.Symbols;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Toc;

namespace Velroren.Production.Gis.ArcGisWpf.Symbol
{
    public class SymbolHelper
    {
        public static object Symbol(object renderer, LegendItemCollection legend)
        {
            object symbol = null;

            if (legend != null && legend.SelectedLegendItem != null)
            {
                symbol = legend.SelectedLegendItem.SourceSymbol;
                // A selected item without its own symbol falls back to the renderer's per-value
                // lookup, which needs a non-null value.
                if (symbol == null)
                {
                    object lookupValue = legend.SelectedLegendItem.Value;
                    if (lookupValue != null)
                    {
                        // The as-cast yields null when the renderer is not a UniqueRenderer, and
                        // the lookup is then skipped.
                        UniqueRenderer uniqueRenderer = renderer as UniqueRenderer;
                        symbol = uniqueRenderer != null ? uniqueRenderer.GetSymbol(lookupValue) : null;
                    }
                }
            }

            // This is reached with null when there is no legend or selection, or when neither
            // lookup found a symbol, so the renderer alone decides.
            if (symbol == null)
            {
                symbol = Velroren.Production.Gis.Symbol.SymbolHelper.Symbol(renderer);
            }

            return symbol;
        }
    }
}
