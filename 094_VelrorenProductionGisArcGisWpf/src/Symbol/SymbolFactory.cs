using ESRI.ArcGIS.Client.Symbols;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Gis.ArcGisWpf.Utilities;

namespace Velroren.Production.Gis.ArcGisWpf.Symbol
{
    using Velroren.Production.Gis.Renderer;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Media.Imaging;
	
    /// <summary>
    /// Factory class for generating Arc GIS Client API symbols
    /// </summary> 
    public class SymbolFactory
    {
        #region Constants
        /// <summary>
        /// Name of the graphic attribute that AddClusterTextXaml binds a cluster's count text to
        /// when the ClusterSymbol has no TextValue. The template there spells the name out as a
        /// literal, so changing this constant alone does not change which attribute the text shows.
        /// </summary>
        public const string CLUSTERCOUNTATTRIBUTE = "ClusterCount";

        private const string textTemplate = @"<ControlTemplate
					xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" 
					xmlns:local=""clr-namespace:{0};assembly={1}"">
						<Grid RenderTransformOrigin=""0.5,0.5"" Width=""100""
							  local:RotatingTextSymbol.AngleBinder=""{{Binding Path=Symbol.Angle}}"">
							<TextBlock FontWeight=""Bold"" Foreground=""White"" HorizontalAlignment=""Center"" VerticalAlignment=""Center""
								Text=""{{Binding Symbol.Text}}"" >
								<TextBlock.Effect><BlurEffect Radius=""5"" /></TextBlock.Effect>
							</TextBlock>
							<TextBlock FontWeight=""Bold"" HorizontalAlignment=""Center"" VerticalAlignment=""Center""
								Text=""{{Binding Symbol.Text}}"" />
						</Grid>
					</ControlTemplate>";

        #endregion Constants

        /// <summary>
        /// Keys of "MyCustomMarkerSymbol" resources already handed out by
        /// GetAvailableStaticCustomMarkerSymbol; a listed key is passed over on later searches so
        /// that consecutive callers receive different resources.
        /// </summary>
        static List<string> reservedStaticCustomMarkerSymbol = new List<string>();
        /// <summary>
        /// Passed by Create to CustomMarker as its optimized flag. While true, a point symbol whose
        /// Custom template contains no "Binding" text is rasterised once into a bitmap and shown
        /// through a CustomPictureMarkerSymbol instead of a live template; nothing in this class
        /// assigns it another value.
        /// </summary>
        static bool _useImageOptimization = true;
        /// <summary>
        /// Keys of "MyImageBrush" resources currently claimed by GetAvailableStaticImageBrush. It
        /// is cleared by FreeAvailableStaticImageBrushes, by
        /// FreeAvailableStaticICustomMarkerSymbols, and by GetAvailableStaticImageBrush itself when
        /// every brush in the pool is already claimed.
        /// </summary>
        static List<string> reservedStaticImageBrushed = new List<string>();
        /// <summary>
        /// Parsed templates keyed by their full XAML text. Two strings that differ only in
        /// whitespace, a colour value or an outline size are separate keys, so each distinct symbol
        /// appearance costs one parse and one entry; no code in this class removes entries.
        /// </summary>
        static Dictionary<string, ControlTemplate> _templateCatalog = new Dictionary<string, ControlTemplate>();
        /// <summary>
        /// Bitmaps rendered by CustomMarkerOptimized, keyed by the point symbol's raw Custom string
        /// as it was before any conversion, so symbols sharing one template string share one bitmap
        /// and skip the parse, layout and render steps.
        /// </summary>
        static Dictionary<string, RenderTargetBitmap> _templateRenderTargetBitmap = new Dictionary<string, RenderTargetBitmap>();

        /// <summary>
        /// Creates a simple marker symbol
        /// </summary>
        /// <param name="symbol">The symbol data</param>
        /// <returns>The symbol</returns>
        public static object SimpleMarker(Velroren.Production.Gis.Symbol.ISymbol symbol)
        {
            // A maxSize of -1 disables clamping, because GetSymbolSize only clamps when maxSize is
            // greater than zero.
            return SimpleMarker(symbol, -1);
        }

        /// <summary>
        /// Creates a simple marker symbol
        /// </summary>
        /// <param name="symbol">The symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The symbol</returns>
        public static object SimpleMarker(Velroren.Production.Gis.Symbol.ISymbol symbol, int maxSize)
        {
            // Decides between a template-based bubble or square marker and a plain
            // SimpleMarkerSymbol. The input must be a PointSymbol or a ClusterSymbol wrapping a
            // PointSymbol, because pointSymbol is read below on every path.
            bool outline = false;

            Velroren.Production.Gis.Symbol.PointSymbol pointSymbol = symbol as Velroren.Production.Gis.Symbol.PointSymbol;
            if(pointSymbol != null)
            {
                outline = pointSymbol.Outline;
            }

            // A cluster is unwrapped to its inner point symbol, and outline is forced to true so
            // that circle and square clusters take the BubbleMarker or SquareMarker path; those
            // are the only builders here that receive the ClusterSymbol and append its count text
            // to the template.
            Velroren.Production.Gis.Symbol.ClusterSymbol clusterSymbol2 = symbol as Velroren.Production.Gis.Symbol.ClusterSymbol;
            if (clusterSymbol2 != null)
            {
                pointSymbol = clusterSymbol2.Symbol as Velroren.Production.Gis.Symbol.PointSymbol;
                outline = true;
            }

			// Only CIRCLE and SQUARE types are turned into templates. An outlined point of any
			// other type, and any point without an outline, falls through to the
			// SimpleMarkerSymbol built below, which receives only colour, style and size.
			if (outline)
            {
				if (pointSymbol.Type == Velroren.Production.Gis.Data.PointSymbolType.CIRCLE)
				{
					// The point's fields are copied into a fresh BubbleSymbol on every call, so
					// the template string BubbleMarker stores in Custom lands on this temporary
					// copy rather than on pointSymbol; reuse comes from the lookup in
					// _templateCatalog. For a plain point symbol clusterSymbol2 is null and no
					// text is added.
					return BubbleMarker(new Velroren.Production.Gis.Symbol.BubbleSymbol
						{
							Color = pointSymbol.Color, 
                            Outline = pointSymbol.Outline, 
                            OutlineColor = pointSymbol.OutlineColor, 
                            Size = pointSymbol.Size, 
                            XOffset = pointSymbol.XOffset, 
                            YOffset = pointSymbol.YOffset, 
                            Transparency = pointSymbol.Transparency
						}, 
                        clusterSymbol2);
				}
				if (pointSymbol.Type == Velroren.Production.Gis.Data.PointSymbolType.SQUARE)
				{
					// Same copy as the circle case, handed to SquareMarker so the marker is drawn
					// as a Rectangle instead of an Ellipse.
					return SquareMarker(new Velroren.Production.Gis.Symbol.BubbleSymbol
						{
                            Color = pointSymbol.Color, 
                            Outline = pointSymbol.Outline, 
                            OutlineColor = pointSymbol.OutlineColor, 
                            Size = pointSymbol.Size, 
                            XOffset = pointSymbol.XOffset, 
                            YOffset = pointSymbol.YOffset, 
                            Transparency = pointSymbol.Transparency
						}, 
                        clusterSymbol2);
				}
			}
			{
				// Plain marker: the brush carries the symbol's transparency, and TypeFactory maps
				// the point type to one of the SimpleMarkerStyle values.
				SimpleMarkerSymbol simpleMarkerSymbol = new SimpleMarkerSymbol();
				simpleMarkerSymbol.Color = MapUtilities.GetBrush(pointSymbol.Color, pointSymbol.Transparency);
				SimpleMarkerSymbol.SimpleMarkerStyle style = Velroren.Production.Gis.ArcGisWpf.Data.TypeFactory.MarkerStyle(pointSymbol);
				simpleMarkerSymbol.Style = style;

                {
                    int size = pointSymbol.Size;
                    // Worked example: Size 30 with maxSize 20 gives 20; with maxSize -1 or 0 the
                    // size stays 30.
                    size = GetSymbolSize(size, maxSize);
                    simpleMarkerSymbol.Size = size;


                    return simpleMarkerSymbol;
                }
            }
        }

        /// <summary>
        /// Clears reservedStaticImageBrushed, so after this call every "MyImageBrush" resource can
        /// be handed out again by GetAvailableStaticImageBrush.
        /// </summary>
        public static void FreeAvailableStaticICustomMarkerSymbols()
        {
            reservedStaticImageBrushed.Clear();
        }

        /// <summary>
        /// Hands out one "MyCustomMarkerSymbol" resource from the global resource dictionary,
        /// preferring one whose key is not yet reserved. Entries are visited in the dictionary's
        /// enumeration order; the first matching entry is remembered as a fallback, and the first
        /// unreserved one is reserved and returned with key set to its resource key.
        /// </summary>
        private static CustomMarkerSymbol GetAvailableStaticCustomMarkerSymbol(out string key)
        {
            CustomMarkerSymbol symbol = null;

            // The global "Resources" object must be a ResourceDictionary; any other value becomes
            // null through the as cast, and enumerating null in the loop below throws a
            // NullReferenceException.
            ResourceDictionary resource = MapGlobalSingleton.Instance.GetGlobal("Resources") as ResourceDictionary;

            bool first = true;
            string keyFirst = null;
            CustomMarkerSymbol symbolFirst = null;
            key = null;

            foreach (System.Collections.DictionaryEntry entry in resource)
            {
                key = entry.Key.ToString();

                // Only keys beginning with the prefix belong to the pool; other resources are
                // passed over but still overwrite key, so after a search that finds no free entry,
                // key holds the last key enumerated.
                if (key.StartsWith("MyCustomMarkerSymbol"))
                {
                    CustomMarkerSymbol symbolTry = entry.Value as CustomMarkerSymbol;
                    if (first)
                    {
                        symbolFirst = symbolTry;
                        keyFirst = key;
                        first = false;
                    }
                    if (!(reservedStaticCustomMarkerSymbol.Contains(key)))
                    {
                        symbol = symbolTry;
                        reservedStaticCustomMarkerSymbol.Add(key);
                        break;
                    }
                }
            }
            // Every matching key was already reserved: the first matching entry is handed out
            // again and its key reserved. When the dictionary has no matching entry at all,
            // symbolFirst and keyFirst are still null, so null is returned and a null key is added
            // to the list.
            if (symbol == null)
            {
                FreeAvailableStaticICustomMarkerSymbols();
                symbol = symbolFirst;
                reservedStaticCustomMarkerSymbol.Add(keyFirst);
            }
            return symbol;
        }

        /// <summary>
        /// Chooses how a point symbol with a Custom value is displayed. A CustomPictureMarkerSymbol
        /// found in Custom was stored there by an earlier CustomMarkerOptimized call and is
        /// returned as is, so every later call shares that one instance. Any other value must be a
        /// XAML ControlTemplate string, because the cast below throws for other types.
        /// </summary>
        private static object CustomMarker(Velroren.Production.Gis.Symbol.PointSymbol pointSymbol, int maxSize, bool optimized)
        {
            CustomPictureMarkerSymbol built = pointSymbol.Custom as CustomPictureMarkerSymbol;
            if (built != null)
            {
                return built;
            }
            // A template that mentions "Binding" goes to the standard path, where bindings are
            // resolved against each graphic when it is displayed; the optimized path renders the
            // visual once into a static bitmap, where such bindings have no symbol to read.
            // Example: an Ellipse with Fill="{Binding Symbol.Color}" stays a live template.
            bool bindings = ((string) pointSymbol.Custom).Contains("Binding");
            if (!optimized || bindings)
            {
                return CustomMarkerStandard(pointSymbol, maxSize);
            }
            else
            {
                object o =  CustomMarkerOptimized(pointSymbol, maxSize);
                // CustomMarkerOptimized returns null after catching any exception, and the
                // standard template path is then tried for the same symbol.
                if (o == null)
                {
                    return CustomMarkerStandard(pointSymbol, maxSize);
                }
                return o;
            }
        }

        /// <summary>
        /// Builds a CustomMarkerSymbol whose look comes from the symbol's own XAML template, with a
        /// scale transform added to the root element. The parsed template is shared through
        /// _templateCatalog, so many symbols with the same Custom string share one ControlTemplate
        /// while each keeps its own size, colour and offsets.
        /// </summary>
        private static object CustomMarkerStandard(Velroren.Production.Gis.Symbol.PointSymbol pointSymbol, int maxSize)
        {
            string prePath = pointSymbol.Custom as string;
            CustomMarkerSymbol customMarkerSymbol = new CustomMarkerSymbol();

            customMarkerSymbol.Size = pointSymbol.Size;
            // HalfSize is truncated to an int: Size 15 gives 7.5, stored as 7; Size 16 gives 8.
            customMarkerSymbol.HalfSize = (int)((double)pointSymbol.Size / 2.0);
            Brush brush = MapUtilities.GetBrush(pointSymbol.Color, pointSymbol.Transparency);
            customMarkerSymbol.Color = brush;
            customMarkerSymbol.OffsetX = pointSymbol.XOffset;
            customMarkerSymbol.OffsetY = pointSymbol.YOffset;

            //apply the scale property as the first element of the outer tag
            prePath = AddScaleProperties(prePath);

            //Build ControlTemplate from passed xaml string
            ControlTemplate controlTemplate = null;
            // The key is the string after AddScaleProperties; since that insertion depends only on
            // the input text, the same Custom string always maps to the same key.
            if (_templateCatalog.ContainsKey(prePath))
            {
                controlTemplate = _templateCatalog[prePath];
            }
            else
            {
                try
                {
                    // Encoding.ASCII turns every character outside the ASCII range into '?', so
                    // the bytes XamlReader sees match the template only when the template is pure
                    // ASCII; a label containing "é" reaches the parser as "?".
                    byte[] text = System.Text.Encoding.ASCII.GetBytes(prePath);
                    MemoryStream stream2 = new MemoryStream(text);
                    controlTemplate = XamlReader.Load(stream2) as ControlTemplate;
                }
                catch (Exception ex)
                {
                    string message = "Custom marker template load issue";
                    MapUtilities.ShowException(ex, message, true);
                    // A parse failure is reported through ShowException and replaced by the
                    // default circle marker; nothing is cached, so the next call with the same
                    // string parses it again.
                    return CreateDefaultPointSymbol() as SimpleMarkerSymbol;
                }
                if (!_templateCatalog.ContainsKey(prePath))
                {
                    _templateCatalog.Add(prePath, controlTemplate);
                }
            }
            customMarkerSymbol.ControlTemplate = controlTemplate;
            System.Windows.Media.RenderOptions.SetCachingHint(customMarkerSymbol, System.Windows.Media.CachingHint.Cache);

            return customMarkerSymbol;
        }

