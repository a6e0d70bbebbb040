/*
 * A name column that sorts its rows with a custom comparer installed on the items'
 * ListCollectionView instead of using sort descriptions. Each comparison resolves SortMemberPath
 * on both items through a WPF binding. Two strings are ordered by AlphaNumericComparer, and any
 * other pair by Comparer.Default, with the sign flipped for descending.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Engineering.UI.Grid
{
    public class CustomDataGridNameColumn : CustomDataGridTextColumn
    {
        public override bool OnSorting(IEnumerable itemsSource, ItemCollection items, bool reverseCurrentOrder)
        {
            // Sources that are not lists, or whose default view is not a ListCollectionView, are
            // left unsorted here, and false is returned.
            var view = CollectionViewSource.GetDefaultView(itemsSource) as ListCollectionView;
            if (!(itemsSource is IList) || view == null)
            {
                return false;
            }

            // With no current direction, the default is Ascending, so the first sort with reverse
            // set comes out Descending.
            var sortDirection = SortDirection ?? ListSortDirection.Ascending;
            if (reverseCurrentOrder)
            {
                sortDirection = sortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            }

            SortDirection = sortDirection;
            // Clears the sort descriptions so that only the custom comparer orders the view.
            view.SortDescriptions.Clear();

            view.CustomSort = new CustomGridNameComparer(SortMemberPath, SortDirection.Value);

            return true;
        }
    }

    public class CustomGridNameComparer : IComparer
    {
        /// <summary>
        /// Evaluates a property path, including a nested one, on any object by binding a dependency
        /// property to it with that object as Source.
        /// </summary>
        private class BindingResolver : DependencyObject
        {
            public object Value
            {
                get { return GetValue(ValueProperty); }
                set { SetValue(ValueProperty, value); }
            }

            public BindingResolver(object target, string path)
            {
                var propertyPath = new PropertyPath(path);
                var binding = new Binding
                {
                    Source = target,
                    Path = propertyPath,
                };
                BindingOperations.SetBinding(this, ValueProperty, binding);
            }

            public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(BindingResolver));
        }

        private readonly AlphaNumericComparer _alphaNumericComparer;
        private readonly string _sortMemberPath;
        private readonly int _multiplier;

        public CustomGridNameComparer(string sortMemberPath, ListSortDirection sortDirection)
        {
            _alphaNumericComparer = new AlphaNumericComparer();
            _sortMemberPath = sortMemberPath;
            // Ascending multiplies by 1 and descending by -1, which reverses every comparison
            // result.
            _multiplier = sortDirection == ListSortDirection.Ascending ? 1 : -1;
        }

        public int Compare(object x, object y)
        {
            // Each comparison creates two resolver objects and bindings, so the cost grows with
            // the number of comparisons made by the sort.
            var bindingX = new BindingResolver(x, _sortMemberPath);
            var bindingY = new BindingResolver(y, _sortMemberPath);

            object valueX = bindingX.Value;
            object valueY = bindingY.Value;

            if (valueX is string && valueY is string)
            {
                return _multiplier * _alphaNumericComparer.Compare(valueX.ToString(), valueY.ToString());
            }

            // Mixed or non-string values, such as a string against null, use Comparer.Default. It
            // puts null first and throws when neither value implements IComparable.
            return _multiplier * Comparer.Default.Compare(valueX, valueY);
        }
    }
}
