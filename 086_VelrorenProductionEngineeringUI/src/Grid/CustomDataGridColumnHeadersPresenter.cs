/*
 * Supplies the header row for a CustomDataGrid, generating CustomDataGridColumnHeader containers
 * and exposing commands and a selection flag that the headers can bind to. While it sits under a
 * grid, it listens for changes to the grid's CanUserChooseColumns property and copies the grid's
 * chooser command and a computed AllowColumnSelection value onto itself. A single field holds the
 * subscription: it is replaced when the visual parent changes, created on Loaded only if none
 * exists, and disposed on Unloaded. A relay command clears the selection on every realized header.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Velroren.Production.Engineering.UI.Grid
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class CustomDataGridColumnHeadersPresenter : DataGridColumnHeadersPresenter
    {
        // Using a DependencyProperty as the backing store for ShowColumnChooserCommand.
        internal static readonly DependencyProperty ShowColumnChooserCommandProperty =
            DependencyProperty.Register("ShowColumnChooserCommand", typeof(ICommand), typeof(CustomDataGridColumnHeadersPresenter));

        // Using a DependencyProperty as the backing store for ClearColumnSelectionCommand.
        public static readonly DependencyProperty ClearColumnSelectionCommandProperty =
            DependencyProperty.Register("ClearColumnSelectionCommand", typeof(ICommand), typeof(CustomDataGridColumnHeadersPresenter));

        // Using a DependencyProperty as the backing store for AllowColumnSelection.
        public static readonly DependencyProperty AllowColumnSelectionProperty =
            DependencyProperty.Register("AllowColumnSelection", typeof(bool), typeof(CustomDataGridColumnHeadersPresenter));

        /// <summary>
        /// Holds the live subscription; null means there is none, which Loaded relies on to avoid
        /// subscribing a second time.
        /// </summary>
        private IDisposable canUserChooseColumnsChangedSubscription;
        /// <summary>
        /// The same descriptor is reused for every subscription, whichever grid is the current
        /// ancestor.
        /// </summary>
        private DependencyPropertyDescriptor _gridCanUserChooseColumnsChanged = DependencyPropertyDescriptor.FromProperty(CustomDataGrid.CanUserChooseColumnsProperty, typeof(CustomDataGrid));

        public CustomDataGridColumnHeadersPresenter()
        {
            this.ClearColumnSelectionCommand = new Common.RelayCommand(ClearColumnHeaderSelection);
            // Unloaded drops the subscription, and Loaded or a later visual-parent change creates a new
            // one.
            Unloaded += (s, e) => ClearCanUserChooseColumnsChangedSubscription();
            Loaded += (s, e) =>
            {
                // The ancestor search is skipped when OnVisualParentChanged has already
                // subscribed, so Loaded adds no second subscription.
                var grid = canUserChooseColumnsChangedSubscription == null ? Utilities.FindAncestor<CustomDataGrid>(this) : null;
                if (grid != null)
                {
                    canUserChooseColumnsChangedSubscription = new PropertyDescriptorValueChangedSubscription(_gridCanUserChooseColumnsChanged, grid, OnGridCanUserChooseColumnsChanged);
                    // Calling the handler at once takes the grid's current values instead of
                    // waiting for the first property change.
                    OnGridCanUserChooseColumnsChanged(grid, EventArgs.Empty);
                }
            };
        }

        private void ClearCanUserChooseColumnsChangedSubscription()
        {
            if (canUserChooseColumnsChangedSubscription != null)
            {
                canUserChooseColumnsChangedSubscription.Dispose();
                canUserChooseColumnsChangedSubscription = null;
            }
        }

        internal ICommand ShowColumnChooserCommand
        {
            get { return (ICommand)GetValue(ShowColumnChooserCommandProperty); }
            private set { SetValue(ShowColumnChooserCommandProperty, value); }
        }

        public ICommand ClearColumnSelectionCommand
        {
            get { return (ICommand)GetValue(ClearColumnSelectionCommandProperty); }
            private set { SetValue(ClearColumnSelectionCommandProperty, value); }
        }

        internal bool AllowColumnSelection
        {
            get { return (bool)GetValue(AllowColumnSelectionProperty); }
            private set { SetValue(AllowColumnSelectionProperty, value); }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every generated header is a CustomDataGridColumnHeader, so the cast in
            // ClearColumnHeaderSelection succeeds for each realized header.
            return new CustomDataGridColumnHeader();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items that are already headers are used as their own containers rather than wrapped.
            return item is CustomDataGridColumnHeader;
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            // The old subscription is disposed first, because the new parent may sit under a
            // different grid or under none.
            ClearCanUserChooseColumnsChangedSubscription();

            var grid = Utilities.FindAncestor<CustomDataGrid>(this);
            if (grid != null)
            {
                canUserChooseColumnsChangedSubscription = new PropertyDescriptorValueChangedSubscription(_gridCanUserChooseColumnsChanged, grid, OnGridCanUserChooseColumnsChanged);
                OnGridCanUserChooseColumnsChanged(grid, EventArgs.Empty);
            }

            base.OnVisualParentChanged(oldParent);
        }

        private void OnGridCanUserChooseColumnsChanged(object sender, EventArgs args)
        {
            var grid = sender as CustomDataGrid;
            if (grid != null)
            {
                ShowColumnChooserCommand = grid.ShowColumnChooserCommand;
                // With two columns and CanUserChooseColumns set to true this gives false, and with
                // three columns it gives true. The value is recomputed only on attach or when
                // CanUserChooseColumns changes, so a change in the column count alone does not
                // refresh it.
                AllowColumnSelection = grid.Columns != null && grid.Columns.Count > 2 && grid.CanUserChooseColumns;
            }
        }

        private void ClearColumnHeaderSelection(object parameter)
        {
            // The parameter is ignored, and nothing is cleared unless the presenter is inside a
            // CustomDataGrid.
            var grid = Utilities.FindAncestor<CustomDataGrid>(this);
            if (grid != null)
            {
                foreach (var item in this.Items)
                {
                    // Items whose containers have not been generated give null here and are
                    // skipped by the cast check below.
                    var container = this.ItemContainerGenerator.ContainerFromItem(item);
                    var customHeader = container as CustomDataGridColumnHeader;
                    if (customHeader != null)
                    {
                        customHeader.IsSelected = false;
                    }
                }
            }
        }
    }
}
