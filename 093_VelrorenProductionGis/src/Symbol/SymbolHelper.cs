/*
 * Reads and writes the visual attributes of renderers and symbols by checking the runtime type of
 * an untyped argument and casting to the matching class. Symbol maps a renderer to its main or
 * default symbol, and GetColor and SetColor go through it, so those two take a renderer while the
 * other methods take a symbol. Getters fall back to a fixed value such as 0, black, false or null
 * when the object is null or its type lacks the attribute. Most setters return false for null or
 * unsupported types and true once the value is written.
 */
using System;
using System.Drawing;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// Helps get the VISUAL attributes of a symbol
    /// </summary>
    public class SymbolHelper
    {
        /// <summary>
        /// returns the symbol used in the given renderer
        /// </summary>
        public static object Symbol(object renderer)
        {
            // Stays null unless a branch assigns it, so a renderer type matching no branch reaches
            // the final return with null.
            object symbol = null;
            if (renderer != null)
            {
                // Type checks run top to bottom and the first match decides, so if one renderer
                // class derives from another, the more specific one has to be tested earlier.
                if (renderer is BubbleRenderer)
                {
                    BubbleRenderer bubble = (BubbleRenderer)renderer;
                    return bubble.Symbol;
                }

                else if (renderer is BasicRenderer)
                {
                    BasicRenderer basic = (BasicRenderer)renderer;
                    return basic.Symbol;
                }
                else if (renderer is UniqueRenderer)
                {
                    // A unique renderer reports its DefaultSymbol, not any per-value symbol it may
                    // hold.
                    UniqueRenderer unique = (UniqueRenderer)renderer;
                    return unique.DefaultSymbol;
                }
                else if (renderer is ChartRenderer)
                {
                    ChartRenderer chart = (ChartRenderer)renderer;
                    return chart.Symbol;
                }
                else if (renderer is PointLabelRenderer)
                {
                    PointLabelRenderer pointLabel = (PointLabelRenderer)renderer;
                    return pointLabel.Symbol;
                }
                else if (renderer is PointStackedLabelRenderer)
                {
                    PointStackedLabelRenderer pointStacked = (PointStackedLabelRenderer)renderer;
                    return pointStacked.Symbol;
                }
                else if (renderer is LineLabelRenderer)
                {
                    LineLabelRenderer lineLabel = (LineLabelRenderer)renderer;
                    return lineLabel.Symbol;
                }
               
                else if (renderer is GraphicRenderer)
                {
                    GraphicRenderer graphic = (GraphicRenderer)renderer;
                    return graphic.DefaultSymbol;
                }
                else if (renderer is ExtentCountDependentRenderer)
                {
                    ExtentCountDependentRenderer rule = (ExtentCountDependentRenderer)renderer;
                    symbol = null;
                    // Takes the first key in the range map's enumeration order and passes the
                    // value stored under it back into Symbol, so a nested renderer resolves to its
                    // own symbol. An empty map gives null.
                    if (rule.RangeRenderers.Values.Count > 0)
                    {
                        var keys = rule.RangeRenderers.Keys.GetEnumerator();
                        // MoveNext has to run before Current is read, and the Count check above
                        // guarantees a first key exists.
                        keys.MoveNext();
                        symbol = rule.RangeRenderers[keys.Current];
                        return Symbol(symbol);
                    }
                    return symbol;
                }
                else if (renderer is ClusterRenderer)
                {
                    // Cluster renderers, like graphic and unique renderers, answer with their
                    // DefaultSymbol.
                    ClusterRenderer cluster = (ClusterRenderer)renderer;
                    return cluster.DefaultSymbol;
                }
            }

            return symbol;

        }

        /// <summary>
        /// help to get the basic type of vector shape for a given symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static Velroren.Production.Gis.Data.ShapeType GetSymbolType(object symbol)
        {
            // UNKNOWN is also the result for null and for any type not listed, since an is-check
            // on null is false.
            ShapeType type = ShapeType.UNKNOWN;
            // Point, font, bitmap, chart and bubble symbols all map to POINT, LineSymbol maps to
            // LINE and FillSymbol to POLYGON, and the first matching check wins.
            if (symbol is PointSymbol)
            {
                type = ShapeType.POINT;
            }
            else if (symbol is FontSymbol)
            {
                type = ShapeType.POINT;
            }
            else if (symbol is LineSymbol)
            {
                type = ShapeType.LINE;
            }
            else if (symbol is BitmapSymbol)
            {
                type = ShapeType.POINT;
            }
            else if (symbol is ChartSymbol)
            {
                type = ShapeType.POINT;
            }
            else if (symbol is FillSymbol)
            {
                type = ShapeType.POLYGON;
            }
            else if (symbol is BubbleSymbol)
            {
                type = ShapeType.POINT;
            }

            return type;

        }

        /// <summary>
        /// get the size of the symbol border/outline
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static int GetOutlineSize(object symbol)
        {
            // Only ChartSymbol and BubbleSymbol carry an outline size, and every other type, as
            // well as null, reports 0.
            if (symbol != null)
            {
                if (symbol is PointSymbol)
                {
                    return 0;
                }
                else if (symbol is FontSymbol)
                {
                    return 0;
                }
                else if (symbol is LineSymbol)
                {
                    return 0;
                }
                else if (symbol is BitmapSymbol)
                {
                    return 0;
                }
                else if (symbol is ChartSymbol)
                {
                    return ((ChartSymbol)symbol).OutlineSize;
                }
                else if (symbol is FillSymbol)
                {
                    return 0;
                }
                else if (symbol is BubbleSymbol)
                {
                    return ((BubbleSymbol)symbol).OutlineSize;
                }

            }
            return 0;
        }

        /// <summary>
        /// set the size of the symbol border/outline
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static bool SetOutlineSize(object symbol, double size)
        {
            // Only chart and bubble symbols accept an outline size, and anything else returns
            // false unchanged. The int cast truncates toward zero, so 2.9 becomes 2 and -0.5
            // becomes 0.
            bool status = true;
            if (symbol != null)
            {
                if (symbol is ChartSymbol)
                {
                    ((ChartSymbol)symbol).OutlineSize = (int)size;
                }
                else if (symbol is BubbleSymbol)
                {
                    ((BubbleSymbol)symbol).OutlineSize = (int)size;
                }
                else
                    status = false;
            }
            else
                status = false;
            return status;
        }

        /// <summary>
        /// set size of the symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static bool SetSize(object symbol, double size)
        {
            // Starts false, so a null symbol returns false.
            bool status = false;
            if (symbol != null)
            {
                // Writes through the ISymbol interface rather than a concrete class, and the
                // double is truncated, so 12.8 becomes 12. The result is true whenever the symbol
                // is non-null.
                ISymbol isymbol = symbol as ISymbol;
                isymbol.Size = (int)size;
                status = true;
            }
            return status;
        }

        /// <summary>
        /// get the color of the symbol border/outline
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static Color GetOutlineColor(object symbol)
        {
            if (symbol != null)
            {
                // Point, chart and bubble symbols store their own outline color, while font, line
                // and bitmap symbols have none here and report black.
                if (symbol is PointSymbol)
                {
                    return ((PointSymbol)symbol).OutlineColor;
                }
                else if (symbol is FontSymbol)
                {
                    return Color.Black;
                }
                else if (symbol is LineSymbol)
                {
                    return Color.Black;
                }
                else if (symbol is BitmapSymbol)
                {
                    return Color.Black;
                }
                else if (symbol is ChartSymbol)
                {
                    return ((ChartSymbol)symbol).OutlineColor;
                }
                else if (symbol is FillSymbol)
                {
                    // A fill symbol's outline is a separate object, and without one the color
                    // falls back to black.
                    Color c = Color.Black;
                    FillSymbol fill = symbol as FillSymbol;
                    if (fill.Outline != null)
                    {
                        c = fill.Outline.Color;
                    }
                    return c;
                }
                else if (symbol is BubbleSymbol)
                {
                    return ((BubbleSymbol)symbol).OutlineColor;
                }
            }
            // Black is also the answer for null and unlisted types, so it cannot be told apart
            // from a real black outline.
            return Color.Black;
        }

        /// <summary>
        /// set the color of the border/outline
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public static bool SetOutlineColor(object symbol, Color color)
        {
            bool status = true;
            if (symbol != null)
            {
                // Font, line and bitmap symbols are not handled here and yield false.
                if (symbol is PointSymbol)
                {
                    ((PointSymbol)symbol).OutlineColor = color;
                }
                else if (symbol is ChartSymbol)
                {
                    ((ChartSymbol)symbol).OutlineColor = color;
                }
                else if (symbol is BubbleSymbol)
                {
                    ((BubbleSymbol)symbol).OutlineColor = color;
                }
                else if (symbol is FillSymbol)
                {

                    FillSymbol fill = symbol as FillSymbol;
                    // A fill symbol with no outline object cannot take a color, so the call
                    // reports false.
                    if (fill.Outline != null)
                    {
                        fill.Outline.Color = color;
                        // Assigning Outline back to itself runs the FillSymbol's Outline setter
                        // once more, after the color has changed.
                        fill.Outline = fill.Outline;
                    }
                    else
                        status = false;
                }
                else
                    status = false;
            }
            else
                status = false;
            return status;
        }

        /// <summary>
        /// gets the outline setting of a symbol
        /// </summary>
        /// <param name="symbol"></param>
        public static bool GetOutline(object symbol)
        {
            bool status = false;
            if (symbol != null)
            {
                // Only point, chart and bubble symbols have an outline switch, and everything
                // else, including null, reads as false.
                if (symbol is PointSymbol)
                {
                    return ((PointSymbol)symbol).Outline;
                }
                else if (symbol is ChartSymbol)
                {
                    return ((ChartSymbol)symbol).Outline;
                }
                else if (symbol is BubbleSymbol)
                {
                    return ((BubbleSymbol)symbol).Outline;
                }
            }
            return status;
        }

        /// <summary>
        /// sets the outline setting of a symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="status"></param>
        public static bool SetOutline(object symbol, bool status)
        {
            bool ok = true;
            if (symbol != null)
            {
                // Accepts the same three types as GetOutline, and any other type, or null, returns
                // false without changes.
                if (symbol is PointSymbol)
                {
                    ((PointSymbol)symbol).Outline = status;
                }
                else if (symbol is ChartSymbol)
                {
                    ((ChartSymbol)symbol).Outline = status;
                }
                else if (symbol is BubbleSymbol)
                {
                    ((BubbleSymbol)symbol).Outline = status;
                }
                else
                    ok = false;
            }
            else
                ok = false;

            return ok;
        }
    
        /// <summary>
        /// get the transparency of the symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static double GetTransparency(object symbol)
        {
            if (symbol != null)
            {
                // All seven symbol classes expose Transparency. Null or an unknown type reads as
                // 0, the same value a symbol with transparency 0 gives.
                if (symbol is PointSymbol)
                {
                    return ((PointSymbol)symbol).Transparency;
                }
                else if (symbol is FontSymbol)
                {
                    return ((FontSymbol)symbol).Transparency;
                }
                else if (symbol is LineSymbol)
                {
                    return ((LineSymbol)symbol).Transparency;
                }
                else if (symbol is BitmapSymbol)
                {
                    return ((BitmapSymbol)symbol).Transparency;
                }
                else if (symbol is ChartSymbol)
                {
                    return ((ChartSymbol)symbol).Transparency;
                }
                else if (symbol is FillSymbol)
                {
                    return ((FillSymbol)symbol).Transparency;
                }
                else if (symbol is BubbleSymbol)
                {
                    return ((BubbleSymbol)symbol).Transparency;
                }
            }
            return 0;
        }
       
        /// <summary>
        /// set the transparency of the symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="transparency"></param>
        /// <returns></returns>
        public static bool SetTransparency(object symbol, double transparency)
        {
            bool status = true;
            if (symbol != null)
            {
                // Handles the same seven classes as GetTransparency and stores the value as given,
                // with no range check here.
                if (symbol is PointSymbol)
                {
                    ((PointSymbol)symbol).Transparency = transparency;
                }
                else if (symbol is LineSymbol)
                {
                    ((LineSymbol)symbol).Transparency = transparency;
                }
                else if (symbol is BitmapSymbol)
                {
                    ((BitmapSymbol)symbol).Transparency = transparency;
                }
                else if (symbol is ChartSymbol)
                {
                    ((ChartSymbol)symbol).Transparency = transparency;
                }
                else if (symbol is BubbleSymbol)
                {
                    ((BubbleSymbol)symbol).Transparency = transparency;
                }
                else if (symbol is FontSymbol)
                {
                    ((FontSymbol)symbol).Transparency = transparency;
                }
                else if (symbol is FillSymbol)
                {
                    ((FillSymbol)symbol).Transparency = transparency;
                }
                else
                    status = false;
            }
            else
                status = false;
            // Stays true only when one of the seven branches wrote the value.
            return status;
        }
        
        
        /// <summary>
        /// get the opacity of the symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static double GetOpacity(object symbol)
        {
           // Takes the complement of the transparency fraction, so a transparency of 40 gives 0.6.
           return Velroren.Production.Gis.Utilities.GeneralMapUtilities.GetOpacity(GetTransparency(symbol));
        }

       
        /// <summary>
        /// gets the color of the renderers symbol
        /// </summary>
        /// <param name="renderer"></param>
        /// <returns></returns>
        public static Color GetColor(object renderer)
        {
            // Takes a renderer, not a symbol. The renderer is resolved through Symbol, and unless
            // the result implements ISymbol, black is returned.
            ISymbol symbol = SymbolHelper.Symbol(renderer) as ISymbol;
            if (symbol == null)
                return Color.Black;
            return symbol.Color;
        }

        /// <summary>
        /// sets the color of the renderers symbol
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="color"></param>
        public static void SetColor(object renderer, Color color)
        {
            // Resolves the renderer's symbol the same way as GetColor. When none is found the call
            // does nothing, and because it returns void, the caller gets no sign of it.
            ISymbol symbol = SymbolHelper.Symbol(renderer) as ISymbol;
            if (symbol != null)
            {
                symbol.Color = color;
            }
        }

        /// <summary>
        /// Get the label size for a given label symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static int GetLabelSize(object symbol)
        {
            // Label attributes apply only to TextSymbol, so any other object, or null, gives size
            // 0.
            if (symbol != null)
            {
                if (symbol is TextSymbol)
                {
                    return ((TextSymbol)symbol).Size;
                }
            }
            return 0;
        }

        /// <summary>
        /// Set the label size for a given symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="size"></param>
        public static bool SetLabelSize(object symbol, int size)
        {
            bool ok = true;
            if (symbol != null)
            {
                // Non-text symbols and null return false and are left unchanged.
                if (symbol is TextSymbol)
                {
                    ((TextSymbol)symbol).Size = size;
                }
                else
                    ok = false;
            }
            else
                ok = false;

            return ok;
        }
        
        /// <summary>
        /// Set the label halo size for a given symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="size"></param>
        public static bool SetLabelHaloSize(object symbol, double size)
        {
            // Halo size is passed through as a double, unlike SetLabelSize, which takes an int.
            bool ok = true;
            if (symbol != null)
            {
                if (symbol is TextSymbol)
                {
                    ((TextSymbol)symbol).HaloSize = size;
                }
                else
                    ok = false;
            }
            else
                ok = false;

            return ok;
        }

        /// <summary>
        /// Get the label color for a given label symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static Color GetLabelColor(object symbol)
        {
            if (symbol != null)
            {
                // A non-text symbol or null gives black.
                if (symbol is TextSymbol)
                {
                    return ((TextSymbol)symbol).Color;
                }              
            }
            return Color.Black;
        }

        /// <summary>
        /// Set the label color for a given symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="color"></param>
        public static bool SetLabelColor(object symbol, Color color)
        {
            bool ok = true;
            if (symbol != null)
            {
                if (symbol is TextSymbol)
                {
                    ((TextSymbol)symbol).Color = color;
                }
                else
                    ok = false;
            }
            else
                ok = false;

            return ok;
        }

        /// <summary>
        /// Get the label halo color for a given label symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static Color GetLabelHaloColor(object symbol)
        {
            if (symbol != null)
            {
                // Same fallback as GetLabelColor: black for anything that is not a TextSymbol.
                if (symbol is TextSymbol)
                {
                    return ((TextSymbol)symbol).HaloColor;
                }
            }
            return Color.Black;
        }

        /// <summary>
        /// Set the label halo color for a given symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="color"></param>
        public static bool SetLabelHaloColor(object symbol, Color color)
        {
            bool ok = true;
            if (symbol != null)
            {
                if (symbol is TextSymbol)
                {
                    ((TextSymbol)symbol).HaloColor = color;
                }
                else
                    ok = false;
            }
            else
                ok = false;

            return ok;
        }

        /// <summary>
        /// Get the label halo setting for a given label symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static bool GetLabelHalo(object symbol)
        {
            // A non-text symbol or null reads as having no halo.
            bool ok = false;
            if (symbol != null)
            {
                if (symbol is TextSymbol)
                {
                    return ((TextSymbol)symbol).Halo;
                }

            }
            return ok;
        }

        public static bool SetLabelHalo(object symbol, bool halo)
        {
            // Returns true only after writing Halo on a TextSymbol.
            bool ok = true;
            if (symbol != null)
            {
                if (symbol is TextSymbol)
                {
                    ((TextSymbol)symbol).Halo = halo;
                }
                else
                    ok = false;
            }
            else
                ok = false;

            return ok;
        }

        public static String GetLabelFontStyle(object symbol)
        {
            if (symbol != null)
            {
                if (symbol is TextSymbol)
                {
                    // The enum value is turned into display text through ResourceEnumConverter, so
                    // the result is localized text for the style.
                    String value = ResourceEnumConverter.GetLocalizedEnumValueText(((TextSymbol)symbol).FontStyle);
                    return value;
                }
            }
            // Without a TextSymbol, the localized text for LabelFontStyle.STANDARD is returned
            // instead.
            return ResourceEnumConverter.GetLocalizedEnumValueText(LabelFontStyle.STANDARD);
        }

        public static String GetLabelFontName(object symbol)
        {
            if (symbol != null)
            {
                if (symbol is TextSymbol)
                {
                    return ((TextSymbol)symbol).FontName;
                }
            }
            // Unlike the other label getters, the fallback here is null rather than a default
            // value.
            return null;
        }

        /// <summary>
        /// This setter takes the enum value while GetLabelFontStyle returns localized text, so a
        /// value read back cannot be passed straight in.
        /// </summary>
        public static bool SetLabelFontStyle(object symbol, LabelFontStyle style)
        {
            bool ok = true;
            if (symbol != null)
            {
                if (symbol is TextSymbol)
                {
                    ((TextSymbol)symbol).FontStyle = style;
                }
                else
                    ok = false;
            }
            else
                ok = false;

            return ok;
        }
        
        /// <summary>
        /// The name is stored as given, and no check that such a font exists is made here.
        /// </summary>
        public static bool SetLabelFontName(object symbol, String name)
        {
            bool ok = true;
            if (symbol != null)
            {
                if (symbol is TextSymbol)
                {
                    ((TextSymbol)symbol).FontName = name;
                }
                else
                    ok = false;
            }
            else
                ok = false;

            return ok;
        }

        /// <summary>
        /// Get the size for a given symbol
        /// </summary>
        /// <param name="symbol"></param>
        public static int GetSize(object symbol)
        {
            // Reads the size through ISymbol, and null gives 0.
            int size = 0;
            if (symbol != null)
            {
                ISymbol isymbol = symbol as ISymbol;
                size = isymbol.Size;
            }

            return size;
        }

    }
}
