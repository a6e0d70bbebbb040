/*
 * Backs a column chooser for a CustomDataGrid. It keeps one column per header text, counts as
 * valid only while at least one such column is visible, and offers a command that restores the
 * default visible columns and their order from GridSettings. The constructor subscribes to the
 * owner view model's dispose notification, and the instance disposes itself when the owner raises
 * it, unsubscribing on either path.
 */
namespace Velroren.Production.Engineering.UI.Grid
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.Common;

    // ReSharper disable once StyleCop.SA1650
    [Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
    public class ColumnChooserViewModel : ViewModel
    {
        /// <summary>
        /// Its DisposeNotificationRequest decides this object's lifetime.
        /// </summary>
        private readonly ViewModel _ownerViewModel;
        /// <summary>
        /// May be null; it is read only to decide whether return-to-default collapses every column
        /// first.
        /// </summary>
        private readonly CustomDataGrid _customDataGrid;

        public ColumnChooserViewModel(CustomDataGrid customDataGrid, IEnumerable<DataGridColumn> columns, GridSettings settings, ViewModel ownerViewModel)
        {
            _customDataGrid = customDataGrid;
            _ownerViewModel = ownerViewModel ?? throw new ArgumentNullException("ownerViewModel");
            Settings = settings ?? throw new ArgumentNullException("settings");

            if (columns == null)
            {
                throw new ArgumentNullException("columns");
            }

            // Held until Dispose or the owner's notification removes it.
            ownerViewModel.DisposeNotificationRequest += OwnerViewModel_DisposeNotificationRequest;

            OriginalColumns = columns;

            // Remove duplicated columns
            var map = new Dictionary<string, DataGridColumn>();
            // Keyed by header text, with null and empty headers sharing the key "", so the last
            // column per key wins; headers A, B, A give two entries, the second A replacing the
            // first.
            foreach (var col in OriginalColumns)
            {
                var name = col.Header == null || string.IsNullOrEmpty(col.Header.ToString()) ? string.Empty : col.Header.ToString();
                map[name] = col;
            }

            // DataColumns is the deduplicated view, while OriginalColumns keeps every column so
            // return-to-default also resets duplicates.
            DataColumns = new List<DataGridColumn>(map.Values);

            ReturnToDefaultCommand = new RelayCommand(OnReturnToDefault, OnCanReturnToDefault);
        }

        public IEnumerable<DataGridColumn> DataColumns { get; private set; }

        private IEnumerable<DataGridColumn> OriginalColumns { get; }

        public override string Title => CoreStrings.Grid_ColumnChooser;

        public override ImageSource Image => ImageKey.GridColumns.ToImageSource(ImageSizes.Size16x16);

        public ICommand ReturnToDefaultCommand { get; private set; }

        public GridSettings Settings { get; private set; }

        /// <summary>
        /// An empty or null column list counts as invalid.
        /// </summary>
        protected override bool OnValidate()
        {
            return DataColumns?.Any(item => item.Visibility == Visibility.Visible) == true;
        }

        protected override void Dispose(bool disposing)
        {
            _ownerViewModel.DisposeNotificationRequest -= OwnerViewModel_DisposeNotificationRequest;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enabled only when the visible headers differ from the defaults. Visible {A,B} with
        /// defaults [A,B] gives an intersection of 2, equal to the count, so it is disabled.
        /// Visible {A,C} gives 1 and is enabled.
        /// </summary>
        private bool OnCanReturnToDefault(object parameter)
        {
            if (DataColumns.Any() && Settings != null)
            {
                var columnHeaders = DataColumns.Where(item => item.Header != null && item.Visibility == Visibility.Visible).Select(item => item.Header.ToString()).ToList();
                var countHeaders = columnHeaders.Count;
                // Only its length is used, to skip the intersection when the counts already
                // differ.
                var counter = Settings.DefaultVisibleKeys.ToArray();
                if (countHeaders == counter.Length)
                {
                    var intersection = columnHeaders.Intersect(Settings.DefaultVisibleKeys).ToList();
                    return intersection.Count != countHeaders;
                }

                return true;
            }

            return false;
        }

        private void OnReturnToDefault(object parameter)
        {
            // Also collapses header-less columns, which the loop below never touches.
            if (_customDataGrid != null && _customDataGrid.ColumnChooserClearSelectionFirst)
            {
                foreach (var c in OriginalColumns)
                {
                    c.Visibility = Visibility.Collapsed;
                }
            }

            // Default columns come first, in their default order; the rest all get IndexOf -1 and
            // keep their original relative order. With defaults [C,A] and columns A, B, C, the
            // result is C, A, B.
            var flag = OriginalColumns.Where(item => item.Header != null)
                .OrderByDescending(item => Settings.DefaultVisibleKeys.Contains(item.Header.ToString()))
                .ThenBy(item => Settings.DefaultVisibleKeys.IndexOf(item.Header.ToString()))
                .ToArray();

            int displayIndex = 0;
            foreach (var col in flag)
            {
                if (col.Header != null)
                {
                    var headerText = col.Header.ToString();
                    col.Visibility = Settings.DefaultVisibleKeys.Contains(headerText) ? Visibility.Visible : Visibility.Collapsed;
                    // With the example above, C and A become visible at indices 0 and 1, and B is
                    // collapsed at index 2.
                    col.DisplayIndex = displayIndex;
                    displayIndex++;
                }
            }
        }

        /// <summary>
        /// Detaches first, then runs the normal Dispose path, which detaches again.
        /// </summary>
        private void OwnerViewModel_DisposeNotificationRequest(object sender, EventArgs e)
        {
            _ownerViewModel.DisposeNotificationRequest -= OwnerViewModel_DisposeNotificationRequest;
            Dispose();
        }
    }
}
