/*
 * Estimates how much room a chart axis needs by measuring its label, title and tick sizes with WPF
 * FormattedText. It also holds small reflection, colour, duration and P-type helpers. Each
 * GetAxisExtent overload reads the axis view model from axis.Tag and adds label size, title
 * height, tick length and a fixed padding. The label size comes from the ToLength extension
 * matching the settings type: AxisLabelSettings or TextBoxViewModel. Label text is read through
 * GetPropertyValue from the axis's LabelDataContext property, then measured through
 * GetFormattedText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Infragistics.Controls.Charts;

using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

using TextBoxViewModel = Velroren.Production.Ofm.Common.ViewModels.TextBoxViewModel;

namespace Velroren.Production.Ofm.Charts.Common.Helpers
{
    public static class ChartHelper
    {


        /// <summary>
        /// All helper for XAxis and YAxis
        /// </summary>
        public static double GetAxisExtent(StraightNumericAxisBase axis, AxisLabelSettings labelSettings, TitleSettings titleSettings)
        {
            // A Tag that is not an AxisViewModelBase leaves viewModel null. Ticks then default to
            // 10 and labels are counted as zero.
            var viewModel = axis.Tag as AxisViewModelBase;

            bool isYaxis = axis is NumericYAxis;

            // Label space is multiplied by the row count, which is 2 only for an X axis whose view
            // model has two rows.
            var rowCount = GetNumberOfRows(axis);
            double tickLength = viewModel != null ? viewModel.ToLength() : 10;
            double labelLength = 0;

            if (viewModel != null && viewModel.Label.IsVisible)
            {
                var labelLegnth = labelSettings.ToLength(axis, isYaxis);
                labelLength = labelLegnth * rowCount;
            }

            var title = axis.Title;
            if (string.IsNullOrEmpty(title))
            {
                // With no title set, a fixed sample string is measured instead, so room for a
                // title line is always reserved.
                title = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklomnopqrstuvwyxyz";
            }

            var titleLength = titleSettings.ToLength(title);

            int padding = 7;

            // For example, labels of 30 over 2 rows give 60; with title height 16, ticks 5 and
            // padding 7, the extent is 88.
            var extent = labelLength + titleLength + tickLength + padding;

            return extent;
        }

        /// <summary>
        /// Same calculation as the AxisLabelSettings overload, but fonts come from TextBoxViewModel
        /// objects and the label part has a floor of 20.
        /// </summary>
        public static double GetAxisExtent(StraightNumericAxisBase axis, TextBoxViewModel label, TextBoxViewModel title)
        {
            var viewModel = axis.Tag as AxisViewModelBase;

            bool isYaxis = axis is NumericYAxis;

            var rowCount = GetNumberOfRows(axis);
            double tickLength = viewModel != null ? viewModel.ToLength() : 10;
            double labelLength = 0;

            if (viewModel != null && viewModel.Label.IsVisible)
            {
                var labelLegnth = label.ToLength(axis, isYaxis);
                labelLength = labelLegnth * rowCount;
            }

            var titleText = axis.Title;
            if (string.IsNullOrEmpty(titleText))
            {
                titleText = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklomnopqrstuvwyxyz";
            }

            var titleLength = title.ToLength(titleText);

            int padding = 7;

            // Math.Max keeps at least 20 for labels even when they are hidden. For example,
            // labelLength 0, title 16 and ticks 10 give 20+16+10+7 = 53.
            var extent = Math.Max(20, labelLength) + titleLength + tickLength + padding;

            return extent;
        }

        /// <summary>
        /// Returns 2 only when Tag is an XAxisViewModel with XAxisHasTwoRows set; any other Tag
        /// gives 1.
        /// </summary>
        private static int GetNumberOfRows(StraightNumericAxisBase axis)
        {
            int rows = 1;
            var axisViewModel = axis.Tag as XAxisViewModel;
            if (axisViewModel != null)
            {
                rows = axisViewModel.XAxisHasTwoRows ? 2 : 1;
            }
            return rows;
        }

        /// <summary>
        /// all helper for X axis
        /// </summary>
        public static double GetAxisExtent(CategoryXAxis axis, AxisLabelSettings labelSettings, TitleSettings titleSettings, bool isVertical)
        {
            // A Tag that is not a CategoryXAxisViewModel gives a tick length of 10 and no label
            // space.
            var viewModel = axis.Tag as CategoryXAxisViewModel;

            int tickLength = viewModel?.Tics.Length ?? 10;
            double labelLength = 0;

            if (viewModel != null && viewModel.Label.IsVisible)
            {
                labelLength = labelSettings.ToLength(axis, isVertical);
            }

            //For each row one axis title!!
            var title = axis.Title;
            if (string.IsNullOrEmpty(title))
            {
                title = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklomnopqrstuvwyxyz";
            }

            var titleLength = titleSettings.ToLength(title);

            // Padding here totals 14, against 7 for the numeric overloads.
            int padding = 5 + 3 + 3 + 3;

            var extent = labelLength + titleLength + tickLength + padding;

            return extent;
        }

        /// <summary>
        /// Returns the widest label plus 1 for a Y axis, and the height of a sample digit string
        /// plus 1 otherwise. Null settings give a fixed 12.
        /// </summary>
        public static double ToLength(this AxisLabelSettings labelSettings, StraightNumericAxisBase axis, bool isYaxis)
        {
            if (labelSettings == null)
            {
                return 12;
            }

            double length = 0;
            double width = 0;

            if (isYaxis)
            {
                // LabelDataContext is read by reflection. If it is absent or not a List of object,
                // no label is measured and a Y axis gets 1.
                var labelValues = axis.GetPropertyValue("LabelDataContext") as List<object>;
                if (labelValues != null)
                {
                    foreach (var labelValue in labelValues)
                    {
                        // Items wrapped in a ContentControl hold an AxisItemDataContext. Any other
                        // item is cast directly to string.
                        string text = string.Empty;
                        var contentControl = labelValue as ContentControl;
                        if (contentControl != null)
                        {
                            //Numeric axis
                            var axisItemDataContext = contentControl.Content as AxisItemDataContext;
                            if (axisItemDataContext != null)
                            {
                                bool isNumericAxis = true;
                                string formatString = null;

                                // Both casts are tried. When Tag matches both types, the
                                // IYAxisViewModel settings are the ones kept.
                                var scatterXAxisViewModel = axis.Tag as ScatterYAxisViewModel;
                                if (scatterXAxisViewModel != null)
                                {
                                    isNumericAxis = scatterXAxisViewModel.AxisScale.IsNumericAxis;
                                    formatString = scatterXAxisViewModel.FormatString.Text;
                                }

                                var min = axis.Tag as IYAxisViewModel;
                                if (min != null)
                                {
                                    isNumericAxis = min.AxisScale.IsNumericAxis;
                                    formatString = min.FormatString.Text;
                                }

                                // String items are measured as they are. Other numeric values are
                                // cast to double and formatted with the axis format string;
                                // non-numeric axes render the double as a date.
                                if (isNumericAxis)
                                {
                                    //Numeric Y axis
                                    text = axisItemDataContext.Item as string ??
                                           ValueConverters.ToDisplayText((double)axisItemDataContext.Item, formatString);
                                }
                                else
                                {
                                    //Date Y Axis
                                    text = WPFUtility.GetDateTimeFromDouble((double)axisItemDataContext.Item);
                                }

                            }
                        }
                        else
                        {
                            //category values
                            text = (string)labelValue;
                        }

                        // Only the largest height and width across all labels are kept.
                        var formattedText = GetFormattedText(labelSettings, text);
                        length = Math.Max(length, formattedText.Height);
                        width = Math.Max(width, formattedText.Width);
                    }
                }
            }
            else
            {
                // X-axis labels are not enumerated; a fixed string of digits and signs sets the
                // height.
                var formattedText = GetFormattedText(labelSettings, "0123456789.-+");
                length = formattedText.Height;
                width = formattedText.Width;
            }

            // A horizontal axis needs label height, a vertical one needs label width.
            if (!isYaxis)
            {
                return length + 1;
            }

            return width + 1;
        }

        /// <summary>
        /// TextBoxViewModel counterpart of the AxisLabelSettings version, with the same Y-axis text
        /// rules.
        /// </summary>
        public static double ToLength(this TextBoxViewModel labelSettings, StraightNumericAxisBase axis, bool isYaxis)
        {
            if (labelSettings == null)
            {
                return 12;
            }

            double length = 0;
            double width = 0;

            if (isYaxis)
            {
                var labelValues = axis.GetPropertyValue("LabelDataContext") as List<object>;
                // With no label list, a Y axis returns 1 immediately.
                if (labelValues == null)
                {
                    return width + 1;
                }

                foreach (var labelValue in labelValues)
                {
                    string text = string.Empty;
                    var contentControl = labelValue as ContentControl;
                    if (contentControl != null)
                    {
                        //Numeric axis
                        var axisItemDataContext = contentControl.Content as AxisItemDataContext;
                        if (axisItemDataContext != null)
                        {

                            bool isNumericAxis = true;
                            string formatString = null;

                            var scatterXAxisViewModel = axis.Tag as ScatterYAxisViewModel;
                            if (scatterXAxisViewModel != null)
                            {
                                isNumericAxis = scatterXAxisViewModel.AxisScale.IsNumericAxis;
                                formatString = scatterXAxisViewModel.FormatString.Text;
                            }

                            var min = axis.Tag as IYAxisViewModel;
                            if (min != null)
                            {
                                isNumericAxis = min.AxisScale.IsNumericAxis;
                                formatString = min.FormatString.Text;
                            }

                            if (isNumericAxis)
                            {
                                text = axisItemDataContext.Item as string ??
                                       ValueConverters.ToDisplayText((double)axisItemDataContext.Item, formatString);
                            }
                            else
                            {
                                text = WPFUtility.GetDateTimeFromDouble((double)axisItemDataContext.Item);
                            }
                        }
                    }
                    else
                    {
                        //category values
                        text = (string)labelValue;
                    }

                    var formattedText = GetFormattedText(labelSettings, text);
                    length = Math.Max(length, formattedText.Height);
                    width = Math.Max(width, formattedText.Width);
                }
            }
            else
            {
                var formattedText = GetFormattedText(labelSettings, "0123456789.-+");
                length = formattedText.Height;
                width = formattedText.Width;
            }

            if (!isYaxis)
            {
                return length + 1;
            }

            return width + 1;
        }

        /// <summary>
        /// Measures category labels, taking the text from each item's PropertyBag "Entity" value.
        /// Vertical labels return the widest width plus 1, horizontal ones the tallest height plus
        /// 1.
        /// </summary>
        private static double ToLength(this AxisLabelSettings labelSettings, CategoryXAxis axis, bool isVerticalLabel)
        {
            if (labelSettings == null)
            {
                return 12;
            }

            double length = 0;
            double width = 0;

            // No label list, or an empty one, leaves both sizes at 0 and returns 1.
            var labelValues = axis.GetPropertyValue("LabelDataContext") as List<object>;
            if (labelValues != null)
            {
                foreach (var labelValue in labelValues)
                {
                    var contentControl = labelValue as ContentControl;
                    AxisItemDataContext axisItemDataContext = null;
                    if (contentControl != null)
                    {
                        axisItemDataContext = contentControl.Content as AxisItemDataContext;
                    }

                    //Empty category X Axis
                    // No data - no axes labels will return 0
                    string text = string.Empty;

                    // Items without a PropertyBag are measured as an empty string.
                    if (axisItemDataContext != null)
                    {
                        //Category Axis
                        PropertyBag propertyBag = axisItemDataContext.Item as PropertyBag;
                        if (propertyBag != null)
                        {
                            text = propertyBag.Property["Entity"] as string ?? string.Empty;
                        }
                    }

                    var formattedText = GetFormattedText(labelSettings, text);
                    length = Math.Max(length, formattedText.Height);
                    width = Math.Max(width, formattedText.Width);
                }
            }


            if (!isVerticalLabel)
            {
                return length + 1;
            }

            return width + 1;
        }

        /// <summary>
        /// Builds the text with the settings' font, Segoe UI when none is set, which writes that
        /// default back onto labelSettings. The brush has no effect on size.
        /// </summary>
        private static System.Windows.Media.FormattedText GetFormattedText(AxisLabelSettings labelSettings, string text)
        {
            if (labelSettings.FontFamily == null)
            {
                labelSettings.FontFamily = new System.Windows.Media.FontFamily("Segoe UI");
            }

            if (labelSettings.FontFamily == null)
            {
                labelSettings.FontFamily = new System.Windows.Media.FontFamily("Arial");
            }

            Typeface typeface = new Typeface(labelSettings.FontFamily,
                labelSettings.FontStyle,
                labelSettings.FontWeight,
                labelSettings.FontStretch);

            var formattedText = new System.Windows.Media.FormattedText(
                text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                typeface,
                labelSettings.FontSize,
                Brushes.Black);
            return formattedText;
        }

        /// <summary>
        /// Uses Font.Name when it is not blank and otherwise Segoe UI; italic and bold flags map to
        /// WPF font style and weight.
        /// </summary>
        private static System.Windows.Media.FormattedText GetFormattedText(TextBoxViewModel label, string text)
        {
            var fontFamily = new System.Windows.Media.FontFamily("Segoe UI");
            if (!string.IsNullOrWhiteSpace(label.Font.Name))
            {
                fontFamily = new System.Windows.Media.FontFamily(label.Font.Name);
            }

            Typeface typeface = new Typeface(fontFamily,
                label.Font.IsItalic ? FontStyles.Italic : FontStyles.Normal,
                label.Font.IsBold ? FontWeights.Bold : FontWeights.Normal,
                FontStretches.Normal);

            var formattedText = new System.Windows.Media.FormattedText(
                text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                typeface,
                label.Font.Size,
                Brushes.Black);
            return formattedText;
        }

        /// <summary>
        /// Returns the height of the title text in the settings' font, which is what an axis title
        /// adds to the extent.
        /// </summary>
        public static double ToLength(this TitleSettings titleSettings, string text)
        {
            if (titleSettings == null)
            {
                return 12;
            }

            // Null settings or empty text both give a fixed 12.
            if (string.IsNullOrEmpty(text))
            {
                return 12;
            }

            // A missing font family is set to Segoe UI on titleSettings itself.
            if (titleSettings.FontFamily == null)
            {
                titleSettings.FontFamily = new System.Windows.Media.FontFamily("Segoe UI");
            }

            if (titleSettings.FontFamily == null)
            {
                titleSettings.FontFamily = new System.Windows.Media.FontFamily("Arial");
            }

            Typeface typeface = new Typeface(titleSettings.FontFamily,
                titleSettings.FontStyle,
                titleSettings.FontWeight,
                titleSettings.FontStretch);

            var formattedText = new System.Windows.Media.FormattedText(
                text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                typeface,
                titleSettings.FontSize,
                Brushes.Black);

            return formattedText.Height;
        }

        /// <summary>
        /// Returns the title's text height in its font. A null title gives 0 rather than the 12
        /// used by the TitleSettings overload.
        /// </summary>
        public static double ToLength(this TextBoxViewModel title, string text)
        {
            if (title == null)
            {
                return 0;
            }

            var fontFamily = new System.Windows.Media.FontFamily("Segoe UI");
            if (!string.IsNullOrWhiteSpace(title.Font.Name))
            {
                fontFamily = new System.Windows.Media.FontFamily(title.Font.Name);
            }

            Typeface typeface = new Typeface(fontFamily,
                title.Font.IsItalic ? FontStyles.Italic : FontStyles.Normal,
                title.Font.IsBold ? FontWeights.Bold : FontWeights.Normal,
                FontStretches.Normal);

            var formattedText = new System.Windows.Media.FormattedText(
                text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                typeface,
                title.Font.Size,
                Brushes.Black);

            return formattedText.Height;
        }

        /// <summary>
        /// Tick length counts only when the view model has Tics and they are visible; every other
        /// case gives 0.
        /// </summary>
        public static double ToLength(this AxisViewModelBase viewModel)
        {
            if (viewModel == null)
            {
                return 0;
            }

            if (viewModel.Tics == null)
            {
                return 0;
            }

            if (!viewModel.Tics.IsVisible)
            {
                return 0;
            }

            return viewModel.Tics.Length;
        }

        /// <summary>
        /// Looks up a public or non-public, static or instance property by name, including ones
        /// declared in base classes, and returns its value. It returns null when no such property
        /// exists.
        /// </summary>
        public static object GetPropertyValue(this object instance, string fieldName)
        {
            var field = instance.GetType().GetProperty(fieldName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null)
            {
                return field.GetValue(instance);
            }

            return null;
        }

        /// <summary>
        /// Assigns the value through reflection. A missing property name is ignored silently.
        /// </summary>
        public static void SetPropertyValue(this object instance, string fieldName, object value)
        {
            // set a field or property with the specified name/value
            var field = instance.GetType().GetProperty(fieldName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null)
            {
                field.SetValue(instance, value);
            }
        }

        /// <summary>
        /// Makes a vertical gradient from the brush colour at the top to a darker outline colour at
        /// the bottom. The outline colour is also returned; a null brush returns null for both.
        /// </summary>
        public static LinearGradientBrush AddGradient(this System.Windows.Media.SolidColorBrush brush, out System.Windows.Media.Color? outlineColor)
        {
            if (brush == null)
            {
                outlineColor = null;
                return null;
            }

            var brushOut = new LinearGradientBrush()
            {
                StartPoint = new System.Windows.Point(0, 0),
                EndPoint = new System.Windows.Point(0, 1)
            };
            // Each RGB channel is scaled to 60% and truncated, keeping alpha. For example, R 200
            // becomes 120.
            outlineColor = System.Windows.Media.Color.FromArgb(brush.Color.A, (byte) (brush.Color.R * 0.6), (byte) (brush.Color.G * 0.6), (byte) (brush.Color.B * 0.6));
            brushOut.GradientStops.Add(new GradientStop(brush.Color, 0.0));
            brushOut.GradientStops.Add(new GradientStop(outlineColor.Value, 1.0));

            return brushOut;
        }

        /// <summary>
        /// Color.ToString gives #AARRGGBB. Dropping the first three characters removes the alpha,
        /// so #FF1234AB becomes #1234AB.
        /// </summary>
        public static string ToHtmlColor(this System.Windows.Media.Color color)
        {
            var hex = color.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return "#" + hex.Substring(3);
        }

        /// <summary>
        /// Returns the difference of the two dates' PeriodToMonths values with Day grouping. A
        /// start after the end gives 0.
        /// </summary>
        public static double CalculateDuration(DateTime startDate, DateTime endDate)
        {
            if (startDate > endDate)
            {
                return 0;
            }

            return endDate.PeriodToMonths(Common.DataCache.GroupByOptions.Day) - startDate.PeriodToMonths(Common.DataCache.GroupByOptions.Day);
        }

        /// <summary>
        /// Produces P1 through P100 followed by the PAvg and PEv names, 102 entries in all.
        /// </summary>
        public static string[] AvailablePTypes()
        {

            List<string> output = new List<string>();
            for (int i = 1; i < 101; i++)
            {
                output.Add("P" + i);
            }
            output.Add(TypeWellTypes.PAvg.ToString());
            output.Add(TypeWellTypes.PEv.ToString());
            return output.ToArray();
        }

    }
}
