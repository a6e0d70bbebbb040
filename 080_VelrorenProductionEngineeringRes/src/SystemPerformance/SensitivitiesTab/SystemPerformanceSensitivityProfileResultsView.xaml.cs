/*
 * Code-behind for a WPF user control that keeps the branch-name grid's multi-selection in step
 * with its view model. Two attached boolean properties act as one-shot triggers. When one is set,
 * its change callback either selects every branch or restores the previously selected branch
 * names, then resets the flag to false so that a later set fires again. Selecting all also runs
 * when the grid loads, and it passes the result to the view model's BranchSelectionChangedCommand.
 * Reverting only rewrites the grid's SelectedItems and does not execute that command itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using Velroren.Production.Engineering.UI.Grid;
using System.Collections;
using Velroren.Production.Engineering.Results.Extensions;

namespace Velroren.Production.Engineering.Results.SystemPerformance.SensitivitiesTab
{
    /// <summary>
    /// Interaction logic for SystemPerformanceSensitivityProfileResultsView.xaml
    /// </summary>
    public partial class SystemPerformanceSensitivityProfileResultsView : UserControl
    {
        #region Branch Selection revert

        /// <summary>
        /// The callback does not check the new value, so it runs on every change. Its own reset
        /// from true to false fires it a second time, and select-all therefore runs twice per
        /// trigger.
        /// </summary>
        public static readonly DependencyProperty NeedSetAllBranchProperty =
            DependencyProperty.RegisterAttached("NeedSetAllBranch", typeof(bool), typeof(SystemPerformanceSensitivityProfileResultsView),
                new PropertyMetadata(false, (o, e) =>
                {
                    var view = o as SystemPerformanceSensitivityProfileResultsView;
                    if (view == null)
                    {
                        return;
                    }

                    view.SelectAllBranch();
                    SetNeedSetAllBranch(view, false);
                }));

        public static bool GetNeedSetAllBranch(DependencyObject obj) => (bool)obj.GetValue(NeedSetAllBranchProperty);

        public static void SetNeedSetAllBranch(DependencyObject obj, bool value) => obj.SetValue(NeedSetAllBranchProperty, value);

        /// <summary>
        /// Unlike the select-all trigger, this one acts only when the new value is true, so the
        /// reset to false inside the callback does nothing further.
        /// </summary>
        public static readonly DependencyProperty NeedRevertBranchSelectionProperty =
            DependencyProperty.RegisterAttached("NeedRevertBranchSelection", typeof(bool), typeof(SystemPerformanceSensitivityProfileResultsView),
                new PropertyMetadata(false, (o, e) =>
                {
                    var view = o as SystemPerformanceSensitivityProfileResultsView;
                    if (view == null)
                    {
                        return;
                    }

                    if ((bool)e.NewValue)
                    {
                        view.RevertBranchSelection();
                        SetNeedRevertBranchSelection(view, false);
                    }
                }));

        public static bool GetNeedRevertBranchSelection(DependencyObject obj) => (bool)obj.GetValue(NeedRevertBranchSelectionProperty);

        public static void SetNeedRevertBranchSelection(DependencyObject obj, bool value) => obj.SetValue(NeedRevertBranchSelectionProperty, value);

        #endregion
        public SystemPerformanceSensitivityProfileResultsView()
        {
            this.InitializeComponent();
        }

        private void BranchNameGrid_OnLoaded(object sender, RoutedEventArgs e)
        {
            SelectAllBranch();
        }

        private void SelectAllBranch()
        {
            // Returns without touching the grid when the DataContext is not this view model, for
            // example before it is bound.
            if (!(this.DataContext is SystemPerformanceSensitivityProfileResultsViewModel viewModel))
            {
                return;
            }

            // For [SystemPerformance] many time will change case inputs in the ResultsViewModel like: SelectIncrementalProductionAnalysisCase, SelectSystemPerformanceCase etc.
            // Will cause this method be called many times. Clear it first to avoid duplicate adding.
            viewModel.IsAllSelection = false;
            BranchNameGrid.SelectedItems.Clear();
            IEnumerable all = BranchNameGrid.Items.Cast<Object>();
            foreach (var item in all)
            {
                BranchNameGrid.SelectedItems.Add(item);
            }
            // IsAllSelection stays false while items are added and becomes true only once all
            // items are in SelectedItems. The command receives the grid's live SelectedItems
            // collection, not a copy.
            viewModel.IsAllSelection = true;
            viewModel.BranchSelectionChangedCommand.Execute(BranchNameGrid.SelectedItems);
        }

        private void RevertBranchSelection()
        {
            if (!(this.DataContext is SystemPerformanceSensitivityProfileResultsViewModel vm))
            {
                return;
            }

            var previousBranches = vm.PreviousSelectedBranchNames;
            // A missing or empty history leaves the current selection as it is.
            if (previousBranches == null || previousBranches.Count == 0)
            {
                return;
            }

            // Queued at Loaded priority, so it runs after pending higher-priority dispatcher work
            // such as binding and layout, when Items reflects the current source.
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                BranchNameGrid.SelectedItems.Clear();
                foreach (var item in BranchNameGrid.Items.Cast<object>())
                {
                    // Only string items can match. With previous names {"B1","B3"} and items "B1",
                    // "B2", "B3", only B1 and B3 end up selected.
                    var branchName = item as string;
                    if (branchName != null && previousBranches.Contains(branchName))
                    {
                        BranchNameGrid.SelectedItems.Add(item);
                    }
                }
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }
    }
}
