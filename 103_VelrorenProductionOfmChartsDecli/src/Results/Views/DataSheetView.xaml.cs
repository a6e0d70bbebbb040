/*
 * Sizes the XamDataGrid controls inside this view and keeps their layout. Once loaded, the view
 * finds the enclosing DcaView and keeps that view's DcaViewModel as shared state. Column
 * customizations round-trip through DcaViewModel.DataSheetGridString: moving a field saves the
 * whole layout there, and both field layout initialization and grid load read it back. A
 * "ClearScheduleGrid" notification while DcaTabIndex is 2 auto-sizes every grid in the view.
 */
#region References

using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.Views;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

#endregion

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results.Views
{
    public partial class DataSheetView : UserControl
    {
        public DataSheetView()
        {
            InitializeComponent();

            // The ancestor search waits for Loaded because the control must be attached to the
            // visual tree before a DcaView parent can be found.
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Stays null unless OnLoaded finds a DcaView whose DataContext is a DcaViewModel; while it
        /// is null, the handlers skip saving, restoring and auto-sizing.
        /// </summary>
        private DcaViewModel DcaViewModel { get; set; }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var dcaView = WPFUtility.FindVisualAncestor<DcaView>(this);

            DcaViewModel = dcaView?.DataContext as DcaViewModel;

            if (DcaViewModel == null)
                return;

            DcaViewModel.PropertyChanged += DcaViewModelOnPropertyChanged;
        }

        private void DcaViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications are ignored unless DcaTabIndex is exactly 2.
            if (DcaViewModel == null || DcaViewModel.DcaTabIndex != 2)
                return;

            switch (e.PropertyName)
            {
                case "ClearScheduleGrid":
                    PerformAutoSize();
                    break;
            }
        }

        private void PerformAutoSize()
        {
              AutoSizeDataGrid();
        }

        private void AutoSizeDataGrid()
        {

            // The search walks all descendants of this control, so every nested XamDataGrid is
            // resized.
            foreach (var dataGrid in WPFUtility.FindVisualChildren<Infragistics.Windows.DataPresenter.XamDataGrid>(this))
            {
                dataGrid.AutoSizeGridFields();
            }
        }

        private void DcaSpreadsheetOnFieldLayoutInitialized(object sender, FieldLayoutInitializedEventArgs e)
        {
            if ((sender as Infragistics.Windows.DataPresenter.XamDataGrid) == null)
            {
                return;
            }

            e.FieldLayout.FieldSettings.AllowEdit = false;
            // FindResource throws if no "RightCellAlignment" resource can be reached from the
            // grid.
            e.FieldLayout.FieldSettings.CellValuePresenterStyle = (Style) ((FrameworkElement) sender).FindResource("RightCellAlignment");

            // A null view model or an empty string keeps the default layout.
            if (!string.IsNullOrEmpty(DcaViewModel?.DataSheetGridString))
                ((Infragistics.Windows.DataPresenter.XamDataGrid)sender).LoadCustomizations(DcaViewModel.DataSheetGridString);
        }


        private void DcaSpreadsheetOnFieldPositionChanged(object sender, FieldPositionChangedEventArgs e)
        {
            var xamDataGrid = sender as Infragistics.Windows.DataPresenter.XamDataGrid;
            if (xamDataGrid != null && DcaViewModel != null)
            {
                // Each move overwrites the saved string with the full current layout, which the
                // field layout and grid load handlers apply again.
                DcaViewModel.DataSheetGridString = xamDataGrid.SaveCustomizations();
            }
        }

        private void DcaSpreadsheetOnFieldChooserOpening(object sender, FieldChooserOpeningEventArgs e)
        {
            var window = e.FieldChooser.GetAncestorFromType(typeof (ToolWindow), false) as ToolWindow;
            if (window != null)
            {
                window.Title = "Column Chooser";
            }
        }

        private void DcaSpreadsheet_OnLoaded(object sender, RoutedEventArgs e)
        {
            var spreadsheetGrid = sender as Infragistics.Windows.DataPresenter.XamDataGrid;
            if (spreadsheetGrid != null && DcaViewModel != null && !string.IsNullOrWhiteSpace(DcaViewModel.DataSheetGridString))
            {
                spreadsheetGrid.LoadCustomizations(DcaViewModel.DataSheetGridString);
                spreadsheetGrid.AutoSizeGridFields();
                PerformAutoSize();
            }
        }

    }
}
