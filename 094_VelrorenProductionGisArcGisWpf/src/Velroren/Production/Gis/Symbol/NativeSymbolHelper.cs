/*
 * Reads and writes size, offset and colour on map symbols passed as plain objects. Each method
 * tests the object against a fixed list of ESRI and custom symbol types and uses the property that
 * type has: Width, Size or FontSize for size, OffsetX/OffsetY for offsets, and Color or Foreground
 * brushes for colour. Setters report whether a matching type was changed. Getters return 0 or
 * black when nothing matches. The methods share no state, so callers can use them in any order on
 * the same symbol.
 */
using System.Windows.Media;
using ESRI.ArcGIS.Client.Symbols;

namespace Velroren.Production.Gis.Symbol
{
    public class NativeSymbolHelper
    {
        /// <summary>
        /// Returns false for null or an unlisted type and leaves the symbol untouched, so the
        /// caller can tell whether the size took effect.
        /// </summary>
        public static bool SetSize(object symbol, double size)
        {
            bool isSucceeded = false;

            if (symbol != null)
            {
                // The first type that matches wins, so a class derived from a type tested earlier
                // takes that earlier branch.
                if (symbol is PictureMarkerSymbol)
                {
                    PictureMarkerSymbol pictureMarkerSymbol = symbol as PictureMarkerSymbol;
                    // A picture marker is sized as a square, with both sides set to the one value.
                    pictureMarkerSymbol.Width = size;
                    pictureMarkerSymbol.Height = size;
                    isSucceeded = true;
                }
                else if (symbol is SimpleMarkerSymbol)
                {
                    SimpleMarkerSymbol simpleSymbol = symbol as SimpleMarkerSymbol;
                    simpleSymbol.Size = size;
                    isSucceeded = true;
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.LineSymbol)
                {
                    ESRI.ArcGIS.Client.Symbols.LineSymbol lineSymbol = symbol as ESRI.ArcGIS.Client.Symbols.LineSymbol;
                    lineSymbol.Width = size;
                    isSucceeded = true;
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.TextSymbol)
                {
                    ESRI.ArcGIS.Client.Symbols.TextSymbol textSymbol = symbol as ESRI.ArcGIS.Client.Symbols.TextSymbol;
                    textSymbol.FontSize = size;
                    isSucceeded = true;
                }
                else if (symbol is ArcGisWpf.Symbol.CustomMarkerSymbol)
                {
                    ArcGisWpf.Symbol.CustomMarkerSymbol customSymbol = symbol as ArcGisWpf.Symbol.CustomMarkerSymbol;
                    customSymbol.Size = size;
                    // HalfSize is kept in step with Size; for example, size 20 gives Size 20 and
                    // HalfSize 10.
                    customSymbol.HalfSize = size / 2;
                    // no other work yet so return true
                    isSucceeded = true;
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// Reads the same property SetSize writes, and also reads CustomPictureMarkerSymbol through
        /// its Width. It returns 0 for null or unlisted types, so a 0 result can't be told apart
        /// from a real zero size.
        /// </summary>
        public static double GetSize(object symbol)
        {
            double size = 0;

            if (symbol != null)
            {
                if (symbol is PictureMarkerSymbol)
                {
                    PictureMarkerSymbol pictureMarkerSymbol = symbol as PictureMarkerSymbol;
                    // Only Width is read, which matches what SetSize writes since it sets Width
                    // and Height to the same value.
                    size = pictureMarkerSymbol.Width;
                }
                else if (symbol is SimpleMarkerSymbol)
                {
                    SimpleMarkerSymbol simpleSymbol = symbol as SimpleMarkerSymbol;
                    size = simpleSymbol.Size;
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.LineSymbol)
                {
                    ESRI.ArcGIS.Client.Symbols.LineSymbol lineSymbol = symbol as ESRI.ArcGIS.Client.Symbols.LineSymbol;
                    size = lineSymbol.Width;
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.TextSymbol)
                {
                    ESRI.ArcGIS.Client.Symbols.TextSymbol textSymbol = symbol as ESRI.ArcGIS.Client.Symbols.TextSymbol;
                    size = textSymbol.FontSize;
                }
                else if (symbol is ArcGisWpf.Symbol.CustomMarkerSymbol)
                {
                    ArcGisWpf.Symbol.CustomMarkerSymbol customSymbol = symbol as ArcGisWpf.Symbol.CustomMarkerSymbol;
                    size = customSymbol.Size;
                }
                else if (symbol is ArcGisWpf.Symbol.CustomPictureMarkerSymbol)
                {
                    ArcGisWpf.Symbol.CustomPictureMarkerSymbol customPictureSymbol = symbol as ArcGisWpf.Symbol.CustomPictureMarkerSymbol;
                    size = customPictureSymbol.Width;
                }
            }

            return size;
        }

        /// <summary>
        /// Only CustomMarkerSymbol takes an X offset. The listed ESRI types are named just to
        /// return false, like null or any other type.
        /// </summary>
        public static bool SetXOffset(object symbol, double offset)
        {
            bool isSucceeded = false;

            if (symbol != null)
            {
                if (symbol is PictureMarkerSymbol)
                {
                    isSucceeded = false;
                }
                else if (symbol is SimpleMarkerSymbol)
                {
                    isSucceeded = false;
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.LineSymbol)
                {
                    isSucceeded = false;
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.TextSymbol)
                {
                    isSucceeded = false;
                }
                else if (symbol is ArcGisWpf.Symbol.CustomMarkerSymbol)
                {
                    ArcGisWpf.Symbol.CustomMarkerSymbol customSymbol = symbol as ArcGisWpf.Symbol.CustomMarkerSymbol;
                    customSymbol.OffsetX = offset;
                    // no other work yet so return true
                    isSucceeded = true;
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// Reads OffsetX from a CustomMarkerSymbol and returns 0 for every other input, including
        /// null.
        /// </summary>
        public static double GetXOffset(object symbol)
        {
            double offset = 0;

            if (symbol != null)
            {
                if (symbol is ArcGisWpf.Symbol.CustomMarkerSymbol)
                {
                    ArcGisWpf.Symbol.CustomMarkerSymbol customSymbol = symbol as ArcGisWpf.Symbol.CustomMarkerSymbol;
                    offset = customSymbol.OffsetX;
                }
            }

            return offset;
        }

        /// <summary>
        /// This mirrors SetXOffset for the vertical offset: only CustomMarkerSymbol is changed, and
        /// every other input returns false.
        /// </summary>
        public static bool SetYOffset(object symbol, double offset)
        {
            bool isSucceeded = false;

            if (symbol != null)
            {
                if (symbol is PictureMarkerSymbol)
                {
                    isSucceeded = false;
                }
                else if (symbol is SimpleMarkerSymbol)
                {
                    isSucceeded = false;
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.LineSymbol)
                {
                    isSucceeded = false;
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.TextSymbol)
                {
                    isSucceeded = false;
                }
                else if (symbol is ArcGisWpf.Symbol.CustomMarkerSymbol)
                {
                    ArcGisWpf.Symbol.CustomMarkerSymbol customSymbol = symbol as ArcGisWpf.Symbol.CustomMarkerSymbol;
                    customSymbol.OffsetY = offset;
                    // no other work yet so return true
                    isSucceeded = true;
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// Reads OffsetY from a CustomMarkerSymbol and returns 0 for every other input, including
        /// null.
        /// </summary>
        public static double GetYOffset(object symbol)
        {
            double offset = 0;

            if (symbol != null)
            {
                if (symbol is ArcGisWpf.Symbol.CustomMarkerSymbol)
                {
                    ArcGisWpf.Symbol.CustomMarkerSymbol customSymbol = symbol as ArcGisWpf.Symbol.CustomMarkerSymbol;
                    offset = customSymbol.OffsetY;
                }
            }

            return offset;
        }

        /// <summary>
        /// Converts the symbol's WPF brush colour to a System.Drawing colour. Picture markers have
        /// no branch here, so they always give the default.
        /// </summary>
        public static System.Drawing.Color GetColor(object symbol)
        {
            // Black is returned for null, unlisted types, and brushes that are not solid, so a
            // black result may mean no colour was found.
            System.Drawing.Color color = System.Drawing.Color.Black;

            if (symbol != null)
            {
                if (symbol is SimpleMarkerSymbol)
                {
                    SimpleMarkerSymbol simpleSymbol = symbol as SimpleMarkerSymbol;
                    Brush brush = simpleSymbol.Color;
                    // Gradient or image brushes have no single colour, so the as-cast gives null
                    // and the default black is kept.
                    SolidColorBrush solidBrush = brush as SolidColorBrush;
                    if (solidBrush != null)
                    {
                        // MapUtilities converts the WPF colour into a System.Drawing colour so
                        // callers outside WPF can use it.
                        color = ArcGisWpf.Utilities.MapUtilities.GetColor(solidBrush.Color);
                    }
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.LineSymbol)
                {
                    ESRI.ArcGIS.Client.Symbols.LineSymbol lineSymbol = symbol as ESRI.ArcGIS.Client.Symbols.LineSymbol;
                    Brush brush = lineSymbol.Color;
                    SolidColorBrush solidBrush = brush as SolidColorBrush;
                    if (solidBrush != null)
                    {
                        color = ArcGisWpf.Utilities.MapUtilities.GetColor(solidBrush.Color);
                    }
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.TextSymbol)
                {
                    ESRI.ArcGIS.Client.Symbols.TextSymbol textSymbol = symbol as ESRI.ArcGIS.Client.Symbols.TextSymbol;
                    // Text symbols keep their colour in Foreground, not in a Color property.
                    Brush brush = textSymbol.Foreground;
                    SolidColorBrush solidBrush = brush as SolidColorBrush;
                    if (solidBrush != null)
                    {
                        color = ArcGisWpf.Utilities.MapUtilities.GetColor(solidBrush.Color);
                    }
                }
                else if (symbol is Velroren.Production.Gis.ArcGisWpf.Symbol.CustomMarkerSymbol)
                {
                    Velroren.Production.Gis.ArcGisWpf.Symbol.CustomMarkerSymbol markerSymbol = symbol as Velroren.Production.Gis.ArcGisWpf.Symbol.CustomMarkerSymbol;
                    Brush brush = markerSymbol.Color;
                    SolidColorBrush solidBrush = brush as SolidColorBrush;
                    if (solidBrush != null)
                    {
                        color = ArcGisWpf.Utilities.MapUtilities.GetColor(solidBrush.Color);
                    }
                }
            }

            return color;
        }

        /// <summary>
        /// Writes the colour as a new SolidColorBrush, replacing any existing brush of any kind,
        /// including gradients. Picture markers are not handled and return false.
        /// </summary>
        public static bool SetColor(object symbol, System.Drawing.Color color)
        {
            bool isSucceeded = false;

            if (symbol != null)
            {
                if (symbol is SimpleMarkerSymbol)
                {
                    SimpleMarkerSymbol simpleSymbol = symbol as SimpleMarkerSymbol;
                    // A new brush is built on each call, so the brush is never shared with another
                    // symbol set to the same colour.
                    simpleSymbol.Color = new SolidColorBrush(ArcGisWpf.Utilities.MapUtilities.GetMediaColor(color));
                    isSucceeded = true;
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.LineSymbol)
                {
                    ESRI.ArcGIS.Client.Symbols.LineSymbol lineSymbol = symbol as ESRI.ArcGIS.Client.Symbols.LineSymbol;
                    lineSymbol.Color = new SolidColorBrush(ArcGisWpf.Utilities.MapUtilities.GetMediaColor(color));
                    isSucceeded = true;
                }
                else if (symbol is ESRI.ArcGIS.Client.Symbols.TextSymbol)
                {
                    ESRI.ArcGIS.Client.Symbols.TextSymbol textSymbol = symbol as ESRI.ArcGIS.Client.Symbols.TextSymbol;
                    textSymbol.Foreground = new SolidColorBrush(ArcGisWpf.Utilities.MapUtilities.GetMediaColor(color));
                    isSucceeded = true;
                }

                // This test sits outside the else-if chain, so a CustomMarkerSymbol is checked
                // even when an earlier branch already matched.
                if (symbol is Velroren.Production.Gis.ArcGisWpf.Symbol.CustomMarkerSymbol)
                {
                    Velroren.Production.Gis.ArcGisWpf.Symbol.CustomMarkerSymbol markerSymbol = symbol as Velroren.Production.Gis.ArcGisWpf.Symbol.CustomMarkerSymbol;
                    markerSymbol.Color = new SolidColorBrush(ArcGisWpf.Utilities.MapUtilities.GetMediaColor(color));
                    isSucceeded = true;
                }
            }

            // True when a colour was applied to a matched type, false otherwise.
            return isSucceeded;
        }
    }
}
