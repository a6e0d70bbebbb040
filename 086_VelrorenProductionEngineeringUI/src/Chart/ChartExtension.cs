/*
 * Bridges WPF attached properties on a TeeChart TChart to the parts of that chart. Each setter
 * resolves the chart's active element definition, which is the ActiveElement of the
 * ChartAreaDefinition held in the chart's DataContext, and copies the matching setting onto the
 * header, footer, legend, an axis, a series or a tool. GetActiveElement is the shared entry point,
 * and it moves onto the application dispatcher when it is called from another thread. FindAxis and
 * FindSeries pair chart objects with their definitions through each object's Tag, and FindTool
 * picks a tool by exact type. Most setters read the new setting from the definition rather than
 * from their value argument, and only SetIsSelected writes its value back into the attached
 * property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Steema.TeeChart.WPF;
using System.Windows.Threading;
using Steema.TeeChart.WPF.Tools;
using System.Drawing;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <summary>
    /// Holds no state of its own; every setter works on the TChart passed in and on the definition
    /// objects reachable from that chart's DataContext.
    /// </summary>
    public static class ChartExtension
    {
        #region Public Attached Properties
        /// <summary>
        /// These attached properties are registered without metadata, so each defaults to its
        /// type's default value (false, 0, null or the enum's zero value) and no change callback
        /// runs. The chart changes only when the Set methods below are called.
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.RegisterAttached("IsVisible", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.RegisterAttached("IsSelected", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty TitleProperty = DependencyProperty.RegisterAttached("Title", typeof(string), typeof(ChartExtension));
        public static readonly DependencyProperty PositionProperty = DependencyProperty.RegisterAttached("Position", typeof(AxisPosition), typeof(ChartExtension));
        public static readonly DependencyProperty FontIsBoldProperty = DependencyProperty.RegisterAttached("FontIsBold", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty FontIsItalicProperty = DependencyProperty.RegisterAttached("FontIsItalic", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty FontIsUnderlinedProperty = DependencyProperty.RegisterAttached("FontIsUnderlined", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty FontColorProperty = DependencyProperty.RegisterAttached("FontColor", typeof(System.Windows.Media.Color), typeof(ChartExtension));
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.RegisterAttached("FontSize", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty FontFamilyProperty = DependencyProperty.RegisterAttached("FontFamily", typeof(System.Drawing.FontFamily), typeof(ChartExtension));
        public static readonly DependencyProperty ColorBandVisibleProperty = DependencyProperty.RegisterAttached("ColorBandVisible", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty ColorBandStartValueProperty = DependencyProperty.RegisterAttached("ColorBandStartValue", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty ColorBandEndValueProperty = DependencyProperty.RegisterAttached("ColorBandEndValue", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty GridLinesVisibleProperty = DependencyProperty.RegisterAttached("GridLinesVisible", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty RelativePositionProperty = DependencyProperty.RegisterAttached("RelativePosition", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty StartPositionProperty = DependencyProperty.RegisterAttached("StartPosition", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty EndPositionProperty = DependencyProperty.RegisterAttached("EndPosition", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty IsInvertedProperty = DependencyProperty.RegisterAttached("IsInverted", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty IsLogarithmicProperty = DependencyProperty.RegisterAttached("IsLogarithmic", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty TitleAngleProperty = DependencyProperty.RegisterAttached("TitleAngle", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty IsAutomaticMinMaxProperty = DependencyProperty.RegisterAttached("IsAutomaticMinMax", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty IsAutomaticMinProperty = DependencyProperty.RegisterAttached("IsAutomaticMin", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty IsAutomaticMaxProperty = DependencyProperty.RegisterAttached("IsAutomaticMax", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty MinProperty = DependencyProperty.RegisterAttached("Min", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty MaxProperty = DependencyProperty.RegisterAttached("Max", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty MinimumOffsetProperty = DependencyProperty.RegisterAttached("MinimumOffset", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty MaximumOffsetProperty = DependencyProperty.RegisterAttached("MaximumOffset", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.RegisterAttached("Increment", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty LabelStyleProperty = DependencyProperty.RegisterAttached("LabelStyle", typeof(AxisLabelStyle), typeof(ChartExtension));
        public static readonly DependencyProperty LabelValueFormatProperty = DependencyProperty.RegisterAttached("LabelValueFormat", typeof(string), typeof(ChartExtension));
        public static readonly DependencyProperty LabelFontIsBoldProperty = DependencyProperty.RegisterAttached("LabelFontIsBold", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty LabelFontIsItalicProperty = DependencyProperty.RegisterAttached("LabelFontIsItalic", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty LabelFontIsUnderlinedProperty = DependencyProperty.RegisterAttached("LabelFontIsUnderlined", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty LabelFontColorProperty = DependencyProperty.RegisterAttached("LabelFontColor", typeof(System.Windows.Media.Color), typeof(ChartExtension));
        public static readonly DependencyProperty LabelFontSizeProperty = DependencyProperty.RegisterAttached("LabelFontSize", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty LabelFontFamilyProperty = DependencyProperty.RegisterAttached("LabelFontFamily", typeof(System.Drawing.FontFamily), typeof(ChartExtension));
        /// <summary>
        /// Unlike the others, this one is registered as a plain dependency property with a null
        /// default. Its accessors further down go straight to the chart series and never read this
        /// property.
        /// </summary>
        public static readonly DependencyProperty PointLabelsProperty = DependencyProperty.Register("PointLabels", typeof(IEnumerable<string>), typeof(ChartExtension), new PropertyMetadata(null));
        public static readonly DependencyProperty IsLineStairsProperty = DependencyProperty.RegisterAttached("IsLineStairs", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty IsLineInvertedProperty = DependencyProperty.RegisterAttached("IsLineInverted", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty LineColorProperty = DependencyProperty.RegisterAttached("LineColor", typeof(System.Windows.Media.Color), typeof(ChartExtension));
        public static readonly DependencyProperty LineThicknessProperty = DependencyProperty.RegisterAttached("LineThickness", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty PointsVisibleProperty = DependencyProperty.RegisterAttached("PointsVisible", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty PointSizeProperty = DependencyProperty.RegisterAttached("PointSize", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty PointStyleProperty = DependencyProperty.RegisterAttached("PointStyle", typeof(SeriesPointStyle), typeof(ChartExtension));
        public static readonly DependencyProperty MarksVisibleProperty = DependencyProperty.RegisterAttached("MarksVisible", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty MarkStyleProperty = DependencyProperty.RegisterAttached("MarkStyle", typeof(SeriesMarkStyle), typeof(ChartExtension));
        public static readonly DependencyProperty MarkValueFormatProperty = DependencyProperty.RegisterAttached("MarkValueFormat", typeof(string), typeof(ChartExtension));
        public static readonly DependencyProperty MarkFontIsBoldProperty = DependencyProperty.RegisterAttached("MarkFontIsBold", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty MarkFontIsItalicProperty = DependencyProperty.RegisterAttached("MarkFontIsItalic", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty MarkFontIsUnderlinedProperty = DependencyProperty.RegisterAttached("MarkFontIsUnderlined", typeof(bool), typeof(ChartExtension));
        public static readonly DependencyProperty MarkFontColorProperty = DependencyProperty.RegisterAttached("MarkFontColor", typeof(System.Windows.Media.Color), typeof(ChartExtension));
        public static readonly DependencyProperty MarkFontSizeProperty = DependencyProperty.RegisterAttached("MarkFontSize", typeof(double), typeof(ChartExtension));
        public static readonly DependencyProperty MarkFontFamilyProperty = DependencyProperty.RegisterAttached("MarkFontFamily", typeof(System.Drawing.FontFamily), typeof(ChartExtension));
        #endregion

        #region Property Setter and Getter
        /// <summary>
        /// Getters like this one return only what has been stored in the attached property through
        /// SetValue. Apart from SetIsSelected, the setters never store their value, so a getter
        /// does not report what the chart currently shows.
        /// </summary>
        public static bool GetIsVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsVisibleProperty);
        }
        /// <summary>
        /// Unlike most setters, this one applies its value argument directly. A ChartAreaDefinition
        /// shows or collapses the whole TChart element. For a series or an axis, nothing happens
        /// when no chart object carries that definition in its Tag.
        /// </summary>
        public static void SetIsVisible(this DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;

            // The runtime type of the active element decides which chart part is toggled; element
            // kinds not listed in this chain are ignored.
            if (element is ChartAreaDefinition)
                area.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            else if (element is LegendDefinition)
                area.Legend.Visible = value;
            else if (element is SeriesDefinition)
            {
                var series = FindSeries(area, element as SeriesDefinition);
                if (series != null)
                    series.Visible = value;
            }
            else if (element is AxisDefinition)
            {
                var axis = FindAxis(area, element as AxisDefinition);
                if (axis != null)
                    axis.Visible = value;
            }
            else if (element is HeaderDefinition)
                area.Header.Visible = value;
            else if (element is FooterDefinition)
                area.Footer.Visible = value;
        }

        public static bool GetIsSelected(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSelectedProperty);
        }
        /// <summary>
        /// Rebuilds the Selector tool's highlighted part from the active element whenever the
        /// selection changes. The tool is switched off and redrawn first, so any previous highlight
        /// goes away. It is switched back on only when the active element reports IsSelected;
        /// otherwise it stays off with an empty part.
        /// </summary>
        public static void SetIsSelected(this DependencyObject obj, bool value)
        {
            if (obj is TChart)
            {
                TChart area = obj as TChart;
                Selector selecttool;
                // This is a direct cast; FindTool returns the first tool whose runtime type is
                // exactly Selector, or null when the chart has none.
                selecttool = (Selector)FindTool(area, typeof(Selector));
                if (selecttool != null)
                {
                    selecttool.Active = false;
                    selecttool.Invalidate();

                    // Starting from an empty part means an unselected element leaves no axis or
                    // series highlighted.
                    ChartClickedPart cp = new ChartClickedPart();
                    cp.Part = ChartClickedPartStyle.None;
                    cp.AAxis = null;
                    cp.ASeries = null;

                    ElementDefinition element;
                    // GetActiveElement reassigns area from its out parameter. For a TChart it
                    // hands back that same chart, or null together with false when there is no
                    // active element.
                    if (GetActiveElement(obj, out area, out element) && element.IsSelected)
                    {
                        // A selected ChartAreaDefinition, or any other kind not matched here,
                        // takes none of these branches, so the tool still becomes active with Part
                        // left at None.
                        if (element is LegendDefinition)
                            cp.Part = ChartClickedPartStyle.Legend;
                        else if (element is AxisDefinition)
                        {
                            cp.Part = ChartClickedPartStyle.Axis;
                            // FindAxis can return null, in which case the part is Axis but carries
                            // no axis object.
                            cp.AAxis = FindAxis(area, element as AxisDefinition);
                        }
                        else if (element is SeriesDefinition)
                        {
                            cp.Part = ChartClickedPartStyle.Series;
                            // As with the axis branch, a definition that no chart series carries
                            // gives a Series part with a null series.
                            cp.ASeries = FindSeries(area, element as SeriesDefinition);
                        }
                        else if (element is HeaderDefinition)
                            cp.Part = ChartClickedPartStyle.Header;
                        else if (element is FooterDefinition)
                            cp.Part = ChartClickedPartStyle.Foot;

                        selecttool.Active = true;
                    }

                    // The part is assigned even when the tool stayed inactive, which resets it to
                    // the empty part built above.
                    selecttool.Part = cp;
                }
            }
            // This is the only setter in the class that stores its value in the attached property,
            // and it does so for any DependencyObject, whether or not it is a TChart.
            obj.SetValue(IsSelectedProperty, value);
        }

        public static string GetTitle(DependencyObject obj)
        {
            return (string)obj.GetValue(TitleProperty);
        }
        /// <summary>
        /// Header and footer text fall back to an empty string when the definition's title is null,
        /// empty or whitespace. An axis title is trimmed, so "  Depth " becomes "Depth". A series
        /// title is copied as it is. The value argument is never read.
        /// </summary>
        public static void SetTitle(this DependencyObject obj, string value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;

            if (element is HeaderDefinition)
                area.Header.Text = (string.IsNullOrWhiteSpace(element.Title)) ? string.Empty : element.Title;
            else if (element is FooterDefinition)
                area.Footer.Text = (string.IsNullOrWhiteSpace(element.Title)) ? string.Empty : element.Title;
            else if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                // The trimmed text comes from the AxisDefinition's own Title, and the axis is
                // found by matching its Tag.
                if (axis != null)
                    axis.Title.Text = axisDef.Title.Trim();
            }
            else if (element is SeriesDefinition)
            {
                var seriesDef = element as SeriesDefinition;
                var series = FindSeries(area, seriesDef);
                // Series titles are not trimmed or blank-checked, unlike the header, footer and
                // axis titles above.
                if (series != null)
                    series.Title = seriesDef.Title;
            }
        }

        public static AxisPosition GetPosition(DependencyObject obj)
        {
            return (AxisPosition)obj.GetValue(PositionProperty);
        }
        /// <summary>
        /// Only the header, footer and legend react; the position comes from the definition's
        /// Position. An active axis definition is ignored here, and so is the value argument.
        /// </summary>
        public static void SetPosition(this DependencyObject obj, AxisPosition value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is HeaderDefinition)
            {
                var headerDef = element as HeaderDefinition;

                // AxisPosition is reused here as a text alignment. Left and Right align the header
                // text to that side, while Top, Bottom and any other value centre it.
                switch (headerDef.Position)
                {
                    case AxisPosition.Left:
                        area.Header.TextAlign = TextAlignment.Left;
                        break;
                    case AxisPosition.Right:
                        area.Header.TextAlign = TextAlignment.Right;
                        break;
                    case AxisPosition.Top:
                        area.Header.TextAlign = TextAlignment.Center;
                        break;
                    default:
                        area.Header.TextAlign = TextAlignment.Center;
                        break;
                }
            }
            else if (element is FooterDefinition)
            {
                var footerDef = element as FooterDefinition;
                // The footer follows exactly the same mapping as the header: Left and Right align,
                // and everything else centres.
                switch (footerDef.Position)
                {
                    case AxisPosition.Left:
                        area.Footer.TextAlign = TextAlignment.Left;
                        break;
                    case AxisPosition.Right:
                        area.Footer.TextAlign = TextAlignment.Right;
                        break;
                    case AxisPosition.Top:
                        area.Footer.TextAlign = TextAlignment.Center;
                        break;
                    default:
                        area.Footer.TextAlign = TextAlignment.Center;
                        break;
                }
            }
            else if (element is LegendDefinition)
            {
                var legendDef = element as LegendDefinition;
                // For the legend, each of the four sides maps to the alignment of the same name,
                // and any other value falls back to Bottom.
                switch (legendDef.Position)
                {
                    case AxisPosition.Bottom:
                        area.Legend.Alignment = LegendAlignments.Bottom;
                        break;
                    case AxisPosition.Left:
                        area.Legend.Alignment = LegendAlignments.Left;
                        break;
                    case AxisPosition.Right:
                        area.Legend.Alignment = LegendAlignments.Right;
                        break;
                    case AxisPosition.Top:
                        area.Legend.Alignment = LegendAlignments.Top;
                        break;
                    default:
                        area.Legend.Alignment = LegendAlignments.Bottom;
                        break;
                }
            }
        }

        public static bool GetFontIsBold(DependencyObject obj)
        {
            return (bool)obj.GetValue(FontIsBoldProperty);
        }
        /// <summary>
        /// All six font setters route through ElementDefinitionFontUpdate with the name of the
        /// changed font property. The element type, not which attached property was set, decides
        /// which chart font is touched, and the new value is read from the element's font view
        /// model.
        /// </summary>
        public static void SetFontIsBold(this DependencyObject obj, bool value)
        {
            ElementDefinitionFontUpdate(obj, "IsBold");
        }

        public static bool GetFontIsItalic(DependencyObject obj)
        {
            return (bool)obj.GetValue(FontIsItalicProperty);
        }

        public static void SetFontIsItalic(this DependencyObject obj, bool value)
        {
            ElementDefinitionFontUpdate(obj, "IsItalic");
        }

        public static bool GetFontIsUnderlined(DependencyObject obj)
        {
            return (bool)obj.GetValue(FontIsUnderlinedProperty);
        }
        public static void SetFontIsUnderlined(this DependencyObject obj, bool value)
        {
            ElementDefinitionFontUpdate(obj, "IsUnderlined");
        }

        public static System.Windows.Media.Color GetFontColor(DependencyObject obj)
        {
            return (System.Windows.Media.Color)obj.GetValue(FontColorProperty);
        }
        public static void SetFontColor(this DependencyObject obj, System.Windows.Media.Color value)
        {
            ElementDefinitionFontUpdate(obj, "Color");
        }

        public static double GetFontSize(DependencyObject obj)
        {
            return (double)obj.GetValue(FontSizeProperty);
        }
        public static void SetFontSize(this DependencyObject obj, double value)
        {
            ElementDefinitionFontUpdate(obj, "Size");
        }

        public static System.Drawing.FontFamily GetFontFamily(DependencyObject obj)
        {
            return (System.Drawing.FontFamily)obj.GetValue(FontFamilyProperty);
        }
        public static void SetFontFamily(this DependencyObject obj, System.Drawing.FontFamily value)
        {
            ElementDefinitionFontUpdate(obj, "Family");
        }

        public static bool GetColorBandVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(ColorBandVisibleProperty);
        }
        /// <summary>
        /// Switches the first ColorBand tool on or off using the value argument; a chart with no
        /// ColorBand tool is left as it is.
        /// </summary>
        public static void SetColorBandVisible(this DependencyObject obj, bool value)
        {
            if (obj is TChart)
            {
                TChart area = obj as TChart;
                ColorBand colorBand;
                colorBand = (ColorBand)FindTool(area, typeof(ColorBand));
                if (colorBand != null)
                    colorBand.Active = value;
            }
        }

        public static double GetColorBandStartValue(DependencyObject obj)
        {
            return (double)obj.GetValue(ColorBandStartValueProperty);
        }
        /// <summary>
        /// The band's start takes the value argument, converted by the primary axis of the area
        /// definition. It applies only while the active element is the ChartAreaDefinition itself;
        /// with any other active element, the band keeps its previous start.
        /// </summary>
        public static void SetColorBandStartValue(this DependencyObject obj, double value)
        {
            if (obj is TChart)
            {
                TChart area = obj as TChart;
                ColorBand colorBand;
                colorBand = (ColorBand)FindTool(area, typeof(ColorBand));
                ElementDefinition element;
                if (colorBand != null && GetActiveElement(obj, out area, out element) && element is ChartAreaDefinition)
                {
                    var areaDef = element as ChartAreaDefinition;
                    // ConvertToParameterUnit is called with false, the same flag SetMin and SetMax
                    // use, so the band and the axis limits are converted the same way.
                    colorBand.Start = areaDef.PrimaryAxis.ConvertToParameterUnit(value, false);
                }
            }
        }

        public static double GetColorBandEndValue(DependencyObject obj)
        {
            return (double)obj.GetValue(ColorBandEndValueProperty);
        }
        /// <summary>
        /// Mirrors SetColorBandStartValue for the band's end, with the same conversion and the same
        /// requirement that the chart area itself is the active element.
        /// </summary>
        public static void SetColorBandEndValue(this DependencyObject obj, double value)
        {
            if (obj is TChart)
            {
                TChart area = obj as TChart;
                ColorBand colorBand;
                colorBand = (ColorBand)FindTool(area, typeof(ColorBand));
                ElementDefinition element;
                if (colorBand != null && GetActiveElement(obj, out area, out element) && element is ChartAreaDefinition)
                {
                    var areaDef = element as ChartAreaDefinition;
                    colorBand.End = areaDef.PrimaryAxis.ConvertToParameterUnit(value, false);
                }
            }
        }

        public static bool GetGridLinesVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(GridLinesVisibleProperty);
        }
        /// <summary>
        /// Grid visibility is taken from the axis definition's GridLinesVisible, not from value.
        /// Only the axis whose Tag holds that definition changes.
        /// </summary>
        public static void SetGridLinesVisible(this DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;

            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                {
                    axis.Grid.Visible = axisDef.GridLinesVisible;
                }
            }
        }

        public static double GetRelativePosition(DependencyObject obj)
        {
            return (double)obj.GetValue(RelativePositionProperty);
        }
        /// <summary>
        /// Places the axis at a percentage of the chart's size, then adds a fixed extra offset
        /// taken from the definition. The value argument is not read; RelativePosition is treated
        /// as a percentage out of 100.
        /// </summary>
        public static void SetRelativePosition(this DependencyObject obj, double value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                {
                    double width;
                    // Bottom, or an Alignment equal to the enum's zero value, measures against the
                    // chart height minus the legend height. Any other alignment measures against
                    // the chart width plus the left and right margins.
                    if (axisDef.Alignment == AxisPosition.Bottom || axisDef.Alignment == 0)
                        width = ((area.Chart.Height - area.Legend.Height)) * (axisDef.RelativePosition / 100);
                    else
                        width = ((area.Chart.Width + area.Margin.Right + area.Margin.Left)) * (axisDef.RelativePosition / 100);
                    // CustomRelativePosition is added unscaled, so the 90 from the bottom example
                    // plus a custom value of 10 gives 100.
                    axis.RelativePosition = width + axisDef.CustomRelativePosition;
                }
            }
        }

        public static double GetStartPosition(DependencyObject obj)
        {
            return (double)obj.GetValue(StartPositionProperty);
        }
        /// <summary>
        /// The start position is copied from the definition without conversion or range checks.
        /// SetEndPosition does the same for the end.
        /// </summary>
        public static void SetStartPosition(this DependencyObject obj, double value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.StartPosition = axisDef.StartPosition;
            }
        }

        public static double GetEndPosition(DependencyObject obj)
        {
            return (double)obj.GetValue(EndPositionProperty);
        }
        public static void SetEndPosition(this DependencyObject obj, double value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.EndPosition = axisDef.EndPosition;
            }
        }

        public static bool GetIsInverted(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsInvertedProperty);
        }
        /// <summary>
        /// Inversion, the logarithmic scale and the three automatic flags below all follow the same
        /// pattern. The value argument is ignored, and the definition property of the same name is
        /// copied onto the axis that FindAxis finds.
        /// </summary>
        public static void SetIsInverted(this DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.Inverted = axisDef.IsInverted;
            }
        }

        public static bool GetIsLogarithmic(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsLogarithmicProperty);
        }
        public static void SetIsLogarithmic(this DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.Logarithmic = axisDef.IsLogarithmic;
            }
        }

        public static double GetTitleAngle(DependencyObject obj)
        {
            return (double)obj.GetValue(TitleAngleProperty);
        }
        /// <summary>
        /// Adds a side-dependent turn to the definition's TitleAngle before giving it to the axis
        /// title. The value argument is not read.
        /// </summary>
        public static void SetTitleAngle(this DependencyObject obj, double value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                {
                    // Right and custom axes get 180 degrees added to the title angle, so a
                    // TitleAngle of 90 becomes 270. Every other alignment uses the angle
                    // unchanged.
                    var angle = (axisDef.Alignment == AxisPosition.Right || axisDef.Alignment == AxisPosition.Custom) ? 180 : 0;
                    // Convert.ToInt32 rounds halves to the nearest even integer, so 90.5 becomes
                    // 90 and 91.5 becomes 92 before the 0 or 180 is added.
                    axis.Title.Angle = Convert.ToInt32(axisDef.TitleAngle) + angle;
                }
            }
        }

        public static bool GetIsAutomaticMinMax(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsAutomaticMinMaxProperty);
        }
        /// <summary>
        /// Copies the definition's IsAutomaticMinMax into the axis-wide Automatic flag. The
        /// separate minimum and maximum flags are set by the two setters that follow.
        /// </summary>
        public static void SetIsAutomaticMinMax(this DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.Automatic = axisDef.IsAutomaticMinMax;
            }
        }

        public static bool GetIsAutomaticMin(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsAutomaticMinProperty);
        }
        public static void SetIsAutomaticMin(this DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.AutomaticMinimum = axisDef.IsAutomaticMin;
            }
        }

        public static bool GetIsAutomaticMax(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsAutomaticMaxProperty);
        }
        public static void SetIsAutomaticMax(this DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.AutomaticMaximum = axisDef.IsAutomaticMax;
            }
        }

        public static double GetMin(DependencyObject obj)
        {
            return (double)obj.GetValue(MinProperty);
        }
        /// <summary>
        /// The definition's Min passes through ConvertToParameterUnit with false before it reaches
        /// the axis, so the axis holds the converted number rather than the raw Min.
        /// </summary>
        public static void SetMin(this DependencyObject obj, double value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.Minimum = axisDef.ConvertToParameterUnit(axisDef.Min, false);
            }
        }

        public static double GetMax(DependencyObject obj)
        {
            return (double)obj.GetValue(MaxProperty);
        }
        /// <summary>
        /// Same as SetMin: the definition's Max is converted with the flag false before it becomes
        /// the axis maximum.
        /// </summary>
        public static void SetMax(this DependencyObject obj, double value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.Maximum = axisDef.ConvertToParameterUnit(axisDef.Max, false);
            }
        }

        public static double GetMinimumOffset(DependencyObject obj)
        {
            return (double)obj.GetValue(MinimumOffsetProperty);
        }
        /// <summary>
        /// The offsets are copied unconverted, unlike Min and Max. SetMaximumOffset below does the
        /// same for the upper end.
        /// </summary>
        public static void SetMinimumOffset(this DependencyObject obj, double value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.MinimumOffset = axisDef.MinimumOffset;
            }
        }

        public static double GetMaximumOffset(DependencyObject obj)
        {
            return (double)obj.GetValue(MaximumOffsetProperty);
        }
        public static void SetMaximumOffset(this DependencyObject obj, double value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.MaximumOffset = axisDef.MaximumOffset;
            }
        }

        public static double GetIncrement(DependencyObject obj)
        {
            return (double)obj.GetValue(IncrementProperty);
        }
        /// <summary>
        /// Here the value argument is checked. Zero or a negative value returns before any lookup,
        /// so the axis keeps its previous increment. The increment that is applied still comes from
        /// the definition.
        /// </summary>
        public static void SetIncrement(this DependencyObject obj, double value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element) || value <= 0)
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.Increment = axisDef.IncrmentIsCalulated ? axisDef.Increment : axisDef.ConvertToParameterUnit(axisDef.Increment, true);
            }
        }

        public static AxisLabelStyle GetLabelStyle(DependencyObject obj)
        {
            return (AxisLabelStyle)obj.GetValue(LabelStyleProperty);
        }
        /// <summary>
        /// Maps the definition's LabelStyle onto the TeeChart enum member of the same name. The
        /// style starts as Auto, so a value not listed in the switch leaves the labels on Auto.
        /// </summary>
        public static void SetLabelStyle(this DependencyObject obj, AxisLabelStyle value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                {
                    Steema.TeeChart.WPF.AxisLabelStyle style = Steema.TeeChart.WPF.AxisLabelStyle.Auto;
                    switch (axisDef.LabelStyle)
                    {
                        case AxisLabelStyle.Auto:
                            style = Steema.TeeChart.WPF.AxisLabelStyle.Auto;
                            break;
                        case AxisLabelStyle.Mark:
                            style = Steema.TeeChart.WPF.AxisLabelStyle.Mark;
                            break;
                        case AxisLabelStyle.None:
                            style = Steema.TeeChart.WPF.AxisLabelStyle.None;
                            break;
                        case AxisLabelStyle.PointValue:
                            style = Steema.TeeChart.WPF.AxisLabelStyle.PointValue;
                            break;
                        case AxisLabelStyle.Text:
                            style = Steema.TeeChart.WPF.AxisLabelStyle.Text;
                            break;
                        case AxisLabelStyle.Value:
                            style = Steema.TeeChart.WPF.AxisLabelStyle.Value;
                            break;
                    }
                    // The style is assigned after the switch in every case, so the axis is always
                    // reset to the mapped style or to Auto.
                    axis.Labels.Style = style;
                }
            }
        }

        public static string GetLabelValueFormat(DependencyObject obj)
        {
            return (string)obj.GetValue(LabelValueFormatProperty);
        }
        /// <summary>
        /// The format string is copied from the definition's LabelValueFormat as it is; how it is
        /// applied is up to the chart's label formatting.
        /// </summary>
        public static void SetLabelValueFormat(this DependencyObject obj, string value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is AxisDefinition)
            {
                var axisDef = element as AxisDefinition;
                var axis = FindAxis(area, axisDef);
                if (axis != null)
                    axis.Labels.ValueFormat = axisDef.LabelValueFormat;
            }
        }

        public static bool GetLabelFontIsBold(DependencyObject obj)
        {
            return (bool)obj.GetValue(LabelFontIsBoldProperty);
        }

        /// <summary>
        /// The label font setters share ElementDefinitionFontUpdate with the general font setters.
        /// For an axis, each call updates both the title font and the label font for the named
        /// property.
        /// </summary>
        public static void SetLabelFontIsBold(this DependencyObject obj, bool value)
        {
            ElementDefinitionFontUpdate(obj, "IsBold");
        }

        public static bool GetLabelFontIsItalic(DependencyObject obj)
        {
            return (bool)obj.GetValue(LabelFontIsItalicProperty);
        }

        public static void SetLabelFontIsItalic(this DependencyObject obj, bool value)
        {
            ElementDefinitionFontUpdate(obj, "IsItalic");
        }

        public static bool GetLabelFontIsUnderlined(DependencyObject obj)
        {
            return (bool)obj.GetValue(LabelFontIsUnderlinedProperty);
        }

        public static void SetLabelFontIsUnderlined(this DependencyObject obj, bool value)
        {
            ElementDefinitionFontUpdate(obj, "IsUnderlined");
        }

        public static System.Windows.Media.Color GetLabelFontColor(DependencyObject obj)
        {
            return (System.Windows.Media.Color)obj.GetValue(LabelFontColorProperty);
        }
        public static void SetLabelFontColor(this DependencyObject obj, System.Windows.Media.Color value)
        {
            ElementDefinitionFontUpdate(obj, "Color");
        }

        public static double GetLabelFontSize(DependencyObject obj)
        {
            return (double)obj.GetValue(LabelFontSizeProperty);
        }
        public static void SetLabelFontSize(this DependencyObject obj, double value)
        {
            ElementDefinitionFontUpdate(obj, "Size");
        }

        public static System.Drawing.FontFamily GetLabelFontFamily(DependencyObject obj)
        {
            return (System.Drawing.FontFamily)obj.GetValue(LabelFontFamilyProperty);
        }
        public static void SetLabelFontFamily(this DependencyObject obj, System.Drawing.FontFamily value)
        {
            ElementDefinitionFontUpdate(obj, "Family");
        }

        /// <summary>
        /// Replaces all of the series' point labels with the given sequence, which is turned into a
        /// list first. Only a series element whose chart series can be found is affected.
        /// </summary>
        public static void SetPointLabels(this DependencyObject obj, IEnumerable<string> value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            var seriesDef = element as SeriesDefinition;
            if (seriesDef == null) return;
            var series = FindSeries(area, seriesDef);
            if (series == null) return;
            // Clearing first means the series ends up with exactly the new labels, in their order,
            // with none of the old ones left over.
            series.Labels.Clear();
            series.Labels.AddRange(value.ToList());
        }

        /// <summary>
        /// Reads the labels straight from the chart series; the bool argument is not used. Null is
        /// returned when there is no active series element or no matching series.
        /// </summary>
        public static IEnumerable<string> GetPointLabels(DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return null;
            var seriesDef = element as SeriesDefinition;
            if (seriesDef == null) return null;
            var series = FindSeries(area, seriesDef);
            if (series == null) return null;
            return series.Labels;
        }

        public static bool GetIsLineStairs(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsLineStairsProperty);
        }
        /// <summary>
        /// Stairs, and inverted stairs in the next setter, apply only to Line series. Other series
        /// types found for the definition are left untouched.
        /// </summary>
        public static void SetIsLineStairs(this DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            var seriesDef = element as SeriesDefinition;
            if (seriesDef == null) return;
            var series = FindSeries(area, seriesDef);
            if (series == null) return;
            if (series is Steema.TeeChart.WPF.Styles.Line)
            {
                Steema.TeeChart.WPF.Styles.Line line = (Steema.TeeChart.WPF.Styles.Line)series;
                line.Stairs = seriesDef.IsLineStairs;
            }
        }

        public static bool GetIsLineInverted(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsLineInvertedProperty);
        }
        public static void SetIsLineInverted(this DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            var seriesDef = element as SeriesDefinition;
            if (seriesDef == null) return;
            var series = FindSeries(area, seriesDef);
            if (series == null) return;
            if (series is Steema.TeeChart.WPF.Styles.Line)
            {
                Steema.TeeChart.WPF.Styles.Line line = (Steema.TeeChart.WPF.Styles.Line)series;
                line.InvertedStairs = seriesDef.IsLineInverted;
            }
        }

        public static System.Windows.Media.Color GetLineColor(DependencyObject obj)
        {
            return (System.Windows.Media.Color)obj.GetValue(LineColorProperty);
        }
        /// <summary>
        /// Colours a Line series according to the definition's StyleType. The value argument is not
        /// read, non-Line series are skipped, and style types not listed in the switch change
        /// nothing.
        /// </summary>
        public static void SetLineColor(this DependencyObject obj, System.Windows.Media.Color value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            var seriesDef = element as SeriesDefinition;
            if (seriesDef == null) return;
            var series = FindSeries(area, seriesDef);
            if (series == null) return;
            var line = series as Steema.TeeChart.WPF.Styles.Line;
            if (line == null) return;
            var points = line.Pointer;
            switch (seriesDef.StyleType)
            {
                // Line and Point share one path. Dash takes the same path and then switches the
                // line pen to dashes.
                case SeriesStyleType.Line:
                case SeriesStyleType.Point:
                    SetStyle(line, seriesDef, points);
                    break;
                case SeriesStyleType.Dash:
                    SetStyle(line, seriesDef, points);
                    line.LinePen.Style = DashStyles.Dash;
                    break;
                // Circle leaves the line colour alone and styles only the pointer: its outline,
                // and a radial gradient that runs from transparent at the centre (0.5, 0.5) to the
                // point colour at the edge.
                case SeriesStyleType.Circle:
                    // The point colour follows the line colour when UseLineColorForPointColor is
                    // set, and the definition's PointColor otherwise.
                    var pointColor = seriesDef.UseLineColorForPointColor ? seriesDef.LineColor : seriesDef.PointColor;
                    points.Pen.Color = pointColor;
                    var gradient = points.Gradient;
                    gradient.Visible = true;
                    gradient.Direction = Steema.TeeChart.WPF.Drawing.GradientDirection.Radial;
                    gradient.RadialCenter = new System.Windows.Point(0.5, 0.5);
                    gradient.EndColor = pointColor;
                    gradient.StartColor = System.Windows.Media.Colors.Transparent;
                    break;
            }
        }
        /// <summary>
        /// Sets the line colour first, so that the pointer outline, copied from line.Color, matches
        /// it. The pointer fill uses either the line colour or the separate point colour, as the
        /// definition chooses.
        /// </summary>
        private static void SetStyle(Steema.TeeChart.WPF.Styles.Line line, SeriesDefinition seriesDef, Steema.TeeChart.WPF.Styles.SeriesPointer points)
        {
            line.Color = seriesDef.LineColor;
            points.Pen.Color = line.Color;
            points.Color = seriesDef.UseLineColorForPointColor ? seriesDef.LineColor : seriesDef.PointColor;
        }

        public static double GetLineThickness(DependencyObject obj)
        {
            return (double)obj.GetValue(LineThicknessProperty);
        }
        /// <summary>
        /// Uses the value argument as the pen width. A non-series element gives a null seriesDef,
        /// and FindSeries then returns null, so nothing changes.
        /// </summary>
        public static void SetLineThickness(this DependencyObject obj, double value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            var seriesDef = element as SeriesDefinition;
            var series = FindSeries(area, seriesDef);
            var line = series as Steema.TeeChart.WPF.Styles.Line;
            if (line != null)
                line.LinePen.Width = value;
        }

        public static bool GetPointsVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(PointsVisibleProperty);
        }
        /// <summary>
        /// Shows or hides the pointer and its outline pen together, both taken from the
        /// definition's PointsVisible. A non-series element leaves FindSeries returning null, so
        /// nothing changes.
        /// </summary>
        public static void SetPointsVisible(this DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (GetActiveElement(obj, out area, out element))
            {
                var seriesDef = element as SeriesDefinition;
                var series = FindSeries(area, seriesDef);
                if (series != null && series is Steema.TeeChart.WPF.Styles.Line)
                {
                    Steema.TeeChart.WPF.Styles.Line line = (Steema.TeeChart.WPF.Styles.Line)series;
                    Steema.TeeChart.WPF.Styles.SeriesPointer points = line.Pointer;
                    points.Visible = seriesDef.PointsVisible;
                    points.Pen.Visible = seriesDef.PointsVisible;
                }
            }
        }

        public static double GetPointSize(DependencyObject obj)
        {
            return (double)obj.GetValue(PointSizeProperty);
        }
        /// <summary>
        /// Both the width and the height of each pointer take the value argument, so a value of 6
        /// gives a 6 by 6 marker.
        /// </summary>
        public static void SetPointSize(this DependencyObject obj, double value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            var seriesDef = element as SeriesDefinition;
            if (seriesDef == null) return;
            var series = FindSeries(area, seriesDef);
            var line = series as Steema.TeeChart.WPF.Styles.Line;
            if (line == null) return;
            var points = line.Pointer;
            points.HorizSize = value;
            points.VertSize = value;
        }

        public static SeriesPointStyle GetPointStyle(DependencyObject obj)
        {
            return (SeriesPointStyle)obj.GetValue(PointStyleProperty);
        }
        /// <summary>
        /// Hollow variants reuse the filled TeeChart shape and set hollow for the step after the
        /// switch. A style not listed keeps the pointer's current shape and is not treated as
        /// hollow.
        /// </summary>
        public static void SetPointStyle(this DependencyObject obj, SeriesPointStyle value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            var seriesDef = element as SeriesDefinition;
            if (seriesDef == null) return;
            var series = FindSeries(area, seriesDef);
            var line = series as Steema.TeeChart.WPF.Styles.Line;
            if (line == null) return;
            var points = line.Pointer;
            bool hollow = false;
            switch (seriesDef.PointStyle)
            {
                case SeriesPointStyle.Sphere:
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.Sphere;
                    break;
                case SeriesPointStyle.Hexagon:
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.Hexagon;
                    break;
                case SeriesPointStyle.Rectangle:
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.Rectangle;
                    break;
                case SeriesPointStyle.DownTriangle:
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.DownTriangle;
                    break;
                case SeriesPointStyle.Triangle:
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.Triangle;
                    break;
                case SeriesPointStyle.HollowSphere:
                    hollow = true;
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.Sphere;
                    break;
                case SeriesPointStyle.HollowHexagon:
                    hollow = true;
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.Hexagon;
                    break;
                case SeriesPointStyle.HollowRectangle:
                    hollow = true;
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.Rectangle;
                    break;
                case SeriesPointStyle.HollowDownTriangle:
                    hollow = true;
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.DownTriangle;
                    break;
                case SeriesPointStyle.HollowTriangle:
                    hollow = true;
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.Triangle;
                    break;
                case SeriesPointStyle.Circle:
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.Circle;
                    break;
                case SeriesPointStyle.HollowCircle:
                    hollow = true;
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.Circle;
                    break;
                // None also sets hollow, so the Nothing style still gets the gradient and pen
                // settings applied below.
                case SeriesPointStyle.None:
                    hollow = true;
                    points.Style = Steema.TeeChart.WPF.Styles.PointerStyles.Nothing;
                    break;
            }
            // Hollow points get a visible gradient that starts from the panel gradient's start
            // colour, and a pen width of 1.5. Choosing a filled style later does not switch these
            // settings back.
            if (hollow)
            {
                var gradient = points.Gradient;
                gradient.Visible = true;
                gradient.StartColor = area.Panel.Gradient.StartColor;
                points.Pen.Width = 1.5;
            }
        }

        public static bool GetMarksVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(MarksVisibleProperty);
        }
        /// <summary>
        /// Marks visibility comes from the definition's MarksVisible, not from value, and is set
        /// only when a matching series is found.
        /// </summary>
        public static void SetMarksVisible(this DependencyObject obj, bool value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            var seriesDef = element as SeriesDefinition;
            if (seriesDef == null) return;
            var series = FindSeries(area, seriesDef);
            if (series != null)
                series.Marks.Visible = seriesDef.MarksVisible;
        }

        public static Steema.TeeChart.WPF.Styles.MarksStyles GetMarkStyle(DependencyObject obj)
        {
            return (Steema.TeeChart.WPF.Styles.MarksStyles)obj.GetValue(MarkStyleProperty);
        }
        /// <summary>
        /// Delegates to the internal overload with the definition's HideInLegend and MarkStyle, so
        /// setting the mark style also refreshes whether the series appears in the legend.
        /// </summary>
        public static void SetMarkStyle(this DependencyObject obj, SeriesMarkStyle value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            var seriesDef = element as SeriesDefinition;
            if (seriesDef == null) return;
            var series = FindSeries(area, seriesDef);
            if (series == null) return;
            SetMarkStyle(series, seriesDef.HideInLegend, seriesDef.MarkStyle);
        }

        /// <summary>
        /// Shared by the attached setter and by other internal callers. It first sets legend
        /// visibility, then picks the TeeChart marks style, starting from Value so that an unlisted
        /// style ends up as Value.
        /// </summary>
        internal static void SetMarkStyle(Steema.TeeChart.WPF.Styles.Series series, bool hideInLegend, SeriesMarkStyle markStyle)
        {
            series.ShowInLegend = !hideInLegend;
            var marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.Value;
            switch (markStyle)
            {
                case SeriesMarkStyle.Value:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.Value;
                    break;
                case SeriesMarkStyle.Percent:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.Percent;
                    break;
                case SeriesMarkStyle.Label:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.Label;
                    break;
                case SeriesMarkStyle.LabelPercent:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.LabelPercent;
                    break;
                case SeriesMarkStyle.LabelValue:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.LabelValue;
                    break;
                case SeriesMarkStyle.Legend:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.Legend;
                    break;
                case SeriesMarkStyle.PercentTotal:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.PercentTotal;
                    break;
                case SeriesMarkStyle.LabelPercentTotal:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.LabelPercentTotal;
                    break;
                case SeriesMarkStyle.XValue:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.XValue;
                    break;
                case SeriesMarkStyle.XY:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.XY;
                    break;
                case SeriesMarkStyle.SeriesTitle:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.SeriesTitle;
                    // Series-title marks get a first mark item with a small size and a transparent
                    // background, no callout line, and drawing on top. Switching to another style
                    // later does not restore these settings.
                    series.Marks.Items[0].Font.Size = 6;
                    series.Marks.Items[0].Transparent = true;
                    series.Marks.Callout.Length = 0;
                    series.Marks.OnTop = true;
                    break;
                case SeriesMarkStyle.PointIndex:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.PointIndex;
                    break;
                case SeriesMarkStyle.PercentRelative:
                    marksStyle = Steema.TeeChart.WPF.Styles.MarksStyles.PercentRelative;
                    break;
                default:
                    break;
            }
            // The chosen style is assigned after the switch, so every call overwrites whatever
            // marks style the series had before.
            series.Marks.Style = marksStyle;
        }

        public static string GetMarkValueFormat(DependencyObject obj)
        {
            return (string)obj.GetValue(MarkValueFormatProperty);
        }
        /// <summary>
        /// The series' ValueFormat takes the definition's MarkValueFormat; the value argument is
        /// not read.
        /// </summary>
        public static void SetMarkValueFormat(this DependencyObject obj, string value)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            var seriesDef = element as SeriesDefinition;
            if (seriesDef == null) return;
            var series = FindSeries(area, seriesDef);
            if (series == null) return;
            series.ValueFormat = seriesDef.MarkValueFormat;
        }

        public static bool GetMarkFontIsBold(DependencyObject obj)
        {
            return (bool)obj.GetValue(MarkFontIsBoldProperty);
        }
        /// <summary>
        /// The mark font setters also go through ElementDefinitionFontUpdate; for a series element
        /// they change the series' marks font.
        /// </summary>
        public static void SetMarkFontIsBold(this DependencyObject obj, bool value)
        {
            ElementDefinitionFontUpdate(obj, "IsBold");
        }

        public static bool GetMarkFontIsItalic(DependencyObject obj)
        {
            return (bool)obj.GetValue(MarkFontIsItalicProperty);
        }
        public static void SetMarkFontIsItalic(this DependencyObject obj, bool value)
        {
            ElementDefinitionFontUpdate(obj, "IsItalic");
        }

        public static bool GetMarkFontIsUnderlined(DependencyObject obj)
        {
            return (bool)obj.GetValue(MarkFontIsUnderlinedProperty);
        }
        public static void SetMarkFontIsUnderlined(this DependencyObject obj, bool value)
        {
            ElementDefinitionFontUpdate(obj, "IsUnderlined");
        }

        public static System.Windows.Media.Color GetMarkFontColor(DependencyObject obj)
        {
            return (System.Windows.Media.Color)obj.GetValue(MarkFontColorProperty);
        }
        public static void SetMarkFontColor(this DependencyObject obj, System.Windows.Media.Color value)
        {
            ElementDefinitionFontUpdate(obj, "Color");
        }

        public static double GetMarkFontSize(DependencyObject obj)
        {
            return (double)obj.GetValue(MarkFontSizeProperty);
        }
        public static void SetMarkFontSize(this DependencyObject obj, double value)
        {
            ElementDefinitionFontUpdate(obj, "Size");
        }

        public static System.Drawing.FontFamily GetMarkFontFamily(DependencyObject obj)
        {
            return (System.Drawing.FontFamily)obj.GetValue(MarkFontFamilyProperty);
        }
        public static void SetMarkFontFamily(this DependencyObject obj, System.Drawing.FontFamily value)
        {
            ElementDefinitionFontUpdate(obj, "Family");
        }

        #endregion Property Setter and Getter

        #region Helpers
        /// <summary>
        /// Scans the chart's axes in order for the one whose Tag holds this definition, compared
        /// with ==, and returns the first match or null. A null axisDef never matches, because axes
        /// without an AxisDefinition tag are skipped.
        /// </summary>
        public static Steema.TeeChart.WPF.Axis FindAxis(this TChart area, AxisDefinition axisDef)
        {
            Steema.TeeChart.WPF.Axes axes = area.Axes;
            for (int i = 0; i < axes.Count; i++)
            {
                if (axes[i].Tag is AxisDefinition)
                {
                    var tempAxis = axes[i].Tag as AxisDefinition;
                    if (tempAxis == axisDef)
                        return axes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Pairs series with definitions the same way: it returns the first series whose Tag is
        /// this definition, or null. A series with no SeriesDefinition in its Tag is skipped, so a
        /// null seriesDef always yields null.
        /// </summary>
        public static Steema.TeeChart.WPF.Styles.Series FindSeries(this TChart area, SeriesDefinition seriesDef)
        {
            foreach (Steema.TeeChart.WPF.Styles.Series ser in area.Series)
            {
                var tempSer = ser.Tag as SeriesDefinition;
                if (tempSer != null && tempSer == seriesDef)
                    return ser;
            }
            return null;
        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of the requested type is not found. It
        /// returns the first match, or null for a null chart, a null tool collection or an empty
        /// one.
        /// </summary>
        public static Steema.TeeChart.WPF.Tools.Tool FindTool(this TChart area, Type type)
        {
            if (area == null || area.Tools == null || area.Tools.Count < 1) return null;
            foreach (Steema.TeeChart.WPF.Tools.Tool tool in area.Tools)
                if (tool.GetType() == type)
                    return tool;
            return null;
        }

        /// <summary>
        /// Copies one named property from the font view model onto the chart font. An unknown name,
        /// or a null font or view model, changes nothing. The names are the strings the font
        /// setters pass in.
        /// </summary>
        private static void SetFont(Steema.TeeChart.WPF.Drawing.ChartFont chartFont, FontViewModel fontVM, string propertyName)
        {
            if (chartFont == null || fontVM == null) return;
            switch (propertyName)
            {
                case "IsBold":
                    chartFont.Bold = fontVM.IsBold;
                    break;
                case "IsItalic":
                    chartFont.Italic = fontVM.IsItalic;
                    break;
                case "IsUnderlined":
                    chartFont.Underline = fontVM.IsUnderlined;
                    break;
                case "Color":
                    chartFont.Color = fontVM.FontColor;
                    break;
                case "Size":
                    chartFont.Size = fontVM.FontSize;
                    break;
                case "Family":
                    // Only the family's name reaches the chart font.
                    chartFont.Name = fontVM.FontFamily.Name;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Picks the chart font that belongs to the active element and forwards one property to
        /// SetFont. With the chart area itself active, the header font is updated from the area
        /// definition's Header font, and a series updates its marks font.
        /// </summary>
        private static void ElementDefinitionFontUpdate(DependencyObject obj, string propertyName)
        {
            TChart area;
            ElementDefinition element;
            if (!GetActiveElement(obj, out area, out element))
                return;
            if (element is ChartAreaDefinition)
                SetFont(area.Header.Font, (element as ChartAreaDefinition).Header.Font, propertyName);
            else if (element is HeaderDefinition)
                SetFont(area.Header.Font, element.Font, propertyName);
            else if (element is FooterDefinition)
                SetFont(area.Footer.Font, element.Font, propertyName);
            else if (element is LegendDefinition)
                SetFont(area.Legend.Font, element.Font, propertyName);
            else if (element is SeriesDefinition)
            {
                var series = element as SeriesDefinition;
                var mySeries = ChartExtension.FindSeries(area, series);
                if(mySeries != null)
                    SetFont(mySeries.Marks.Font, series.MarkFont, propertyName);
            }
            else if (element is AxisDefinition)
            {
                var axis = element as AxisDefinition;
                var mAxis = ChartExtension.FindAxis(area, axis);
                if (mAxis != null)
                {
                    // An axis updates two fonts for every call: its title font from the general
                    // Font, and its label font from LabelFont.
                    SetFont(mAxis.Title.Font, element.Font, propertyName);
                    SetFont(mAxis.Labels.Font, axis.LabelFont, propertyName);
                }
            }
        }

        private delegate bool GetActiveElementDelegate(DependencyObject obj, out TChart area, out ElementDefinition element);
        /// <summary>
        /// Resolves the chart and its active element definition, returning true only when both are
        /// found. An object that is not a TChart, a null DataContext or a null ActiveElement all
        /// give false.
        /// </summary>
        private static bool GetActiveElement(DependencyObject obj, out TChart area, out ElementDefinition element)
        {
            area = null;
            element = null;
            if (obj is TChart)
            {
                area = obj as TChart;
                // Off the UI thread, the same method is queued on the application dispatcher and
                // this thread blocks until it finishes. The lambda's locals carry the out values
                // back, because a lambda cannot capture out parameters.
                if (!Application.Current.Dispatcher.CheckAccess())
                {
                    TChart uiArea = null;
                    ElementDefinition uiElement = null;
                    DispatcherOperation op = Application.Current.Dispatcher.BeginInvoke(new Func<bool>(() => ChartExtension.GetActiveElement(obj, out uiArea, out uiElement)));
                    op.Wait();
                    area = uiArea;
                    element = uiElement;
                    // Result comes back as an object and is cast to the bool the queued call
                    // returned.
                    return (bool)op.Result;
                }
                // The DataContext is cast directly, so it must be a ChartAreaDefinition or null;
                // with null the element stays null and the method returns false.
                var chartArea = (ChartAreaDefinition)area.DataContext;
                if (chartArea != null)
                    element = chartArea.ActiveElement;
            }
            return (area != null && element != null);
        }

        #endregion Helpers
    }
}
