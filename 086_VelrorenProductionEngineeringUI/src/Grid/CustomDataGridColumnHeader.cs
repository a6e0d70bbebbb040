/*
 * Column header for CustomDataGrid that holds a per-column filter (text and condition), mirrors
 * cell and whole-column selection, and adjusts click, double-click and resize handling. Whenever
 * the content changes, the filter text is bound two-way to the column's
 * DataGridColumnExtension.FilterText. A change of text or condition runs ApplyFilters, which
 * refreshes the condition icon and, when the grid shows its filter row and the header is visible,
 * points the committed view's Filter at the grid's IsMatch. The grid is found lazily by walking up
 * the visual tree and is cached, and OnVisualParentChanged moves the SelectionBoundedBoxChanged
 * subscription to the new grid. Selection flows both ways: that grid event updates IsCellSelected
 * and may clear IsSelected, while setting IsSelected pushes the column selection into the grid.
 */
namespace Velroren.Production.Engineering.UI.Grid
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using Velroren.Production.Engineering.Common;

    [ExcludeFromCodeCoverage]
    public class CustomDataGridColumnHeader : DataGridColumnHeader
    {
        /// <summary>
        /// Set only by UpdateCellSelected: true when at least one cell of this column is selected
        /// and the grid has no selected items.
        /// </summary>
        public static readonly DependencyProperty IsCellSelectedProperty =
            DependencyProperty.Register(
                nameof(IsCellSelected),
                typeof(bool),
                typeof(CustomDataGridColumnHeader));

        /// <summary>
        /// Binds two-way by default, starts as null, and re-applies filtering on every change
        /// through OnFilterTextChanged.
        /// </summary>
        public static readonly DependencyProperty FilterTextProperty =
            DependencyProperty.Register(
                nameof(FilterText),
                typeof(string),
                typeof(CustomDataGridColumnHeader),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnFilterTextChanged));

        public static readonly DependencyProperty FilterConditionProperty =
            DependencyProperty.Register(
                nameof(FilterCondition),
                typeof(FilterCondition),
                typeof(CustomDataGridColumnHeader),
                new PropertyMetadata(OnFilterConditionChanged));

        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register(
                nameof(IsSelected),
                typeof(bool),
                typeof(CustomDataGridColumnHeader),
                new PropertyMetadata(OnIsSelectedChanged));

        public static readonly DependencyProperty FilterConditionImageProperty =
            DependencyProperty.Register(
                nameof(FilterConditionImage),
                typeof(ImageSource),
                typeof(CustomDataGridColumnHeader));

        public static readonly DependencyProperty IsCustomFilteringRestrictedProperty =
            DependencyProperty.Register(
                nameof(IsCustomFilteringRestricted),
                typeof(bool),
                typeof(CustomDataGridColumnHeader));

        /// <summary>
        /// Re-entry guard for DataGrid_SelectionBoundedBoxChanged, which sets IsSelected while it
        /// runs; a nested raise of the event during that time is ignored.
        /// </summary>
        private bool _isupdating;
        /// <summary>
        /// Re-entry guard so a nested OnRenderSizeChanged during CalculateMaxWidth returns at once,
        /// without calling base.
        /// </summary>
        private bool _sizeChanging;
        /// <summary>
        /// Backing cache for the DataGrid property; OnVisualParentChanged clears it so the lookup
        /// runs again under the new parent.
        /// </summary>
        private CustomDataGrid _dataGrid;

        public bool IsCellSelected
        {
            get => (bool)this.GetValue(IsCellSelectedProperty);
            set => this.SetValue(IsCellSelectedProperty, value);
        }

        public string FilterText
        {
            get => (string)this.GetValue(FilterTextProperty);
            set => this.SetValue(FilterTextProperty, value);
        }

        public FilterCondition FilterCondition
        {
            get => (FilterCondition)this.GetValue(FilterConditionProperty);
            set => this.SetValue(FilterConditionProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)this.GetValue(IsSelectedProperty);
            set => this.SetValue(IsSelectedProperty, value);
        }

        public ImageSource FilterConditionImage
        {
            get => (ImageSource)this.GetValue(FilterConditionImageProperty);
            private set => this.SetValue(FilterConditionImageProperty, value);
        }

        public bool IsCustomFilteringRestricted
        {
            get => (bool)this.GetValue(IsCustomFilteringRestrictedProperty);
            set => this.SetValue(IsCustomFilteringRestrictedProperty, value);
        }

        /// <summary>
        /// A unit column with a HeaderLabelHeight of 20 gives an absolute GridLength of 20; any
        /// other column, or a null height, gets 1* and takes the remaining space.
        /// </summary>
        public GridLength HeaderLabelHeight
        {
            get
            {
                if (this.Column is CustomDataGridUnitColumn unitColumn)
                {
                    if (unitColumn.HeaderLabelHeight != null)
                    {
                        return new GridLength((double)unitColumn.HeaderLabelHeight);
                    }
                }

                return new GridLength(1.0, GridUnitType.Star);
            }
        }

        public bool HasUnits
        {
            get
            {
                // True only for a unit column whose ActiveSymbol is not null.
                return (this.Column is CustomDataGridUnitColumn unitColumn) && (unitColumn.ActiveSymbol != null);
            }
        }

        public string StringValue { get; set; }

        public override string ToString()
        {
            // Falls back to the base text when no StringValue has been assigned.
            return this.StringValue ?? base.ToString();
        }

        /// <summary>
        /// A null result is not cached, so the ancestor search repeats on each access until a grid
        /// is found.
        /// </summary>
        private CustomDataGrid DataGrid => this._dataGrid ?? (this._dataGrid = Utilities.FindAncestor<CustomDataGrid>(this));

        public CustomDataGridColumnHeader()
        {
            // A header under construction is not yet visible, so this call fails the IsVisible
            // check and only sets the initial condition icon.
            this.ApplyFilters();
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (this._sizeChanging)
                return;

            this._sizeChanging = true;

            try
            {
                // Only width changes make the grid recompute; height-only changes pass straight to
                // base.
                if (this.DataGrid != null && sizeInfo != null && sizeInfo.WidthChanged)
                {
                    this.DataGrid.CalculateMaxWidth(this.Column, false);
                }
            }
            finally
            {
                // Resets in finally so an exception from CalculateMaxWidth does not leave every
                // later resize ignored.
                this._sizeChanging = false;
            }

            base.OnRenderSizeChanged(sizeInfo);
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            // Clears the old binding or local value first, so the header does not keep the
            // previous column's filter text when no new column is attached.
            this.ClearValue(FilterTextProperty);

            if (this.Column != null)
            {
                var bindFilterText = new Binding
                {
                    Path = new PropertyPath(DataGridColumnExtension.FilterTextProperty),
                    Source = this.Column,
                    Mode = BindingMode.TwoWay,
                };

                this.SetBinding(FilterTextProperty, bindFilterText);

                if (this.Column is ICustomDataGridColumnInfo columnInfo)
                {
                    if (columnInfo.FilterConditions != null)
                    {
                        // Starts with the first condition the column offers; an empty list yields
                        // the enum's default value.
                        this.FilterCondition = columnInfo.FilterConditions.FirstOrDefault();
                    }
                }

                if (this.Column is CustomDataGridUnitColumn unitColumn)
                {
                    // Unsubscribing before subscribing keeps repeated content changes from adding
                    // the same handler more than once.
                    unitColumn.ActiveSymbolChanged -= this.UnitColumn_IsDisplaySymbolChanged;
                    unitColumn.ActiveSymbolChanged += this.UnitColumn_IsDisplaySymbolChanged;
                }

                // Initialises IsCellSelected from the grid's current selection for the newly
                // attached column.
                this.UpdateCellSelected();
            }

            base.OnContentChanged(oldContent, newContent);
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            // Detaches from the previous grid before the cache is dropped; the DataGrid access
            // below then finds and subscribes to the new ancestor, if there is one.
            if (this._dataGrid != null)
            {
                this._dataGrid.SelectionBoundedBoxChanged -= this.DataGrid_SelectionBoundedBoxChanged;
                this._dataGrid = null;
            }

            if (this.DataGrid != null)
            {
                this.DataGrid.SelectionBoundedBoxChanged += this.DataGrid_SelectionBoundedBoxChanged;
            }

            base.OnVisualParentChanged(oldParent);
        }

        protected override void OnClick()
        {
            if (object.Equals(Mouse.Captured, this))
            {
                this.ReleaseMouseCapture();
            }

            var dataGrid = Utilities.FindAncestor<CustomDataGrid>(this);
            if (dataGrid != null)
            {
                // Whole-column selection happens only when the grid selects cells rather than full
                // rows and allows more than one selection.
                if (dataGrid.SelectionUnit != DataGridSelectionUnit.FullRow && dataGrid.SelectionMode != DataGridSelectionMode.Single)
                {
                    dataGrid.SelectColumn(this);
                }

                if (!dataGrid.IsFocused)
                {
                    // Focus moves to the grid only when it is unfocused and has no valid current
                    // cell.
                    if (!dataGrid.CurrentCell.IsValid)
                    {
                        dataGrid.Focus();
                    }
                }
            }

            // Certain DataGrids are not user sortable (e.g. Casing grid)
            var originalCanUserSort = this.Column.CanUserSort;
            // With CanUserSort off, the base click does not sort; sorting is done on double-click
            // through PerformSort, and the column's own setting is restored afterwards.
            this.Column.CanUserSort = false;
            base.OnClick();

            // Re-enable user sorting for the column
            this.Column.CanUserSort = originalCanUserSort;
        }

        protected override void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
        {
            // Check if double-clicking on elements that shouldn't trigger sorting exit the method
            var parent = (DependencyObject)e.OriginalSource;
            // The walk starts at the parent of the original source and climbs to the root, so a
            // toggle button, text box, list box or list box item anywhere above the click, even
            // above the header, blocks the sort.
            while (parent != null)
            {
                parent = VisualTreeHelper.GetParent(parent);
                if (parent is ToggleButton || parent is TextBox || parent is ListBoxItem || parent is ListBox)
                {
                    e.Handled = true;
                    return;
                }
            }

            // The event is marked handled both when sorting and when a blocking ancestor is found.
            e.Handled = true;
            var dataGrid = Utilities.FindAncestor<CustomDataGrid>(this);
            dataGrid?.PerformSort(this.Column, isDoubleClick: true);

            base.OnPreviewMouseDoubleClick(e);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            var dataGrid = Utilities.FindAncestor<CustomDataGrid>(this);
            dataGrid?.HandleMouseMoveCapturedOnColumnHeader(this, e);
            base.OnMouseEnter(e);
        }

        private static void OnFilterTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var header = (CustomDataGridColumnHeader)d;

            // When non-blank text arrives while the condition is None, the first non-None
            // condition is chosen: for a list of None, Contains, Equals that is Contains. If every
            // entry is None, the enum's default value is assigned.
            if (header.FilterCondition == FilterCondition.None && !string.IsNullOrWhiteSpace(header.FilterText))
            {
                if (header.Column is ICustomDataGridColumnInfo columnInfo && columnInfo.FilterConditions != null)
                {
                    var filterConditions = columnInfo.FilterConditions.ToArray();
                    if (filterConditions.Any())
                    {
                        // Assigning a different condition raises OnFilterConditionChanged, so
                        // ApplyFilters can run twice for one text change.
                        header.FilterCondition = filterConditions.FirstOrDefault(item => item != FilterCondition.None);
                    }
                }
            }

            header.ApplyFilters();
        }

        private static void OnFilterConditionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var header = (CustomDataGridColumnHeader)d;
            header.ApplyFilters();
        }

        /// <summary>
        /// Counts headers whose generated container is selected; an item with no realised container
        /// gives null and is not counted.
        /// </summary>
        private static int GetNumSelectedHeaders(CustomDataGrid grid)
        {
            int selectedHeaders = 0;
            var headers = grid.ColumnHeaderPresenter;
            if (headers != null)
            {
                foreach (var cell in headers.Items)
                {
                    var container = headers.ItemContainerGenerator.ContainerFromItem(cell);
                    if (container is CustomDataGridColumnHeader curHeader && curHeader.IsSelected)
                    {
                        selectedHeaders++;
                    }
                }
            }

            return selectedHeaders;
        }

        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CustomDataGridColumnHeader header)
            {
                var isSelected = (bool)e.NewValue;
                var dataGrid = header.DataGrid;
                if (dataGrid != null)
                {
                    // Nothing is synced when the grid has no items.
                    if (dataGrid.Items != null && dataGrid.Items.Count > 0)
                    {
                        if (isSelected)
                        {
                            // As we are selecting the full column there is no need to keep
                            // other individual cell selections
                            if (GetNumSelectedHeaders(dataGrid) == 1)
                            {
                                // Selecting the first column header clears the individual cell
                                // selections. When other headers are already selected, for example
                                // a second column added with Ctrl, only the row dictionary is
                                // reset and the earlier selections stay.
                                dataGrid.SelectedCells.Clear();
                            }
                            else
                            {
                                dataGrid.ResetRowDictionary();
                            }
                        }

                        dataGrid.UpdateCellSelection(header, isSelected);
                        // Starts with ExcludeHeader and switches to IncludeHeader as soon as any
                        // realised header is found selected.
                        dataGrid.ClipboardCopyMode = DataGridClipboardCopyMode.ExcludeHeader;
                        var headers = dataGrid.ColumnHeaderPresenter;
                        if (headers != null)
                        {
                            foreach (var cell in headers.Items)
                            {
                                var container = headers.ItemContainerGenerator.ContainerFromItem(cell);
                                if (container is CustomDataGridColumnHeader curHeader && curHeader.IsSelected)
                                {
                                    dataGrid.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ApplyFilters()
        {
            // The icon always follows the condition, even when the filter itself cannot be
            // applied.
            this.UpdateFilterConditionImage();

            var dataGrid = Utilities.FindAncestor<CustomDataGrid>(this);
            if (dataGrid != null && dataGrid.ShowFilterRow && this.IsVisible)
            {
                var view = dataGrid.CommitAnyEdit();
                if (view != null && view.CanFilter)
                {
                    // IsMatch is assigned on every call, even when it is already the filter, so
                    // the view filters its items again with the current text and condition.
                    view.Filter = dataGrid.IsMatch;
                }
            }
        }

        private void UpdateFilterConditionImage()
        {
            // A condition not listed here leaves the previous image in place.
            switch (this.FilterCondition)
            {
                case FilterCondition.Equals:
                    this.FilterConditionImage = ImageKey.FilterEquals.ToImageSource(ImageSizes.Size16);
                    break;
                case FilterCondition.GreaterThan:
                    this.FilterConditionImage = ImageKey.FilterGreaterThan.ToImageSource(ImageSizes.Size16);
                    break;
                case FilterCondition.LessThan:
                    this.FilterConditionImage = ImageKey.FilterLessThan.ToImageSource(ImageSizes.Size16);
                    break;
                case FilterCondition.Contains:
                    this.FilterConditionImage = ImageKey.FilterContains.ToImageSource(ImageSizes.Size16);
                    break;
                case FilterCondition.StartWith:
                    this.FilterConditionImage = ImageKey.FilterStartsWith.ToImageSource(ImageSizes.Size16);
                    break;
                case FilterCondition.Blank:
                    this.FilterConditionImage = ImageKey.FilterBlank.ToImageSource(ImageSizes.Size16);
                    break;
                case FilterCondition.None:
                    this.FilterConditionImage = ImageKey.FilterOff.ToImageSource(ImageSizes.Size16);
                    break;
            }
        }

        private void UnitColumn_IsDisplaySymbolChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // SetCurrentValue clears the text without replacing the two-way binding to the column,
            // so the cleared value reaches the column and refilters through OnFilterTextChanged.
            this.SetCurrentValue(FilterTextProperty, null);
        }

        private void DataGrid_SelectionBoundedBoxChanged(object sender, EventArgs e)
        {
            if (this._isupdating)
                return;

            this._isupdating = true;

            int numCellSelectedInColumn = this.UpdateCellSelected();
            // Unless Ctrl is held, a selected header is deselected when none of its cells stays
            // selected or the selected count differs from the item count: with 10 rows, a
            // selection that leaves 9 of them deselects the column.
            if (this.IsSelected && (this.IsCellSelected == false || numCellSelectedInColumn != this.DataGrid.Items.Count) && ((Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control))
            {
                this.IsSelected = false;
            }

            this._isupdating = false;
        }

        private int UpdateCellSelected()
        {
            // Returns -1 when no grid is found, which leaves IsCellSelected unchanged.
            int numCellSelectedInColumn = -1;
            if (this.DataGrid != null)
            {
                numCellSelectedInColumn = this.DataGrid.GetNumCellSelectedInColumn(this.Column);
                // Any selected item in the grid forces false, even when cells of this column are
                // counted.
                this.IsCellSelected = numCellSelectedInColumn > 0 && !this.DataGrid.HasSelectedItems;
            }

            return numCellSelectedInColumn;
        }
    }
}
