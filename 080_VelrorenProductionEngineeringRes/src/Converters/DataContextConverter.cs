/*
 * Maps a grid row's data context to the object stored in that row's Tag, so anything bound through
 * this converter sees the item behind the row rather than the row itself. Convert looks up the
 * value's runtime type in a static table of three handlers. DataRowView goes through its
 * underlying GridDataRow, while profile and node row view models expose Tag directly. Null and
 * unregistered types give null, and converting back is not supported.
 */
using System;
using System.Data;
using System.Windows.Data;
using Velroren.Production.Engineering.Results.ResultsViewer;
using System.Collections.Generic;
using Velroren.Production.Engineering.UI.Primitives;

namespace Velroren.Production.Engineering.Results.Converters
{
    public class DataContextConverter : IValueConverter
    {
        /// <summary>
        /// Keys are exact types, so a class derived from one of these three is not found and yields
        /// null.
        /// </summary>
        private static readonly Dictionary<Type, Func<object, object>> DataContextViewModels = new Dictionary
            <Type, Func<object, object>>
                                                                               {
                                                                                   {
                                                                                       typeof(DataRowView),
                                                                                       HandleDataRowViewContext
                                                                                   },
                                                                                   {
                                                                                       typeof(ProfileRowViewModel),
                                                                                       HandleProfileRowViewModelContext
                                                                                   },
                                                                                   {
                                                                                       typeof(NodeRowViewModel),
                                                                                       HandleNodeRowViewModelContext
                                                                                   }
                                                                               };

        /// <summary>
        /// Returns null when the view's row is not a GridDataRow, as well as when the value is not
        /// a DataRowView.
        /// </summary>
        private static object HandleDataRowViewContext(object value)
        {
            var rowView = value as DataRowView;
            var gridRow = rowView?.Row as GridDataRow;

            return gridRow?.Tag;
        }

        /// <summary>
        /// A row with no Tag yields null, which the converter passes on unchanged.
        /// </summary>
        private static object HandleProfileRowViewModelContext(object value)
        {
            var profileRow = value as ProfileRowViewModel;

            return profileRow?.Tag;
        }

        private static object HandleNodeRowViewModelContext(object value)
        {
            var nodeRow = value as NodeRowViewModel;

            return nodeRow?.Tag;
        }

        #region IValueConverter Members

        /// <summary>
        /// To not lose the context, get the main selected node to show in the results form the content equal to its grid row.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // GetType gives the concrete runtime type, not the declared one, which is why only
            // exact matches hit the table.
            var valueType = value.GetType();

            if (!DataContextViewModels.ContainsKey(valueType))
            {
                // Given "value" didn't match any views in our viewmodel map (by type) so return null.
                return null;
            }

            // The chosen handler receives the original object and does its own cast.
            return DataContextViewModels[valueType](value);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Binding back from the tagged item to a row is unsupported; a TwoWay binding through
            // this converter throws here.
            throw new NotImplementedException();
        }

        #endregion
    }
}
