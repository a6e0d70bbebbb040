/*
 * Code-behind for a user control that shows decline-curve forecast parameter grids (XamDataGrid)
 * and lets the user copy a grid to the clipboard or export it to an Excel or Word file. Each of
 * the three commands receives the target grid as its parameter. The command turns on record
 * selection, selects every record, runs the copy or export with event handlers that format or skip
 * values, and then turns selection off again. Column layout changes are saved as customization
 * strings on the grid's ForecastParameterRowContainer and reloaded when the grid's field layout
 * initializes. Database results and working results each use their own pair of properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Infragistics.Documents.Excel;
using Infragistics.Documents.Word;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DataPresenter.ExcelExporter;
using Infragistics.Windows.DataPresenter.WordWriter;
using Infragistics.Windows.Editors;
using Microsoft.Win32;
using Velroren.Production.Ofm.Charts.DeclineCurves.Results.Views;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Views
{
    /// <summary>
    /// Interaction logic for DcaSummarySheet.xaml
    /// </summary>
    public partial class DcaSummarySheet : UserControl
    {
        #region ItemsSource, Source

        /// <summary>
        /// Holds whatever collection the XAML binds to the control. The default is null and the
        /// change callback does nothing, so setting it has no effect in this code-behind.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DcaSummarySheet), new FrameworkPropertyMetadata(null, (s, e) =>
        {
        }));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        #endregion ItemsSource, Source

        #region Commands

        /// <summary>
        /// Each command takes the XamDataGrid to act on as its command parameter; a parameter that
        /// is not a XamDataGrid makes the handler return without doing anything.
        /// </summary>
        public ICommand CopyDataSheetCommand { get; set; }
        public ICommand SendDataSheetToExcelCommand { get; set; }
        public ICommand SendDataSheetToWordCommand { get; set; }

        #endregion Commands

        #region Public

        /// <summary>
        /// Class handlers apply to every TextBox and ValueEditor in the application, not just those
        /// inside this control. They run once, the first time the type is used.
        /// </summary>
        static DcaSummarySheet()
        {
            EventManager.RegisterClassHandler(typeof(TextBox), ContextMenuOpeningEvent, new ContextMenuEventHandler(TextBoxContextMenuOpening));
            EventManager.RegisterClassHandler(typeof(ValueEditor), ContextMenuOpeningEvent, new ContextMenuEventHandler(EditorContextMenuOpening));
        }

        /// <summary>
        /// The commands are created after InitializeComponent, and each one is bound to its private
        /// handler through RelayCommand.
        /// </summary>
        public DcaSummarySheet()
        {
            InitializeComponent();
            CopyDataSheetCommand = new RelayCommand(HandleCopyDataSheet);
            SendDataSheetToExcelCommand = new RelayCommand(HandleSendDataSheetToExcel);
            SendDataSheetToWordCommand = new RelayCommand(HandleSendDataSheetToWord);
        }

        /// <summary>
        /// Clearing ContextMenu as the menu is about to open removes any assigned context menu for
        /// this TextBox from then on.
        /// </summary>
        private static void TextBoxContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var textBox = (TextBox)sender;
            textBox.ContextMenu = null;
        }

        /// <summary>
        /// Same as the TextBox handler, but for editor controls, so no assigned context menu
        /// appears on value editors either.
        /// </summary>
        private static void EditorContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var valueEditor = (ValueEditor)sender;
            valueEditor.ContextMenu = null;
        }

        #endregion Public

        #region Private

        /// <summary>
        /// The menu click only forwards to RunRowSelector, so the row chooser can also be opened
        /// from code.
        /// </summary>
        private void ScheduleMenuOnClick(object sender, RoutedEventArgs e)
        {
            RunRowSelector();
        }

        /// <summary>
        /// Run Row Selector
        /// </summary>
        public void RunRowSelector()
        {
            // Requires this control to sit inside a DcaView. The chooser window shares that view's
            // DataContext, so its row choices act on the same view model.
            var parent = this.FindVisualAncestor<DcaView>();
            var rowChooser = new RowChooser(true) { DataContext = parent.DataContext };
            // Setting the owner through the Win32 handle of the process main window gives
            // CenterOwner a window to centre on, because the chooser is not parented through WPF.
            var wih = new WindowInteropHelper(rowChooser);
            wih.Owner = Process.GetCurrentProcess().MainWindowHandle;

            rowChooser.Topmost = true;
            rowChooser.ShowInTaskbar = false;
            rowChooser.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Show is modeless, so this method returns at once and the user can keep working with
            // the main window while the chooser stays topmost.
            rowChooser.Show();
        }

        /// <summary>
        /// Copies every record of the given grid. Selection is normally off (None), so it is
        /// switched on only for the duration of the copy and then cleared.
        /// </summary>
        private void HandleCopyDataSheet(object source)
        {
            var myGrid = source as XamDataGrid;
            if (myGrid == null)
            {
                return;
            }

            // The handler is attached only for this copy and is detached in the finally block.
            // Clipboard copies made in other ways therefore keep the grid's default formatting.
            myGrid.ClipboardCopying += DataPresenterBaseOnClipboardCopying;
            try
            {
                myGrid.FieldLayoutSettings.SelectionTypeRecord = SelectionType.Default;
                myGrid.SelectedItems.Records.Clear();
                myGrid.SelectedItems.Records.AddRange(myGrid.Records.ToArray()); // this will select all
                // The Copy command places only the selected records on the clipboard, which is why
                // every record was selected first.
                myGrid.ExecuteCommand(DataPresenterCommands.Copy);
                myGrid.SelectedItems.Records.Clear();
                myGrid.FieldLayoutSettings.SelectionTypeRecord = SelectionType.None;
            }
            finally
            {
                myGrid.ClipboardCopying -= DataPresenterBaseOnClipboardCopying;
            }
        }

        /// <summary>
        /// The grid of the Excel export in progress. ExporterOnExportEnding reads it because that
        /// event's arguments do not carry the grid's row container.
        /// </summary>
        private XamDataGrid ExportXamDataGrid { get; set; }

        /// <summary>
        /// Exports the grid to an .xlsx file the user chooses, then opens it. Hidden rows and
        /// non-finite numbers are dropped, and two title rows are added at the top.
        /// </summary>
        private void HandleSendDataSheetToExcel(object source)
        {
            var myGrid = source as XamDataGrid;
            if (myGrid == null)
            {
                return;
            }
            ExportXamDataGrid = myGrid;
            var currentRow = DataContext as DcaSummaryResult;
            var rowContainer = myGrid.DataContext as ForecastParameterRowContainer;
            if (currentRow == null || rowContainer == null)
            {
                return;
            }
            var isDbResult = rowContainer.IsDbResult;
            var displayTitle = currentRow.DisplayTitle;
            // The label is "Database: " or "Working: " followed by DcaType/TemplateName, taken
            // from SavedResults or Results according to the container's IsDbResult flag.
            var schedaData = isDbResult
                ? "Database: " + currentRow.SavedResults.DcaType + "/" + currentRow.SavedResults.TemplateName
                : "Working: " + currentRow.Results.DcaType + "/" + currentRow.Results.TemplateName;

            // Any character other than letters, digits, underscore, comma or space becomes "_".
            // For example, "Schedule Well A Working: Arps/Base" becomes "Schedule Well A Working_
            // Arps_Base".
            var initialFileName = Regex.Replace("Schedule " + displayTitle + " " + schedaData, @"[^a-zA-Z0-9_, ]", "_");
            myGrid.FieldLayoutSettings.SelectionTypeRecord = SelectionType.Default;
            try
            {
                const string ExtensionFilter = "Excel(*.xlsx)|*.xlsx";
                var saveFileDialog = new SaveFileDialog
                {
                    InitialDirectory = DeclineCurveHelper.GetOfficeFilePath(string.Empty, "Excel"),
                    AddExtension = true,
                    Filter = ExtensionFilter,
                    FileName = initialFileName
                };
                // FileName is set again with the .xlsx extension, replacing the value from the
                // initializer, so the dialog opens with the full name filled in.
                saveFileDialog.FileName = initialFileName + ".xlsx";
                var result = saveFileDialog.ShowDialog();
                // ShowDialog returns a nullable bool, and only an explicit true (Save pressed)
                // goes on to export. Cancel or closing the dialog does nothing.
                if (result == true)
                {
                    myGrid.SelectedItems.Records.Clear();
                    myGrid.SelectedItems.Records.AddRange(myGrid.Records.ToArray()); // this will select all

                    DataPresenterExcelExporter exporter = new DataPresenterExcelExporter();
                    // The handlers are attached only to this local exporter instance and are
                    // detached right after Export returns.
                    exporter.RecordExporting += ExporterOnRecordExporting;
                    exporter.CellExporting += ExcelExporterOnCellExporting;
                    exporter.HeaderLabelExporting += ExporterOnHeaderLabelExporting;
                    exporter.ExportEnding += ExporterOnExportEnding;
                    exporter.Export(myGrid, saveFileDialog.FileName, WorkbookFormat.Excel2007);
                    exporter.RecordExporting -= ExporterOnRecordExporting;
                    exporter.CellExporting -= ExcelExporterOnCellExporting;
                    exporter.HeaderLabelExporting -= ExporterOnHeaderLabelExporting;
                    exporter.ExportEnding -= ExporterOnExportEnding;

                    // Opens the saved file with the program the shell associates with .xlsx files.
                    Process.Start(saveFileDialog.FileName);

                    // this will clean up prior selection
                    myGrid.ExecuteCommand(DataPresenterCommands.ClearAllSelected);
                }
            }
            catch (Exception)
            {
                // Any exception from the dialog, the export or opening the file ends up here and
                // is shown as one generic error. The selection mode is still reset on the next
                // line.
                DeclineCurvesAnalysis.MessageBoxService.ShowErrorDialog("Unable to open Excel", "Send to Excel error");
            }
            myGrid.FieldLayoutSettings.SelectionTypeRecord = SelectionType.None;
        }

        /// <summary>
        /// Runs after the grid rows are written. It needs ExportXamDataGrid to have been set by
        /// HandleSendDataSheetToExcel to find the row container.
        /// </summary>
        private void ExporterOnExportEnding(object sender, Infragistics.Windows.DataPresenter.ExcelExporter.ExportEndingEventArgs e)
        {
            var currentRow = DataContext as DcaSummaryResult;
            var rowContainer = ExportXamDataGrid?.DataContext as ForecastParameterRowContainer;
            if (currentRow == null || rowContainer == null)
            {
                return;
            }
            var isDbResult = rowContainer.IsDbResult;
            // Inserting two rows at index 0 moves the exported grid down by two. Row 0 then takes
            // the title and row 1 takes the Database/Working label.
            e.CurrentWorksheet.Rows.Insert(0, 2);
            e.CurrentWorksheet.Rows[0].Cells[0].Value = currentRow.DisplayTitle;
            e.CurrentWorksheet.Rows[1].Cells[0].Value = isDbResult
                ? "Database: " + currentRow.SavedResults.DcaType + "/" + currentRow.SavedResults.TemplateName
                : "Working: " + currentRow.Results.DcaType + "/" + currentRow.Results.TemplateName;
        }

        /// <summary>
        /// Column headers are centred in the worksheet, while data cells are right-aligned by the
        /// cell handler.
        /// </summary>
        private void ExporterOnHeaderLabelExporting(object sender, Infragistics.Windows.DataPresenter.ExcelExporter.HeaderLabelExportingEventArgs e)
        {
            e.FormatSettings.HorizontalAlignment = HorizontalCellAlignment.Center;
        }

        /// <summary>
        /// Rows whose ForecastParameterRow has IsVisible false are left out of the workbook.
        /// Records with other data items are always exported.
        /// </summary>
        private void ExporterOnRecordExporting(object sender, Infragistics.Windows.DataPresenter.ExcelExporter.RecordExportingEventArgs e)
        {
            var dataRow = (e.Record as DataRecord)?.DataItem as ForecastParameterRow;
            if (dataRow == null)
            {
                return;
            }
            if (!dataRow.IsVisible)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Every cell is right-aligned. Only double values go on to the NaN and infinity check;
        /// other types are exported as they are.
        /// </summary>
        private void ExcelExporterOnCellExporting(object sender, Infragistics.Windows.DataPresenter.ExcelExporter.CellExportingEventArgs e)
        {
            e.FormatSettings.HorizontalAlignment = HorizontalCellAlignment.Right;
            if (!(e.Value is double))
            {
                return;
            }
            // Cancelling the cell keeps NaN or infinity out of the worksheet for that cell, while
            // finite doubles are written unchanged.
            if (double.IsNaN((double)e.Value) || double.IsInfinity((double)e.Value))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Word version of the Excel export. It follows the same selection, dialog and open
        /// sequence, but writes the title as paragraphs before the table and formats each cell as
        /// text.
        /// </summary>
        private void HandleSendDataSheetToWord(object source)
        {
            var myGrid = source as XamDataGrid;
            if (myGrid == null)
            {
                return;
            }
            var currentRow = DataContext as DcaSummaryResult;
            var rowContainer = myGrid.DataContext as ForecastParameterRowContainer;
            if (currentRow == null || rowContainer == null)
            {
                return;
            }
            var isDbResult = rowContainer.IsDbResult;
            var displayTitle = currentRow.DisplayTitle;
            var schedaData = isDbResult
                ? "Database: " + currentRow.SavedResults.DcaType + "/" + currentRow.SavedResults.TemplateName
                : "Working: " + currentRow.Results.DcaType + "/" + currentRow.Results.TemplateName;

            var initialFileName = Regex.Replace("Schedule " + displayTitle + " " + schedaData, @"[^a-zA-Z0-9_, ]", "_");
            myGrid.FieldLayoutSettings.SelectionTypeRecord = SelectionType.Default;
            try
            {
                const string ExtensionFilter = "Word(*.docx)|*.docx";
                var saveFileDialog = new SaveFileDialog
                {
                    InitialDirectory = DeclineCurveHelper.GetOfficeFilePath(string.Empty, "Word"),
                    AddExtension = true,
                    Filter = ExtensionFilter,
                    FileName = initialFileName
                };
                saveFileDialog.FileName = initialFileName + ".docx";
                var result = saveFileDialog.ShowDialog();
                if (result == true)
                {
                    myGrid.SelectedItems.Records.Clear();
                    myGrid.SelectedItems.Records.AddRange(myGrid.Records.ToArray()); // this will select all

                    DataPresenterWordWriter exporter = new DataPresenterWordWriter();

                    // This exporter does not use ExportXamDataGrid; its ExportStarted handler gets
                    // the grid from e.Source.
                    exporter.InitializeRecord += ExporterOnInitializeRecord;
                    exporter.CellExporting += ExporterOnCellExporting;
                    exporter.ExportStarted += ExporterOnExportStarted;
                    // Errors raised during the Word export are only traced. Process.Start still
                    // runs afterwards and opens whatever was written to the file.
                    try
                    {
                        exporter.Export(myGrid, saveFileDialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.Message);
                    }
                    exporter.InitializeRecord -= ExporterOnInitializeRecord;
                    exporter.CellExporting -= ExporterOnCellExporting;
                    exporter.ExportStarted -= ExporterOnExportStarted;

                    Process.Start(saveFileDialog.FileName);

                    // this will clean up prior selection
                    myGrid.ExecuteCommand(DataPresenterCommands.ClearAllSelected);
                }
            }
            catch (Exception)
            {
                // Reached when the dialog or opening the file throws. Export errors were already
                // handled by the inner catch.
                MessageBoxService.ShowErrorDialog(
                    "Unable to open Word", "Send to Word error");
            }
            // Record selection is switched back to None whether or not the export succeeded,
            // because this line runs after the try/catch.
            myGrid.FieldLayoutSettings.SelectionTypeRecord = SelectionType.None;
        }

        /// <summary>
        /// Writes the title and the Database/Working label as two paragraphs before the table. Any
        /// failure is traced, and the export goes on without them.
        /// </summary>
        private void ExporterOnExportStarted(object sender, Infragistics.Windows.DataPresenter.WordWriter.ExportStartedEventArgs e)
        {
            try
            {
                var currentRow = DataContext as DcaSummaryResult;
                // e.Source is the grid being exported, and its DataContext decides between
                // SavedResults and Results.
                var rowContainer = ((FrameworkElement)e.Source).DataContext as ForecastParameterRowContainer;
                if (currentRow == null || rowContainer == null)
                {
                    return;
                }
                var isDbResult = rowContainer.IsDbResult;
                var displayTitle = currentRow.DisplayTitle;
                var schedaData = isDbResult
                    ? "Database: " + currentRow.SavedResults.DcaType + "/" + currentRow.SavedResults.TemplateName
                    : "Working: " + currentRow.Results.DcaType + "/" + currentRow.Results.TemplateName;
                e.Writer.StartParagraph();
                e.Writer.AddTextRun(displayTitle);
                e.Writer.EndParagraph();
                e.Writer.StartParagraph();
                e.Writer.AddTextRun(schedaData);
                e.Writer.EndParagraph();
            }
            catch (Exception ee)
            {
                Trace.WriteLine(ee.Message);
            }
        }

        /// <summary>
        /// Replaces each cell's value with a formatted string. The Word table therefore shows text
        /// produced here rather than the grid's own display values.
        /// </summary>
        private void ExporterOnCellExporting(object sender, Infragistics.Windows.DataPresenter.WordWriter.CellExportingEventArgs e)
        {
            try
            {
                e.CellSettings.HorizontalAlignment = ParagraphAlignment.Right;
                // Ints and doubles share one path. For example, 12.3456789 becomes "12.34568", 42
                // becomes "42", and NaN becomes an empty string.
                if (e.Cell.Value is double || e.Cell.Value is int)
                {
                    var number = Convert.ToDouble(e.Cell.Value);
                    e.Value = double.IsNaN(number) ? string.Empty : number.ToString("0.#####");
                    return;
                }
                if (e.Cell.Value is DateTime)
                {
                    // Dates use the short date pattern "d" of the current culture.
                    e.Value = ((DateTime)e.Cell.Value).ToString("d");
                    return;
                }
                // Any other value uses ToString, and null becomes an empty string, so the cell is
                // never left without text.
                e.Value = e.Cell.Value == null ? string.Empty : e.Cell.Value.ToString();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Word counterpart of ExporterOnRecordExporting: a ForecastParameterRow with IsVisible
        /// false is skipped.
        /// </summary>
        private void ExporterOnInitializeRecord(object sender, Infragistics.Windows.DataPresenter.WordWriter.InitializeRecordEventArgs e)
        {
            var dataRow = (e.Record as DataRecord)?.DataItem as ForecastParameterRow;
            if (dataRow == null)
            {
                return;
            }
            if (!dataRow.IsVisible)
            {
                e.SkipRecord = true;
            }
        }

        /// <summary>
        /// Runs when a grid's field layout is set up. It registers the grid with the DcaViewModel
        /// and restores the column layout saved for its row container.
        /// </summary>
        private void DataPresenterBase_OnFieldLayoutInitialized(object sender, FieldLayoutInitializedEventArgs e)
        {
            var currentDcaRow = this.FindVisualAncestor<DcaView>()?.DataContext as DcaViewModel;
            if (currentDcaRow == null)
            {
                return;
            }

            var myDataGrid = sender as XamDataGrid;
            if (myDataGrid == null)
            {
                return;
            }

            // The Contains check keeps the list free of duplicates when the layout initializes
            // more than once for the same grid.
            if (!currentDcaRow.SummaryViewDataGrids.Contains(myDataGrid))
            {
                currentDcaRow.SummaryViewDataGrids.Add(myDataGrid);
            }
            
            var rowContainer = ((FrameworkElement)myDataGrid)?.DataContext as ForecastParameterRowContainer;
            if (rowContainer == null)
            {
                return;
            }

            // Database results restore SavedScheduleCustomization and return, while working
            // results use ScheduleCustomization. An empty string leaves the default layout in
            // place.
            if (rowContainer.IsDbResult)
            {
                if (!string.IsNullOrEmpty(rowContainer.SavedScheduleCustomization))
                {
                    myDataGrid.LoadCustomizations(rowContainer.SavedScheduleCustomization, CustomizationType.Layout);
                }
                return;
            }

            if (!string.IsNullOrEmpty(rowContainer.ScheduleCustomization))
            {
                myDataGrid.LoadCustomizations(rowContainer.ScheduleCustomization, CustomizationType.Layout);
            }
        }

        /// <summary>
        /// When the grid loads, each field in every field layout is auto-sized to its content.
        /// </summary>
        private void FrameworkElement_OnLoaded(object sender, RoutedEventArgs e)
        {
            var myDataGrid = sender as XamDataGrid;
            if (myDataGrid == null)
            {
                return;
            }
            foreach (FieldLayout fieldLayout in myDataGrid.FieldLayouts)
            {
                foreach (Field field in fieldLayout.Fields)
                {
                    field?.PerformAutoSize();
                }
            }
        }

        /// <summary>
        /// Saves the whole grid customization each time a field moves, into the property that
        /// FieldLayoutInitialized reads back for the same IsDbResult case.
        /// </summary>
        private void DataSummarySheetOnFieldPositionChanged(object sender, FieldPositionChangedEventArgs e)
        {
            var myDataGrid = sender as XamDataGrid;
            var rowContainer = ((FrameworkElement)myDataGrid)?.DataContext as ForecastParameterRowContainer;
            if (rowContainer == null)
            {
                return;
            }
            if (rowContainer.IsDbResult)
            {
                rowContainer.SavedScheduleCustomization = myDataGrid.SaveCustomizations();
                return;
            }
            rowContainer.ScheduleCustomization = myDataGrid.SaveCustomizations();
        }

        /// <summary>
        /// The field chooser's hosting ToolWindow, found by walking up from the chooser, is
        /// retitled "Column Chooser". Nothing changes if no such window is found.
        /// </summary>
        private void DataPresenterBaseOnFieldChooserOpening(object sender, FieldChooserOpeningEventArgs e)
        {
            var toolWindow = Infragistics.Windows.Utilities.GetAncestorFromType(e.FieldChooser, typeof(ToolWindow), false) as ToolWindow;
            if (toolWindow != null)
            {
                toolWindow.Title = "Column Chooser";
            }
        }

        /// <summary>
        /// Rewrites the copied cells as display text so the clipboard holds formatted strings
        /// instead of raw values.
        /// </summary>
        private void DataPresenterBaseOnClipboardCopying(object sender, ClipboardCopyingEventArgs e)
        {
            var myDataGrid = sender as XamDataGrid;
            if (myDataGrid == null)
            {
                return;
            }
            foreach (FieldLayout fieldLayout in myDataGrid.FieldLayouts)
            {
                foreach (Field field in fieldLayout.Fields)
                {
                    // A negative index means the field is not part of the copied data, so its
                    // column is skipped.
                    int sourceColumnIndex = e.GetSourceFieldIndex(field);
                    if (sourceColumnIndex < 0)
                    {
                        continue;
                    }

                    // e.Values is indexed by copied record, then by source column, and a null
                    // holder means there is no value to format.
                    for (int row = 0, n = e.RecordCount; row < n; row++)
                    {
                        CellValueHolder cellValueHolder = e.Values[row, sourceColumnIndex];
                        if (cellValueHolder == null)
                        {
                            continue;
                        }

                        // The checks are separate ifs, not else-ifs. Once a value has been turned
                        // into a string, none of the later type checks match, so each cell is
                        // converted at most once.
                        if (cellValueHolder.Value is double)
                        {
                            var val = (double)cellValueHolder.Value;
                            cellValueHolder.Value = val.ToString("0.#####");
                            cellValueHolder.IsDisplayText = true;
                        }
                        if (cellValueHolder.Value is int)
                        {
                            var val = (int)cellValueHolder.Value;
                            cellValueHolder.Value = val.ToString("0.#####");
                            cellValueHolder.IsDisplayText = true;
                        }
                        if (cellValueHolder.Value is DateTime)
                        {
                            var val = (DateTime)cellValueHolder.Value;
                            cellValueHolder.Value = val.ToString("d");
                            cellValueHolder.IsDisplayText = true;
                        }
                        // Enums are copied by name through ToString.
                        if (cellValueHolder.Value is Enum)
                        {
                            var val = cellValueHolder.Value;
                            cellValueHolder.Value = val.ToString();
                            cellValueHolder.IsDisplayText = true;
                        }
                    }
                }
            }
        }

        #endregion Private

    }

    /// <summary>
    /// Class to bind to the DataContext from the user control when used in windows/popups, etc...
    /// </summary>
    /// <example>   
    ///  DataContext="{Binding Data.SummarySheet.DataContext, Source={x:Reference SummarySheetControl}}"
    ///  The RowChooserControl is a user control and does not pass the DataContext to the children controls
    /// </example>
    public class DcaSummarySheetBindingProxy : Freezable
    {
        /// <summary>
        /// Freezable requires this factory method to create new instances, for example when the
        /// proxy is cloned.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new DcaSummarySheetBindingProxy();
        }

        /// <summary>
        /// Typed wrapper for DataProperty. A value that is not a DcaSummarySheet reads back as null
        /// because of the as cast.
        /// </summary>
        public DcaSummarySheet Data
        {
            get { return GetValue(DataProperty) as DcaSummarySheet; }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// Registered with no default and no callback. Bindings reach the sheet and its DataContext
        /// through this property.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(DcaSummarySheet), typeof(DcaSummarySheetBindingProxy));
    }
}
