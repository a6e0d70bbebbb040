/*
 * Drives a WPF grid of sensitivity cases in two ways: it selects the first N cases, and it
 * restores an earlier selection. N comes from the NumSelectedRows attached property or, on first
 * load, from DefaultNumberOfSelectedCasesHelper. The earlier selection comes from the view model
 * when NeedRevertCaseSelection becomes true. After each count-based selection and on every layout
 * pass, the grid is resized so that up to five sensitivity columns plus the case column fit, and a
 * horizontal scrollbar appears when more are visible. The _isBusy and _isUpdating flags make
 * nested selection updates and width calculations return early.
 */
namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Grid;

    /// <summary>
    /// Interaction logic for SystemPerformanceSensitivityResultsView.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "This is a WPF user control.")]
    [ExcludeFromCodeCoverage]
    public partial class SystemPerformanceSensitivityResultsView : UserControl
    {
        /// <summary>
        /// Gets or sets the number selected.
        /// </summary>
        private int? NumSelectedItems { get; set; }

        /// <summary>
        /// Attached property whose change callback reselects the first N cases on the view it is
        /// set on; the value is ignored on any other kind of object.
        /// </summary>
        public static readonly DependencyProperty NumSelectedRowsProperty =
            DependencyProperty.RegisterAttached(
                "NumSelectedRows",
                typeof(int),
                typeof(SystemPerformanceSensitivityResultsView),
                new PropertyMetadata(
                    0,
                    (o, e) =>
                    {
                        // A change that arrives while an earlier change is still being applied is
                        // dropped, so selecting items cannot re-trigger this callback into a
                        // nested update.
                        if (o is not SystemPerformanceSensitivityResultsView view || view._isBusy)
                        {
                            return;
                        }

                        // The token's two actions raise and lower _isBusy around the update.
                        using (new DisposableToken(
                            () => view._isBusy = true,
                            () => view._isBusy = false,
                            executeOnDisposing: true))
                        {
                            var num = Convert.ToInt32(e.NewValue);
                            view.UpdateSelectedItems(num);
                        }
                    }));

        public static readonly DependencyProperty NeedRevertCaseSelectionProperty =
            DependencyProperty.RegisterAttached(
                "NeedRevertCaseSelection",
                typeof(bool),
                typeof(SystemPerformanceSensitivityResultsView),
                new PropertyMetadata(
                    false,
                    (o, e) =>
                    {
                        if (o is not SystemPerformanceSensitivityResultsView view)
                        {
                            return;
                        }

                        // WPF only calls back when the value changes, so the flag is reset to
                        // false after reverting; otherwise a second request setting true again
                        // would not be noticed.
                        if ((bool)e.NewValue)
                        {
                            view.RevertCaseSelection();
                            SetNeedRevertCaseSelection(view, false);
                        }
                    }));

        public SystemPerformanceSensitivityResultsView()
        {
            this.InitializeComponent();
        }

        public static int GetNumSelectedRows(DependencyObject obj)
        {
            return (int)obj.GetValue(NumSelectedRowsProperty);
        }

        public static void SetNumSelectedRows(DependencyObject obj, int value)
        {
            obj.SetValue(NumSelectedRowsProperty, value);
        }

        public static bool GetNeedRevertCaseSelection(DependencyObject obj)
        {
            return (bool)obj.GetValue(NeedRevertCaseSelectionProperty);
        }

        public static void SetNeedRevertCaseSelection(DependencyObject obj, bool value)
        {
            obj.SetValue(NeedRevertCaseSelectionProperty, value);
        }

        private void SystemPerformanceSensitivityCaseGrid_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Only the first load uses the helper's default; later loads reapply the count from
            // the last UpdateSelectedItems call.
            if (this.NumSelectedItems == null)
            {
                this.NumSelectedItems = DefaultNumberOfSelectedCasesHelper.GetValue();
            }

            this.UpdateSelectedItems(this.NumSelectedItems.Value);
        }

        private void CalculateGridWidth()
        {
            var visibleSensitivityColumns = GetVisibleSensitivityColumns();
            // With no visible sensitivity columns, the widths set by an earlier call stay
            // unchanged.
            if (visibleSensitivityColumns.Count == 0)
            {
                return;
            }

            // Calculate grid width to show 5 columns first
            double gridWidth = CaseColumnWidth +
                               visibleSensitivityColumns.Take(MaxNumOfVisibleColumn).Sum(t => t.ActualWidth);

            // Check vertical scrollbar
            var scrollviewer = Utilities.GetVisualChild<ScrollViewer>(this.systemPerformanceSensitivityCaseGrid);
            // The vertical scrollbar takes horizontal room, so its system width is added to each
            // computed width.
            var hasVerticalScrollbar = scrollviewer != null &&
                                       scrollviewer.ComputedVerticalScrollBarVisibility == Visibility.Visible;
            if (hasVerticalScrollbar)
            {
                gridWidth += SystemParameters.VerticalScrollBarWidth;
            }

            // For example, four visible columns of 80 give 117 + 320 = 437, and the grid is fixed
            // to that width with no horizontal scrolling.
            if (visibleSensitivityColumns.Count <= MaxNumOfVisibleColumn)
            {
                this.systemPerformanceSensitivityCaseGrid.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                this.systemPerformanceSensitivityCaseGrid.Width = gridWidth;
            }
            else
            {
                // With seven columns of 80, the grid becomes 117 + 560 = 677 wide with a visible
                // horizontal scrollbar, while gridWidth still covers only the first five (517).
                var totalSensitivityColumnsWidth = visibleSensitivityColumns.Sum(t => t.ActualWidth);
                double scrollableGridWidth = CaseColumnWidth + totalSensitivityColumnsWidth;

                // Add vertical scrollbar width, if it is necessary
                if (hasVerticalScrollbar)
                {
                    scrollableGridWidth += SystemParameters.VerticalScrollBarWidth;
                }

                this.systemPerformanceSensitivityCaseGrid.Width = scrollableGridWidth;
                this.systemPerformanceSensitivityCaseGrid.HorizontalScrollBarVisibility =
                    ScrollBarVisibility.Visible;
            }

            // In both branches caseGrid is held to the five-column width by setting Width and
            // MaxWidth together.
            this.caseGrid.Width = gridWidth;
            this.caseGrid.MaxWidth = gridWidth;
        }

        private List<DataGridColumn> GetVisibleSensitivityColumns()
        {
            // Only visible CustomDataGridUnitColumn columns count; the case column is covered by
            // the CaseColumnWidth constant instead of its measured width.
            return this.systemPerformanceSensitivityCaseGrid.Columns
                .Where(c => c is CustomDataGridUnitColumn && c.Visibility == Visibility.Visible)
                .ToList();
        }

        private void UpdateSelectedItems(int numSelected)
        {
            // Stored so the next Loaded event reapplies this count.
            this.NumSelectedItems = numSelected;
            this.systemPerformanceSensitivityCaseGrid.SelectedItems.Clear();
            // Items are taken in grid order; a count larger than the item count selects every
            // item, and zero or a negative count leaves nothing selected.
            var numSelectedCases = this.systemPerformanceSensitivityCaseGrid.Items.Cast<object>().Take(numSelected);
            foreach (var @case in numSelectedCases)
            {
                this.systemPerformanceSensitivityCaseGrid.SelectedItems.Add(@case);
            }

            this.CalculateGridWidth();
        }

        private void RevertCaseSelection()
        {
            if (this.DataContext is not SystemPerformanceSensitivityResultsViewModel viewModel)
            {
                return;
            }

            // With no view model or no stored cases, the current selection is left untouched.
            var previousCases = viewModel.PreviousCasesForRevert;
            if (previousCases is null || !previousCases.Any())
            {
                return;
            }

            this.systemPerformanceSensitivityCaseGrid.SelectedItems.Clear();
            // A hash set keeps each membership check constant-time while scanning all rows; rows
            // match on their SystemPerformanceCase, not on the row object.
            var previousCaseSet = previousCases.ToHashSet();
            foreach (var item in this.systemPerformanceSensitivityCaseGrid.Items.Cast<SystemPerformancePermutedCaseViewModel>())
            {
                if (previousCaseSet.Contains(item.SystemPerformanceCase))
                {
                    this.systemPerformanceSensitivityCaseGrid.SelectedItems.Add(item);
                }
            }
        }

        private void SystemPerformanceSensitivityCaseGrid_OnLayoutUpdated(object sender, EventArgs e)
        {
            // Setting Width inside CalculateGridWidth can start more layout work; a call arriving
            // while a calculation is still running returns at once.
            if (this._isUpdating)
            {
                return;
            }

            using (new DisposableToken(
                () => this._isUpdating = true,
                () => this._isUpdating = false,
                executeOnDisposing: true))
            {
                CalculateGridWidth();
            }
        }

        /// <summary>
        /// Set while a NumSelectedRows change is being applied.
        /// </summary>
        private bool _isBusy;
        /// <summary>
        /// Set while CalculateGridWidth runs from a layout pass.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// Fixed width, in WPF device-independent units, added for the case column in every width
        /// calculation.
        /// </summary>
        private const double CaseColumnWidth = 117;
        /// <summary>
        /// Number of sensitivity columns that fit before the grid switches to horizontal scrolling.
        /// </summary>
        private const int MaxNumOfVisibleColumn = 5;
    }
}
