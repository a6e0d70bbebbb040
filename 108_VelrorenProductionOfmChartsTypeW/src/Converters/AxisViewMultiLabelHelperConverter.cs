using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Markup;

using Infragistics.Controls.Charts;

using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.TypeWell.Converters
{
    /// <summary>
    /// Custom MultiValue converter to set Axis label that takes all the needed parameters to create multi line Axes labels
    /// </summary>
    public class AxisViewMultiLabelHelperConverter : MarkupExtension, IMultiValueConverter
    {

        /// <summary>
        /// ProvideValue
        /// </summary>
        /// <param name="serviceProvider">IServiceProvider</param>
        /// <returns>service</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The same instance serves as both the markup extension and the converter, so each
            // XAML use site creates its own converter object.
            return this;
        }

        /// <summary>
        /// Convert for the multi line Labels on the Y Axis
        /// </summary>
        /// <param name="values">
        /// Object[MaximumAxisWidth, AxisViewMultiLabelHelperViewModel, titles, otherItems, 0,
        /// ActualExtent, NumericYAxis, ShowTitles, IsPrimitive]
        /// </param>
        /// <param name="targetType">Target View for converter</param>
        /// <param name="parameter">converter parameter</param>
        /// <param name="culture">converter specific culture</param>
        /// <returns>string of the label which should be shown for axes</returns>
        // ReSharper disable once ReturnTypeCanBeEnumerable.Global
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
            {
                return string.Empty;
            }

            // Indexes up to 7 are read unconditionally below, so fewer than eight values yields an
            // empty title rather than an index error.
            if (values.Length < 8)
            {
                return string.Empty;
            }

            var axisViewMultiLabelHelper = values[1] as AxisViewMultiLabelHelper;
            var titles = values[2] as string[];
            var showTitles = values[7] is bool && (bool)values[7];
            var yAxis = values[6] as NumericYAxis;
            // The ninth value is optional; when it is absent or not a bool, titles are treated as
            // primitive and listed one per line.
            var isPrimitive = true;
            if (values.Length >= 9 && values[8] is bool)
            {
                isPrimitive = (bool)values[8];
            }

            if (yAxis != null)
            {
                if (axisViewMultiLabelHelper != null && titles != null && showTitles && values[5] is double)
                {
                    var titleMap = new List<Tuple<string, object>>();
                    // A single title is always shown as is, even when not primitive; only several
                    // non-primitive titles collapse into one axis title.
                    if (isPrimitive || titles.Length == 1)
                    {
                        foreach (var primitiveTitle in titles)
                        {
                            // Duplicate titles are dropped so that each distinct title appears
                            // once; comparison is ordinal and case-sensitive.
                            if (!IsDuplicateTitle(titleMap, primitiveTitle))
                            {
                                titleMap.Add(new Tuple<string, object>(primitiveTitle, primitiveTitle));
                            }
                        }
                    }
                    else
                    {
                        var yAxisViewModel = yAxis.Tag as IYAxisViewModel;
                        if (yAxisViewModel != null && !string.IsNullOrWhiteSpace(yAxisViewModel.AlternativeTitle))
                        {
                            titleMap.Add(new Tuple<string, object>(yAxisViewModel.AlternativeTitle, yAxisViewModel.AlternativeTitle));
                        }
                        else
                        {
                            // Without a view model the fallback title is "YAxis " with no index;
                            // with one, for example Index 2, it becomes "YAxis 2".
                            var titleEntry = yAxisViewModel != null
                                ? new Tuple<string, object>("YAxis " + yAxisViewModel.Index, "YAxis " + yAxisViewModel.Index)
                                : new Tuple<string, object>("YAxis ", "YAxis ");
                            if (yAxisViewModel != null)
                            {
                                // The generated title is stored back as AlternativeTitle, so later
                                // conversions take the branch above and keep the same text.
                                yAxisViewModel.AlternativeTitle = titleEntry.Item1;
                            }

                            titleMap.Add(titleEntry);
                        }
                    }

                    // A Typeface cannot be built without a font family, so nothing is measured or
                    // shown until the title font is set.
                    if (yAxis.TitleSettings.FontFamily == null)
                        return string.Empty;

                    axisViewMultiLabelHelper.Typeface = new Typeface(yAxis.TitleSettings.FontFamily, yAxis.TitleSettings.FontStyle, yAxis.TitleSettings.FontWeight, yAxis.TitleSettings.FontStretch);
                    axisViewMultiLabelHelper.FontSize = yAxis.TitleSettings.FontSize;
                    axisViewMultiLabelHelper.UpdateTitles(titleMap);

                    // The width check runs after UpdateTitles so the new titles are laid out
                    // against the current axis extent.
                    if (values[5] != null)
                    {
                        axisViewMultiLabelHelper.UpdateAvailableWidth((double)values[5]);
                    }
                }
                // This runs even when the update above was skipped, so the helper's last display
                // string stays visible while some inputs are missing.
                if (axisViewMultiLabelHelper != null && showTitles)
                {
                    return axisViewMultiLabelHelper.DisplayString;
                }
                return string.Empty;
            }

            if (!showTitles)
            {
                return string.Empty;
            }

            // Without a numeric Y axis, the first value is shown only when it is already a string.
            if (values[0] is string)
            {
                return values[0];
            }
            return string.Empty;
        }

        // ReSharper disable once ReturnTypeCanBeEnumerable.Global
        /// <summary>
        /// Convert back method for OneWayToBinding
        /// </summary>
        /// <param name="value">object value</param>
        /// <param name="targetTypes">targetTypes list</param>
        /// <param name="parameter">parameter of the converter</param>
        /// <param name="culture">converter specific culture</param>
        /// <returns>object[]</returns>
        /// <exception cref="NotImplementedException">
        /// Throws the NotImplementedException as we do not need this method (OneWayToBinding)
        /// </exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private bool IsDuplicateTitle(IList<Tuple<string, object>> titleMap, string title)
        {
            return titleMap.Any(p => p.Item1.Equals(title));
        }
    }
}
