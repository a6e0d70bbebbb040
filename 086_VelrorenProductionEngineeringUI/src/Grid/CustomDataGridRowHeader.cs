/*
 * Tracks whether any selected cell of its owning CustomDataGrid lies in its row and exposes that
 * as the IsCellSelected dependency property. Whenever its visual parent changes, it finds the grid
 * by walking up the visual ancestors. It subscribes to the grid's selection-bounds notifications
 * only while it is both loaded and attached to a grid, and drops the subscription on unload or
 * reparenting. Each notification and each content change recomputes IsCellSelected. A click clears
 * the grid's selected headers when the row holds selected cells, and RowHeaderClickedCommand
 * toggles row details.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.UI.Grid
{
    [ExcludeFromCodeCoverage]
    public class CustomDataGridRowHeader : DataGridRowHeader
    {
        public static readonly DependencyProperty IsCellSelectedProperty = DependencyProperty.Register("IsCellSelected", typeof(bool), typeof(CustomDataGridRowHeader));
        private CustomDataGrid _dataGrid;
        private bool _isLoaded;
        private IDisposable _selectionBoundedBoxChangedSubscription;

        public CustomDataGridRowHeader()
        {
            Loaded += CustomDataGridRowHeader_Loaded;
            Unloaded += CustomDataGridRowHeader_Unloaded;
            // The command expects the DataGridRow as its parameter; any other parameter, a missing
            // grid or a row without a details template makes the click do nothing.
            this.RowHeaderClickedCommand = new RelayCommand(this.OnRowClicked);
        }

        private void OnRowClicked(object? obj)
        {
            var row = obj as DataGridRow;
            if (row is null || this._dataGrid is null || row.DetailsTemplate is null)
            {
                return;
            }

            _dataGrid.ToggleRowDetails(row);
        }

        public bool IsCellSelected
        {
            get 
            { 
                return (bool)GetValue(IsCellSelectedProperty); 
            }
            set
            {
                SetValue(IsCellSelectedProperty, value);
            }
        }
        public ICommand? RowHeaderClickedCommand { get; set; }

        protected override void OnClick()
        {
            base.OnClick();

            if (IsCellSelected)
            {
                // When this row already intersects the cell selection, clicking its header clears
                // the grid's selected headers after the base click handling has run.
                _dataGrid.ClearSelectedHeaders();
            }
        }

        protected override void OnVisualParentChanged(DependencyObject? oldParent)
        {
            // we're about to change ancestor - we need to unhook the event from the old dataGrid
            UnhookSelectionBoundedBoxChanged();
            this._dataGrid = Utilities.FindAncestor<CustomDataGrid>(this);
            // Hooking succeeds only once the header is loaded; if it is not loaded yet, the Loaded
            // handler subscribes later.
            HookSelectionBoundedBoxChanged();

            base.OnVisualParentChanged(oldParent);
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            UpdateRowState();
            base.OnContentChanged(oldContent, newContent);
        }

        private void CustomDataGridRowHeader_Loaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = true;
            HookSelectionBoundedBoxChanged();
        }

        private void CustomDataGridRowHeader_Unloaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = false;
            UnhookSelectionBoundedBoxChanged();
        }

        private void HookSelectionBoundedBoxChanged()
        {
            // Both Loaded and a parent change call this method, so the first check prevents a
            // second subscription to the same grid.
            if (_selectionBoundedBoxChangedSubscription != null || _dataGrid == null || !_isLoaded)
            {
                return;
            }

            _selectionBoundedBoxChangedSubscription = new SelectionBoundedBoxChangedSubscription(_dataGrid, (s, e) => UpdateRowState());
            // Refreshes at once, since the selection may have changed while no subscription
            // existed.
            UpdateRowState();
        }

        private void UnhookSelectionBoundedBoxChanged()
        {
            if (_selectionBoundedBoxChangedSubscription == null)
            {
                return;
            }

            _selectionBoundedBoxChangedSubscription.Dispose();
            _selectionBoundedBoxChangedSubscription = null;
        }

        private void UpdateRowState()
        {
            // While the grid performs a data update the state is left as it is until the next
            // notification or content change.
            if (_dataGrid == null || _dataGrid.PerformingDataUpdate)
            {
                return;
            }

            if (_dataGrid != null)
            {
                var row = Utilities.FindAncestor<DataGridRow>(this);
                if (row != null)
                {
                    var selectedCells = _dataGrid.SelectedCells;
                    // Matches by the row's data item; a header that sits outside any DataGridRow
                    // falls through and becomes unselected.
                    if (selectedCells != null && _dataGrid.SelectedCellsIntersectRow(row.Item))
                    {
                        IsCellSelected = true;
                        return;
                    }
                }
                IsCellSelected = false;
            }
        }
    }
}
