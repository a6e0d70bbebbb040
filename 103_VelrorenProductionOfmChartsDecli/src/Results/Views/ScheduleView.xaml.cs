/*
 * Runs the schedule summary grid (XmDataGrid) inside a DcaView, with copy, Excel export and Word
 * export commands. On load it finds the DcaViewModel through the visual tree, restores saved grid
 * customizations, listens for view-model changes and asks for schedules. When a field layout
 * initializes, the columns are rebuilt from the bound ExpandoCollection: a parameter column, then
 * value/unit pairs grouped under a shared caption. Each command briefly turns on record selection,
 * selects every record, runs the copy or export with handlers that format values and filter out
 * hidden rows, then clears the selection and turns record selection off. Moving a field saves the
 * customizations back to the view model, and load and layout initialization apply them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DataPresenter.ExcelExporter;
using Infragistics.Windows.DataPresenter.WordWriter;
using Microsoft.Win32;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.DeclineCurves.Results.Rows;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Views;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results.Views
{
  /// <summary>
  /// Interaction logic for ScheduleView.xaml
  /// </summary>
  public partial class ScheduleView
  {
    #region Public Properties

    /// <summary>
    /// Created in the constructor. HandleCopyDataSheet acts only when the command parameter is a
    /// XamDataGrid and otherwise does nothing.
    /// </summary>
    public ICommand CopyDataSheetCommand { get; set; }

    public ICommand SendDataSheetToExcelCommand { get; set; }

    public ICommand SendDataSheetToWordCommand { get; set; }

    /// <summary>
    /// Set in OnLoaded from the DataContext of the nearest DcaView ancestor. It stays null when
    /// none is found, and then no property-change subscription is made.
    /// </summary>
    private DcaViewModel DcaViewModel { get; set; }
    #endregion

    #region Construction

    public ScheduleView()
    {
      // Init the commands before Initializing the component
      CopyDataSheetCommand = new RelayCommand(HandleCopyDataSheet);
      SendDataSheetToExcelCommand = new RelayCommand(HandleSendDataSheetToExcel);
      SendDataSheetToWordCommand = new RelayCommand(HandleSendDataSheetToWord);
      InitializeComponent();
      // The view-model lookup is deferred to Loaded because ancestors in the visual tree only
      // exist once the control is placed in a window.
      Loaded += OnLoaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      // The view model comes from the enclosing DcaView, not from this control's own DataContext.
      var dcaView = WPFUtility.FindVisualAncestor<DcaView>(XmDataGrid);
      DcaViewModel = dcaView?.DataContext as DcaViewModel;
      if (DcaViewModel == null)
      {
        return;
      }

      DcaViewModel.PropertyChanged += DcaViewModelOnPropertyChanged;

      // Reapplies the layout string saved by ScheduleGridOnFieldPositionChanged. It is skipped
      // when nothing was saved yet.
      if (!string.IsNullOrWhiteSpace(DcaViewModel.SummaryGridString))
      {
        XmDataGrid.LoadCustomizations(DcaViewModel.SummaryGridString, default(CustomizationType));
        XmDataGrid.AutoSizeGridFields();
      }

      DcaViewModel.UpdateSchedules(false);
    }

    private void DcaViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      if (XmDataGrid?.FieldLayouts == null || DcaViewModel == null)
        return;

      // All notifications are ignored unless the view model's DcaTabIndex is 1.
      if (DcaViewModel.DcaTabIndex != 1)
        return;

      if (e.PropertyName == "ClearScheduleGrid")
      {
        XmDataGrid.AutoSizeGridFields();
      }

      if (e.PropertyName == "Schedules")
      {
        // Clearing the layouts when Schedules changes lets the grid generate a fresh layout for
        // the new data, which in turn runs XamDataGridOnFieldLayoutInitialized.
        XmDataGrid.FieldLayouts?.Clear();
      }

      if (e.PropertyName == "LegendFont")
      {
        XmDataGrid.AutoSizeGridFields();
      }
    }

    #endregion

    #region Private / Internal Methods

    /// <summary>
    /// Attaches the ClipboardCopying formatter, selects every record, runs Copy, clears the
    /// selection, then disables record selection and detaches the handler. The handler must be
    /// attached before Copy runs, or raw values reach the clipboard.
    /// </summary>
    private void HandleCopyDataSheet(object source)
    {
      var grid = source as XamDataGrid;
      if (grid == null)
        return;

      grid.ClipboardCopying += DataPresenterBaseOnClipboardCopying;

      // Record selection is enabled only for the length of the operation. All three commands set
      // SelectionTypeRecord back to None when they finish.
      grid.FieldLayoutSettings.SelectionTypeRecord = Infragistics.Windows.Controls.SelectionType.Default;
      grid.SelectedItems.Records.Clear();

      foreach (var record in grid.Records)
      {
        record.IsSelected = true;
      }

      // Copy selected records
      grid.ExecuteCommand(DataPresenterCommands.Copy);

      // Clear selection
      grid.ExecuteCommand(DataPresenterCommands.ClearAllSelected);

      // Turn off record selection
      grid.FieldLayoutSettings.SelectionTypeRecord = Infragistics.Windows.Controls.SelectionType.None;

      grid.ClipboardCopying -= DataPresenterBaseOnClipboardCopying;
    }

    private void HandleSendDataSheetToExcel(object source)
    {
      var grid = source as XamDataGrid;
      if (grid == null)
        return;

      grid.FieldLayoutSettings.SelectionTypeRecord = Infragistics.Windows.Controls.SelectionType.Default;

      try
      {
        var saveFileDialog = new SaveFileDialog
        {
          InitialDirectory = DeclineCurveHelper.GetOfficeFilePath(string.Empty, "Excel"),
          AddExtension = true,
          Filter = "Excel(*.xlsx)|*.xlsx",
          FileName = ExportName
        };
        // Overrides the initializer's FileName so the dialog proposes "Dca Summary.xlsx".
        saveFileDialog.FileName = ExportName + ".xlsx";
        if (saveFileDialog.ShowDialog() == true)
        {
          grid.SelectedItems.Records.Clear();

          foreach (var record in grid.Records)
          {
            record.IsSelected = true;
          }

          // A new exporter is made for each export, so its handlers are attached and then detached
          // around this single Export call.
          var exporter = new DataPresenterExcelExporter();
          exporter.CellExporting += ExcelExporterOnCellExporting;
          exporter.RecordExporting += ExporterOnRecordExporting;
          exporter.HeaderLabelExporting += ExporterOnHeaderLabelExporting;
          exporter.ExportEnding += ExporterOnExportEnding;
          exporter.Export((DataPresenterBase)grid, saveFileDialog.FileName, Infragistics.Documents.Excel.WorkbookFormat.Excel2007);

          exporter.CellExporting -= ExcelExporterOnCellExporting;
          exporter.RecordExporting -= ExporterOnRecordExporting;
          exporter.HeaderLabelExporting -= ExporterOnHeaderLabelExporting;
          exporter.ExportEnding -= ExporterOnExportEnding;

          // Opens the written file with the shell's associated program. If that fails, the catch
          // shows the Excel error even though the file already exists.
          Process.Start(saveFileDialog.FileName);

          grid.ExecuteCommand(DataPresenterCommands.ClearAllSelected);
        }
      }
      catch (Exception)
      {
        // One message covers failures from the dialog, the export and the launch. Record selection
        // is still turned off after the catch.
        DeclineCurvesAnalysis.MessageBoxService.ShowErrorDialog("Unable to open Excel", "Send to Excel error");
      }
      // Turn off record selection
      grid.FieldLayoutSettings.SelectionTypeRecord = Infragistics.Windows.Controls.SelectionType.None;
    }

    private void ExporterOnExportEnding(object sender, Infragistics.Windows.DataPresenter.ExcelExporter.ExportEndingEventArgs e)
    {
      // Runs once the worksheet is complete and calls Rows.Remove(1, 1) on it.
      e.CurrentWorksheet.Rows.Remove(1, 1);
    }

    /// <summary>
    /// A record whose data item wraps a dictionary is exported only if that dictionary has an
    /// "Options" entry whose ParameterOption.IsVisible is true. Records without such a dictionary
    /// are exported unchanged.
    /// </summary>
    private void ExporterOnRecordExporting(object sender, Infragistics.Windows.DataPresenter.ExcelExporter.RecordExportingEventArgs e)
    {
      var enumerableObjectWrapper = (e.Record as DataRecord)?.DataItem as EnumerableObjectWrapper;

      if (enumerableObjectWrapper?.Items is IDictionary<string, object> item)
      {
        object parameter;
        if (!item.TryGetValue("Options", out parameter))
        {
          e.Cancel = true;
          return;
        }
        if (!((ParameterOption)parameter).IsVisible)
          e.Cancel = true;
      }
    }

    private void ExporterOnHeaderLabelExporting(object sender, Infragistics.Windows.DataPresenter.ExcelExporter.HeaderLabelExportingEventArgs e)
    {
      e.FormatSettings.HorizontalAlignment = Infragistics.Documents.Excel.HorizontalCellAlignment.Center;
    }

    /// <summary>
    /// Every cell is right-aligned, and string values are converted to typed cells using the
    /// current culture. For example, "12.5" becomes the number 12.5. A string that parses as NaN
    /// cancels the cell. A non-numeric string that parses as a date becomes a DateTime. Anything
    /// else stays text.
    /// </summary>
    private void ExcelExporterOnCellExporting(object sender, Infragistics.Windows.DataPresenter.ExcelExporter.CellExportingEventArgs e)
    {
      e.FormatSettings.HorizontalAlignment = Infragistics.Documents.Excel.HorizontalCellAlignment.Right;
      if (!(e.Value is string))
        return;

      double result;
      if (double.TryParse((string)e.Value, out result))
      {
        if (double.IsNaN(result))
        {
          e.Cancel = true;
        }
        else
        {
          e.Value = result;
        }
      }
      else
      {
        DateTime dateValue;
        if (DateTime.TryParse((string)e.Value, out dateValue))
        {
          e.Value = dateValue;
        }
      }
    }

    private void HandleSendDataSheetToWord(object source)
    {
      var grid = source as XamDataGrid;
      if (grid == null)
        return;

      grid.FieldLayoutSettings.SelectionTypeRecord = Infragistics.Windows.Controls.SelectionType.Default;

      try
      {
        var saveFileDialog = new SaveFileDialog
        {
          InitialDirectory = DeclineCurveHelper.GetOfficeFilePath(string.Empty, "Word"),
          AddExtension = true,
          Filter = "Word(*.docx)|*.docx",
          FileName = ExportName
        };
        // Same as the Excel path, so the proposed name is "Dca Summary.docx".
        saveFileDialog.FileName = ExportName + ".docx";
        if (saveFileDialog.ShowDialog() == true)
        {
          grid.SelectedItems.Records.Clear();

          foreach (var record in grid.Records)
          {
            record.IsSelected = true;
          }

          // Same flow as the Excel export, but with the Word writer and its own record and cell
          // handlers.
          var writer = new DataPresenterWordWriter();
          writer.InitializeRecord += ExporterOnInitializeRecord;
          writer.CellExporting += ExporterOnCellExporting;
          writer.Export(grid, saveFileDialog.FileName);

          writer.InitializeRecord -= ExporterOnInitializeRecord;
          writer.CellExporting -= ExporterOnCellExporting;

          Process.Start(saveFileDialog.FileName);

          grid.ExecuteCommand(DataPresenterCommands.ClearAllSelected);
        }
      }
      catch (Exception)
      {
        MessageBoxService.ShowErrorDialog("Unable to open Word", "Send to Word error");
      }
      // Turn off record selection
      grid.FieldLayoutSettings.SelectionTypeRecord = Infragistics.Windows.Controls.SelectionType.None;
    }

    /// <summary>
    /// Sets the text written for each Word cell. Double and int values are printed with at most
    /// five decimals, so 3.1415926 becomes "3.14159" and 2.0 becomes "2". NaN becomes empty,
    /// DateTime uses the short date pattern, null becomes empty, and other values use ToString.
    /// Exceptions are only traced, so the export continues.
    /// </summary>
    private void ExporterOnCellExporting(object sender, Infragistics.Windows.DataPresenter.WordWriter.CellExportingEventArgs e)
    {
      try
      {
        e.CellSettings.HorizontalAlignment = Infragistics.Documents.Word.ParagraphAlignment.Right;
        if (e.Cell.Value is double || e.Cell.Value is int)
        {
          var number = Convert.ToDouble(e.Cell.Value);
          e.Value = double.IsNaN(number) ? string.Empty : number.ToString("0.#####");
        }
        else if (e.Cell.Value is DateTime)
        {
          e.Value = ((DateTime)e.Cell.Value).ToString("d");
        }
        else
        {
          e.Value = e.Cell.Value == null ? String.Empty : e.Cell.Value.ToString();
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// The record at index 0 is always skipped in Word output. The remaining records follow the
    /// same "Options" visibility rule as the Excel export.
    /// </summary>
    private void ExporterOnInitializeRecord(object sender, Infragistics.Windows.DataPresenter.WordWriter.InitializeRecordEventArgs e)
    {
      if (e.Record.Index == 0)
      {
        e.SkipRecord = true;
        return;
      }

      var enumerableObjectWrapper = (e.Record as DataRecord)?.DataItem as EnumerableObjectWrapper;

      if (enumerableObjectWrapper?.Items is IDictionary<string, object> item)
      {
        object parameter;
        if (!item.TryGetValue("Options", out parameter))
        {
          e.SkipRecord = true;
          return;
        }

        if (!((ParameterOption)parameter).IsVisible)
          e.SkipRecord = true;
      }
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the name of the export.
    /// </summary>
    /// <value>
    /// The name of the export.
    /// </value>
    public string ExportName => "Dca Summary";
    #endregion

    #region Private / Internal Methods

    private void ScheduleMenuOnClick(object sender, RoutedEventArgs e)
    {
      RunRowSelector();
    }

    /// <summary>
    /// Opens a modeless, topmost RowChooser that shares the DcaView's DataContext, so its choices
    /// act on the same view model.
    /// </summary>
    public void RunRowSelector()
    {
      var dcaView = WPFUtility.FindVisualAncestor<DcaView>(this);
      var chooser = new RowChooser(false)
      {
        DataContext = dcaView.DataContext
      };

      // Sets the chooser's native owner to the process main window, which gives CenterOwner a
      // window to centre over.
      var owner = new System.Windows.Interop.WindowInteropHelper(chooser) { Owner = Process.GetCurrentProcess().MainWindowHandle };
      chooser.Topmost = true;
      chooser.ShowInTaskbar = false;
      chooser.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      chooser.Show();
    }

    /// <summary>
    /// Rebuilds the columns whenever the grid's data source is an ExpandoCollection. Column 0
    /// becomes a "Parameters" group bound to Items.Parameter. The remaining columns are read in
    /// pairs, a value then a unit, each pair grouped under the value column's caption. For example,
    /// five columns produce Parameters, a group from columns 1 and 2, and a group from columns 3
    /// and 4.
    /// </summary>
    private void XamDataGridOnFieldLayoutInitialized(object sender, FieldLayoutInitializedEventArgs e)
    {
      var xamDataGrid = sender as XamDataGrid;
      var collection = (xamDataGrid)?.DataSource as Results.Models.ExpandoCollection;

      if (collection == null)
        return;

      // New items go into the first layout only, after every layout has been emptied.
      var fieldLayout = xamDataGrid.FieldLayouts.First();

      foreach (var layout in xamDataGrid.FieldLayouts)
      {
        layout.Fields.Clear();
        layout.FieldItems.Clear();
      }
      
      var columns = collection.Columns;
      // With no columns, the layouts are left empty.
      if (columns.Count == 0)
        return;

      var group = new FieldGroup { Label = "Parameters", AllowCollapsing = false, Width = FieldLength.Auto };
      var field = new Field
      {
        Name = columns[0].ColumnName,
        Label = columns[0].Caption,
        DataType = typeof(object),
        AllowHiding = AllowFieldHiding.Never,
        CellValuePresenterStyle = (System.Windows.Style)xamDataGrid.FindResource("RightCellAlignment"),
        BindingType = BindingType.UseAlternateBinding,
        AlternateBinding = new Binding
        {
          Path = new PropertyPath("Items.Parameter")
        },
      };
          
      group.Children.Add(field);
      
      fieldLayout.FieldItems.Add(group);

      // Index i is the value column and i + 1 its unit column, so the step is 2.
      for (int i = 1; i < columns.Count; i += 2)
      {
        var group1 = new FieldGroup { Label = columns[i].Caption, AllowCollapsing = false, Width = FieldLength.Auto };
        var childField = new Field
        {
          Name = columns[i].ColumnName,
          Label = "Values",
          AllowHiding = AllowFieldHiding.Never,
          DataType = typeof(object),
          Width = new FieldLength(1, FieldLengthUnitType.Star),
          CellValuePresenterStyle = (System.Windows.Style)xamDataGrid.FindResource("RightCellAlignmentNoRightBorder"),
          BindingType = BindingType.UseAlternateBinding,
          AlternateBinding = new Binding
          {
            Path = new PropertyPath("Items." + columns[i].ColumnName)
          },
        };
        var childField1 = new Field
        {
          Name = columns[i + 1].ColumnName,
          Label = "Units",
          DataType = typeof(object),
          Width = FieldLength.Auto,
          AllowHiding = AllowFieldHiding.Never,
          CellValuePresenterStyle = (System.Windows.Style)xamDataGrid.FindResource("RightCellAlignment"),
          BindingType = BindingType.UseAlternateBinding,
          AlternateBinding = new Binding
          {
            Path = new PropertyPath("Items." + columns[i + 1].ColumnName),
          },
        };

        group1.Children.Add(childField);
        group1.Children.Add(childField1);

        fieldLayout.FieldItems.Add(group1);
      }

      e.FieldLayout.FieldSettings.AllowEdit = false;
      e.FieldLayout.FieldSettings.LabelPresenterStyle = (System.Windows.Style)xamDataGrid.FindResource("NoLabelPresenter");
      // Each group's width is set to its label's rendered pixel width plus 6. The Parameters group
      // is measured using the longer text "Cumulative @ Reporting Date", while its label stays
      // "Parameters".
      foreach (var item in e.FieldLayout.FieldItems)
      {
        var labelText = (string)item.Label;
        if (labelText == "Parameters")
        {
          labelText = "Cumulative @ Reporting Date";
        }

        var formattedText = labelText.ToFormattedText(xamDataGrid);
        item.Width = new FieldLength((formattedText.Width + 6), FieldLengthUnitType.Pixel);
      }

      var dcaView = WPFUtility.FindVisualAncestor<DcaView>(xamDataGrid);

      if (dcaView != null)
      {
        // Saved customizations are loaded after the rebuild so the user's arrangement replaces the
        // default widths and order.
        if (dcaView.DataContext is DcaViewModel dcaViewModel && !string.IsNullOrEmpty(dcaViewModel.SummaryGridString))
        {
          xamDataGrid.LoadCustomizations(dcaViewModel.SummaryGridString, default(CustomizationType));
        }
      }
    }
    
    /// <summary>
    /// Saves the arrangement after each field move. OnLoaded and
    /// XamDataGridOnFieldLayoutInitialized read this string back.
    /// </summary>
    private void ScheduleGridOnFieldPositionChanged(object sender, FieldPositionChangedEventArgs e)
    {
      var grid = sender as XamDataGrid;
      if (grid == null)
        return;

      var dcaView = WPFUtility.FindVisualAncestor<DcaView>(grid);
      var dcaViewModel = dcaView.DataContext as DcaViewModel;
      if (dcaViewModel == null)
        return;

      dcaViewModel.SummaryGridString = grid.SaveCustomizations();
    }

    private void XmDataGridOnFieldChooserOpening(object sender, FieldChooserOpeningEventArgs e)
    {
      // Hides the group selector and renames the chooser window's title.
      e.FieldChooser.FieldGroupSelectorVisibility = Visibility.Collapsed;
      var toolWindow = Infragistics.Windows.Utilities.GetAncestorFromType(e.FieldChooser, typeof(Infragistics.Windows.Controls.ToolWindow), false) as Infragistics.Windows.Controls.ToolWindow;
      if (toolWindow != null)
      {
        toolWindow.Title = "Column Chooser";
      }
    }

    /// <summary>
    /// Attached only while HandleCopyDataSheet copies. Copied values that are not already display
    /// text are converted to strings. Doubles and ints use "0.#####", so 0.1234567 becomes
    /// "0.12346" and 42 becomes "42". DateTime uses the short date pattern, and enums use their
    /// name. Each converted value is marked IsDisplayText so the clipboard takes the string as is.
    /// </summary>
    private void DataPresenterBaseOnClipboardCopying(object sender, ClipboardCopyingEventArgs e)
    {
      var xamDataGrid = sender as XamDataGrid;
      if (xamDataGrid == null)
        return;

      foreach (var fieldLayout in xamDataGrid.FieldLayouts)
      {
        foreach (var field in fieldLayout.Fields)
        {
          // A negative index means the field is not among the copied columns, so it is skipped.
          int fieldIndex = e.GetSourceFieldIndex(field);
          if (fieldIndex >= 0)
          {
            for (int j = 0, count = e.RecordCount; j < count; j++)
            {
              var value = e.Values[j, fieldIndex];

              if (value != null && !value.IsDisplayText)
              {
                if (value.Value is double)
                {
                  var dv = (double)value.Value;
                  value.Value = dv.ToString("0.#####");
                  value.IsDisplayText = true;
                }
                if (value.Value is int)
                {
                  var iv = (int)value.Value;
                  value.Value = iv.ToString("0.#####");
                  value.IsDisplayText = true;
                }
                if (value.Value is DateTime)
                {
                  var dt = (DateTime)value.Value;
                  value.Value = dt.ToString("d");
                  value.IsDisplayText = true;
                }

                if (value.Value is Enum)
                {
                  value.Value = value.Value.ToString();
                  value.IsDisplayText = true;
                }
              }
            }
          }
        }
      }
    }
    #endregion
  }
}