        /// <summary>
        /// Rasterises a template-based point symbol once and shows it as a picture. The root visual
        /// of the template is parsed on its own, laid out, and rendered into a 96-DPI
        /// RenderTargetBitmap cached per Custom string; the bitmap is placed in a pooled ImageBrush
        /// and drawn by a Rectangle template shifted to centre on the point. The finished symbol
        /// replaces the string in pointSymbol.Custom, so later Create calls go straight through
        /// CustomMarker's early return.
        /// </summary>
        private static object CustomMarkerOptimized(Velroren.Production.Gis.Symbol.PointSymbol pointSymbol, int maxSize)
        {
            CustomPictureMarkerSymbol customPictureMarkerSymbol = null;
            try
            {
                string prePath = pointSymbol.Custom as string;
                ControlTemplate controlTemplate = null;

                //the bitmap is cached
                System.Windows.Media.Imaging.RenderTargetBitmap rtb;
                double width = 0;
                double height = 0;
                // On a cache hit the size is read back from the bitmap. Width and Height of a
                // bitmap rendered at 96 DPI equal its pixel size, so a cached 24 by 24 bitmap
                // yields width and height 24 and the maxSize clamp is not applied again.
                if (_templateRenderTargetBitmap.ContainsKey(prePath))
                {
                    rtb = _templateRenderTargetBitmap[prePath];
                    width = rtb.Width;
                    height = rtb.Height;
                }
                else
                {
                    // GetVisual cuts the root element out of the ControlTemplate and gives it the
                    // presentation namespace, so it can be parsed on its own into an element that
                    // can be laid out and rendered.
                    string visual = GetVisual(prePath);

                    System.Windows.Media.Visual visualElement = System.Windows.Markup.XamlReader.Parse(visual) as System.Windows.Media.Visual;
                    // The root element must be a FrameworkElement; an element without an explicit
                    // Width or Height reports NaN here.
                    width = (visualElement as FrameworkElement).Width;
                    height = (visualElement as FrameworkElement).Height;


                    // Clamp example: Width 48 with maxSize 32 gives 32. NaN compares false with
                    // maxSize, so a missing size passes through unchanged and is handled by the
                    // check below.
                    width = GetSymbolDoubleSize(width, maxSize);
                    height = GetSymbolDoubleSize(height, maxSize);


                    UIElement uiElement = visualElement as UIElement;
                    if (double.IsNaN(width) || double.IsNaN(height))
                    {
                        // Without an explicit size the symbol's own Size is used for both sides,
                        // e.g. Size 18 gives an 18 by 18 bitmap; Size 0 is raised to 2 by 2.
                        width = height = pointSymbol.Size;
                        //fallback for zero sized symbols
                        if (width == 0)
                        {
                            width = height = 2;
                        }

                    }
                    // Arrange performs layout on the detached element at the chosen size; Render
                    // then draws the arranged visual into the bitmap.
                    uiElement.Arrange(new System.Windows.Rect(0, 0, width, height));

                    // The casts truncate, so a width of 20.7 renders a 20-pixel bitmap. Pbgra32
                    // keeps an alpha channel, so parts of the template that draw nothing stay
                    // transparent around the marker.
                    rtb = new System.Windows.Media.Imaging.RenderTargetBitmap((int)width,
                                                                                 (int)height,
                                                                                 96,
                                                                                 96,
                                                                                 System.Windows.Media.PixelFormats.Pbgra32);
                    rtb.Render(visualElement);
                    _templateRenderTargetBitmap[prePath] = rtb;
                }
                customPictureMarkerSymbol = new CustomPictureMarkerSymbol();

                string key = null;
                // The brush comes from the shared pool and is not copied, so every symbol holding
                // the same pooled brush shows whatever ImageSource was assigned to that brush
                // last.
                ImageBrush fill = GetAvailableStaticImageBrush(out key);
                RenderOptions.SetCachingHint(fill, System.Windows.Media.CachingHint.Cache);
                fill.ImageSource = rtb as ImageSource;
                customPictureMarkerSymbol.Fill = fill;
                // The out parameter overwrites prePath; the bitmap cache entry was already written
                // under the old value. The fixed Rectangle template is parsed on every call and
                // only its first parse is added to _templateCatalog.
                GetCustomPictureMarkerTemplate(out prePath, out controlTemplate);
                customPictureMarkerSymbol.ControlTemplate = controlTemplate;

                // Width and height are truncated again for the symbol, matching the pixel size of
                // the bitmap.
                int targetWidth = (int)width;
                int targetHeight = (int)height;


                customPictureMarkerSymbol.Width = targetWidth;
                customPictureMarkerSymbol.Height = targetHeight;
                customPictureMarkerSymbol.Opacity = Velroren.Production.Gis.Utilities.GeneralMapUtilities.GetOpacity(pointSymbol.Transparency);

                //the offset is applied once for rendering purposes
                double xOffsetRendering = targetWidth / 2.0;
                double yOffsetRendering = targetHeight / 2.0;
                // Shifts the Rectangle left and up by half its size so the picture is centred on
                // the point, then adds the symbol's own offsets. Example: width 24 and XOffset 3
                // give XTranslate 3 - 12 = -9.
                customPictureMarkerSymbol.XTranslate = pointSymbol.XOffset - xOffsetRendering;
                customPictureMarkerSymbol.YTranslate = pointSymbol.YOffset - yOffsetRendering;

                // Once the string is replaced by the finished symbol the template text is no
                // longer in Custom; RenderSymbol handles this case by reading the bitmap back out
                // of the brush.
                pointSymbol.Custom = customPictureMarkerSymbol;
            }
            catch (Exception ex)
            {
                customPictureMarkerSymbol = null;
                // Errors are only written to the console; returning null sends CustomMarker to the
                // standard path.
                Console.WriteLine("CustomMarkerOptimized: error -> " + ex.Message);
            }
            return customPictureMarkerSymbol;
        }

        /// <summary>
        /// Creates a bitmap based on a symbol
        /// </summary>
        /// <param name="symbol">The symbol data</param>
        /// <returns>The new bitmap</returns>
        public static System.Drawing.Bitmap RenderSymbol(Velroren.Production.Gis.Symbol.ISymbol symbol, int size, bool legend)
        {
            // Defaults crop to false, so an icon rendered larger than size keeps its rendered
            // size.
            return RenderSymbol(symbol, size, legend, false);
        }

