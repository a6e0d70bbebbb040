/*
 * Builds an axis header string from a multi-binding. With a NumericYAxis in values[6], it pairs
 * the titles in values[2] with items of the list in values[3], or takes one title from the axis
 * Tag's view model, then passes the pairs, the title font and the width in values[5] to the helper
 * in values[1] and returns its DisplayString. Without an axis, a string in values[0] is returned.
 * Every path returns string.Empty unless values[7] is true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Converters
{
    public class AxisViewMultiLabelHelperConverter : MarkupExtension, IMultiValueConverter
    {

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return string.Empty;
            // Indexes up to 7 are read below, so fewer than eight values give an empty header.
            if (values.Length < 8)
                return string.Empty;
            var helper = values[1] as AxisViewMultiLabelHelper;
            var titles = values[2] as string[];
            var collection = values[3] as ViewModels.OfmListViewModel;
            var showChartHeader = values[7] is bool && (bool) values[7] ;
            var axis = values[6] as NumericYAxis;
            var useHeaders = true;
            // An optional ninth bool chooses per-title headers or one axis title; headers are the
            // default when it is absent or not a bool.
            if (values.Length >= 9)
            {
                if (values[8] is bool)
                    useHeaders = (bool) values[8];
            }
            if (axis != null)
            {
                // There may be no more titles than items, so ElementAt(i) stays in range; 3 titles
                // with 2 items skip the update entirely.
                if ((helper != null) && (titles != null) && (collection != null) && showChartHeader && (titles.Length <= collection.Count) && (values[5] is double))
                {
                    var dictionary = new List<Tuple<string, object>>();
                    if (useHeaders || titles.Length == 1)
                    {
                        for (int i = 0; i < titles.Length; i++)
                        {
                            // Only a title's first occurrence is kept: titles A, B, A give pairs
                            // with items 0 and 1.
                            if (!IsDuplicateTitle(dictionary, titles[i]))
                                dictionary.Add(new Tuple<string, object>(titles[i], collection.ElementAt(i)));
                        }
                    }
                    else
                    {
                        var viewModel = axis.Tag as IYAxisViewModel;
                        // An empty collection also takes this branch, so the single pair can carry
                        // a blank title.
                        if (viewModel != null && (!String.IsNullOrWhiteSpace(viewModel.AlternativeTitle) ||
                                                  collection.Count == 0))
                        {
                            dictionary.Add(new Tuple<string, object>(viewModel.AlternativeTitle, viewModel.AlternativeTitle));
                        }
                        else if (collection.Count > 0)
                        {

                            // Otherwise a title such as "YAxis 2" is made from the index and
                            // written back to AlternativeTitle, so later conversions take the
                            // branch above.
                            var pair = viewModel != null
                                ? new Tuple<string, object>($"YAxis {viewModel.Index}",
                                    collection.ElementAt(0))
                                : new Tuple<string, object>("YAxis ", collection.ElementAt(0));
                            if(viewModel!=null)
                                viewModel.AlternativeTitle = pair.Item1;
                            dictionary.Add(pair);
                        }
                    }
                    // Without a font family no Typeface can be built, so empty is returned before
                    // the helper is changed.
                    if (axis.TitleSettings.FontFamily == null)
                        return string.Empty;
                    helper.Typeface = new Typeface(axis.TitleSettings.FontFamily, axis.TitleSettings.FontStyle,
                        axis.TitleSettings.FontWeight, axis.TitleSettings.FontStretch);
                    helper.FontSize = axis.TitleSettings.FontSize;
                    helper.UpdateTitles(dictionary);
                    if (values[5] != null)
                        helper.UpdateAvailableWidth((double)values[5]);
                }

                // When the update block was skipped, the helper's DisplayString from an earlier
                // update is still returned.
                if (helper != null)
                {
                    if (showChartHeader)
                        return helper.DisplayString;
                }
                return string.Empty;
            }
            if (!showChartHeader)
                return string.Empty;
            if (!(values[0] is string))
                return string.Empty;
            return (string)values[0];
        }

        private bool IsDuplicateTitle(IList<Tuple<string, object>> titleMap, string title)
        {
            return titleMap.Any(p => p.Item1.Equals(title));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
