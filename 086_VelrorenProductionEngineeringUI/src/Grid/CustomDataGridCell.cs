/*
 * A DataGrid cell that works out whether it lies on an outer edge of its grid's selection bounding
 * box, tracks whether its row counts as selected, fills its tooltip from the cell value and seeds
 * the editor with typed text. Whenever the visual parent changes, it looks up the nearest
 * CustomDataGrid ancestor. It subscribes to that grid's SelectionBoundedBoxChanged only while the
 * grid is known and the cell is loaded. Loaded, Unloaded and parent changes all hook or unhook, so
 * at most one subscription is held. Bounding box, column and selection changes run
 * UpdateBoundingBox or UpdateIsRowSelected, which write four edge flags through DataGridExtension
 * and set IsRowSelected.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI.Primitives;

namespace Velroren.Production.Engineering.UI.Grid
{
    [ExcludeFromCodeCoverage]
    public class CustomDataGridCell : DataGridCell
    {
        #region Fields

        /// <summary>
        /// Registered without metadata, so it starts false; only UpdateIsRowSelected writes it.
        /// </summary>
        public static readonly DependencyProperty IsRowSelectedProperty = DependencyProperty.Register(
            nameof(IsRowSelected),
            typeof(bool),
            typeof(CustomDataGridCell));

        /// <summary>
        /// Nearest CustomDataGrid ancestor, found again on every visual parent change; it is null
        /// while the cell sits outside such a grid.
        /// </summary>
        private CustomDataGrid _dataGrid;
        private bool _isLoaded;
        /// <summary>
        /// Non-null only while hooked; the hook and unhook methods test it so the cell never
        /// subscribes twice.
        /// </summary>
        private IDisposable _selectionBoundedBoxChangedSubscription;

        #endregion

        #region Constructors

        public CustomDataGridCell()
        {
            Loaded += CustomDataGridCell_Loaded;
            Unloaded += CustomDataGridCell_Unloaded;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A disabled cell always reports false here. If the column implements
        /// ICustomDataGridColumnInfo, its AllowEdit result for this DataContext replaces IsReadOnly
        /// entirely.
        /// </summary>
        internal bool IsInternalReadOnly
        {
            get
            {
                if (!IsEnabled)
                {
                    return false;
                }

                var readOnly = IsReadOnly;
                if (Column is ICustomDataGridColumnInfo column)
                {
                    readOnly = !column.AllowEdit(DataContext);
                }

                return readOnly;
            }
        }

        public bool IsRowSelected
        {
            get { return (bool)GetValue(IsRowSelectedProperty); }
            set { SetValue(IsRowSelectedProperty, value); }
        }

        #endregion

        #region Overrides of UIElement

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);

            if (IsEditing)
            {
                var row = this.FindAncestor<DataGridRow>();
                if (row !=null && row.BindingGroup != null)
                {
                    // Assigns the flipped value and then the original, so the value ends up
                    // unchanged after being set twice.
                    var sharesValued = row.BindingGroup.SharesProposedValues;
                    row.BindingGroup.SharesProposedValues = !sharesValued;
                    row.BindingGroup.SharesProposedValues = sharesValued;
                }

                var contentControl = Content as UIElement;

                contentControl?.Focus();

                // Only a TextBox editor gets its text replaced: typing "7" into a box holding
                // "12.5" leaves "7" with the caret after it. SetCurrentValue keeps any binding on
                // Text.
                var textBox = Content as TextBox;

                if (textBox != null)
                {
                    var text = e.Text;

                    textBox.SetCurrentValue(TextBox.TextProperty, text);
                    textBox.Select(text.Length, 0);
                }
            }
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            // Unhooking first drops any subscription to the previous grid, since the new ancestor
            // may be a different grid or none at all.
            UnhookSelectionBoundedBoxChanged();

            _dataGrid = this.FindAncestor<CustomDataGrid>();

            HookSelectionBoundedBoxChanged();

            base.OnVisualParentChanged(oldParent);
        }

        protected override void OnUnselected(RoutedEventArgs e)
        {
            // Clears all four edge flags, because UpdateBoundingBox only writes them while the
            // cell is selected.
            DataGridExtension.SetIsCellSelectedOuterLeft(this, false);
            DataGridExtension.SetIsCellSelectedOuterRight(this, false);
            DataGridExtension.SetIsCellSelectedOuterTop(this, false);
            DataGridExtension.SetIsCellSelectedOuterBottom(this, false);

            UpdateIsRowSelected();

            base.OnUnselected(e);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            // LabledUnitTextControl content supplies its own ValueAsText. Otherwise the value
            // comes from the column's ValueBinding, and a non-null ResultProfile.ToolTip takes
            // precedence. Combobox values are resolved through DisplayMemberPath. Only strings and
            // value types set the tooltip, and blank text clears it. Any other value leaves the
            // previous tooltip in place.
            if (!(Content is LabledUnitTextControl labledUnitTextControl))
            {
                if (Column is ICustomDataGridColumnInfo column)
                {
                    var cellValue = DataContext.GetValueFromBinding(column.ValueBinding);
                    if (DataContext is ResultProfile resultProfile)
                    {
                        cellValue = resultProfile.ToolTip ?? cellValue;
                    }
                    if (column is CustomDataGridComboboxColumn comboboxColumn)
                    {
                        cellValue = cellValue.Eval(comboboxColumn.DisplayMemberPath);
                    }

                    if ((cellValue != null) && ((cellValue is string) || cellValue.GetType().IsValueType))
                    {
                        ToolTip = string.IsNullOrWhiteSpace(cellValue.ToString()) ? null : cellValue.ToString();
                    }
                }
            }
            else
            {
                ToolTip = string.IsNullOrWhiteSpace(labledUnitTextControl.ValueAsText) ? null : labledUnitTextControl.ValueAsText;
            }

            base.OnMouseEnter(e);
        }

        protected override void OnColumnChanged(DataGridColumn oldColumn, DataGridColumn newColumn)
        {
            base.OnColumnChanged(oldColumn, newColumn);

            UpdateBoundingBox();
        }

        protected override void OnSelected(RoutedEventArgs e)
        {
            base.OnSelected(e);

            UpdateIsRowSelected();
        }

        #endregion

        #region Helper methods

        private void CustomDataGridCell_Loaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = true;

            HookSelectionBoundedBoxChanged();
        }

        private void CustomDataGridCell_Unloaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = false;

            UnhookSelectionBoundedBoxChanged();
        }

        private void HookSelectionBoundedBoxChanged()
        {
            // Returns if already subscribed, if there is no grid yet, or if the cell is not
            // loaded, because Loaded and OnVisualParentChanged can run in either order.
            if (_selectionBoundedBoxChangedSubscription != null || _dataGrid == null || !_isLoaded)
            {
                return;
            }

            _selectionBoundedBoxChangedSubscription = new SelectionBoundedBoxChangedSubscription(
                _dataGrid,
                (s, e) => UpdateBoundingBox());

            // Update in case we missed a bounding box update
            UpdateBoundingBox();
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

        /// <summary>
        /// The tuple holds min column, max column, min row and max row. Columns are matched by
        /// DisplayIndex and rows by item index. With box (1,3,0,2), a cell at DisplayIndex 1 in
        /// item 2 gets left and bottom true, right and top false.
        /// </summary>
        private void UpdateBoundingBox()
        {
            if (IsSelected && _dataGrid?.SelectionBoundedBox != null && DataContext != null)
            {
                var boundingBox = _dataGrid.SelectionBoundedBox;
                var minColumn = boundingBox.Item1;
                var maxColumn = boundingBox.Item2;
                var minRow = boundingBox.Item3;
                var maxRow = boundingBox.Item4;

                // IndexOf gives -1 for an item not in Items, so top and bottom are then false
                // unless a bound is -1.
                var index = _dataGrid.Items.IndexOf(DataContext);

                if (Column != null)
                {
                    DataGridExtension.SetIsCellSelectedOuterLeft(this, Column.DisplayIndex == minColumn);
                    DataGridExtension.SetIsCellSelectedOuterRight(this, Column.DisplayIndex == maxColumn);
                }
                DataGridExtension.SetIsCellSelectedOuterTop(this, index == minRow);
                DataGridExtension.SetIsCellSelectedOuterBottom(this, index == maxRow);
            }

            UpdateIsRowSelected();
        }

        private void UpdateIsRowSelected()
        {
            // True only when a grid is known, this cell is selected and the grid reports selected
            // items.
            IsRowSelected = _dataGrid != null && IsSelected && _dataGrid.HasSelectedItems;
        }

        #endregion
    }
}