        /// <summary>
        /// Creates a bitmap based on a symbol
        /// </summary>
        /// <param name="symbol">The symbol data</param>
        /// <returns>The new bitmap</returns>
        public static System.Drawing.Bitmap RenderSymbol(Velroren.Production.Gis.Symbol.ISymbol symbol, int size, bool legend, bool crop)
        {
            // A zero or negative size is replaced by 32 pixels.
            if (size <= 0)
            {
                size = 32;
            }
            System.Drawing.Bitmap image = null;
            // Clusters are drawn with their inner symbol; the count text is not part of the icon.
            Velroren.Production.Gis.Symbol.ClusterSymbol clusterSymbol = symbol as Velroren.Production.Gis.Symbol.ClusterSymbol;
            if (clusterSymbol != null)
            {
                symbol = clusterSymbol.Symbol;
            }

            Velroren.Production.Gis.Symbol.PointSymbol pointSymbol = symbol as Velroren.Production.Gis.Symbol.PointSymbol;
            Velroren.Production.Gis.Symbol.BitmapSymbol bitmapSymbol = symbol as Velroren.Production.Gis.Symbol.BitmapSymbol;
            Velroren.Production.Gis.Symbol.FontSymbol fontSymbol = symbol as Velroren.Production.Gis.Symbol.FontSymbol;
            Velroren.Production.Gis.Symbol.FillSymbol fillSymbol = symbol as Velroren.Production.Gis.Symbol.FillSymbol;

            Velroren.Production.Gis.Symbol.LineSymbol lineSymbol = symbol as Velroren.Production.Gis.Symbol.LineSymbol;

            // A fill symbol is turned into a point symbol whose Custom is a square Rectangle
            // template in the fill colours; in a legend the stroke is left out.
            if (fillSymbol != null)
            {
                pointSymbol = GetCustomPointSymbol(fillSymbol, size, legend);
            }

            if (pointSymbol != null)
            {
                // Custom decides the drawing route: a XAML string is rendered with its binding
                // placeholders filled in, an optimized picture marker gives back its cached
                // bitmap, and a point without Custom gets a template from GetCustomPointSymbol.
                string stringTemplate = pointSymbol.Custom as string;
                CustomPictureMarkerSymbol customPictureMarkerSymbol = pointSymbol.Custom as CustomPictureMarkerSymbol;
                if (stringTemplate != null)
                {
                    // The template has no data context here, so the placeholders are replaced by
                    // literal text before parsing. Only the exact spellings shown are replaced;
                    // for size 24, Width="{Binding Symbol.Size}" becomes Width="24", while other
                    // bindings stay unresolved.
                    stringTemplate = stringTemplate.Replace("{Binding Symbol.Size}", Convert.ToString(size));
                    // Color.Name yields a known colour name or a hex ARGB string. A known name is
                    // a valid WPF colour string, and a hex name gets a leading '#'.
                    string strColor = pointSymbol.Color.IsNamedColor ? pointSymbol.Color.Name : "#" + pointSymbol.Color.Name;
                    // Replace returns a new string, so the template stored in pointSymbol.Custom
                    // keeps its binding placeholders for later use on the map.
                    stringTemplate = stringTemplate.Replace("{Binding Symbol.Color}", strColor);
                    image = GetXamlBitmap(stringTemplate, size, crop);
                }
                else if (customPictureMarkerSymbol != null)
                {
                    // The picture marker's Fill must be an ImageBrush holding a BitmapSource,
                    // which is what CustomMarkerOptimized and CustomPictureMarker assign.
                    ImageBrush imageBrush = customPictureMarkerSymbol.Fill as ImageBrush;
                    BitmapSource bitmapSource = imageBrush.ImageSource as BitmapSource;
                    image = MapUtilities.GetBitmap(bitmapSource);
                }
                else
                {
                    // GetCustomPointSymbol gives SQUARE and CIRCLE points a template of exactly
                    // size by size pixels in literal colours, with no outline when drawing a
                    // legend.
                    pointSymbol = GetCustomPointSymbol(pointSymbol, size, legend);
                    image = GetXamlBitmap((string) pointSymbol.Custom, size, crop);
                }
            }
            else if (lineSymbol != null)
            {
                // Line icons are a horizontal line across the middle of a square canvas. Integer
                // division: size 32 puts the line at y 16, and size 33 also at y 16. The stroke
                // thickness is fixed at 5 pixels whatever the symbol's own width.
                int halfSize = size / 2;
                string lineStringTemplate = string.Empty;                
                Velroren.Production.Gis.Symbol.ILineSymbol lineSymb = (lineSymbol as Velroren.Production.Gis.Symbol.ILineSymbol);
                // DASH adds StrokeDashArray 2,1, measured in stroke thicknesses: with thickness 5
                // each dash is 10 pixels long and each gap 5 pixels. Every other line type is
                // drawn solid.
                if (lineSymb.Type == Velroren.Production.Gis.Data.LineSymbolType.DASH)
                {
                    lineStringTemplate = @"<ControlTemplate  xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""  xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""" +
                       @" >" +
                       @"<Grid Width=""" + size + @""" Height=""" + size + @""">" +
                       @"<Line   X1=""0"" Y1=""" + halfSize + @""" X2=""" + size + @""" Y2=""" + halfSize + @""" " +
                                @" Stroke=""#" + Velroren.Production.Gis.Utilities.GeneralUtilities.ColorToHex(lineSymbol.Color, null) + @""" StrokeDashArray = ""2,1"" " +
                                @" StrokeThickness=""" + 5 + @"""" +
                           @" />" +
                       @"</Grid>" +
                       @"</ControlTemplate>";
                }
                else
                {
                    lineStringTemplate = @"<ControlTemplate  xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""  xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""" +
                       @" >" +
                       @"<Grid Width=""" + size + @""" Height=""" + size + @""">" +
                       @"<Line   X1=""0"" Y1=""" + halfSize + @""" X2=""" + size + @""" Y2=""" + halfSize + @""" " +
                                @" Stroke=""#" + Velroren.Production.Gis.Utilities.GeneralUtilities.ColorToHex(lineSymbol.Color, null) + @""" " +
                                @" StrokeThickness=""" + 5 + @"""" +
                           @" />" +
                       @"</Grid>" +
                       @"</ControlTemplate>";
                
                }
                // The template's Grid has an explicit Width and Height equal to size, so
                // GetXamlBitmap renders exactly size by size pixels.
                image = GetXamlBitmap(lineStringTemplate, size, crop);
            }
            else if (bitmapSymbol != null)
            {
                // BitMapPath takes precedence: when it is set, the in-memory BitMap is ignored
                // even if the file does not exist, and the icon then falls back to the default
                // flag image.
                if (bitmapSymbol.BitMapPath == null)
                {
                    if (bitmapSymbol.BitMap != null)
                    {
                        // A copy is made so the returned icon does not share the symbol's own
                        // Bitmap object.
                        image = new System.Drawing.Bitmap(bitmapSymbol.BitMap);
                    }
                }
                else
                if (System.IO.File.Exists(bitmapSymbol.BitMapPath))
                {
                    // Image.FromFile can return a non-Bitmap image such as a Metafile; the as cast
                    // then gives null and the fallback icon is used.
                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(bitmapSymbol.BitMapPath);
                    image = bitmap as System.Drawing.Bitmap;
                }
            }
            else if (fontSymbol != null)
            {
                // The glyph is drawn at the font symbol's own Size, not at the requested icon
                // size.
                image = CreateBitmapImageFromFont(fontSymbol, -1);
            }
            if (image == null)
            {
                // Every case that produced no image ends with the embedded yellow flag resource,
                // so callers get an icon even for unsupported symbol types.
                image = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.flag_yellow_32;
            }
            return image;
        }

        /// <summary>
        /// Sets the size for a symbol
        /// </summary>
        /// <param name="inSize">The size</param>
        /// <param name="inOutlineSize">The outline size</param>
        /// <param name="outSize">The output size</param>
        /// <param name="outOutlineSize">The ouput outline size</param>
        /// <param name="maxSize">The maximum size</param>
        private static void GetSymbolSizes(int inSize, int inOutlineSize, out int outSize, out int outOutlineSize, int maxSize)
        {
            outSize = inSize;
            outOutlineSize = inOutlineSize;

            if (maxSize > 0)
            {
                if (inOutlineSize < 0)
                {
                    if (inSize > maxSize)
                    {
                        outSize = maxSize;
                    }
                }
                else
                {
                    int totalSize = inSize + (2 * inOutlineSize);
                    if (totalSize > maxSize)
                    {
                        if ((2 * inOutlineSize) < maxSize)
                        {
                            outSize = maxSize - (2 * inOutlineSize);
                        }
                        else
                        {
                            outSize = 1;
                            outOutlineSize = (maxSize - outSize) / 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the valid size for a symbol
        /// </summary>
        /// <param name="size">The actual size</param>
        /// <param name="maxSize">The maximum size</param>
        /// <returns>The valid size</returns>
        private static int GetSymbolSize(int size, int maxSize)
        {
            // Clamps only when a positive maximum is given and exceeded: (40, 32) gives 32, (20,
            // 32) gives 20, (40, -1) gives 40.
            if ((maxSize > 0) && (size > maxSize))
            {
                size = maxSize;
            }
            return size;
        }

        /// <summary>
        /// Double version for measured element sizes. A NaN size fails the comparison and is
        /// returned unchanged, leaving the caller to detect it.
        /// </summary>
        private static double GetSymbolDoubleSize(double size, double maxSize)
        {
            if ((maxSize > 0) && (size > maxSize))
            {
                size = maxSize;
            }
            return size;
        }

        /// <summary>
        /// Creates a picture solid fill symbol
        /// </summary>
        /// <param name="symbol">The image symbol data</param>
        /// <returns>The custom symbol</returns>
        public static PictureFillSymbol PictureFill(Velroren.Production.Gis.Symbol.BitmapSymbol bsymbol)
        {
            // -1 means no maximum size.
            return PictureFill(bsymbol, -1);
        }

        /// <summary>
        /// Creates a picture solid fill symbol
        /// </summary>
        /// <param name="symbol">The image symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The custom symbol</returns>
        public static PictureFillSymbol PictureFill(Velroren.Production.Gis.Symbol.BitmapSymbol bsymbol, int maxSize)
        {
            // Builds a picture fill from either the file behind a RasterSet source or the symbol's
            // in-memory Bitmap, the file taking precedence. When neither yields a Bitmap the
            // symbol is still created, with a null Source.
            string path = null;
            System.Windows.Media.Imaging.BitmapSource bitmapSource = null;
            if (bsymbol.Source is Velroren.Production.Gis.Data.RasterSet)
            {
                Velroren.Production.Gis.Data.RasterSet raster = bsymbol.Source as Velroren.Production.Gis.Data.RasterSet;
                path = raster.AccessPath;
            }
            System.Drawing.Bitmap image = null;
            if (path != null)
            {
                // Image.FromFile throws for a missing or unreadable file, and the exception leaves
                // this method.
                System.Drawing.Image img = System.Drawing.Image.FromFile(path);
                image = img as System.Drawing.Bitmap;
            }
            else if (bsymbol.BitMap != null)
            {
                image = bsymbol.BitMap;
            }

            if (image != null)
            {
                int bitmapWidth = image.Width;
                int bitmapHeight = image.Height;
                // GetHbitmap creates a GDI bitmap handle that the managed Bitmap does not own;
                // DeleteObject in the finally block releases it after conversion, even when the
                // conversion throws.
                IntPtr imagePointer = image.GetHbitmap();
                try
                {
                    bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(imagePointer, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    Velroren.Production.Gis.Utilities.ComUtilities.DeleteObject(imagePointer);
                }

            }

            System.Windows.Media.Brush outlineColor = MapUtilities.GetBrush(System.Drawing.Color.Red);
            PictureFillSymbol pictureFillSymbol = new PictureFillSymbol() { Source = bitmapSource };
            return pictureFillSymbol;
        }

        /// <summary>
        /// Checks if a symbol is scalable
        /// </summary>
        /// <param name="symbol">The symbol</param>
        /// <returns>Is the symbol scalable</returns>
        public static bool IsScalable(Object symbol)
        {
            // Only a CustomFontSymbol, as built by FontMarker, is reported as not scalable; any
            // other object, null included, counts as scalable. The Scalable property itself is not
            // consulted.
            CustomFontSymbol font = symbol as CustomFontSymbol;
            if (font != null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Gets the size for a symbol
        /// </summary>
        /// <param name="symbol">The symbol</param>
        /// <returns>The size</returns>
        public static double GetSize(ESRI.ArcGIS.Client.Symbols.Symbol symbol)
        {
            // Returns -1 for any symbol type not listed, including null. A picture fill reports
            // its image's Width, and a picture marker reports its Width only.
            double size = -1;

            if (symbol is PictureFillSymbol)
            {
                PictureFillSymbol pictureSymbol = symbol as PictureFillSymbol;
                size = pictureSymbol.Source.Width;
            }
            else if (symbol is SimpleMarkerSymbol)
            {
                SimpleMarkerSymbol markerSymbol = symbol as SimpleMarkerSymbol;
                size = markerSymbol.Size;
            }
            else if (symbol is CustomPictureMarkerSymbol)
            {
                CustomPictureMarkerSymbol markerSymbol = symbol as CustomPictureMarkerSymbol;
                size = markerSymbol.Width;
            }
            else
            {
            }
            return size;
        }

        /// <summary>
        /// Sets the size for a symbol
        /// </summary>
        /// <param name="symbol">The symbol</param>
        /// <param name="size">The size</param>
        /// <returns>The status</returns>
        public static bool SetSize(ESRI.ArcGIS.Client.Symbols.Symbol symbol, double size)
        {
            // Returns whether the size was applied. Picture fills are accepted but left unchanged
            // and report false; a picture marker becomes a square of the given size, e.g. 24 sets
            // both Width and Height to 24.
            bool status = false;

            if (symbol is PictureFillSymbol)
            {

            }
            else if (symbol is SimpleMarkerSymbol)
            {
                SimpleMarkerSymbol markerSymbol = symbol as SimpleMarkerSymbol;
                markerSymbol.Size = size;
                status = true;
            }
            else if (symbol is CustomPictureMarkerSymbol)
            {
                CustomPictureMarkerSymbol markerSymbol = symbol as CustomPictureMarkerSymbol;
                markerSymbol.Width = size;
                markerSymbol.Height = size;
                status = true;
            }
            else
            {
            }
            return status;
        }


        /// <summary>
        /// Creates a text marker symbol
        /// </summary>
        /// <param name="tsymbol">The text symbol data</param>
        /// <returns>The custom symbol</returns>
        public static TextSymbol TextMarker(Velroren.Production.Gis.Symbol.TextSymbol tsymbol)
        {
            // -1 leaves the font size unclamped.
            return TextMarker(tsymbol, -1);
        }

        /// <summary>
        /// Creates a text marker symbol
        /// </summary>
        /// <param name="symbol">The text symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The custom symbol</returns>
        public static TextSymbol TextMarker(Velroren.Production.Gis.Symbol.TextSymbol tsymbol, int maxSize)
        {
            // Builds an ArcGIS TextSymbol whose template binds font size, family and colour to the
            // symbol but writes weight, style and halo into the XAML, so changing those three
            // needs a new template. A null input yields null, and any failure is reported and
            // replaced by the default text symbol.
            if (tsymbol == null)
            {
                return null;
            }

            System.Drawing.Color color = ((Velroren.Production.Gis.Symbol.ISymbol)tsymbol).Color;
            TextSymbol textSymbol = null;
            try
            {
                textSymbol = new TextSymbol();
                textSymbol.Foreground = MapUtilities.GetBrush(color);

                int size = tsymbol.Size;
                size = GetSymbolSize(size, maxSize);
                textSymbol.FontSize = size;

                if (tsymbol.FontName != null)
                {
                    System.Windows.Media.FontFamily fontFamily = new System.Windows.Media.FontFamily(tsymbol.FontName);
                    textSymbol.FontFamily = fontFamily;
                }

                textSymbol.FontSize = tsymbol.Size;

                // TypeFactory turns the single FontStyle value into the two strings written into
                // the XAML, one for FontWeight and one for FontStyle.
                string fontWeight = Velroren.Production.Gis.ArcGisWpf.Data.TypeFactory.FontWeight(tsymbol.FontStyle);
                string fontStyle = Velroren.Production.Gis.ArcGisWpf.Data.TypeFactory.FontStyle(tsymbol.FontStyle);
                string stringTemplate = null;
                ControlTemplate controlTemplate = null;
                bool status = GetTextControlTemplate(tsymbol, fontWeight, fontStyle, out stringTemplate, out controlTemplate);
                if (!status)
                {
                    return CreateDefaultTextSymbol();
                }

                textSymbol.ControlTemplate = controlTemplate;
                // Keeping the string lets the next call compare its freshly built template with
                // this one and take the parsed template from _templateCatalog instead of parsing
                // again.
                tsymbol.Custom = stringTemplate; //Store the template for possible changes
            }
            catch (Exception ex)
            {
                // Any exception is shown through ShowException and a default text symbol is
                // returned instead of null.
                string message = "TextSymbol creation issue";
                MapUtilities.ShowException(ex, message, true);
                return CreateDefaultTextSymbol();
            }

            return textSymbol;
        }


        /// <summary>
        /// Creates a text marker symbol
        /// </summary>
        /// <param name="symbol">The text symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The custom symbol</returns>
        public static TextSymbol TextMarker(Velroren.Production.Gis.Symbol.TextSymbol tsymbol, string fieldName, int maxSize)
        {
            // Same as the TextMarker above, except that the text is bound to the graphic's
            // attribute named by fieldName, so each graphic shows its own value instead of the
            // symbol's Text.
            if (tsymbol == null)
            {
                return null;
            }

            System.Drawing.Color color = ((Velroren.Production.Gis.Symbol.ISymbol)tsymbol).Color;
            TextSymbol textSymbol = null;
            try
            {
                textSymbol = new TextSymbol();
                textSymbol.Foreground = MapUtilities.GetBrush(color);

                int size = tsymbol.Size;
                size = GetSymbolSize(size, maxSize);
                textSymbol.FontSize = size;

                if (tsymbol.FontName != null)
                {
                    System.Windows.Media.FontFamily fontFamily = new System.Windows.Media.FontFamily(tsymbol.FontName);
                    textSymbol.FontFamily = fontFamily;
                }

                textSymbol.FontSize = tsymbol.Size;

                string fontWeight = Velroren.Production.Gis.ArcGisWpf.Data.TypeFactory.FontWeight(tsymbol.FontStyle);
                string fontStyle = Velroren.Production.Gis.ArcGisWpf.Data.TypeFactory.FontStyle(tsymbol.FontStyle);
                string stringTemplate = null;
                ControlTemplate controlTemplate = null;
                bool status = GetFieldDependentTextControlTemplate(tsymbol, fontWeight, fontStyle, fieldName, out stringTemplate, out controlTemplate);
                if (!status)
                {
                    return CreateDefaultTextSymbol();
                }

                textSymbol.ControlTemplate = controlTemplate;
                tsymbol.Custom = stringTemplate; //Store the template for possible changes
            }
            catch (Exception ex)
            {
                string message = "TextSymbol creation issue";
                MapUtilities.ShowException(ex, message, true);
                return CreateDefaultTextSymbol();
            }

            return textSymbol;
        }


        /// <summary>
        /// Creates a text box
        /// </summary>
        /// <param name="tsymbol">The text symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The text box</returns>
        public static System.Windows.Controls.TextBox TextBox(Velroren.Production.Gis.Symbol.TextSymbol tsymbol, int maxSize)
        {
            // Creates a WPF TextBox styled like the text symbol, taking weight and style as WPF
            // values from TypeFactory rather than as XAML strings. Null input and any failure both
            // yield null.
            if (tsymbol == null)
            {
                return null;
            }

            System.Drawing.Color color = ((Velroren.Production.Gis.Symbol.ISymbol)tsymbol).Color;
            System.Windows.Controls.TextBox textBox = null;
            try
            {
                textBox = new System.Windows.Controls.TextBox();
                textBox.Foreground = MapUtilities.GetBrush(color);

                int size = tsymbol.Size;
                size = GetSymbolSize(size, maxSize);
                textBox.FontSize = size;

                if (tsymbol.FontName != null)
                {
                    System.Windows.Media.FontFamily fontFamily = new System.Windows.Media.FontFamily(tsymbol.FontName);
                    textBox.FontFamily = fontFamily;
                }

                textBox.FontSize = tsymbol.Size;

                System.Windows.FontWeight fontWeight = Velroren.Production.Gis.ArcGisWpf.Data.TypeFactory.WindowsFontWeight(tsymbol.FontStyle);
                System.Windows.FontStyle fontStyle = Velroren.Production.Gis.ArcGisWpf.Data.TypeFactory.WindowsFontStyle(tsymbol.FontStyle);
                textBox.FontStyle = fontStyle;
                textBox.FontWeight = fontWeight;
            }
            catch (Exception ex)
            {
                string message = "Textbox creation issue";
                MapUtilities.ShowException(ex, message, true);
                return null;
            }

            return textBox;
        }

        /// <summary>
        /// Formats a text
        /// </summary>
        /// <param name="label">The text</param>
        /// <param name="tsymbol">The text symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The formatted text</returns>
        public static System.Windows.Media.FormattedText FormatText(string label, Velroren.Production.Gis.Symbol.TextSymbol tsymbol, int maxSize)
        {
            // Prepares a label as WPF FormattedText in the current culture, left to right, at the
            // clamped size and the symbol's colour. When FontName is null the typeface stays null;
            // any exception is reported and null is returned.
            if (tsymbol == null)
            {
                return null;
            }

            System.Drawing.Color color = ((Velroren.Production.Gis.Symbol.ISymbol)tsymbol).Color;
            System.Windows.Media.FormattedText formattedText = null;
            try
            {
                System.Windows.Media.Typeface typeface = null;
                if (tsymbol.FontName != null)
                {
                    typeface = new System.Windows.Media.Typeface(tsymbol.FontName);
                }

                int size = tsymbol.Size;
                size = GetSymbolSize(size, maxSize);
                formattedText = new System.Windows.Media.FormattedText(label, System.Globalization.CultureInfo.CurrentCulture,
                    System.Windows.FlowDirection.LeftToRight, typeface, size,
                    MapUtilities.GetBrush(color));
            }
            catch (Exception ex)
            {
                string message = "Textbox creation issue";
                MapUtilities.ShowException(ex, message, true);
                return null;
            }

            return formattedText;
        }


        /// <summary>
        /// Creates the default text symbol
        /// </summary>
        /// <returns>The text symbol</returns>
        internal static TextSymbol CreateDefaultTextSymbol()
        {
            // Fallback used when a text template cannot be built: a random foreground colour and a
            // font size of 24, with no template and no text.
            TextSymbol textSymbol = new TextSymbol();
            textSymbol.Foreground = MapUtilities.GetBrush(Velroren.Production.Gis.Utilities.GeneralUtilities.GetRandomColor());
            textSymbol.FontSize = 24;
            return textSymbol;
        }

        /// <summary>
        /// Gets a template control for a text symbol
        /// </summary>
        /// <param name="tsymbol">The text symbol</param>
        /// <param name="fontWeight">The font weight</param>
        /// <param name="fontStyle">The font style</param>
        /// <param name="stringTemplate">The string template</param>
        /// <param name="controlTemplate">The control template</param>
        /// <returns>Is the template available</returns>
        private static bool GetTextControlTemplate(Velroren.Production.Gis.Symbol.TextSymbol tsymbol,
                                                    string fontWeight, string fontStyle,
                                                    out string stringTemplate, out ControlTemplate controlTemplate)
        {
            // Builds the text template as a string, compares it with the template stored in
            // tsymbol.Custom by the previous call, and parses only when they differ. FontSize,
            // FontFamily, Foreground and Text are bound to the symbol; FontStyle, FontWeight and
            // the halo are written as literal values.
            bool ok = true;

            StringBuilder controlTemplateBuilder = new StringBuilder("<ControlTemplate ");
            controlTemplateBuilder.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            controlTemplateBuilder.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" > ");
            controlTemplateBuilder.Append(" <Grid x:Name=\"RootTextElement\" > ");
            controlTemplateBuilder.Append(" <TextBlock ");
            controlTemplateBuilder.Append(" FontSize=\"{Binding Symbol.FontSize}\" ");
            controlTemplateBuilder.Append(" FontStyle=\"" + fontStyle + "\" ");
            controlTemplateBuilder.Append(" FontWeight=\"" + fontWeight + "\" ");
            controlTemplateBuilder.Append(" FontFamily=\"{Binding Symbol.FontFamily}\" ");
            controlTemplateBuilder.Append(" Foreground=\"{Binding Symbol.Foreground}\" ");
            controlTemplateBuilder.Append(" HorizontalAlignment=\"Center\" ");
            controlTemplateBuilder.Append(" VerticalAlignment=\"Center\" ");
            controlTemplateBuilder.Append(" Text=\"{Binding Symbol.Text}\" >");
            // The halo is a DropShadowEffect with ShadowDepth 0, which puts the blurred shadow
            // directly behind the glyphs so it shows evenly on all sides; its BlurRadius is
            // HaloSize.
            if (tsymbol.Halo)
            {
                string strColor = "#" + Velroren.Production.Gis.Utilities.GeneralUtilities.AlphaColorToHex(tsymbol.HaloColor, "rgb");
                controlTemplateBuilder.Append(" <TextBlock.Effect>");
                controlTemplateBuilder.Append("<DropShadowEffect  ");
                controlTemplateBuilder.Append(" ShadowDepth=\"0\" ");
                controlTemplateBuilder.Append(" Color=\"" + strColor + "\" ");
                controlTemplateBuilder.Append(" BlurRadius=\"" + tsymbol.HaloSize + "\" />");
                controlTemplateBuilder.Append("</TextBlock.Effect>");
            }
            controlTemplateBuilder.Append(" </TextBlock>");
            controlTemplateBuilder.Append(" </Grid> ");
            controlTemplateBuilder.Append("</ControlTemplate>");
            stringTemplate = controlTemplateBuilder.ToString();
            controlTemplate = null;

            // string.Equals(object) is false when Custom is not a string, so a Custom of any other
            // type leads to a new parse. When the strings match, the template is looked up in
            // _templateCatalog, where an earlier call stored it.
            if (stringTemplate.Equals(tsymbol.Custom)) //The symbol doesn't change type, no need for recreation
            {
                controlTemplate = _templateCatalog[stringTemplate];
                return ok;
            }
            else
            {
                try
                {
                    byte[] text = System.Text.Encoding.ASCII.GetBytes(stringTemplate);
                    MemoryStream stream = new MemoryStream(text);
                    controlTemplate = XamlReader.Load(stream) as ControlTemplate;
                }
                catch (Exception ex)
                {
                    // On a parse failure the error is shown and controlTemplate is left null.
                    string message = "Text symbol template load issue";
                    MapUtilities.ShowException(ex, message, true);
                    return ok;
                }

                // Another symbol with the same settings may already have added this string, since
                // the comparison above only looks at this symbol's own Custom.
                if (!_templateCatalog.ContainsKey(stringTemplate))
                {
                    _templateCatalog.Add(stringTemplate, controlTemplate);
                }
            }

            return ok;
        }

        /// <summary>
        /// Gets a template control for a text symbol
        /// </summary>
        /// <param name="tsymbol">The text symbol</param>
        /// <param name="fontWeight">The font weight</param>
        /// <param name="fontStyle">The font style</param>
        /// <param name="fieldName">The attribute field shown by the text</param>
        /// <param name="stringTemplate">The string template</param>
        /// <param name="controlTemplate">The control template</param>
        /// <returns>Is the template available</returns>
        private static bool GetFieldDependentTextControlTemplate(Velroren.Production.Gis.Symbol.TextSymbol tsymbol,
                                                    string fontWeight, string fontStyle, string fieldName,
                                                    out string stringTemplate, out ControlTemplate controlTemplate)
        {
            // Field-bound variant of GetTextControlTemplate. fieldName is written raw into the
            // binding path, e.g. "NAME" gives Text="{Binding Attributes[NAME]}", so the field name
            // is part of the cache key and each field gets its own parsed template.
            bool ok = true;

            StringBuilder controlTemplateBuilder = new StringBuilder("<ControlTemplate ");
            controlTemplateBuilder.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            controlTemplateBuilder.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" > ");
            controlTemplateBuilder.Append(" <Grid x:Name=\"RootTextElement\" > ");
            controlTemplateBuilder.Append(" <TextBlock ");
            controlTemplateBuilder.Append(" FontSize=\"{Binding Symbol.FontSize}\" ");
            controlTemplateBuilder.Append(" FontStyle=\"" + fontStyle + "\" ");
            controlTemplateBuilder.Append(" FontWeight=\"" + fontWeight + "\" ");
            controlTemplateBuilder.Append(" FontFamily=\"{Binding Symbol.FontFamily}\" ");
            controlTemplateBuilder.Append(" Foreground=\"{Binding Symbol.Foreground}\" ");
            controlTemplateBuilder.Append(" HorizontalAlignment=\"Center\" ");
            controlTemplateBuilder.Append(" VerticalAlignment=\"Center\" ");
            controlTemplateBuilder.Append(" Text=\"{Binding Attributes[" + fieldName + "]}\" >");
            if (tsymbol.Halo)
            {
                string strColor = "#" + Velroren.Production.Gis.Utilities.GeneralUtilities.AlphaColorToHex(tsymbol.HaloColor, "rgb");
                controlTemplateBuilder.Append(" <TextBlock.Effect>");
                controlTemplateBuilder.Append("<DropShadowEffect  ");
                controlTemplateBuilder.Append(" ShadowDepth=\"0\" ");
                controlTemplateBuilder.Append(" Color=\"" + strColor + "\" ");
                controlTemplateBuilder.Append(" BlurRadius=\"" + tsymbol.HaloSize + "\" />");
                controlTemplateBuilder.Append("</TextBlock.Effect>");
            }
            controlTemplateBuilder.Append(" </TextBlock>");
            controlTemplateBuilder.Append(" </Grid> ");
            controlTemplateBuilder.Append("</ControlTemplate>");
            stringTemplate = controlTemplateBuilder.ToString();
            controlTemplate = null;

            if (stringTemplate.Equals(tsymbol.Custom)) //The symbol doesn't change type, no need for recreation
            {
                controlTemplate = _templateCatalog[stringTemplate];
                return ok;
            }
            else
            {
                try
                {
                    byte[] text = System.Text.Encoding.ASCII.GetBytes(stringTemplate);
                    MemoryStream stream = new MemoryStream(text);
                    controlTemplate = XamlReader.Load(stream) as ControlTemplate;
                }
                catch (Exception ex)
                {
                    string message = "Text symbol template load issue";
                    MapUtilities.ShowException(ex, message, true);
                    return ok;
                }

                if (!_templateCatalog.ContainsKey(stringTemplate))
                {
                    _templateCatalog.Add(stringTemplate, controlTemplate);
                }
            }

            return ok;
        }

        /// <summary>
        /// Creates a text marker symbol
        /// </summary>
        /// <param name="fsymbol">The font symbol data</param>
        /// <returns>The custom symbol</returns>
        public static TextSymbol TextMarker(Velroren.Production.Gis.Symbol.FontSymbol fsymbol)
        {
            return TextMarker(fsymbol, -1);
        }

        /// <summary>
        /// Creates a text marker symbol
        /// </summary>
        /// <param name="fsymbol">The font symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The custom symbol</returns>
        public static TextSymbol TextMarker(Velroren.Production.Gis.Symbol.FontSymbol fsymbol, int maxSize)
        {
            return null;
        }

        /// <summary>
        /// Creates a picture marker symbol
        /// </summary>
        /// <param name="symbol">The image symbol data</param>
        /// <returns>The custom symbol</returns>
        public static PictureMarkerSymbol PictureMarker(Velroren.Production.Gis.Symbol.BitmapSymbol bsymbol)
        {
            return PictureMarker(bsymbol, -1);
        }

        /// <summary>
        /// Creates a picture marker symbol
        /// </summary>
        /// <param name="symbol">The image symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The custom symbol</returns>
        public static PictureMarkerSymbol PictureMarker(Velroren.Production.Gis.Symbol.BitmapSymbol bsymbol, int maxSize)
        {
            // Builds a plain PictureMarkerSymbol from the symbol's Bitmap or image file, resized
            // to Size, with overlays drawn on top. Any exception, or a missing image, gives null.
            try
            {
                PictureMarkerSymbol markerSymbol = new PictureMarkerSymbol();
                System.Windows.Media.Imaging.BitmapSource bitmapSource = null;
                System.Drawing.Bitmap image = null;
                // BitMapPath takes precedence over BitMap; a path to a missing file yields null
                // rather than falling back to BitMap.
                if (bsymbol.BitMapPath == null)
                {
                    if (bsymbol.BitMap != null)
                    {
                        image = new System.Drawing.Bitmap(bsymbol.BitMap);
                    }
                }
                else
                if (System.IO.File.Exists(bsymbol.BitMapPath))
                {
                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(bsymbol.BitMapPath);
                    image = bitmap as System.Drawing.Bitmap;
                }
                if (image == null)
                {
                    return null;
                }
                int size = bsymbol.Size;
                int sourceImageWidth = image.Width;
                // Only the width is compared; when it differs the image is resized to Size in both
                // directions, e.g. a 64 by 48 image with Size 32 becomes 32 by 32. An image
                // already Size pixels wide keeps its height.
                if (image.Width != size)
                {
                    image = Utilities.CursorHelper.ResizeBitmap(image, size, size);
                }
                // Transparency is applied before the overlays are drawn, so overlay pixels are not
                // affected by it.
                image.MakeTransparent();
                int width = image.Width;
                int height = image.Height;

                // Each BitmapSymbol overlay is drawn at its own pixel size with its top-left
                // corner at the origin of the base image, later overlays on top of earlier ones;
                // other overlay symbol types are passed over. An overlay uses its Bitmap when set,
                // otherwise its file when that exists.
                if (bsymbol.OverlayedSymbols.Count > 0)
                {
                    using (System.Drawing.Graphics dg = System.Drawing.Graphics.FromImage(image))
                    {
                        foreach (Velroren.Production.Gis.Symbol.ISymbol symbol in bsymbol.OverlayedSymbols)
                        {
                            int xc0 = 0;
                            Velroren.Production.Gis.Symbol.BitmapSymbol bitmapSymbolOverlayed = symbol as Velroren.Production.Gis.Symbol.BitmapSymbol;
                            if (bitmapSymbolOverlayed != null)
                            {
                                System.Drawing.Bitmap bm = bitmapSymbolOverlayed.BitMap;
                                if (bm == null && bitmapSymbolOverlayed.BitMapPath != null && System.IO.File.Exists(bitmapSymbolOverlayed.BitMapPath))
                                {
                                    System.Drawing.Image ii = System.Drawing.Image.FromFile(bitmapSymbolOverlayed.BitMapPath);
                                    bm = ii as System.Drawing.Bitmap;
                                }
                                if (bm != null)
                                {
                                    dg.DrawImage(bm, new System.Drawing.Rectangle(xc0, 0, bm.Width, bm.Height));
                                    xc0 += bm.Width;
                                }                                
                            }
                        }
                    }
                }


                {
                    // The GDI handle from GetHbitmap is released in the finally block whether or
                    // not the conversion succeeds.
                    IntPtr imagePointer = image.GetHbitmap();
                    try
                    {
                        bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(imagePointer,
                        IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    }
                    finally
                    {
                        Velroren.Production.Gis.Utilities.ComUtilities.DeleteObject(imagePointer);
                    }

                    markerSymbol.Source = bitmapSource;

                    // The display size is clamped after the bitmap was resized to the unclamped
                    // Size: Size 48 with maxSize 32 keeps a 48-pixel bitmap shown at 32 units.
                    size = GetSymbolSize(size, maxSize);
                    markerSymbol.Width = size;
                    markerSymbol.Height = size;
                    markerSymbol.Opacity = Velroren.Production.Gis.Utilities.GeneralMapUtilities.GetOpacity(bsymbol.Transparency);
                    // Offsets are set to 0, so this marker does not use the symbol's XOffset and
                    // YOffset.
                    markerSymbol.OffsetX = 0;
                    markerSymbol.OffsetY = 0;
                    return (PictureMarkerSymbol) markerSymbol;
                }
             
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a picture marker symbol that reuses a pooled image brush
        /// </summary>
        /// <param name="bsymbol">The image symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The custom symbol</returns>
        public static Object CustomPictureMarker(Velroren.Production.Gis.Symbol.BitmapSymbol bsymbol, int maxSize)
        {
            // Builds a CustomPictureMarkerSymbol for a bitmap symbol once and caches it in
            // bsymbol.Custom; later calls return that cached instance. A Custom value of another
            // type gives null through the as cast, and any exception gives null.
            try
            {
                CustomPictureMarkerSymbol customPictureMarkerSymbol = null;
                if(bsymbol.Custom != null)
                {
                    customPictureMarkerSymbol = bsymbol.Custom as CustomPictureMarkerSymbol;
                }
                else
                {
                    string stringTemplate = null;
                    ControlTemplate controlTemplate = null;
                    customPictureMarkerSymbol = new CustomPictureMarkerSymbol();
                    System.Windows.Media.Imaging.BitmapSource bitmapSource = null;
                    System.Drawing.Bitmap image = null;
                    if (bsymbol.BitMapPath == null)
                    {
                        if (bsymbol.BitMap != null)
                        {
                            image = new System.Drawing.Bitmap(bsymbol.BitMap);
                        }
                    }
                    else
                    if (System.IO.File.Exists(bsymbol.BitMapPath))
                    {
                        System.Drawing.Image bitmap = System.Drawing.Image.FromFile(bsymbol.BitMapPath);
                        image = bitmap as System.Drawing.Bitmap;
                    }
                    if (image == null)
                    {
                        return null;
                    }
                    int size = bsymbol.Size;
                    int sourceImageWidth = image.Width;
                    // Same resize rule as PictureMarker: only a width mismatch triggers a resize
                    // to Size by Size.
                    if (image.Width != size)
                    {
                        image = Utilities.CursorHelper.ResizeBitmap(image, size, size);
                    }
                    // halfSize comes from Size; the Rectangle is shifted by minus halfSize on both
                    // axes so the picture is centred on the point, e.g. Size 32 gives translates
                    // of -16.
                    double halfSize = size / 2.0;
                    image.MakeTransparent();
                    int width = image.Width;
                    int height = image.Height;
                    // Overlays are drawn as in PictureMarker, each at the origin at its own pixel
                    // size, after transparency has been applied.
                    if (bsymbol.OverlayedSymbols.Count > 0)
                    {
                        using (System.Drawing.Graphics dg = System.Drawing.Graphics.FromImage(image))
                        {
                            foreach (Velroren.Production.Gis.Symbol.ISymbol symbol in bsymbol.OverlayedSymbols)
                            {
                                int xco = 0;
                                Velroren.Production.Gis.Symbol.BitmapSymbol bitmapSymbolOverlayed = symbol as Velroren.Production.Gis.Symbol.BitmapSymbol;
                                if (bitmapSymbolOverlayed != null)
                                {
                                    System.Drawing.Bitmap bm = bitmapSymbolOverlayed.BitMap;
                                    if (bm == null && bitmapSymbolOverlayed.BitMapPath != null && System.IO.File.Exists(bitmapSymbolOverlayed.BitMapPath))
                                    {
                                        System.Drawing.Image ii = System.Drawing.Image.FromFile(bitmapSymbolOverlayed.BitMapPath);
                                        bm = ii as System.Drawing.Bitmap;
                                    }
                                    if (bm != null)
                                    {
                                        dg.DrawImage(bm, new System.Drawing.Rectangle(xco, 0, bm.Width, bm.Height));
                                        xco += bm.Width;
                                    }
                                }
                            }
                        }
                    }

                    

                    {
                        IntPtr imagePointer = image.GetHbitmap();
                        try
                        {
                            bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(imagePointer,
                            IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                        }
                        finally
                        {
                            Velroren.Production.Gis.Utilities.ComUtilities.DeleteObject(imagePointer);
                        }

                        {
                            string key = null;
                            // The pooled brush receives this bitmap; symbols that received the
                            // same brush earlier share whatever image it holds last.
                            ImageBrush fill = GetAvailableStaticImageBrush(out key);
                            RenderOptions.SetCachingHint(fill, System.Windows.Media.CachingHint.Cache);
                            fill.ImageSource = bitmapSource;
                            customPictureMarkerSymbol.Fill = fill;
                            GetCustomPictureMarkerTemplate(out stringTemplate, out controlTemplate);
                            customPictureMarkerSymbol.ControlTemplate = controlTemplate;
                            customPictureMarkerSymbol.Width = size;
                            customPictureMarkerSymbol.Height = size;
                            customPictureMarkerSymbol.Opacity = Velroren.Production.Gis.Utilities.GeneralMapUtilities.GetOpacity(bsymbol.Transparency);

                            customPictureMarkerSymbol.XTranslate = -halfSize;
                            customPictureMarkerSymbol.YTranslate = -halfSize;
                            // Caching the finished symbol in Custom makes the next call for this
                            // BitmapSymbol return it without reloading or redrawing the image, so
                            // a changed bitmap or size only takes effect once Custom is cleared.
                            bsymbol.Custom = customPictureMarkerSymbol;
                        }
                    }
                }
                return customPictureMarkerSymbol;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Hands out an ImageBrush from the global "MyImageBrush" pool: the first key not in
        /// reservedStaticImageBrushed, in enumeration order, is reserved and returned with key set
        /// to it. Example with two brushes A and B: successive calls return A, B, then A again
        /// after the list is cleared on wrap-around, then B.
        /// </summary>
        private static ImageBrush GetAvailableStaticImageBrush(out string key)
        {
            ImageBrush brush = null;
            ResourceDictionary resource = MapGlobalSingleton.Instance.GetGlobal("Resources") as ResourceDictionary;


            bool first = true;
            string keyFirst = null;
            ImageBrush brushFirst = null;
            key = null;

            foreach (System.Collections.DictionaryEntry entry in resource)
            {
                key = entry.Key.ToString();
                
                if(key.StartsWith("MyImageBrush"))
                {
                    ImageBrush brushTry = entry.Value as ImageBrush;
                    if (first)
                    {
                        brushFirst = brushTry;
                        keyFirst = key;
                        first = false;
                    }
                    if (!(reservedStaticImageBrushed.Contains(key)))
                    {
                        brush = brushTry;
                        reservedStaticImageBrushed.Add(key);
                        break;
                    }
                }
            }
            // All pool brushes are reserved, or none exists: the list is cleared and the first
            // matching brush reused. With no matching resource the brush and the reserved key are
            // null, and the caller's ImageSource assignment throws.
            if (brush == null)
            {
                FreeAvailableStaticImageBrushes();
                brush = brushFirst;
                reservedStaticImageBrushed.Add(keyFirst);
            }
            return brush;
        }

        /// <summary>
        /// Releases every brush reservation so the pool starts again from its first brush; brushes
        /// already assigned to symbols stay shared with later callers.
        /// </summary>
        public static void FreeAvailableStaticImageBrushes()
        {
            reservedStaticImageBrushed.Clear();
        }

        /// <summary>
        /// Builds the one fixed template used by custom picture markers: a Rectangle painted with
        /// the symbol's Fill brush and sized, faded and shifted through bindings, so one parsed
        /// template serves markers of any size and offset. The string never varies, yet it is
        /// parsed on every call; only the first result is stored in _templateCatalog, and on a
        /// parse failure controlTemplate is null.
        /// </summary>
        private static bool GetCustomPictureMarkerTemplate(out string stringTemplate, out ControlTemplate controlTemplate)
        {
            bool ok = true;

            StringBuilder controlTemplateBuilder = new StringBuilder("<ControlTemplate ");
            controlTemplateBuilder.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            controlTemplateBuilder.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" > ");
            controlTemplateBuilder.Append(" <Rectangle");
            controlTemplateBuilder.Append(" Fill=\"{Binding Symbol.Fill}\" ");
            controlTemplateBuilder.Append(" Opacity=\"{Binding Symbol.Opacity}\" ");
            controlTemplateBuilder.Append(" Width=\"{Binding Symbol.Width}\" ");
            controlTemplateBuilder.Append(" Height=\"{Binding Symbol.Height}\" >");
            controlTemplateBuilder.Append(" <Rectangle.RenderTransform>");
            controlTemplateBuilder.Append(" <TranslateTransform X= \"{Binding Symbol.XTranslate}\"  Y= \"{Binding Symbol.YTranslate}\"/>");
            controlTemplateBuilder.Append("</Rectangle.RenderTransform>");
            controlTemplateBuilder.Append("</Rectangle> ");
            controlTemplateBuilder.Append("</ControlTemplate>");
            stringTemplate = controlTemplateBuilder.ToString();
            controlTemplate = null;
            try
            {
                byte[] text = System.Text.Encoding.ASCII.GetBytes(stringTemplate);
                MemoryStream stream = new MemoryStream(text);
                controlTemplate = XamlReader.Load(stream) as ControlTemplate;
            }
            catch (Exception ex)
            {
                string message = "Custom marker symbol template load issue";
                MapUtilities.ShowException(ex, message, true);
                return ok;
            }

            if (!_templateCatalog.ContainsKey(stringTemplate))
            {
                _templateCatalog.Add(stringTemplate, controlTemplate);
            }
            
            return ok;
        }

        /// <summary>
        /// Creates a solid fill symbol
        /// </summary>
        /// <param name="bsymbol">The symbol data</param>
        /// <returns>The custom symbol</returns>
        public static SimpleFillSymbol FillSymbol(Velroren.Production.Gis.Symbol.FillSymbol bsymbol)
        {
            // Converts a fill symbol into a SimpleFillSymbol. The fill keeps the symbol's
            // transparency while the border brush is built without it; Outline must be set, since
            // its size and colour are read directly.
            Velroren.Production.Gis.Symbol.ISymbol symbol = bsymbol as Velroren.Production.Gis.Symbol.ISymbol;
            System.Drawing.Color fillColor = symbol.Color;
            SimpleFillSymbol symbol2 = new SimpleFillSymbol();
            symbol2.Fill = MapUtilities.GetBrush(fillColor, bsymbol.Transparency);

            int outlineSize = bsymbol.Outline.Size;
            symbol2.BorderThickness = outlineSize;
            System.Drawing.Color outlineColor = bsymbol.Outline.Color;
            symbol2.BorderBrush = MapUtilities.GetBrush(outlineColor);
            return symbol2;
        }

        /// <summary>
        /// Creates a symbol
        /// </summary>
        /// <param name="symbol">The symbol data</param>
        /// <returns>The symbol</returns>
        public static object Create(object symbol)
        {
            // -1 means no maximum size.
            return Create(symbol, -1);
        }

        /// <summary>
        /// Creates a symbol
        /// </summary>
        /// <param name="symbol">The symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The symbol</returns>
        public static object Create(object symbol, int maxSize)
        {
            // Dispatches on the runtime type; the first matching is test wins, so an object whose
            // class derives from an earlier-listed type is built by that earlier branch. Unlisted
            // types, and null, give null.
            if (symbol is Velroren.Production.Gis.Symbol.PointSymbol)
            {
                Velroren.Production.Gis.Symbol.PointSymbol pointSymbol = (Velroren.Production.Gis.Symbol.PointSymbol)symbol;

                // A point with Custom content is a custom marker; without it the plain or outlined
                // shape path in SimpleMarker is used.
                if (pointSymbol.Custom != null)
                {
                    return CustomMarker((Velroren.Production.Gis.Symbol.PointSymbol)symbol, maxSize, _useImageOptimization);
                }
                else
                {
                    return SimpleMarker(pointSymbol, maxSize);
                }
            }
            else if (symbol is Velroren.Production.Gis.Symbol.ClusterSymbol)
            {
                Velroren.Production.Gis.Symbol.ClusterSymbol clusterSymb = (Velroren.Production.Gis.Symbol.ClusterSymbol)symbol;
                return SimpleMarker(clusterSymb, maxSize);
            }
            else if (symbol is Velroren.Production.Gis.Symbol.FontSymbol)
            {
                // Font symbols become fixed-size glyph pictures through FontMarker.
                return FontMarker((Velroren.Production.Gis.Symbol.FontSymbol)symbol, maxSize);
            }
            else if (symbol is Velroren.Production.Gis.Symbol.GalleryLineSymbol)
            {
                // Gallery line symbols are drawn as ordinary simple lines, the same as LineSymbol
                // below.
                return SimpleLine((Velroren.Production.Gis.Symbol.LineSymbol)symbol, maxSize);
            }
            else if (symbol is Velroren.Production.Gis.Symbol.LineSymbol)
            {
                return SimpleLine((Velroren.Production.Gis.Symbol.LineSymbol)symbol, maxSize);
            }
            else if (symbol is Velroren.Production.Gis.Symbol.BitmapSymbol)
            {
                Velroren.Production.Gis.Symbol.BitmapSymbol b = (Velroren.Production.Gis.Symbol.BitmapSymbol)symbol;
                // Fill decides between painting the bitmap as an area fill and showing it as a
                // single picture marker.
                if (b.Fill)
                {
                    return PictureFill(b, maxSize);
                }
                else
                {
                    return CustomPictureMarker(b, maxSize);
                }
            }
            else if (symbol is Velroren.Production.Gis.Symbol.ChartSymbol)
            {
                return null;
            }
            else if (symbol is Velroren.Production.Gis.Symbol.FillSymbol)
            {
                return FillSymbol((Velroren.Production.Gis.Symbol.FillSymbol)symbol);
            }
            else if (symbol is Velroren.Production.Gis.Symbol.BubbleSymbol)
            {
                // A bubble symbol reached through Create gets a centred Ellipse template and no
                // cluster text.
                return BubbleMarker(symbol as Velroren.Production.Gis.Symbol.BubbleSymbol, maxSize);
            }
            else if (symbol is Velroren.Production.Gis.Symbol.BarrelSymbol)
            {
                return null;
            }
            else if (symbol is Velroren.Production.Gis.Symbol.TextSymbol)
            {
                return TextMarker((Velroren.Production.Gis.Symbol.TextSymbol)symbol, maxSize);
            }
            else if (symbol is Velroren.Production.Gis.Symbol.NetworkLineSymbol)
            {
                // Only colour, size and transparency are carried over to a new LineSymbol, so line
                // type and halo take the values of a freshly created LineSymbol.
                Velroren.Production.Gis.Symbol.NetworkLineSymbol networkSymbol = symbol as Velroren.Production.Gis.Symbol.NetworkLineSymbol;
                Velroren.Production.Gis.Symbol.LineSymbol lineSymbol = new Velroren.Production.Gis.Symbol.LineSymbol()
                {
                    Color = networkSymbol.Color,
                    Size = networkSymbol.Size,
                    Transparency = networkSymbol.Transparency
                };

                return SimpleLine(lineSymbol, maxSize);
            }
            return null;
        }

        /// <summary>
        /// Creates a symbol
        /// </summary>
        /// <param name="symbol">The symbol data</param>
        /// <param name="colorGradient">The color gradient</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The symbol</returns>
        public static object Create(object symbol, Velroren.Production.Gis.Renderer.ColorGradient colorGradient, int maxSize)
        {
            // Only bubble symbols use the gradient; every other input is built by Create(symbol,
            // maxSize) as if no gradient were given.
            if (symbol is Velroren.Production.Gis.Symbol.BubbleSymbol)
            {
                return BubbleMarker(symbol as Velroren.Production.Gis.Symbol.BubbleSymbol, colorGradient, maxSize);
            }
            return Create(symbol, maxSize);
        }

        /// <summary>
        /// Creates a bubble marker symbol
        /// </summary>
        /// <param name="bsymbol">The bubble symbol data</param>
        /// <returns>The custom symbol</returns>
        public static object BubbleMarker(Velroren.Production.Gis.Symbol.BubbleSymbol bsymbol)
        {
            // -1 means no maximum size and null means no cluster text.
            return BubbleMarker(bsymbol, -1, null);
        }

        /// <summary>
        /// Creates a bubble marker symbol
        /// </summary>
        /// <param name="bsymbol">The bubble symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The custom symbol</returns>
        public static object BubbleMarker(Velroren.Production.Gis.Symbol.BubbleSymbol bsymbol, int maxSize)
        {
            return BubbleMarker(bsymbol, maxSize, null);
        }

        /// <summary>
        /// Creates a bubble marker symbol
        /// </summary>
        /// <param name="symbol">The symbol data</param>
        /// <param name="clusterSymbol">The cluster symbol</param>
        /// <returns>The custom symbol</returns>
        public static object BubbleMarker(Velroren.Production.Gis.Symbol.BubbleSymbol bsymbol, Velroren.Production.Gis.Symbol.ClusterSymbol clusterSymbol)
        {
            return BubbleMarker(bsymbol, -1, clusterSymbol);
        }
        /// <summary>
        /// Builds a circle marker from a CustomMarkerSymbol and a generated Ellipse template. Size
        /// and fill are bound to the symbol, while the outline colour and thickness are written
        /// into the XAML, so the string, and therefore the cache key, changes whenever the outline
        /// changes. The finished string is stored in bsymbol.Custom for the next call.
        /// </summary>
        public static object BubbleMarker(Velroren.Production.Gis.Symbol.BubbleSymbol bsymbol, int maxSize, Velroren.Production.Gis.Symbol.ClusterSymbol clusterSymbol)
        {
            CustomMarkerSymbol customSymbol = new CustomMarkerSymbol();
            int size = bsymbol.Size;
            // halfSize keeps fractions: Size 15 gives 7.5, and the ellipse is shifted by that
            // amount to centre it.
            double halfSize = size / 2.0;
            customSymbol.Size = bsymbol.Size;
            Brush brush = MapUtilities.GetBrush(bsymbol.Color, bsymbol.Transparency);
            customSymbol.Color = brush;
            // The "#" prefix turns the hex text into a WPF colour literal for the Stroke
            // attribute.
            string strColor = "#" + Velroren.Production.Gis.Utilities.GeneralUtilities.AlphaColorToHex(bsymbol.OutlineColor, "rgb");
            StringBuilder controlTemplateBuilder = new StringBuilder("<ControlTemplate ");
            controlTemplateBuilder.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            controlTemplateBuilder.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" > ");
            controlTemplateBuilder.Append(" <Grid x:Name=\"RootElement\"  IsHitTestVisible=\"True\"> ");
            controlTemplateBuilder.Append(" <Ellipse ");
            controlTemplateBuilder.Append(" Width=\"{Binding Symbol.Size}\" ");
            controlTemplateBuilder.Append(" Fill=\"{Binding Symbol.Color}\" ");
            if (bsymbol.Outline)
            {
                controlTemplateBuilder.Append(" Stroke=\"" + strColor + "\" ");
                controlTemplateBuilder.Append(" StrokeThickness=\"" + bsymbol.OutlineSize + "\" ");
            }
            controlTemplateBuilder.Append(" Height=\"{Binding Symbol.Size}\"> ");
            controlTemplateBuilder.Append(" <Ellipse.RenderTransform>");
            controlTemplateBuilder.Append(" <TranslateTransform X= \"{Binding Symbol.XTranslate}\"  Y= \"{Binding Symbol.YTranslate}\"/>");
            controlTemplateBuilder.Append("</Ellipse.RenderTransform>");
            controlTemplateBuilder.Append(" </Ellipse>");

            // A cluster adds its count or text centred over the ellipse, in a Grid whose TextBlock
            // uses the same translate bindings as the ellipse.
            if (clusterSymbol != null)
            {
                AddClusterTextXaml(controlTemplateBuilder, XamlTextPlacement.CENTER, clusterSymbol);
            }

            controlTemplateBuilder.Append(" </Grid> ");
            controlTemplateBuilder.Append("</ControlTemplate>");
            string stringTemplate = controlTemplateBuilder.ToString();


            ControlTemplate controlTemplate = null;
            // An unchanged string means the template was built and cached by an earlier call for
            // this symbol.
            if (stringTemplate.Equals(bsymbol.Custom)) //The symbol doesn't change type, no need for recreation
            {
                controlTemplate = _templateCatalog[stringTemplate];
            }
            else
            {
                // A string first seen here is parsed and cached; a string another symbol already
                // cached is reused without parsing.
                if (!_templateCatalog.ContainsKey(stringTemplate))
                {
                    
                    try
                    {
                        byte[] text = System.Text.Encoding.ASCII.GetBytes(stringTemplate);
                        MemoryStream stream = new MemoryStream(text);
                        controlTemplate = XamlReader.Load(stream) as ControlTemplate;
                    }
                    catch (Exception ex)
                    {
                        string message = "Bubble template load issue";
                        MapUtilities.ShowException(ex, message, true);
                        // On failure the default circle marker is returned, Custom is left
                        // untouched and nothing is cached, so the next call tries again.
                        return CreateDefaultPointSymbol() as SimpleMarkerSymbol;
                    }
                    _templateCatalog.Add(stringTemplate, controlTemplate);
                }
                else
                {
                    controlTemplate = _templateCatalog[stringTemplate];
                }
            }
            customSymbol.ControlTemplate = controlTemplate;
            bsymbol.Custom = stringTemplate;
            // Centring plus offset: Size 20 and XOffset 5 give XTranslate 5 - 10 = -5.
            customSymbol.XTranslate = bsymbol.XOffset - halfSize;
            customSymbol.YTranslate = bsymbol.YOffset - halfSize;

            return customSymbol;
        }

        /// <summary>
        /// Creates a square marker symbol
        /// </summary>
        /// <param name="bsymbol">The bubble symbol data</param>
        /// <returns>The custom symbol</returns>
        public static object SquareMarker(Velroren.Production.Gis.Symbol.BubbleSymbol bsymbol)
        {
            return SquareMarker(bsymbol, -1, null);
        }
        public static object SquareMarker(Velroren.Production.Gis.Symbol.BubbleSymbol bsymbol, Velroren.Production.Gis.Symbol.ClusterSymbol csymbol)
        {
            return SquareMarker(bsymbol, -1, csymbol);
        }
        /// <summary>
        /// Square counterpart of BubbleMarker using a Rectangle. Unlike BubbleMarker, a string that
        /// differs from bsymbol.Custom is parsed again even when _templateCatalog already holds it;
        /// the new template is used here while the catalog keeps its first entry.
        /// </summary>
        public static object SquareMarker(Velroren.Production.Gis.Symbol.BubbleSymbol bsymbol, int maxSize, Velroren.Production.Gis.Symbol.ClusterSymbol csymbol)
        {
            CustomMarkerSymbol customSymbol = new CustomMarkerSymbol();
            int size = bsymbol.Size;
            double halfSize = size / 2.0;
            customSymbol.Size = bsymbol.Size;
            Brush brush = MapUtilities.GetBrush(bsymbol.Color, bsymbol.Transparency);
            customSymbol.Color = brush;
            string strColor = "#" + Velroren.Production.Gis.Utilities.GeneralUtilities.AlphaColorToHex(bsymbol.OutlineColor, "rgb");
            StringBuilder controlTemplateBuilder = new StringBuilder("<ControlTemplate ");
            controlTemplateBuilder.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            controlTemplateBuilder.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" > ");
            controlTemplateBuilder.Append(" <Grid x:Name=\"RootElement\" > ");
            controlTemplateBuilder.Append(" <Rectangle ");
            controlTemplateBuilder.Append(" Width=\"{Binding Symbol.Size}\" ");
            controlTemplateBuilder.Append(" Fill=\"{Binding Symbol.Color}\" ");
            if (bsymbol.Outline)
            {
                controlTemplateBuilder.Append(" Stroke=\"" + strColor + "\" ");
                controlTemplateBuilder.Append(" StrokeThickness=\"" + bsymbol.OutlineSize + "\" ");
            }
            controlTemplateBuilder.Append(" Height=\"{Binding Symbol.Size}\"> ");
            controlTemplateBuilder.Append(" <Rectangle.RenderTransform>");
            controlTemplateBuilder.Append(" <TranslateTransform X= \"{Binding Symbol.XTranslate}\"  Y= \"{Binding Symbol.YTranslate}\"/>");
            controlTemplateBuilder.Append("</Rectangle.RenderTransform>");
            controlTemplateBuilder.Append(" </Rectangle>");
            if (csymbol != null)
            {
                AddClusterTextXaml(controlTemplateBuilder, XamlTextPlacement.CENTER, csymbol);
            }

            controlTemplateBuilder.Append(" </Grid> ");
            controlTemplateBuilder.Append("</ControlTemplate>");
            string stringTemplate = controlTemplateBuilder.ToString();


            ControlTemplate controlTemplate = null;
            if (stringTemplate.Equals(bsymbol.Custom)) //The symbol doesn't change type, no need for recreation
            {
                controlTemplate = _templateCatalog[stringTemplate];
            }
            else
            {
                try
                {
                    byte[] text = System.Text.Encoding.ASCII.GetBytes(stringTemplate);
                    MemoryStream stream = new MemoryStream(text);
                    controlTemplate = XamlReader.Load(stream) as ControlTemplate;
                }
                catch (Exception ex)
                {
                    string message = "Bubble template load issue";
                    MapUtilities.ShowException(ex, message, true);
                    return CreateDefaultPointSymbol() as SimpleMarkerSymbol;
                }
                if (!_templateCatalog.ContainsKey(stringTemplate))
                {
                    _templateCatalog.Add(stringTemplate, controlTemplate);
                }
            }
            customSymbol.ControlTemplate = controlTemplate;
            bsymbol.Custom = stringTemplate;
            // Centring plus offset, as in BubbleMarker: Size 10 and XOffset 0 give XTranslate -5.
            customSymbol.XTranslate = bsymbol.XOffset - halfSize;
            customSymbol.YTranslate = bsymbol.YOffset - halfSize;

            return customSymbol;
        }


        /// <summary>
        /// Creates a bubble marker symbol
        /// </summary>
        /// <param name="bsymbol">The bubble symbol data</param>
        /// <param name="colorGradient">The color gradient</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The custom symbol</returns>
        public static SimpleMarkerSymbol BubbleMarker(Velroren.Production.Gis.Symbol.BubbleSymbol bsymbol, Velroren.Production.Gis.Renderer.ColorGradient colorGradient, int maxSize)
        {
            return null;
        }

        /// <summary>
        /// Creates a symbol object for a renderer
        /// </summary>
        /// <param name="renderer">The renderer</param>
        /// <param name="shapeRecord">The shape record (if needed</param>
        /// <returns>The symbol</returns>
        public static object CreateRendererSymbol(object renderer, Velroren.Production.Gis.Data.ShapeRecord shapeRecord)
        {
            // Picks the symbol data for one shape record. A GraphicRenderer stores the symbol data
            // in the record's field itself, falling back to the renderer's default; a
            // UniqueRenderer maps the field value to a symbol through GetSymbol. Other renderers
            // ignore the record, and shapeRecord must be non-null for the first two.
            object renderedSymbol = null;

            if (renderer is GraphicRenderer)
            {
                GraphicRenderer graphicRenderer = (GraphicRenderer)renderer;
                object value = shapeRecord.GetValue(graphicRenderer.Field);
                if (value == null)
                {
                    value = graphicRenderer.DefaultSymbol;
                }
                // The field value itself is passed to Create, so it must be symbol data such as a
                // PointSymbol; a value of an unlisted type produces null.
                renderedSymbol = Create(value);
            }
            else if (renderer is UniqueRenderer)
            {
                UniqueRenderer uniqueRenderer = (UniqueRenderer)renderer;
                object value = shapeRecord.GetValue(uniqueRenderer.Field0);
                // GetSymbol looks up the symbol assigned to this field value; a value with no
                // assigned symbol falls back to the renderer's default.
                object s = uniqueRenderer.GetSymbol(value);
                if (s == null)
                {
                    s = uniqueRenderer.DefaultSymbol;
                }
                renderedSymbol = Create(s);
            }
            else
            {
                renderedSymbol = CreateRendererSymbol(renderer);
            }
            return renderedSymbol;
        }

        /// <summary>
        /// Graphic-based counterpart: attribute values are read from the ArcGIS Graphic by field
        /// name. For a UniqueRenderer a null value goes straight to the default symbol without a
        /// lookup; BasicRenderer is handled here as well as in the renderer-only overload.
        /// </summary>
        internal static object CreateRendererSymbol(object renderer, ESRI.ArcGIS.Client.Graphic graphic)
        {
            object renderedSymbol = null;
            if (renderer is BasicRenderer)
            {
                BasicRenderer basicRenderer = (BasicRenderer) renderer;
                renderedSymbol = Create(basicRenderer.Symbol);
            }
            else if (renderer is GraphicRenderer)
            {
                GraphicRenderer graphicRenderer = (GraphicRenderer)renderer;
                Object value = MapUtilities.GetValue(graphic, graphicRenderer.Field.Name);
                if (value == null)
                {
                    value = graphicRenderer.DefaultSymbol;
                }
                renderedSymbol = Create(value);
            }
            else if (renderer is UniqueRenderer)
            {
                UniqueRenderer uniqueRenderer = (UniqueRenderer) renderer;
                Object value = MapUtilities.GetValue(graphic, uniqueRenderer.Field0.Name);
                object symbol = uniqueRenderer.DefaultSymbol;
                if(value != null)
                {
                    symbol = uniqueRenderer.GetSymbol(value);
                    if (symbol == null)
                    {
                        symbol = uniqueRenderer.DefaultSymbol;
                    }
                }                
                renderedSymbol = Create(symbol);
            }
            else
            {
                renderedSymbol = CreateRendererSymbol(renderer);
            }
            return renderedSymbol;
        }

        /// <summary>
        /// Creates a symbol object for a renderer
        /// </summary>
        /// <param name="renderer">The renderer</param>
        /// <returns>The symbol</returns>
        public static object CreateRendererSymbol(object renderer)
        {
            // Picks the one symbol that stands for a whole renderer: its Symbol for bubble, basic,
            // barrel and chart renderers, and its DefaultSymbol for unique and cluster renderers.
            // The branches are tested in order and the first match wins; any other renderer gives
            // null.
            object renderedSymbol = null;
            if (renderer is BubbleRenderer)
            {
                BubbleRenderer bubbleRenderer = (BubbleRenderer)renderer;
                renderedSymbol = Create(bubbleRenderer.Symbol);
            }
            else if (renderer is BasicRenderer)
            {
                BasicRenderer basicRenderer = (BasicRenderer)renderer;
                renderedSymbol = Create(basicRenderer.Symbol);
            }
            else if (renderer is UniqueRenderer)
            {
                UniqueRenderer uniqueRenderer = (UniqueRenderer)renderer;
                renderedSymbol = Create(uniqueRenderer.DefaultSymbol);
            }
            else if (renderer is BarrelRenderer)
            {
                BarrelRenderer barrelRenderer = (BarrelRenderer)renderer;
                renderedSymbol = Create(barrelRenderer.Symbol);
            }
            else if (renderer is ChartRenderer)
            {
                ChartRenderer chartRenderer = (ChartRenderer)renderer;
                renderedSymbol = Create(chartRenderer.Symbol);
            }
            else if (renderer is ClusterRenderer)
            {
                ClusterRenderer clusterRenderer = (ClusterRenderer)renderer;
                // A cluster renderer is represented by its DefaultSymbol rather than its
                // ClusterSymbol.
                renderedSymbol = Create(clusterRenderer.DefaultSymbol);
            }
            return renderedSymbol;
        }

        /// <summary>
        /// Creates a symbol object for a renderer
        /// </summary>
        /// <param name="renderer">The renderer</param>
        /// <param name="values">The values</param>
        /// <returns>The symbol</returns>
        public static object CreateRendererSymbol(object renderer, System.Collections.Generic.List<double> values)
        {
            // Only a ChartRenderer is handled; every other renderer yields null.
            object renderedSymbol = null;
            if (renderer is ChartRenderer)
            {
                ChartRenderer chartRenderer = (ChartRenderer)renderer;
                renderedSymbol = Create(chartRenderer, values);
            }
            return renderedSymbol;
        }

        /// <summary>
        /// Creates a chart symbol
        /// </summary>
        /// <param name="chartRenderer">The chart symbol renderer</param>
        /// <param name="values">The values</param>
        /// <returns>The symbol</returns>
        public static object Create(Velroren.Production.Gis.Renderer.ChartRenderer chartRenderer, System.Collections.Generic.List<double> values)
        {
            return null;
        }
       
        /// <summary>
        /// Creates a custom point symbol
        /// </summary>
        /// <param name="symbol">The fill or point symbol data</param>
        /// <param name="size">The size of the symbol</param>
        /// <param name="legend">Is the symbol drawn for a legend</param>
        /// <returns>The custom symbol</returns>
        private static Velroren.Production.Gis.Symbol.PointSymbol GetCustomPointSymbol(Velroren.Production.Gis.Symbol.ISymbol symbol, int size, bool legend)
        {
            // Builds a stand-alone point symbol for icon rendering whose Custom is a fixed-size
            // ControlTemplate in literal colours. Fill symbols become a square, SQUARE points a
            // Rectangle and CIRCLE points an Ellipse; the 1-pixel outline is drawn only outside
            // legends and, for points, only when Outline is set. Points of any other type are
            // returned unchanged.
            Velroren.Production.Gis.Symbol.FillSymbol fillSymbol = symbol as Velroren.Production.Gis.Symbol.FillSymbol;
            Velroren.Production.Gis.Symbol.PointSymbol pointSymbol = symbol as Velroren.Production.Gis.Symbol.PointSymbol;

            Velroren.Production.Gis.Symbol.PointSymbol pointSymbol2 = null;
            if (fillSymbol != null)
            {
                pointSymbol2 = new Velroren.Production.Gis.Symbol.PointSymbol();
                string strColor = "#" + Velroren.Production.Gis.Utilities.GeneralUtilities.ColorToHex(fillSymbol.Color, null);
                string strOutlineColor = "#" + Velroren.Production.Gis.Utilities.GeneralUtilities.ColorToHex(fillSymbol.Outline.Color, null);
                StringBuilder controlTemplateBuilder = new StringBuilder("<ControlTemplate ");
                controlTemplateBuilder.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
                controlTemplateBuilder.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" > ");
                controlTemplateBuilder.Append(" <Rectangle ");
                controlTemplateBuilder.Append(" Width=\"" + size + "\"");
                controlTemplateBuilder.Append(" Fill=\"" + strColor + "\" ");
                if (!legend)
                {
                    controlTemplateBuilder.Append(" Stroke=\"" + strOutlineColor + "\" ");
                    controlTemplateBuilder.Append(" StrokeThickness=\"" + "1" + "\" ");
                }
                controlTemplateBuilder.Append(" Height=\"" + size + "\"> ");
                controlTemplateBuilder.Append(" </Rectangle>");
                controlTemplateBuilder.Append("</ControlTemplate>");
                string stringTemplate = controlTemplateBuilder.ToString();
                // Only Custom is set on the new point symbol; RenderSymbol reads nothing else from
                // it.
                pointSymbol2.Custom = stringTemplate;
            }
            else if (pointSymbol != null)
            {
                pointSymbol2 = new Velroren.Production.Gis.Symbol.PointSymbol();
                string strColor = "#" + Velroren.Production.Gis.Utilities.GeneralUtilities.ColorToHex(pointSymbol.Color, null);
                string strOutlineColor = "#" + Velroren.Production.Gis.Utilities.GeneralUtilities.ColorToHex(pointSymbol.OutlineColor, null);
                if (pointSymbol.Type == Velroren.Production.Gis.Data.PointSymbolType.SQUARE)
                {
                    StringBuilder controlTemplateBuilder = new StringBuilder("<ControlTemplate ");
                    controlTemplateBuilder.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
                    controlTemplateBuilder.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" > ");
                    controlTemplateBuilder.Append("<Rectangle ");
                    controlTemplateBuilder.Append(" Width=\"" + size + "\"");
                    controlTemplateBuilder.Append(" Fill=\"" + strColor + "\" ");
                    if (pointSymbol.Outline && !legend)
                    {
                        controlTemplateBuilder.Append(" Stroke=\"" + strOutlineColor + "\" ");
                        controlTemplateBuilder.Append(" StrokeThickness=\"" + "1" + "\" ");
                    }
                    controlTemplateBuilder.Append(" Height=\"" + size + "\">");
                    controlTemplateBuilder.Append("</Rectangle>");
                    controlTemplateBuilder.Append("</ControlTemplate>");
                    string stringTemplate = controlTemplateBuilder.ToString();
                    pointSymbol2.Custom = stringTemplate;
                }
                else if (pointSymbol.Type == Velroren.Production.Gis.Data.PointSymbolType.CIRCLE)
                {
                    StringBuilder controlTemplateBuilder = new StringBuilder("<ControlTemplate ");
                    controlTemplateBuilder.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
                    controlTemplateBuilder.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" > ");
                    controlTemplateBuilder.Append("<Ellipse ");
                    controlTemplateBuilder.Append(" Width=\"" + size + "\"");
                    controlTemplateBuilder.Append(" Height=\"" + size + "\"");
                    controlTemplateBuilder.Append(" Fill=\"" + strColor + "\" ");
                    if (pointSymbol.Outline && !legend)
                    {
                        controlTemplateBuilder.Append(" Stroke=\"" + strOutlineColor + "\" ");
                        controlTemplateBuilder.Append(" StrokeThickness=\"" + "1" + "\" ");
                    }
                    controlTemplateBuilder.Append(">");
                    controlTemplateBuilder.Append("</Ellipse>");
                    controlTemplateBuilder.Append("</ControlTemplate>");
                    string stringTemplate = controlTemplateBuilder.ToString();
                    pointSymbol2.Custom = stringTemplate;
                }
                else
                {
                    pointSymbol2 = pointSymbol;
                }
            }
            return pointSymbol2;
        }

        /// <summary>
        /// Creates a bitmap from a xaml file
        /// </summary>
        /// <param name="xaml">The xaml file</param>
        /// <param name="size">The size</param>
        /// <returns>The bitmap</returns>
        private static System.Drawing.Bitmap GetXamlBitmap(string xaml, int size, bool crop)
        {
            // Renders a ControlTemplate string to a System.Drawing bitmap: the root visual is cut
            // out by GetVisual, parsed, laid out and drawn at 96 DPI. The root's explicit Width
            // and Height set the bitmap size.
            System.Drawing.Bitmap bmp = null;
            string prePath = GetVisual(xaml);
            System.Windows.Media.Visual visual = System.Windows.Markup.XamlReader.Parse(prePath) as System.Windows.Media.Visual;
            double width = (visual as FrameworkElement).Width;
            double height = (visual as FrameworkElement).Height;
            UIElement uiElement = visual as UIElement;
            // Without an explicit root Width the icon uses the requested size.
            if (double.IsNaN(width) || double.IsNaN(height))
            {
                // Size 0 still gives a 2 by 2 bitmap, and a fractional Width such as 20.7 is cut
                // to 20 pixels by the int casts below.
                width = height = size;
                if (width == 0)
                {
                    width = height = 2;
                }
            }
            uiElement.Arrange(new System.Windows.Rect(0, 0, width, height));
            System.Windows.Media.Imaging.RenderTargetBitmap rtb = new System.Windows.Media.Imaging.RenderTargetBitmap((int)width,
                                                                                                                        (int)height,
                                                                                                                        96,
                                                                                                                        96,
                                                                                                                        System.Windows.Media.PixelFormats.Pbgra32);
            rtb.Render(visual);
            bmp = MapUtilities.GetBitmap(rtb);
            // With crop set, the bitmap is resized rather than cut: new Bitmap(image, size) scales
            // the whole image. Example: a 64 by 64 render with size 32 becomes a 32 by 32 copy; a
            // 64 by 20 render is kept because its height is not above size.
            if (crop && width > size && height > size)
            {
                bmp = new System.Drawing.Bitmap(bmp, new System.Drawing.Size(size, size));
            }
            return bmp;
        }

        private static System.Drawing.Bitmap CenteredCropBitmap(System.Drawing.Bitmap bitmap, int size)
        {
            System.Drawing.Rectangle cropArea = new System.Drawing.Rectangle
            {
                Location = new System.Drawing.Point
                {
                    X = (bitmap.Width - size) / 2,
                    Y = (bitmap.Height - size) / 2
                },
                Width = size,
                Height = size
            };
            System.Drawing.Bitmap b = bitmap.Clone(cropArea, bitmap.PixelFormat);
            return b;
        }

        private static System.Drawing.Bitmap cropBitmap(System.Drawing.Bitmap bitmap, System.Drawing.Rectangle cropArea)
        {
            System.Drawing.Bitmap b = bitmap.Clone(cropArea, bitmap.PixelFormat);
            return b;
        }

        /// <summary>
        /// Adds a scale transform to the root element of a xaml template
        /// </summary>
        /// <param name="stringTemplate">The xaml template</param>
        /// <returns>The modified template</returns>
        private static string AddScaleProperties(string stringTemplate)
        {
            // Inserts a ScaleTransform bound to Symbol.Scale as the first property element of the
            // template's root visual, so markers can be resized through the symbol's Scale. A
            // template containing "RenderTransform" anywhere is returned unchanged.
            string str = stringTemplate;
            if (!stringTemplate.Contains("RenderTransform"))
            {
                // Trace for "<ControlTemplate ...><Grid Width="8"><Ellipse/></Grid>...": searching
                // for "<" from index 3 skips the ControlTemplate tag and finds "<Grid", and the
                // root name runs from there to the next space, giving "Grid". The root start tag
                // therefore needs a space after its name.
                int init = stringTemplate.IndexOf("<", 3) + 1;
                int thefin = stringTemplate.IndexOf(" ", init);
                string root = stringTemplate.Substring(init, thefin - init);
                string insertableProperty = "<" + root + ".RenderTransform><ScaleTransform ScaleX=\"{Binding Symbol.Scale}\" ScaleY=\"{Binding Symbol.Scale}\" /></" + root + ".RenderTransform>";
                // The next "<" after the root name is the root's first child, here "<Ellipse", so
                // the Grid.RenderTransform element is inserted just before it.
                int inser = stringTemplate.IndexOf("<", thefin);
                str = str.Insert(inser, insertableProperty);
            }
            return str;
        }

        private static string GetVisual(string stringTemplate)
        {
            // Extracts the visual tree of a ControlTemplate string so XamlReader.Parse can load it
            // as a plain element. The text runs from the first "<" after the end of the
            // ControlTemplate start tag up to "</ControlTemplate>", found case-insensitively.
            int init = stringTemplate.IndexOf(">", 3);
            init = stringTemplate.IndexOf("<", init);
            int termination = stringTemplate.IndexOf("</ControlTemplate>", init, StringComparison.OrdinalIgnoreCase);
            string stringVisualTree = stringTemplate.Substring(init, termination - init);
            // The fragment no longer carries the x namespace declaration of the ControlTemplate,
            // so this x:Name attribute is removed.
            stringVisualTree = stringVisualTree.Replace("x:Name=\"RootElement\"", "");
            int terminationStringVisual = stringVisualTree.IndexOf(">", 1);
            // The presentation namespace is added just before the first ">" of the root start tag,
            // e.g. "<Rectangle Width="8">" gains the xmlns attribute after Width="8".
            stringVisualTree = stringVisualTree.Insert(terminationStringVisual, " xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'");
            return stringVisualTree;
        }

        /// <summary>
        /// Creates a simple marker symbol
        /// </summary>
        /// <param name="bsymbol">The bubble symbol data</param>
        /// <returns>The symbol</returns>
        public static SimpleMarkerSymbol SimpleMarker(Velroren.Production.Gis.Symbol.BubbleSymbol bsymbol)
        {
            return SimpleMarker(bsymbol, -1);
        }

        /// <summary>
        /// Creates a simple marker symbol
        /// </summary>
        /// <param name="bsymbol">The bubble symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The symbol</returns>
        public static SimpleMarkerSymbol SimpleMarker(Velroren.Production.Gis.Symbol.BubbleSymbol bsymbol, int maxSize)
        {
            return null;
        }

        /// <summary>
        /// Creates a gallery point symbol
        /// </summary>
        /// <param name="gsymbol">The gallery point symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The symbol</returns>
        public static CartographicLineSymbol GalleryPoint(Velroren.Production.Gis.Symbol.GalleryPointSymbol gsymbol, int maxSize)
        {
            return null;
        }

        /// <summary>
        /// Creates a simple line symbol
        /// </summary>
        /// <param name="bsymbol">The line symbol data</param>
        /// <returns>The symbol</returns>
        public static SimpleLineSymbol SimpleLine(Velroren.Production.Gis.Symbol.LineSymbol bsymbol)
        {
            return SimpleLine(bsymbol, -1);
        }

        /// <summary>
        /// Creates a simple line symbol
        /// </summary>
        /// <param name="lineSymbol">The line symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The symbol</returns>
        public static SimpleLineSymbol SimpleLine(Velroren.Production.Gis.Symbol.LineSymbol lineSymbol, int maxSize)
        {
            // Builds a SimpleLineSymbol with the symbol's colour without transparency, the style
            // from TypeFactory and the clamped width. A halo line also gets a Path template with a
            // glow; that template writes the unclamped Size as its stroke thickness and carries
            // the transparency in its colour.
            Velroren.Production.Gis.Symbol.ISymbol symb = lineSymbol as Velroren.Production.Gis.Symbol.ISymbol;
            System.Drawing.Color color = symb.Color;
            SimpleLineSymbol symbol = new SimpleLineSymbol();
            symbol.Color = MapUtilities.GetBrush(color);
            symbol.Style = Velroren.Production.Gis.ArcGisWpf.Data.TypeFactory.LineStyle(lineSymbol);
            int size = lineSymbol.Size;
            size = GetSymbolSize(size, maxSize);
            symbol.Width = size;
            if (lineSymbol.Halo)
            {
                string stringTemplate = null;
                ControlTemplate controlTemplate = null;
                bool ok = GetLineControlTemplate(lineSymbol, out stringTemplate, out controlTemplate);
                if (!ok)
                {
                    return CreateDefaultLineSymbol() as SimpleLineSymbol;
                }
                else
                {
                    symbol.ControlTemplate = controlTemplate;
                }
                // The template string is kept in Custom so the next call can recognise an
                // unchanged halo template.
                lineSymbol.Custom = stringTemplate;
            }
            
            return symbol;
        }

        /// <summary>
        /// Gets a template control for a line symbol
        /// </summary>
        /// <param name="lineSymbol">The line symbol</param>
        /// <param name="stringTemplate">The string template</param>
        /// <param name="controlTemplate">The control template</param>
        /// <returns>Is the template available</returns>
        private static bool GetLineControlTemplate(Velroren.Production.Gis.Symbol.LineSymbol lineSymbol,
                                            out string stringTemplate, out ControlTemplate controlTemplate)
        {
            // Builds the line template: a Path whose stroke colour includes the symbol's
            // transparency and whose dash pattern depends on the line type. Dash values are
            // multiples of the stroke thickness: with Size 2, DASH "3 3 3" gives 6-pixel segments,
            // DOT "1 1 1" gives 2-pixel ones.
            bool ok = true;


            StringBuilder controlTemplateBuilder = new StringBuilder("<ControlTemplate ");
            controlTemplateBuilder.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
            controlTemplateBuilder.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" > ");
            string strColor = "#" + Velroren.Production.Gis.Utilities.GeneralUtilities.AlphaColorToHex(lineSymbol.Color, "rgb", lineSymbol.Transparency);
            string strDash = "";
            if (lineSymbol.Type == Velroren.Production.Gis.Data.LineSymbolType.DASH)
            {
                strDash = "StrokeDashArray=\"3 3 3\"";
            }
            else if (lineSymbol.Type == Velroren.Production.Gis.Data.LineSymbolType.DOT)
            {
                strDash = "StrokeDashArray=\"1 1 1\"";
            }
            controlTemplateBuilder.Append("<Path x:Name=\"Element\"" +
                                            " Stroke=\"" + strColor + "\"" +
                                            " StrokeThickness=\"" + lineSymbol.Size + "\" " +
                                            strDash + ">");

            // The halo is a DropShadowEffect with ShadowDepth 0, so the blur spreads evenly on
            // both sides of the line, with BlurRadius HaloSize.
            if (lineSymbol.Halo)
            {
                string strColor2 = "#" + Velroren.Production.Gis.Utilities.GeneralUtilities.AlphaColorToHex(lineSymbol.HaloColor, "rgb");
                controlTemplateBuilder.Append(" <Path.Effect>");
                controlTemplateBuilder.Append("<DropShadowEffect  ");
                controlTemplateBuilder.Append(" Color=\"" + strColor2 + "\" ");
                controlTemplateBuilder.Append(" ShadowDepth=\"0\"");
                controlTemplateBuilder.Append(" BlurRadius=\"" + lineSymbol.HaloSize + "\" />");
                controlTemplateBuilder.Append("</Path.Effect>");
            }
            controlTemplateBuilder.Append(" </Path>");
            controlTemplateBuilder.Append("</ControlTemplate>");
            
            stringTemplate = controlTemplateBuilder.ToString();
            controlTemplate = null;

            // Reuse path as in the text templates: a string equal to the previous Custom is looked
            // up in _templateCatalog instead of being parsed.
            if (stringTemplate.Equals(lineSymbol.Custom)) //The symbol doesn't change type, no need for recreation
            {
                controlTemplate = _templateCatalog[stringTemplate];
                return ok;
            }
            else
            {
                try
                {
                    byte[] text = System.Text.Encoding.ASCII.GetBytes(stringTemplate);
                    MemoryStream stream = new MemoryStream(text);
                    controlTemplate = XamlReader.Load(stream) as ControlTemplate;
                }
                catch (Exception ex)
                {
                    string message = "Line template load issue";
                    MapUtilities.ShowException(ex, message, true);
                    return ok;
                }

                if (!_templateCatalog.ContainsKey(stringTemplate))
                {
                    _templateCatalog.Add(stringTemplate, controlTemplate);
                }
            }
            return ok;
        }

        /// <summary>
        /// Creates a gallery line symbol
        /// </summary>
        /// <param name="gsymbol">The gallery line symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The symbol</returns>
        public static CartographicLineSymbol GalleryLine(Velroren.Production.Gis.Symbol.GalleryLineSymbol gsymbol, int maxSize)
        {
            return null;
        }

        /// <summary>
        /// Creates a cartographic line symbol
        /// </summary>
        /// <param name="bsymbol">The cartographic line symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The symbol</returns>
        public static CartographicLineSymbol CartographicLine(Velroren.Production.Gis.Symbol.LineSymbol bsymbol, int maxSize)
        {
            return null;
        }

        /// <summary>
        /// Creates a font marker symbol
        /// </summary>
        /// <param name="fsymbol">The symbol data</param>
        /// <returns>The symbol</returns>
        public static CustomFontSymbol FontMarker(Velroren.Production.Gis.Symbol.FontSymbol fsymbol)
        {
            // -1 means no maximum size.
            return FontMarker(fsymbol, -1);
        }

        /// <summary>
        /// Creates a font marker symbol
        /// </summary>
        /// <param name="fsymbol">The symbol data</param>
        /// <param name="maxSize">The maximum size for the symbol</param>
        /// <returns>The symbol</returns>
        public static CustomFontSymbol FontMarker(Velroren.Production.Gis.Symbol.FontSymbol fsymbol, int maxSize)
        {
            // Builds a marker from a font glyph rendered to a bitmap and wrapped in a
            // PictureFillSymbol inside a CustomFontSymbol marked not scalable. When overlays exist
            // and the last one is a FontSymbol, that overlay replaces the base symbol entirely;
            // the glyphs are not combined.
            Velroren.Production.Gis.Symbol.FontSymbol fontSymbol = fsymbol;
            if (fsymbol.OverlayedSymbols != null && fsymbol.OverlayedSymbols.Count > 0)
            {
                Velroren.Production.Gis.Symbol.FontSymbol subFont = fsymbol.OverlayedSymbols[fsymbol.OverlayedSymbols.Count - 1] as Velroren.Production.Gis.Symbol.FontSymbol;
                if (subFont != null)
                {
                    fontSymbol = subFont;
                }
            }

            System.Drawing.Bitmap image = CreateBitmapImageFromFont(fontSymbol, maxSize);

            System.Windows.Media.Imaging.BitmapSource bitmapSource = null;
            // The GDI handle is released in the finally block whether or not the conversion
            // succeeds.
            IntPtr imagePointer = image.GetHbitmap();
            try
            {
                bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(imagePointer,
                IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                Velroren.Production.Gis.Utilities.ComUtilities.DeleteObject(imagePointer);
            }
            Brush outlineColor = MapUtilities.GetBrush(System.Drawing.Color.Red);
            int outlineSize = 0;
            PictureFillSymbol symbol = new PictureFillSymbol() { Source = bitmapSource, BorderThickness = outlineSize };
            CustomFontSymbol customFontSymbol = new CustomFontSymbol();
            // Scalable false, together with IsScalable, marks the marker as fixed-size.
            customFontSymbol.Scalable = false;
            customFontSymbol.Symbol = symbol;
            return customFontSymbol;
        }

        private static System.Drawing.Bitmap CreateBitmapImageFromFont(Velroren.Production.Gis.Symbol.FontSymbol fsymbol, int maxSize)
        {
            // FontIndex is used as a UTF-16 character code, e.g. 65 gives "A"; the single
            // character is then drawn by CreateBitmapImageFromFontCharacter.
            char c = (char)fsymbol.FontIndex;
            String s = c.ToString();
            return CreateBitmapImageFromFontCharacter(fsymbol, s);
        }

        private static System.Drawing.Bitmap CreateBitmapImageFromFontCharacter(Velroren.Production.Gis.Symbol.FontSymbol fsymbol, string s)
        {
            // Draws one string into a tightly sized transparent bitmap. A 1 by 1 bitmap supplies a
            // Graphics for measuring; the measured size, truncated to whole pixels, sets the final
            // bitmap, which is cleared to transparent and drawn anti-aliased from its top-left
            // corner in the symbol's colour. This Font constructor takes Size in points, so Size
            // 12 means 12 pt.
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(1, 1);
            int size = fsymbol.Size;
            int cw = 0;
            int ch = 0;
            System.Drawing.Font font = new System.Drawing.Font(fsymbol.FontName, (float)(size), System.Drawing.FontStyle.Regular);
            System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(bmp);

            System.Drawing.SizeF sz = gfx.MeasureString(s, font);
            cw = (int)sz.Width;
            ch = (int)gfx.MeasureString(s, font).Height;
            // The resized copy's pixels are discarded by the Clear below; only its dimensions
            // matter.
            bmp = new System.Drawing.Bitmap(bmp, new System.Drawing.Size(cw, ch));
            gfx = System.Drawing.Graphics.FromImage(bmp);
            gfx.Clear(System.Drawing.Color.Transparent);
            gfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            gfx.DrawString(s, font,
                                        new System.Drawing.SolidBrush(fsymbol.Color),
                                        0, 0);
            gfx.Flush();
            return bmp;
        }

        /// <summary>
        /// Creates a test custom symbol
        /// </summary>
        /// <returns>The custom symbol</returns>
        private static CustomFontSymbol GetTestCustomRaster()
        {
            PictureFillSymbol pictureFillSymbol = GetTestPictureFillSymbol();
            CustomFontSymbol customFontSymbol = new CustomFontSymbol();
            customFontSymbol.Scalable = false;
            customFontSymbol.Symbol = pictureFillSymbol;
            return customFontSymbol;
        }

        /// <summary>
        /// Creates a test picture fill symbol
        /// </summary>
        /// <returns>The picture fill symbol</returns>
        public static PictureFillSymbol GetTestPictureFillSymbol()
        {
            // Builds a 20 by 20 Bgr32 image of random pixels. Stride: (20 × 32 + 7) / 8 = 80 bytes
            // per row, so the buffer holds 80 × 20 = 1600 bytes; each call yields a different
            // image.
            int width = 20;
            int height = 20;
            int stride = (width * System.Windows.Media.PixelFormats.Bgr32.BitsPerPixel + 7) / 8;
            byte[] pixels = new byte[stride * height];
            System.Random rnd = new Random();

            rnd.NextBytes(pixels);

            System.Windows.Media.Imaging.BitmapSource triangle = System.Windows.Media.Imaging.BitmapSource.Create(
               width, height, 96, 96, System.Windows.Media.PixelFormats.Bgr32, null, pixels, stride);

            Brush outlineColor = MapUtilities.GetBrush(System.Drawing.Color.Red);
            PictureFillSymbol symbol = new PictureFillSymbol() { Source = triangle };
            return symbol;
        }

        /// <summary>
        /// Creates a default symbol
        /// </summary>
        /// <param name="shapeType">The shape type</param>
        /// <returns>The symbol</returns>
        public static ESRI.ArcGIS.Client.Symbols.Symbol CreateDefaultSymbol(Velroren.Production.Gis.Data.ShapeType shapeType)
        {
            // Maps a shape type family to a default symbol: point and multipoint types to a
            // marker, polyline and arc types to a line, polygon types to a fill. Any other type
            // gives null. Colours are random, so two calls return differently coloured symbols.
            if (shapeType == Velroren.Production.Gis.Data.ShapeType.POINT ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.POINTM ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.POINTZ)
            {
                return CreateDefaultPointSymbol() as ESRI.ArcGIS.Client.Symbols.Symbol;
            }
            else if (shapeType == Velroren.Production.Gis.Data.ShapeType.MULTIPOINT)
            {
                return CreateDefaultPointSymbol() as ESRI.ArcGIS.Client.Symbols.Symbol;
            }
            else if (shapeType == Velroren.Production.Gis.Data.ShapeType.POLYLINE ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.POLYLINEM ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.POLYLINEZ ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.ARC ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.ARCM ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.ARCZ)
            {
                return CreateDefaultLineSymbol() as ESRI.ArcGIS.Client.Symbols.Symbol;
            }
            else if (shapeType == Velroren.Production.Gis.Data.ShapeType.POLYGON ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.POLYGONM || 
                shapeType == Velroren.Production.Gis.Data.ShapeType.POLYGONZ)
            {
                return CreateDefaultPolygonSymbol() as ESRI.ArcGIS.Client.Symbols.Symbol;
            }
            return null;
        }

        /// <summary>
        /// Creates a default selection symbol
        /// </summary>
        /// <param name="shapeType">The shape type</param>
        /// <returns>The selection symbol</returns>
        public static ESRI.ArcGIS.Client.Symbols.Symbol CreateDefaultSelectionSymbol(Velroren.Production.Gis.Data.ShapeType shapeType)
        {
            // Same mapping as CreateDefaultSymbol, but every symbol uses the current
            // SelectionColor.
            if (shapeType == Velroren.Production.Gis.Data.ShapeType.POINT ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.POINTM ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.POINTZ)
            {
                return CreateDefaultPointSelectionSymbol() as ESRI.ArcGIS.Client.Symbols.Symbol;
            }
            else if (shapeType == Velroren.Production.Gis.Data.ShapeType.MULTIPOINT)
            {
                return CreateDefaultPointSelectionSymbol() as ESRI.ArcGIS.Client.Symbols.Symbol;
            }
            else if (shapeType == Velroren.Production.Gis.Data.ShapeType.POLYLINE ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.POLYLINEM ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.POLYLINEZ ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.ARC ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.ARCM ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.ARCZ)
            {
                return CreateDefaultLineSelectionSymbol() as ESRI.ArcGIS.Client.Symbols.Symbol;
            }
            else if (shapeType == Velroren.Production.Gis.Data.ShapeType.POLYGON ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.POLYGONM ||
                shapeType == Velroren.Production.Gis.Data.ShapeType.POLYGONZ)
            {
                return CreateDefaultPolygonSelectionSymbol() as ESRI.ArcGIS.Client.Symbols.Symbol;
            }
            return null;
        }

        /// <summary>
        /// Creates the default point symbol
        /// </summary>
        /// <returns>The point symbol</returns>
        public static object CreateDefaultPointSymbol()
        {
            // Random-coloured circle of size 20; also the fallback returned when a marker template
            // fails to parse.
            SimpleMarkerSymbol symbol = new SimpleMarkerSymbol();
            symbol.Color = MapUtilities.GetBrush(Velroren.Production.Gis.Utilities.GeneralUtilities.GetRandomColor());
            symbol.Style = SimpleMarkerSymbol.SimpleMarkerStyle.Circle;
            symbol.Size = 20;
            return symbol;
        }

        /// <summary>
        /// Colour used by the selection symbol builders. It is read when a symbol is created, so a
        /// new value affects only symbols created afterwards.
        /// </summary>
        private static System.Drawing.Color _selectionColor = System.Drawing.Color.Yellow;

        public static System.Drawing.Color SelectionColor
        {
            get { return SymbolFactory._selectionColor; }
            set { SymbolFactory._selectionColor = value; }
        }
        
        /// <summary>
        /// Creates the default point selection symbol
        /// </summary>
        /// <returns>The point symbol</returns>
        public static object CreateDefaultPointSelectionSymbol()
        {
            // Point selection marker: a circle of size 20 in SelectionColor.
            SimpleMarkerSymbol symbol = new SimpleMarkerSymbol();
            symbol.Color = MapUtilities.GetBrush(_selectionColor);
            symbol.Style = SimpleMarkerSymbol.SimpleMarkerStyle.Circle;
            symbol.Size = 20;
            return symbol;
        }

        /// <summary>
        /// Creates the default line symbol
        /// </summary>
        /// <returns>The line symbol</returns>
        public static object CreateDefaultLineSymbol()
        {
            SimpleLineSymbol symbol = new SimpleLineSymbol();
            symbol.Color = MapUtilities.GetBrush(Velroren.Production.Gis.Utilities.GeneralUtilities.GetRandomColor());
            symbol.Style = SimpleLineSymbol.LineStyle.Solid;
            symbol.Width = 2;
            return symbol;
        }

        /// <summary>
        /// Creates the default line selection symbol
        /// </summary>
        /// <returns>The line symbol</returns>
        public static object CreateDefaultLineSelectionSymbol()
        {
            SimpleLineSymbol symbol = new SimpleLineSymbol();
            symbol.Color = MapUtilities.GetBrush(_selectionColor);
            symbol.Style = SimpleLineSymbol.LineStyle.Solid;
            symbol.Width = 2;
            return symbol;
        }

        /// <summary>
        /// Creates the default polygon symbol
        /// </summary>
        /// <returns>The polygon symbol</returns>
        public static object CreateDefaultPolygonSymbol()
        {
            // Fill and border each get their own random colour, with a border 2 units thick.
            SimpleFillSymbol symbol = new SimpleFillSymbol();
            symbol.Fill = MapUtilities.GetBrush(Velroren.Production.Gis.Utilities.GeneralUtilities.GetRandomColor());
            symbol.BorderThickness = 2;
            symbol.BorderBrush = MapUtilities.GetBrush(Velroren.Production.Gis.Utilities.GeneralUtilities.GetRandomColor());
            return symbol;
        }
        
        /// <summary>
        /// Creates the default polygon selection symbol
        /// </summary>
        /// <returns>The polygon symbol</returns>
        public static object CreateDefaultPolygonSelectionSymbol()
        {
            // Selection fill in SelectionColor with a fixed black border 2 units thick.
            SimpleFillSymbol symbol = new SimpleFillSymbol();
            symbol.Fill = MapUtilities.GetBrush(_selectionColor);
            symbol.BorderThickness = 2;
            symbol.BorderBrush = MapUtilities.GetBrush(System.Drawing.Color.Black);
            return symbol;
        }

        /// <summary>
        /// Creates a cluster symbol
        /// </summary>
        /// <param name="clusterSymbol">The cluster symbol data</param>
        /// <returns>The symbol</returns>
        internal static ESRI.ArcGIS.Client.Symbols.Symbol CreateClusterSymbol(Velroren.Production.Gis.Symbol.ClusterSymbol clusterSymbol)
        {
            // Builds the map symbol for a cluster. A bitmap inner symbol becomes a
            // PictureMarkerSymbol whose template is replaced by an Image with the count text at
            // the bottom; any other inner symbol goes through Create, where SimpleMarker draws
            // circle and square clusters with the text centred. The picture template is parsed on
            // every call and not cached.
            object symbol = null;
            if (clusterSymbol.Symbol is Velroren.Production.Gis.Symbol.BitmapSymbol)
            {
                symbol = PictureMarker(clusterSymbol.Symbol as Velroren.Production.Gis.Symbol.BitmapSymbol);
            }
            else
            {
                symbol = Create(clusterSymbol);
            }
            if (symbol is PictureMarkerSymbol || symbol is CustomPictureMarkerSymbol)
            {
                ESRI.ArcGIS.Client.Symbols.Symbol pictureSymbol = symbol as ESRI.ArcGIS.Client.Symbols.Symbol;
                StringBuilder controlTemplateBuilder = new StringBuilder("<ControlTemplate ");
                controlTemplateBuilder.Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ");
                controlTemplateBuilder.Append(" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" > ");
                controlTemplateBuilder.Append(" <Grid x:Name=\"RootElement\" > ");
                controlTemplateBuilder.Append(" <Image ");
                controlTemplateBuilder.Append(" Source=\"{Binding Symbol.Source}\" ");
                controlTemplateBuilder.Append(" Width=\"{Binding Symbol.Width}\" ");
                controlTemplateBuilder.Append(" Height=\"{Binding Symbol.Height}\"> ");
                controlTemplateBuilder.Append(" </Image>");
                AddClusterTextXaml(controlTemplateBuilder, XamlTextPlacement.BOTTOM, clusterSymbol);
                controlTemplateBuilder.Append(" </Grid>");
                controlTemplateBuilder.Append("</ControlTemplate>");
                string stringTemplate = controlTemplateBuilder.ToString();
                ControlTemplate controlTemplate = null;
                try
                {
                    // As in the other builders the string is encoded as ASCII before parsing, so
                    // TextValue text outside ASCII reaches the parser as '?'.
                    byte[] text = System.Text.Encoding.ASCII.GetBytes(stringTemplate);
                    MemoryStream stream = new MemoryStream(text);
                    controlTemplate = XamlReader.Load(stream) as ControlTemplate;
                }
                catch (Exception ex)
                {
                    string message = "Cluster template load issue";
                    MapUtilities.ShowException(ex, message, true);
                    // A parse failure is reported and gives null rather than a default symbol.
                    return null;
                }
                pictureSymbol.ControlTemplate = controlTemplate;
                symbol = pictureSymbol;
            }
            // Results that are not ArcGIS symbols become null through the as cast.
            return symbol as ESRI.ArcGIS.Client.Symbols.Symbol;
        }

        /// <summary>
        /// Defines where text is placed within a symbol
        /// </summary>
        private enum XamlTextPlacement
        {
            /// <summary>
            /// Values map to the vertical alignment of the Grid that AddClusterTextXaml wraps
            /// around the text.
            /// </summary>
            TOP = 0,
            CENTER = 1,
            BOTTOM = 2
        }

        /// <summary>
        /// Appends a Grid holding the cluster's TextBlock to a template under construction, after
        /// whatever the caller wrote, so it overlays the shape inside the caller's root Grid; the
        /// method closes its own TextBlock and Grid. Font size, weight and colour come from the
        /// cluster's TextSymbol and are written as literals, so TextSymbol must be set.
        /// </summary>
        private static void AddClusterTextXaml(System.Text.StringBuilder xmlControlTemplate,
            XamlTextPlacement placement, Velroren.Production.Gis.Symbol.ClusterSymbol clusterSymbol)
        {
            if (placement == XamlTextPlacement.BOTTOM)
            {
                xmlControlTemplate.Append(" <Grid HorizontalAlignment=\"Center\" VerticalAlignment=\"Bottom\">");
            }
            else if (placement == XamlTextPlacement.CENTER)
            {
                xmlControlTemplate.Append(" <Grid HorizontalAlignment=\"Center\" VerticalAlignment=\"Center\">");
            }
            else if (placement == XamlTextPlacement.TOP)
            {
                xmlControlTemplate.Append(" <Grid HorizontalAlignment=\"Center\" VerticalAlignment=\"Top\">");
            }


            string fontWeight = Velroren.Production.Gis.ArcGisWpf.Data.TypeFactory.FontWeight(clusterSymbol.TextSymbol.FontStyle);
            string strColor = "#" + Velroren.Production.Gis.Utilities.GeneralUtilities.AlphaColorToHex(((Velroren.Production.Gis.Symbol.ISymbol)clusterSymbol.TextSymbol).Color, "rgb");
            // Without a TextValue the text binds to the graphic's ClusterCount attribute, so each
            // cluster shows its own count; with one, Convert.ToString writes the same fixed text
            // into every cluster, e.g. TextValue 5 gives Text="5".
            if (clusterSymbol.TextValue == null)
            {

                xmlControlTemplate.Append("<TextBlock Text=\"{Binding Attributes[ClusterCount]}\"" +
                               " FontSize=\"" + ((Velroren.Production.Gis.Symbol.ISymbol)clusterSymbol.TextSymbol).Size + "\"" +
                               " Margin=\"1,1,1,1\"" +
                               " FontWeight=\"" + fontWeight + "\"" +
                               " Foreground=\"" + strColor + "\" >");
            }
            else
            {
                xmlControlTemplate.Append("<TextBlock Text=\"" + System.Convert.ToString(clusterSymbol.TextValue) + "\"" +
                                " FontSize=\"" + ((Velroren.Production.Gis.Symbol.ISymbol)clusterSymbol.TextSymbol).Size + "\"" +
                                " Margin=\"1,1,1,1\"" +
                                " FontWeight=\"" + fontWeight + "\"" +
                                " Foreground=\"" + strColor + "\" >");
            }
            if (clusterSymbol.TextSymbol.Halo)
            {
                xmlControlTemplate.Append(" <TextBlock.BitmapEffect>");
                xmlControlTemplate.Append("<OuterGlowBitmapEffect  ");
                string strColor2 = "White";
                xmlControlTemplate.Append(" GlowColor=\"" + strColor2 + "\" ");
                xmlControlTemplate.Append(" GlowSize=\"" + clusterSymbol.TextSymbol.HaloSize + "\" />");
                xmlControlTemplate.Append("</TextBlock.BitmapEffect>");
            }
            // The text uses the same XTranslate and YTranslate bindings as the shape, so it moves
            // with the centred marker.
            xmlControlTemplate.Append(" <TextBlock.RenderTransform>");
            xmlControlTemplate.Append(" <TranslateTransform X= \"{Binding Symbol.XTranslate}\"  Y= \"{Binding Symbol.YTranslate}\"/>");
            xmlControlTemplate.Append("</TextBlock.RenderTransform>");
            xmlControlTemplate.Append("</TextBlock>");
            xmlControlTemplate.Append("</Grid>");
        }


        /// <summary>
        /// Creates a default symbol
        /// </summary>
        /// <param name="symbolType">The symbol type</param>
        /// <returns>The symbol</returns>
        internal static object CreateDefault(Velroren.Production.Gis.Data.ShapeType symbolType)
        {
            // Uses the GeneralMapUtilities predicates instead of listing shape types; the first
            // matching predicate decides, and a type matching none gives null.
            object symbol = null;
            if (Velroren.Production.Gis.Utilities.GeneralMapUtilities.IsPoint(symbolType))
            {
                symbol = CreateDefaultPointSymbol();
            }
            else if (Velroren.Production.Gis.Utilities.GeneralMapUtilities.IsLine(symbolType))
            {
                symbol = CreateDefaultLineSymbol();
            }
            else if (Velroren.Production.Gis.Utilities.GeneralMapUtilities.IsPolygon(symbolType))
            {
                symbol = CreateDefaultPolygonSymbol();
            }
            return symbol;
        }

        /// <summary>
        /// Gets the legend for this renderer
        /// </summary>
        /// <param name="map">The map control</param>
        /// <param name="layer">The layer</param>
        /// <param name="layerName">The layer name</param>
        /// <param name="renderer">The renderer</param>
        /// <param name="size">The size of the symbol images</param>
        /// <returns>The legend items</returns>
        internal static Velroren.Production.Gis.Toc.LegendItemCollection GetRendererLegend(ESRI.ArcGIS.Client.Map map, object layer, string layerName, object renderer, int size)
        {
            // Builds the legend entries for a layer's renderer, each with an icon from
            // RenderSymbol in legend mode, so generated squares and circles are drawn without
            // outlines. Basic renderers give one entry named after the layer; cluster renderers
            // give a cluster entry and a default entry; multiple renderers are expanded
            // recursively into one flat list; unique renderers give a default entry followed by
            // one entry per value.
            Velroren.Production.Gis.Toc.LegendItemCollection collection = new Velroren.Production.Gis.Toc.LegendItemCollection(layer);
            Velroren.Production.Gis.Renderer.BasicRenderer basicRenderer = renderer as Velroren.Production.Gis.Renderer.BasicRenderer;
            Velroren.Production.Gis.Renderer.ClusterRenderer clusterRenderer = renderer as Velroren.Production.Gis.Renderer.ClusterRenderer;
            Velroren.Production.Gis.Renderer.MultipleRenderer multipleRenderer = renderer as Velroren.Production.Gis.Renderer.MultipleRenderer;
            Velroren.Production.Gis.Renderer.UniqueRenderer uniqueRenderer = renderer as Velroren.Production.Gis.Renderer.UniqueRenderer;
            Velroren.Production.Gis.Renderer.ExtentCountDependentRenderer extentRenderer = renderer as Velroren.Production.Gis.Renderer.ExtentCountDependentRenderer;
            
            collection.Renderer = renderer;
            collection.Name = layerName;

            string clusterLabel = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.ClusterLabel;
            string defaultLabel = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.DefaultLabel;
            if (basicRenderer != null)
            {
                Velroren.Production.Gis.Symbol.ISymbol symbol = basicRenderer.Symbol;
                Velroren.Production.Gis.Toc.LegendItem legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                legendItem.Icon = RenderSymbol(symbol, size, true);
                legendItem.SourceSymbol = symbol;
                legendItem.Label = layerName;
                collection.Add(legendItem);
            }
            else if (clusterRenderer != null)
            {
                Velroren.Production.Gis.Symbol.ISymbol symbol = clusterRenderer.ClusterSymbol.Symbol;
                Velroren.Production.Gis.Toc.LegendItem legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                legendItem.Icon = RenderSymbol(symbol, size, true);
                legendItem.SourceSymbol = symbol;
                legendItem.Label = clusterLabel;
                legendItem.Default = false;
                collection.Add(legendItem);
                Velroren.Production.Gis.Symbol.ISymbol symbol2 = clusterRenderer.DefaultSymbol;
                legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                legendItem.Icon = RenderSymbol(symbol2, size, true);
                legendItem.SourceSymbol = symbol2;
                legendItem.Label = defaultLabel;
                legendItem.Default = false;
                collection.Add(legendItem);
            }
            else if (multipleRenderer != null)
            {
                foreach (object childRenderer in multipleRenderer.Renderers)
                {
                    // Each child renderer is built into its own collection for the same layer and
                    // its items are copied across, so nesting of any depth ends up flat.
                    Velroren.Production.Gis.Toc.LegendItemCollection cursorItem = GetRendererLegend(map, layer, layerName, childRenderer, size);
                    foreach (Velroren.Production.Gis.Toc.LegendItem legendItem in cursorItem)
                    {
                        collection.Add(legendItem);
                    }
                }
            }
            else if (uniqueRenderer != null)
            {
                // The default entry comes first and is the only one flagged Default; its
                // SourceSymbol is not set.
                Velroren.Production.Gis.Toc.LegendItem legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                Velroren.Production.Gis.Symbol.ISymbol symbol = (Velroren.Production.Gis.Symbol.ISymbol)uniqueRenderer.DefaultSymbol;
                legendItem.Icon = RenderSymbol(symbol, size, true);
                legendItem.Label = defaultLabel;
                legendItem.Default = true;
                collection.Add(legendItem);
                foreach (object value in uniqueRenderer.GetValues())
                {
                    legendItem = new Velroren.Production.Gis.Toc.LegendItem();
                    symbol = (Velroren.Production.Gis.Symbol.ISymbol)uniqueRenderer.GetSymbol(value);
                    legendItem.Icon = RenderSymbol(symbol, size, true);
                    legendItem.SourceSymbol = symbol;
                    // The value becomes the label only when it is a string; a numeric value such
                    // as 3 gives a null label.
                    legendItem.Label = value as string;
                    legendItem.Default = false;
                    collection.Add(legendItem);
                }
            }
            return collection;
        }


        /// <summary>
        /// Creates a renderer based on a symbol
        /// </summary>
        /// <param name="symbol">The symbol</param>
        /// <returns>The renderer</returns>
        internal static Velroren.Production.Gis.Renderer.BasicRenderer GetBasicRenderer(ESRI.ArcGIS.Client.Symbols.Symbol symbol)
        {
            // Converts an ArcGIS simple symbol back into a BasicRenderer holding the matching
            // application symbol. Colours are carried over only from SolidColorBrush brushes, and
            // sizes are truncated to int, e.g. width 2.7 becomes 2. Any other symbol type, and
            // null, give null.
            Velroren.Production.Gis.Renderer.BasicRenderer symbolRenderer = null;
            if (symbol != null)
            {
                SimpleLineSymbol lineSymbol = symbol as SimpleLineSymbol;
                SimpleMarkerSymbol markerSymbol = symbol as SimpleMarkerSymbol;
                SimpleFillSymbol fillSymbol = symbol as SimpleFillSymbol;
                if (lineSymbol != null)
                {
                    symbolRenderer = new Velroren.Production.Gis.Renderer.BasicRenderer();
                    Velroren.Production.Gis.Symbol.LineSymbol src = new Velroren.Production.Gis.Symbol.LineSymbol();
                    System.Windows.Media.SolidColorBrush brush = lineSymbol.Color as System.Windows.Media.SolidColorBrush;
                    if (brush != null)
                    {
                        src.Color = MapUtilities.GetColor(brush.Color);
                    }
                    src.Size = (int)lineSymbol.Width;
                    symbolRenderer.Symbol = src;
                }
                else if (markerSymbol != null)
                {
                    symbolRenderer = new Velroren.Production.Gis.Renderer.BasicRenderer();
                    Velroren.Production.Gis.Symbol.PointSymbol src = new Velroren.Production.Gis.Symbol.PointSymbol();
                    System.Windows.Media.SolidColorBrush brush = markerSymbol.Color as System.Windows.Media.SolidColorBrush;
                    if (brush != null)
                    {
                        src.Color = MapUtilities.GetColor(brush.Color);
                    }
                    src.Size = (int)markerSymbol.Size;
                    symbolRenderer.Symbol = src;
                }
                else if (fillSymbol != null)
                {
                    symbolRenderer = new Velroren.Production.Gis.Renderer.BasicRenderer();
                    Velroren.Production.Gis.Symbol.FillSymbol src = new Velroren.Production.Gis.Symbol.FillSymbol();
                    System.Windows.Media.SolidColorBrush brush = fillSymbol.Fill as System.Windows.Media.SolidColorBrush;
                    if (brush != null)
                    {
                        src.Color = MapUtilities.GetColor(brush.Color);
                    }
                    // An outline is created only for a non-zero border thickness; in that case the
                    // BorderBrush must be a SolidColorBrush, because its Color is read directly.
                    if (fillSymbol.BorderThickness != 0)
                    {
                        Velroren.Production.Gis.Symbol.LineSymbol outline = new Velroren.Production.Gis.Symbol.LineSymbol();
                        outline.Size = (int)fillSymbol.BorderThickness;
                        System.Windows.Media.SolidColorBrush fillColor = fillSymbol.BorderBrush as System.Windows.Media.SolidColorBrush;
                        outline.Color = MapUtilities.GetColor(fillColor.Color);
                        src.Outline = outline;
                    }
                    symbolRenderer.Symbol = src; 
                }
            }
            return symbolRenderer;
        }
    }
}
