/*
 * Gives callers one entry point for reading and changing renderer settings when the renderer, or
 * the layer set holding it, is only known as object. Each method tests the runtime type with
 * is/as. It then either reads or writes a property on the concrete renderer type, or passes the
 * symbol that SymbolHelper.Symbol finds for the renderer to the matching SymbolHelper getter or
 * setter. The size-range and value-range accessors feed GetSize(renderer, value), which maps a
 * data value linearly onto the renderer's size range. No state is kept and every method is static,
 * so each call stands alone and its result depends only on the renderer's current properties.
 */
using System;
using System.Drawing;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Renderer
{
	/// <summary>
	/// RendererHelper class
	/// </summary>
	public class RendererHelper
	{
        #region SymbolRenderer

        /// <summary>
        /// Symbol Renderer
        /// </summary>
        /// <param name="layerSet">layerset object</param>
        /// <returns>renderer object</returns>
        public static object SymbolRenderer(object layerSet)
        {
            // Stays null for a null layer set, a NetworkSet, or any type not matched below, so
            // callers must handle a null renderer.
            object renderer = null;
            if (layerSet != null)
            {
                // The checks run in order and stop at the first match, so if an object satisfied
                // more than one type test only the first listed branch would supply the renderer.
                if (layerSet is ShapeRecordSet)
                {
                    ShapeRecordSet shapeRecordSet = layerSet as ShapeRecordSet;
                    // The renderer is returned as the layer set holds it; nothing is copied or
                    // created here.
                    renderer = shapeRecordSet.SymbolRenderer;
  
                }
                else if (layerSet is NetworkSet)
                {

                }
                else if (layerSet is AnimatableShapeRecordSet)
                {
                    // Same pattern as the shape record branch: the layer set's own SymbolRenderer
                    // property is returned unchanged.
                    AnimatableShapeRecordSet animatableShapeRecordSet = layerSet as AnimatableShapeRecordSet;
                    renderer = animatableShapeRecordSet.SymbolRenderer;
                    
                }
                else if (layerSet is SpatialFileSet)
                {
                    SpatialFileSet spatialFileSet = layerSet as SpatialFileSet;
                    renderer = spatialFileSet.SymbolRenderer;
                }
                else if (layerSet is WrapperSet)
                {
                    WrapperSet wrapperSet = layerSet as WrapperSet;
                    renderer = wrapperSet.SymbolRenderer;
                }
            }            
            // Single exit point, so every unmatched case falls through to the null set at the
            // start.
            return renderer;
        }
        #endregion SymbolRenderer

        #region GetMaximumSize

        /// <summary>
        /// get Maximum Size for chart and bubble renderer
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>size</returns>
        public static int GetMaximumSize(object renderer)
        {
            // Fallback of 1 is used when the renderer is null or has no symbol and is not one of
            // the bubble or chart types.
            int size = 1;

            if (renderer != null)
            {
                // The as-cast yields null for renderers that do not implement IBasicRenderer, in
                // which case the symbol lookup below is skipped.
                IBasicRenderer basicRenderer = renderer as IBasicRenderer;

                Symbol.ISymbol symbol = null;
                if (basicRenderer != null)
                {
                    symbol = basicRenderer.Symbol;
                }
                if (symbol != null)
                {
                    // Symbol size is only an interim result: it is returned unless one of the type
                    // checks below returns the renderer's own Maxsize first.
                    size = symbol.Size;
                }

                // For bubble and chart renderers the explicit Maxsize wins over the symbol size,
                // even when the symbol was found above.
                if (renderer is BubbleColorRenderer)
                {
                    BubbleColorRenderer r = (BubbleColorRenderer)renderer;
                    return r.Maxsize;
                }
                if (renderer is BubbleRenderer)
                {
                    BubbleRenderer r = (BubbleRenderer)renderer;
                    return r.Maxsize;
                }
                if (renderer is ChartRenderer)
                {
                    ChartRenderer r = (ChartRenderer)renderer;
                    return r.Maxsize;
                }
            }
            // Reached for any other renderer type, returning either the symbol size or 1.
            return size;
        }
        #endregion

        #region GetMinimumSize

        /// <summary>
        /// Get Minimum Size
        /// This method is good only for Chart and Bubble renderer
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>size</returns>
        public static int GetMinimumSize(object renderer)
        {
            // Same default as GetMaximumSize, so for a renderer without a size range both methods
            // return the same number.
            int size = 1;

            if (renderer != null)
            {
                IBasicRenderer basicRenderer = renderer as IBasicRenderer;

                // Same lookup as in GetMaximumSize written as a conditional expression; the symbol
                // stays null when the renderer is not an IBasicRenderer.
                ISymbol symbol = basicRenderer != null ? basicRenderer.Symbol : null;
                if (symbol != null)
                {
                    size = symbol.Size;
                }

                // Bubble and chart renderers report their own Minsize; every other renderer falls
                // back to the symbol size or 1.
                if (renderer is BubbleColorRenderer)
                {
                    BubbleColorRenderer r = (BubbleColorRenderer)renderer;
                    return r.Minsize;
                }
                if (renderer is BubbleRenderer)
                {
                    BubbleRenderer r = (BubbleRenderer)renderer;
                    return r.Minsize;
                }
                if (renderer is ChartRenderer)
                {
                    ChartRenderer r = (ChartRenderer)renderer;
                    return r.Minsize;
                }
            }
            return size;
        }
        #endregion

        #region Setsize

        /// <summary>
        /// Setsize
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="size">size</param>
        public static void SetSize(object renderer, double size)
        {
            if (renderer != null)
            {
                // Writes through to whatever symbol SymbolHelper.Symbol resolves for this
                // renderer; a null renderer is ignored and nothing is reported back.
                SymbolHelper.SetSize(SymbolHelper.Symbol(renderer), size);
            }
        }
        #endregion

        #region SetColor

        /// <summary>
        /// Set Color
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="color">Adaption Color</param>
        public static void SetColor(object renderer, Color color)
        {
            if (renderer != null)
            {                
                // Fill color goes to the symbol, not the renderer, so renderers sharing a symbol
                // would see the same change.
                SymbolHelper.SetColor(SymbolHelper.Symbol(renderer), color);
            }
        }
        #endregion

        #region SetOutlineColor

        /// <summary>
        /// Set Outline Color
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="color">Adaption Color</param>
        public static void SetOutlineColor(object renderer, Color color)
        {
            if (renderer != null)
            {
                // Only the symbol's outline color is touched; fill color is set separately by
                // SetColor.
                SymbolHelper.SetOutlineColor(SymbolHelper.Symbol(renderer), color);
            }
        }
        #endregion

        #region GetSize

        /// <summary>
        /// Get Size
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>size</returns>
        public static int GetSize(object renderer)
        {
            // Returns 0 for a null renderer, unlike GetMinimumSize and GetMaximumSize, which
            // default to 1.
            int size = 0;

            if (renderer != null)
            {                
                size = SymbolHelper.GetSize(SymbolHelper.Symbol(renderer));                
            }
            return size;
        }
        #endregion

        #region GetColor

        /// <summary>
        /// Get Color
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>Adaption Color</returns>
        public static Color GetColor(object renderer)
        {
            // Black is returned when no renderer is given; otherwise the value comes entirely from
            // SymbolHelper.GetColor.
            Color color = System.Drawing.Color.Black;
            if (renderer != null)
            {                
                color = SymbolHelper.GetColor(SymbolHelper.Symbol(renderer));
            }
            return color;
        }
        #endregion

        #region GetOutlineColor

        /// <summary>
        /// Get Outline Color
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>color</returns>
        public static Color GetOutlineColor(object renderer)
        {
            // Same Black default as GetColor, so a null renderer cannot be told apart from one
            // whose outline is really black.
            Color color = System.Drawing.Color.Black;
            if (renderer != null)
            {                
                color = SymbolHelper.GetOutlineColor(SymbolHelper.Symbol(renderer));
            }
            return color;
        }
        #endregion

        #region GetSize2

        /// <summary>
        /// Get Size2 for chart and bubble renderer
        /// </summary>
        /// <param name="renderer">renderer</param>
        /// <param name="value">value</param>
        /// <returns>size</returns>
        public static int GetSize(object renderer, double value)
        {
            // Both bounds come from the size accessors above. For a renderer that is not bubble or
            // chart they are the same symbol size (or 1), so no interpolation takes place and that
            // size is returned.
            int minSize = GetMinimumSize(renderer);
            int maxSize = GetMaximumSize(renderer);
            int size = minSize;
            // When the size range collapses the value is ignored entirely and minSize is returned.
            if (minSize != maxSize)
            {
                double minValue = GetMinimumValue(renderer);
                double maxValue = GetMaximumValue(renderer);
                double slope = 1;
                // Guards against dividing by zero when the value range is empty; the slope of 1
                // then adds the raw distance from minValue to minSize.
                if (maxValue != minValue)
                {
                    // Multiplying by 1.0 forces floating-point division; integer division would
                    // round small ratios down to 0.
                    slope = (((maxSize - minSize) * 1.0) / (maxValue - minValue));
                }
                // Linear mapping with no clamping and truncation toward zero. Example: sizes 2 to
                // 10, values 0 to 100, value 50 gives slope 0.08 and size (int)(2 + 4) = 6. Value
                // 150 gives 14, beyond maxSize.
                size = (int)(minSize + slope * (value - minValue));
            }
            return size;
        }
        #endregion

        #region GetOutlineSize

        /// <summary>
        /// get Outline Size
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>size</returns>
        public static int GetOutlineSize(object renderer)
        {
            // Returns 0 when no renderer is given; otherwise delegates to
            // SymbolHelper.GetOutlineSize on the resolved symbol.
            int size = 0;

            if (renderer != null)
            {                
                size = SymbolHelper.GetOutlineSize(SymbolHelper.Symbol(renderer));
            }
            return size;
        }
        #endregion

        #region SetOutlineSize

        /// <summary>
        /// Set Outline Size
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="size">outline size</param>
        /// <returns>is set outlinesize done</returns>
        public static bool SetOutlineSize(object renderer, double size)
        {
            // The result only reports whether the renderer was non-null; it does not reflect what
            // SymbolHelper.SetOutlineSize did with the symbol.
            bool outlineSizeDone = false;

            if (renderer != null)
            {                
                SymbolHelper.SetOutlineSize(SymbolHelper.Symbol(renderer), size);
                // Set to true right after the call, whatever symbol SymbolHelper.Symbol returned.
                outlineSizeDone = true;
            }             
            return outlineSizeDone ;
        }
        #endregion

        #region GetMaximumValue

        /// <summary>
        /// get Maximum Value for chart, bubble and barrel renderer
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>maximum value</returns>
        public static double GetMaximumValue(object renderer)
        {
            // 0 is returned for null input and for any renderer outside the four listed types, so
            // an unknown renderer looks like a range ending at 0.
            double maxValue = 0;
            if (renderer != null)
            {
                // The first matching type test returns immediately, so later checks are never
                // reached for a matched renderer.
                if (renderer is BubbleColorRenderer)
                {
                    BubbleColorRenderer r = (BubbleColorRenderer)renderer;
                    return r.Maxvalue;
                }
                if (renderer is BubbleRenderer)
                {
                    BubbleRenderer r = (BubbleRenderer)renderer;
                    return r.Maxvalue;
                }
                if (renderer is ChartRenderer)
                {
                    ChartRenderer r = (ChartRenderer)renderer;
                    return r.Maxvalue;
                }
                // Barrel renderers are read here and in GetMinimumValue, but the size accessors
                // and value setters do not list them.
                if (renderer is BarrelRenderer)
                {
                    BarrelRenderer r = (BarrelRenderer)renderer;
                    return r.Maxvalue;
                }
            }
            return maxValue;
        }
        #endregion

        #region GetMinimumValue

        /// <summary>
        /// Get Minimum Value for chart, bubble and barrel renderer
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>min value</returns>
        public static double GetMinimumValue(object renderer)
        {
            // Same default and type order as GetMaximumValue, so both ends of an unknown
            // renderer's range read as 0 and GetSize takes the slope-of-1 path.
            double minValue = 0;
            if (renderer != null)
            {
                if (renderer is BubbleColorRenderer)
                {
                    BubbleColorRenderer r = (BubbleColorRenderer)renderer;
                    return r.Minvalue;
                }
                if (renderer is BubbleRenderer)
                {
                    BubbleRenderer r = (BubbleRenderer)renderer;
                    return r.Minvalue;
                }
                if (renderer is ChartRenderer)
                {
                    ChartRenderer r = (ChartRenderer)renderer;
                    return r.Minvalue;
                }
                if (renderer is BarrelRenderer)
                {
                    BarrelRenderer r = (BarrelRenderer)renderer;
                    return r.Minvalue;
                }
            }
            return minValue;
        }
        #endregion

        #region SetMinimumSize

        /// <summary>
        /// Set Minimum Size
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="size">size</param>
        public static void SetMinimumSize(object renderer, double size)
        {
            // Only bubble and chart renderers are changed; any other type, including null, is
            // silently ignored.
            if (renderer is BubbleColorRenderer)
            {
                BubbleColorRenderer r = (BubbleColorRenderer)renderer;
                // The double is truncated toward zero by the cast, so 7.9 becomes 7 and -0.5
                // becomes 0.
                r.Minsize = (int)size;

            }
            else if (renderer is BubbleRenderer)
            {
                BubbleRenderer r = (BubbleRenderer)renderer;
                r.Minsize = (int)size;

            }
            else if (renderer is ChartRenderer)
            {
                ChartRenderer r = (ChartRenderer)renderer;
                r.Minsize = (int)size;

            }
        }
        #endregion

        #region SetMaximumSize

        /// <summary>
        /// Set Maximum Size
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="size">size</param>
        public static void SetMaximumSize(object renderer, double size)
        { 
            // Mirrors SetMinimumSize: the Maxsize of bubble and chart renderers changes and any
            // other input is left alone without notice.
            if (renderer is BubbleColorRenderer)
            {
                BubbleColorRenderer r = (BubbleColorRenderer)renderer;
                r.Maxsize = (int)size;

            }
            else if (renderer is BubbleRenderer)
            {
                BubbleRenderer r = (BubbleRenderer)renderer;
                r.Maxsize = (int)size;

            }
            else if (renderer is ChartRenderer)
            {
                ChartRenderer r = (ChartRenderer)renderer;
                r.Maxsize = (int)size;
            }
        }
        #endregion

        #region SetMaximumValue

        /// <summary>
        /// Set Maximum Value
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="value">value</param>
        public static void SetMaximumValue(object renderer, double value)
        {
            // Value bounds can be written only for bubble and chart renderers, although
            // GetMaximumValue can also read a barrel renderer's value.
            if (renderer is BubbleColorRenderer)
            {
                BubbleColorRenderer r = (BubbleColorRenderer)renderer;
                r.Maxvalue = value;
            }
            else if (renderer is BubbleRenderer)
            {
                BubbleRenderer r = (BubbleRenderer)renderer;
                r.Maxvalue = value;
            }
            else if (renderer is ChartRenderer)
            {
                ChartRenderer r = (ChartRenderer)renderer;
                r.Maxvalue = value;
            }
        }
        #endregion

        #region SetMinimumValue

        /// <summary>
        /// Set Minimum Value
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="value">value</param>
        public static void SetMinimumValue(object renderer, double value)
        {
            // Nothing here checks that the minimum stays below the maximum; GetSize then yields a
            // negative slope if the bounds are reversed.
            if (renderer is BubbleColorRenderer)
            {
                BubbleColorRenderer r = (BubbleColorRenderer)renderer;
                r.Minvalue = value;
            }
            else if (renderer is BubbleRenderer)
            {
                BubbleRenderer r = (BubbleRenderer)renderer;
                r.Minvalue = value;
            }
            else if (renderer is ChartRenderer)
            {
                ChartRenderer r = (ChartRenderer)renderer;
                r.Minvalue = value;
            }
        }
        #endregion

        #region Label

        #region GetLabelSize

        /// <summary>
        /// Get label Size
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>size</returns>
        public static int GetLabelSize(object renderer)
        {        
            // The label accessors below pass the renderer straight to SymbolHelper with no null
            // check of their own, so null handling is up to SymbolHelper.
            return SymbolHelper.GetLabelSize(SymbolHelper.Symbol(renderer));
        }
        #endregion

        #region SetLabelSize

        /// <summary>
        /// Set label size
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="size">size</param>
        /// <returns>is label size set success</returns>
        public static bool SetLabelSize(object renderer, int size)
        {            
            // The success flag is whatever SymbolHelper.SetLabelSize reports for the resolved
            // symbol.
            bool labelSizeDone = SymbolHelper.SetLabelSize(SymbolHelper.Symbol(renderer), size);            
            return labelSizeDone;
        }
        #endregion

        #region SetLabelHaloSize

        /// <summary>
        /// Set label halo size
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="size">size</param>
        /// <returns>is label halo size set success</returns>
        public static bool SetLabelHaloSize(object renderer, double size)
        {            
            // Halo size is passed as a double and forwarded unchanged; any conversion happens in
            // SymbolHelper.
            bool labelHaloSizeDone = SymbolHelper.SetLabelHaloSize(SymbolHelper.Symbol(renderer), size);            
            return labelHaloSizeDone;
        }
        #endregion

        #region GetLabelColor

        /// <summary>
        /// Get Label Color
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>label color</returns>
        public static Color GetLabelColor(object renderer)
        {            
            // Result comes straight from SymbolHelper.GetLabelColor for the resolved symbol.
            return SymbolHelper.GetLabelColor(SymbolHelper.Symbol(renderer))  ;
        }
        #endregion

        #region SetLabelColor

        /// <summary>
        /// Set Label Color
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="color">color</param>
        /// <returns>is label color set success</returns>
        public static bool SetLabelColor(object renderer, Color color)
        {            
            bool labelColorDone = SymbolHelper.SetLabelColor(SymbolHelper.Symbol(renderer) ,color);            
            return labelColorDone;
        }
        #endregion

        #region GetLabelHaloColor

        /// <summary>
        /// Get Label Halo Color
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>color</returns>
        public static Color GetLabelHaloColor(object renderer)
        {
            return SymbolHelper.GetLabelHaloColor(SymbolHelper.Symbol(renderer)) ;
        }
        #endregion

        #region SetLabelHaloColor

        /// <summary>
        /// Set Label Halo Color
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="color">color</param>
        /// <returns>is label halo color set success</returns>
        public static bool SetLabelHaloColor(object renderer, Color color)
        {            
            bool labelHaloColorDone = SymbolHelper.SetLabelHaloColor(SymbolHelper.Symbol(renderer),color);            
            return labelHaloColorDone;
        }
        #endregion

        #region GetLabelHalo

        /// <summary>
        /// Get label halo
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>is label halo</returns>
        public static bool GetLabelHalo(object renderer)
        {
            // Reports whether the label halo is switched on, as read from the resolved symbol.
            return SymbolHelper.GetLabelHalo(SymbolHelper.Symbol(renderer));
        }
        #endregion

        #region SetLabelHalo

        /// <summary>
        /// Set Label Halo
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="halo">is label halo on</param>
        /// <returns>is label halo set success</returns>
        public static bool SetLabelHalo(object renderer, bool halo)
        {            
            bool isLabelHalo = SymbolHelper.SetLabelHalo(SymbolHelper.Symbol(renderer), halo);            
            return isLabelHalo;
        }
        #endregion

        #region GetLabelFontStyle

        /// <summary>
        /// Get Label FontStyle
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>font style</returns>
        public static string GetLabelFontStyle(object renderer)
        {            
            // Style is returned as a string, while SetLabelFontStyle takes a LabelFontStyle value.
            return SymbolHelper.GetLabelFontStyle(SymbolHelper.Symbol(renderer))  ;
        }
        #endregion

        #region GetLabelFontName

        /// <summary>
        /// Get Label FontName
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>font name</returns>
        public static string GetLabelFontName(object renderer)
        {            
            return SymbolHelper.GetLabelFontName(SymbolHelper.Symbol(renderer))  ;
        }
        #endregion

        #region SetLabelFontStyle

        /// <summary>
        /// Set Label FontStyle
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="style">font style</param>
        /// <returns>is set label font style success</returns>
        public static bool SetLabelFontStyle(object renderer, LabelFontStyle style)
        {            
            // Success is decided by SymbolHelper.SetLabelFontStyle for the resolved symbol.
            bool labelFontStyleDone =SymbolHelper.SetLabelFontStyle(SymbolHelper.Symbol(renderer), style)  ;            
            return labelFontStyleDone;
        }
        #endregion

        #region SetLabelFontName

        /// <summary>
        /// Set Label FontName
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="name">font name</param>
        /// <returns>is set label font name success</returns>
        public static bool SetLabelFontName(object renderer, string name)
        {            
            bool labelFontNameDone = SymbolHelper.SetLabelFontName(SymbolHelper.Symbol(renderer), name) ;            
            return labelFontNameDone;
        }
        #endregion

        #region GetLabelField

        /// <summary>
        /// Get Label Field
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>field name</returns>
        public static string GetLabelFieldName(object renderer)
        {
            // Null is returned when the renderer is not an IRendererField or has no field
            // assigned.
            string labelFieldName = null;

            IRendererField rendererField = renderer as IRendererField;

            // The Field check prevents a null dereference when a renderer implements the interface
            // but no field has been chosen yet.
            if (rendererField != null && rendererField.Field != null)
            {
                labelFieldName = rendererField.Field.Name;
            }

            return labelFieldName;
        }
        #endregion

        #region GetLabelPlacement

        /// <summary>
        /// Get Label Placement
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>label placement</returns>
        public static string GetLabelPlacement(object renderer)
        {
            // Default text when the renderer has neither label interface; it comes from
            // PointPlacement even for line-oriented callers.
            string strLabelPlacement = PointPlacement.UNKNOWN.ToString();
            ILineLabelRenderer lineLabelRenderer = renderer as ILineLabelRenderer;
            IPointLabelRenderer pointLabelRenderer = renderer as IPointLabelRenderer;
            // Point placement is tested first, so a renderer implementing both interfaces is
            // treated as a point label renderer.
            if (pointLabelRenderer != null)
            {
                // Point placement is returned as localized display text, which SetLabelPlacement
                // turns back into the enum through resource lookups.
                strLabelPlacement = ResourceEnumConverter.GetLocalizedEnumValueText(pointLabelRenderer.PointPlacementPriority);
            }
            else if (lineLabelRenderer != null)
            {
                // Line placement is returned as the plain enum name, which is the form
                // SetLabelPlacement's line branch parses directly.
                strLabelPlacement = lineLabelRenderer.LinePlacementPriority.ToString();
            }
            return strLabelPlacement;
        }
        #endregion

        #region SetLabelPlacement

        /// <summary>
        /// Set Label Placement
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="placement">label placement</param>
        /// <returns>is set label placement success</returns>
        public static bool SetLabelPlacement(object renderer, string placement)
        {
            // Stays false when the renderer has neither label interface or when parsing the
            // placement fails.
            bool retVal = false;
            ILineLabelRenderer lineLabelRenderer = renderer as ILineLabelRenderer;
            IPointLabelRenderer pointLabelRenderer = renderer as IPointLabelRenderer;
            // Same interface priority as GetLabelPlacement, so the text format expected here
            // matches the one that method returned.
            if (pointLabelRenderer != null)
            {
                try
                {
                    // The localized text is mapped to a resource key and then to the stored
                    // resource text, which must equal a PointPlacement name for Enum.Parse to
                    // succeed.
                    String preStrKey = ResourceEnumConverter.GetResourceKey(placement);
                    String strValue = ResourceEnumConverter.GetResoucefromResouceKey(preStrKey);
                    // Enum.Parse with two arguments is case-sensitive and throws on an unknown
                    // name, which the catch below turns into false.
                    PointPlacement pointPlacement = (PointPlacement)Enum.Parse(typeof(PointPlacement), strValue);
                    pointLabelRenderer.PointPlacementPriority = pointPlacement;
                    retVal = true;
                }
                catch (Exception)
                {
                    // Any failure from the resource lookups or the parse leaves the current
                    // placement unchanged and returns false.
                    retVal = false;
                }
            }
            else if (lineLabelRenderer != null)
            {
                try
                {
                    // Line placement expects the raw enum name, not localized text; a null or
                    // unknown string throws and lands in the catch.
                    LinePlacement linePlacement = (LinePlacement)Enum.Parse(typeof(LinePlacement), placement);
                    lineLabelRenderer.LinePlacementPriority = linePlacement;
                    retVal = true;
                }
                catch (Exception)
                {
                    // The line renderer keeps its previous placement when parsing fails.
                    retVal = false;
                }
            }
            return retVal;
        }
        #endregion

        #region GetLabelOffset
        /// <summary>
        /// Get label off set
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <returns>offset</returns>
        public static double GetLabelOffset(object renderer)
        {
            // 0 is returned for renderers that are neither point nor line label renderers.
            double offSet = 0;
            ILineLabelRenderer lineLabelRenderer = renderer as ILineLabelRenderer;
            IPointLabelRenderer pointLabelRenderer = renderer as IPointLabelRenderer;

            // The point interface takes priority here too, matching the label placement methods.
            if (pointLabelRenderer != null)
            {
                offSet = pointLabelRenderer.Offset;
            }
            else if (lineLabelRenderer != null)
            {
                offSet = lineLabelRenderer.Offset;
            }
            return offSet;
        }
        #endregion

        #region SetLabelOffset

        /// <summary>
        /// Set label off set
        /// </summary>
        /// <param name="renderer">renderer object</param>
        /// <param name="offset">offset</param>
        /// <returns>is set label offset success</returns>
        public static bool SetLabelOffset(object renderer, double offset)
        {     
            // False means the renderer has neither label interface and nothing was changed.
            bool retVal = false;
            ILineLabelRenderer lineLabelRenderer = renderer as ILineLabelRenderer;
            IPointLabelRenderer pointLabelRenderer = renderer as IPointLabelRenderer;
            if (pointLabelRenderer != null)
            {
                pointLabelRenderer.Offset = offset;
                retVal = true;
            }
            else if (lineLabelRenderer != null)
            {
                lineLabelRenderer.Offset = offset;
                retVal = true;
            }
            // No range check is made on the offset; any double reaching a matched renderer is
            // stored and reported as success.
            return retVal;
        }
        #endregion        
        #endregion 
    }
}
