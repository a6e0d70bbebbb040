/*
 * Builds an Infragistics DataPresenter field for one report column. It picks a text, numeric or
 * date-time field from the column view model's value type and date flag. The field reads each
 * value through an alternate binding to the cell at ColumnIndex in the record's Cells collection.
 * Its label, alignment, background and, for numeric fields, editor mask are bound to view models,
 * so later changes there reach the grid. The constructor only stores its arguments, and AddField
 * works from the view model passed in rather than the stored ColumnViewModel.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Velroren.Production.Ofm.Charts.Report.Converters;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Charts.Report.ViewModel;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Ofm.Charts.Report.Builder
{
    public class ReportVariableColumn : IReportColumn
    {
        public GridColumnBaseViewModel ColumnViewModel { get; set; }
        public ReportViewModel ReportViewModel { get; }
        public int ColumnIndex { get; }

        public ReportVariableColumn(ReportVariableViewModel columnViewModel, ReportViewModel viewModel, int columnIndex)
        {
            ColumnViewModel = columnViewModel;
            ReportViewModel = viewModel;
            ColumnIndex = columnIndex;
        }

        public Field AddField(GridColumnBaseViewModel columnViewModel)
        {
            Field field;
            // Strings get a TextField; otherwise IsDateType decides, so a Date value type without
            // IsDateType still becomes a NumericField.
            if (columnViewModel.ValueType == ValueType.String)
            {
                field = new TextField();
            }
            else
            {
                field = !columnViewModel.IsDateType ? new NumericField() : (Field)new DateTimeField();
            }
            // The name is built from the index, e.g. index 3 gives "Column3", so names repeat if
            // two columns share an index.
            field.Name = "Column" + ColumnIndex;
            // One binding object serves both label and tooltip, so both show LabelText.
            var bind = new Binding("LabelText") { Source = columnViewModel };
            BindingOperations.SetBinding(field, FieldItem.LabelProperty, bind);
            BindingOperations.SetBinding(field, FieldItem.ToolTipProperty, bind);
            bind = new Binding("LabelAlignment")
            {
                Source = columnViewModel,
                Converter = new StringToTextAlignmentConverter()
            };
            BindingOperations.SetBinding(field, FieldItem.LabelTextAlignmentProperty, bind);
            field.Tag = columnViewModel;
            // With this binding type, the field takes its value from AlternateBinding instead of
            // looking it up by name.
            field.BindingType = BindingType.UseAlternateBinding;
            // The cell member is chosen by the same test as the field type, e.g. index 3 with a
            // date column binds "Cells[3].DateTimeValue".
            if (columnViewModel.ValueType == ValueType.String)
            {
                field.AlternateBinding = new Binding("Cells[" + ColumnIndex + "].StringValue") {  };
            }
            else
            {
                field.AlternateBinding = columnViewModel.IsDateType ? new Binding("Cells[" + ColumnIndex + "].DateTimeValue") { } : new Binding("Cells[" + ColumnIndex + "].DataValue") { };
            }
           
            field.AllowFixing = AllowFieldFixing.Near;
            field.GroupByMode = columnViewModel.KeyType == KeyType.Date ? FieldGroupByMode.Date : FieldGroupByMode.Default;           
            field.CellBindings.Clear();
            // The background merges the column's brush with the cell's own CurrentBrush. The
            // second binding has no Source, so its path starts at DataItem.
            var binding = new MultiBinding { Converter = new BackgroundToBrush() };
            binding.Bindings.Add(new Binding("BackgroundBrush") { Source = columnViewModel });
            binding.Bindings.Add(new Binding("DataItem.Cells[" + ColumnIndex + "].CurrentBrush"));
            var binding1 = new CellBinding
            {
                Property = "Background",
                Target = CellBindingTarget.CellValuePresenter,
                Binding = binding,
            };
            field.CellBindings.Add(binding1);
            binding1 = new CellBinding
            {
                Property = "HorizontalContentAlignment",
                Target = CellBindingTarget.CellValuePresenter,
                Binding =
                    new Binding("Alignment") { Converter = new HorizontalAlignmentConverter(), Source = columnViewModel }
            };
            field.CellBindings.Add(binding1);
            binding1 = new CellBinding
            {
                Property = "HorizontalAlignment",
                Target = CellBindingTarget.CellValuePresenter,
                Binding = new Binding("StretchAlignment") { Source = columnViewModel}
            };
            field.CellBindings.Add(binding1);

            if (field is NumericField)
            {
                // varColumn is null for other view model types, and the ?. operator keeps building
                // the binding from throwing.
                var varColumn = columnViewModel as ReportVariableViewModel;
                // The container variable's ReportDecimals goes through the converter into the
                // editor mask.
                var cellBinding = new CellBinding
                {
                    Property = "Mask",
                    Target = CellBindingTarget.Editor,
                    Binding = new Binding("ReportDecimals")
                    {
                        Converter = new NumericPrecisionConverter(),
                        Source = varColumn?.ContainerVariable
                    },
                };
                field.CellBindings.Add(cellBinding);
            }
            return field;
        }
    }
}
