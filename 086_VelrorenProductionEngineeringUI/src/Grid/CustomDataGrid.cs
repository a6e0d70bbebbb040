using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>
    /// The desktop's data grid: whole-column selection through its headers, the bounds of the
    /// selected cells, a filter row, sorting through the columns' own rules, column choosing, a
    /// limit to the rows shown, and empty rows added on demand.
    /// </summary>
    public class CustomDataGrid : DataGrid
    {
        public static readonly DependencyProperty CanUserChooseColumnsProperty =
            DependencyProperty.Register("CanUserChooseColumns", typeof(bool), typeof(CustomDataGrid), new PropertyMetadata(false));

        public static readonly DependencyProperty ShowFilterRowProperty =
            DependencyProperty.Register("ShowFilterRow", typeof(bool), typeof(CustomDataGrid), new PropertyMetadata(false));

        public static readonly DependencyProperty LimitVisibleRowsProperty =
            DependencyProperty.Register("LimitVisibleRows", typeof(bool), typeof(CustomDataGrid), new PropertyMetadata(false));

        public static readonly DependencyProperty VisibleRowCountProperty =
            DependencyProperty.Register("VisibleRowCount", typeof(int), typeof(CustomDataGrid), new PropertyMetadata(10));

        public static readonly DependencyProperty MaxSensitivityValueRowsProperty =
            DependencyProperty.Register("MaxSensitivityValueRows", typeof(int), typeof(CustomDataGrid), new PropertyMetadata(50));

        public static readonly DependencyProperty FixTextBoxValidationBehaviorProperty =
            DependencyProperty.Register("FixTextBoxValidationBehavior", typeof(bool), typeof(CustomDataGrid), new PropertyMetadata(false));

        public static readonly DependencyProperty ColumnChooserClearSelectionFirstProperty =
            DependencyProperty.Register("ColumnChooserClearSelectionFirst", typeof(bool), typeof(CustomDataGrid), new PropertyMetadata(false));

        public static readonly DependencyProperty DeleteSelectedItemsCommandProperty =
            DependencyProperty.Register("DeleteSelectedItemsCommand", typeof(ICommand), typeof(CustomDataGrid));

        /// <summary>The rows whose every cell was selected through a column header, by item.</summary>
        private readonly HashSet<object> _rowDictionary = new HashSet<object>();

        private Tuple<int, int, int, int> _selectionBoundedBox;

        public CustomDataGrid()
        {
            ShowColumnChooserCommand = new RelayCommand(_ => ShowColumnChooser(), _ => CanUserChooseColumns);
        }

        /// <summary>Raised when the bounds of the selected cells change.</summary>
        public event EventHandler SelectionBoundedBoxChanged;

        /// <summary>Raised once a multiple selection has been made, with the items it added and removed.</summary>
        public event EventHandler<MultipleSelectionFinishedEventArgs> MultipleSelectionFinished;

        /// <summary>True when the user may show and hide columns through the column chooser.</summary>
        public bool CanUserChooseColumns
        {
            get { return (bool)GetValue(CanUserChooseColumnsProperty); }
            set { SetValue(CanUserChooseColumnsProperty, value); }
        }

        /// <summary>True when the headers show the filter row.</summary>
        public bool ShowFilterRow
        {
            get { return (bool)GetValue(ShowFilterRowProperty); }
            set { SetValue(ShowFilterRowProperty, value); }
        }

        /// <summary>True when the grid is no taller than <see cref="VisibleRowCount"/> rows.</summary>
        public bool LimitVisibleRows
        {
            get { return (bool)GetValue(LimitVisibleRowsProperty); }
            set { SetValue(LimitVisibleRowsProperty, value); }
        }

        public int VisibleRowCount
        {
            get { return (int)GetValue(VisibleRowCountProperty); }
            set { SetValue(VisibleRowCountProperty, value); }
        }

        /// <summary>The most values a sensitivity column of this grid takes.</summary>
        public int MaxSensitivityValueRows
        {
            get { return (int)GetValue(MaxSensitivityValueRowsProperty); }
            set { SetValue(MaxSensitivityValueRowsProperty, value); }
        }

        /// <summary>True when a numeric cell's text that fails validation goes back to its value.</summary>
        public bool FixTextBoxValidationBehavior
        {
            get { return (bool)GetValue(FixTextBoxValidationBehaviorProperty); }
            set { SetValue(FixTextBoxValidationBehaviorProperty, value); }
        }

        /// <summary>True when the column chooser hides every column before applying its choice.</summary>
        public bool ColumnChooserClearSelectionFirst
        {
            get { return (bool)GetValue(ColumnChooserClearSelectionFirstProperty); }
            set { SetValue(ColumnChooserClearSelectionFirstProperty, value); }
        }

        public ICommand DeleteSelectedItemsCommand
        {
            get { return (ICommand)GetValue(DeleteSelectedItemsCommandProperty); }
            set { SetValue(DeleteSelectedItemsCommandProperty, value); }
        }

        public ICommand ShowColumnChooserCommand { get; }

        /// <summary>True while the grid's data is being replaced; row headers wait until it ends.</summary>
        public bool PerformingDataUpdate { get; set; }

        /// <summary>True when whole rows are selected.</summary>
        public bool HasSelectedItems => SelectedItems.Count > 0;

        /// <summary>
        /// The smallest and largest column display index, then the smallest and largest row index,
        /// of the selected cells; null when no cell is selected.
        /// </summary>
        public Tuple<int, int, int, int> SelectionBoundedBox => _selectionBoundedBox;

        /// <summary>The presenter of the column headers in the grid's template.</summary>
        public CustomDataGridColumnHeadersPresenter ColumnHeaderPresenter => Utilities.GetVisualChild<CustomDataGridColumnHeadersPresenter>(this);

        /// <summary>Selects every cell of the header's column.</summary>
        public void SelectColumn(CustomDataGridColumnHeader header)
        {
            if (header?.Column == null)
            {
                return;
            }

            if ((Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control)
            {
                UnselectAllCells();
                ClearSelectedHeaders(header);
            }

            header.IsSelected = true;
        }

        /// <summary>Selects or unselects every cell of the header's column.</summary>
        public void UpdateCellSelection(CustomDataGridColumnHeader header, bool isSelected)
        {
            if (header?.Column == null)
            {
                return;
            }

            foreach (var item in Items.Cast<object>().Where(item => item != CollectionView.NewItemPlaceholder))
            {
                var cell = new DataGridCellInfo(item, header.Column);
                if (isSelected && !SelectedCells.Contains(cell))
                {
                    SelectedCells.Add(cell);
                    _rowDictionary.Add(item);
                }
                else if (!isSelected)
                {
                    SelectedCells.Remove(cell);
                }
            }
        }

        /// <summary>Forgets the rows selected through column headers.</summary>
        public void ResetRowDictionary()
        {
            _rowDictionary.Clear();
        }

        /// <summary>Unselects every column header (but the one given).</summary>
        public void ClearSelectedHeaders(CustomDataGridColumnHeader except = null)
        {
            var headers = ColumnHeaderPresenter;
            if (headers == null)
            {
                return;
            }

            foreach (var header in Utilities.GetVisualChildren<CustomDataGridColumnHeader>(headers).Where(item => item != except && item.IsSelected))
            {
                header.IsSelected = false;
            }
        }

        /// <summary>The number of selected cells in a column.</summary>
        public int GetNumCellSelectedInColumn(DataGridColumn column)
        {
            return SelectedCells.Count(cell => cell.Column == column);
        }

        /// <summary>True when a cell of the row's item is selected.</summary>
        public bool SelectedCellsIntersectRow(object item)
        {
            return SelectedCells.Any(cell => Equals(cell.Item, item));
        }

        /// <summary>Shows or hides the details of a row.</summary>
        public void ToggleRowDetails(DataGridRow row)
        {
            row.DetailsVisibility = row.DetailsVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Extends the header selection over the header the mouse enters while the left button
        /// is held down on a header.
        /// </summary>
        public void HandleMouseMoveCapturedOnColumnHeader(CustomDataGridColumnHeader header, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && Mouse.Captured is CustomDataGridColumnHeader && header.Column != null
                && SelectionUnit != DataGridSelectionUnit.FullRow && SelectionMode != DataGridSelectionMode.Single)
            {
                header.IsSelected = true;
            }
        }

        /// <summary>
        /// Sorts by a column: through the column's own rule where it has one, else by its sort
        /// member. A double click reverses the current order.
        /// </summary>
        public void PerformSort(DataGridColumn column, bool isDoubleClick)
        {
            if (column == null || !CanUserSortColumns || !column.CanUserSort)
            {
                return;
            }

            CommitAnyEdit();
            if (column is ICustomDataGridSortableColumn sortable && sortable.OnSorting(ItemsSource, Items, isDoubleClick))
            {
                return;
            }

            var direction = column.SortDirection ?? ListSortDirection.Ascending;
            if (isDoubleClick && column.SortDirection != null)
            {
                direction = direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            }

            foreach (var other in Columns.Where(item => item != column))
            {
                other.SortDirection = null;
            }

            column.SortDirection = direction;
            Items.SortDescriptions.Clear();
            if (!string.IsNullOrEmpty(column.SortMemberPath))
            {
                Items.SortDescriptions.Add(new SortDescription(column.SortMemberPath, direction));
            }
        }

        /// <summary>Commits a pending cell or row edit and returns the grid's view of its items.</summary>
        /// <summary>Filters the rows again by every column's filter (after the columns or their filters changed).</summary>
        public void ApplyFilters()
        {
            var view = CommitAnyEdit();
            if (view != null && view.CanFilter)
                view.Filter = IsMatch;
        }

        public ICollectionView CommitAnyEdit()
        {
            CommitEdit(DataGridEditingUnit.Row, true);
            return CollectionViewSource.GetDefaultView(ItemsSource);
        }

        /// <summary>
        /// The filter of the filter row: an item passes when it matches the filter text and
        /// condition of every column's header.
        /// </summary>
        public bool IsMatch(object item)
        {
            var headers = ColumnHeaderPresenter;
            if (headers == null)
            {
                return true;
            }

            foreach (var header in Utilities.GetVisualChildren<CustomDataGridColumnHeader>(headers))
            {
                if (header.Column is ICustomDataGridColumnInfo columnInfo && !columnInfo.IsFilterMatch(item, header.FilterText, header.FilterCondition))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Widens a column to the widest of its header and cells, up to the grid's width (the
        /// column keeps any width the user gave it that is larger).
        /// </summary>
        public void CalculateMaxWidth(DataGridColumn column, bool shrink)
        {
            if (column == null || ActualWidth <= 0)
            {
                return;
            }

            column.MaxWidth = Math.Max(column.MinWidth, ActualWidth);
            if (shrink && column.ActualWidth > column.MaxWidth)
            {
                column.Width = new DataGridLength(column.MaxWidth);
            }
        }

        /// <summary>Adds empty rows at the end through the grid's view of its items.</summary>
        public void CreateEmptyRows(int count)
        {
            if (count <= 0 || !(Items is IEditableCollectionView view) || !view.CanAddNew)
            {
                return;
            }

            CommitAnyEdit();
            for (int i = 0; i < count; i++)
            {
                view.AddNew();
                view.CommitNew();
            }
        }

        public void ScrollToFirstRow()
        {
            if (Items.Count > 0)
            {
                ScrollIntoView(Items[0]);
            }
        }

        /// <summary>Raises <see cref="MultipleSelectionFinished"/>.</summary>
        public void SendMultipleSelectionFinishedEvent(IList addedItems, IList removedItems)
        {
            MultipleSelectionFinished?.Invoke(this, new MultipleSelectionFinishedEventArgs(addedItems, removedItems));
        }

        protected override void OnSelectedCellsChanged(SelectedCellsChangedEventArgs e)
        {
            base.OnSelectedCellsChanged(e);
            foreach (var removed in e.RemovedCells)
            {
                _rowDictionary.Remove(removed.Item);
            }

            Tuple<int, int, int, int> box = null;
            if (SelectedCells.Count > 0)
            {
                var columns = SelectedCells.Where(cell => cell.Column != null).Select(cell => cell.Column.DisplayIndex).ToList();
                var rows = SelectedCells.Select(cell => Items.IndexOf(cell.Item)).Where(index => index >= 0).ToList();
                if (columns.Count > 0 && rows.Count > 0)
                {
                    box = Tuple.Create(columns.Min(), columns.Max(), rows.Min(), rows.Max());
                }
            }

            if (!Equals(box, _selectionBoundedBox))
            {
                _selectionBoundedBox = box;
                SelectionBoundedBoxChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows the column chooser of the grid's view model (its DataContext) through the view
        /// service, and applies the choice when the user accepts it.
        /// </summary>
        private void ShowColumnChooser()
        {
            var viewService = ServiceDirectory.GetService<IViewService>();
            if (viewService == null || !(DataContext is ViewModel owner))
            {
                return;
            }

            var settings = ServiceDirectory.GetService<IUISettingsFactory>()?.GetGrid(owner, null) ?? new GridSettings(owner.GetType().Name);
            using (var chooser = new ColumnChooserViewModel(this, Columns, settings, owner))
            {
                var view = viewService.CreateView(chooser, ViewTarget.EditDialog);
                if (view != null)
                {
                    view.DataContext = chooser;
                    viewService.ShowDialog(view, chooser.Title, DialogMode.OkCancel, SizeToContent.WidthAndHeight);
                }
            }
        }
    }

    /// <summary>The items a multiple selection added and removed.</summary>
    public class MultipleSelectionFinishedEventArgs : EventArgs
    {
        public MultipleSelectionFinishedEventArgs(IList addedItems, IList removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList AddedItems { get; }

        public IList RemovedItems { get; }
    }
}
