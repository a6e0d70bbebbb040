// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: what the
// report grid (106) uses of the presenter, its layouts, fields, records and cells. Nothing is drawn:
// layouts are initialized when the host calls NotifyFieldLayoutInitializing; sizing is a no-op.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public abstract partial class DataPresenterBase
    {
        /// <summary>The cell with the keyboard focus, if any.</summary>
        public Cell ActiveCell { get; set; }

        /// <summary>The first field layout, made on first use when there is none.</summary>
        public FieldLayout DefaultFieldLayout
        {
            get
            {
                if (FieldLayouts.Count == 0)
                {
                    FieldLayouts.Add(new FieldLayout { DataPresenter = this });
                }

                return FieldLayouts[0];
            }
        }
    }

    public partial class XamDataGrid
    {
        public event EventHandler<FieldLayoutInitializingEventArgs> FieldLayoutInitializing;

        /// <summary>Tells FieldLayoutInitializing for a layout about to be used.</summary>
        public void NotifyFieldLayoutInitializing(FieldLayout layout)
        {
            layout.DataPresenter = this;
            FieldLayoutInitializing?.Invoke(this, new FieldLayoutInitializingEventArgs(layout));
        }
    }

    public partial class FieldLayout
    {
        public FieldLayoutSettings Settings { get; set; } = new FieldLayoutSettings();

        public FieldSettings FieldSettings { get; set; } = new FieldSettings();

        public DataPresenterBase DataPresenter { get; internal set; }

        /// <summary>The layout's summaries (SummaryDefinitions in the library's own layout).</summary>
        public ObservableCollection<SummaryDefinition> SummaryDefinitions { get; } = new ObservableCollection<SummaryDefinition>();
    }

    public partial class FieldLayoutSettings
    {
        public RecordSelectorLocation RecordSelectorLocation { get; set; }

        public RecordFilterAction FilterAction { get; set; }
    }

    public partial class FieldSettings
    {
        public FieldAutoSizeOptions AutoSizeOptions { get; set; }

        public FieldAutoSizeScope AutoSizeScope { get; set; }

        public FieldLength Width { get; set; }

        public LabelClickAction LabelClickAction { get; set; }

        public bool? AllowEdit { get; set; }

        public Style LabelPresenterStyle { get; set; }

        public CellContentAlignment CellContentAlignment { get; set; }

        public double CellMaxWidth { get; set; }

        public CellClickAction CellClickAction { get; set; }
    }

    public partial class Field : FieldItem
    {
        private readonly ObservableCollection<CellBinding> cellBindings = new ObservableCollection<CellBinding>();

        public Field()
        {
        }

        public Field(string name)
        {
            Name = name;
        }

        public BindingType BindingType { get; set; }

        public BindingBase AlternateBinding { get; set; }

        public object Tag { get; set; }

        public SortStatus SortStatus { get; set; }

        public AllowFieldFixing AllowFixing { get; set; }

        public FieldGroupByMode GroupByMode { get; set; }

        public ObservableCollection<CellBinding> CellBindings
        {
            get { return cellBindings; }
        }

        /// <summary>Sizes the field to its contents; nothing is measured here.</summary>
        public void PerformAutoSize()
        {
        }
    }

    public partial class TextField : Field
    {
    }

    public partial class NumericField : Field
    {
    }

    public partial class DateTimeField : Field
    {
    }

    public abstract partial class Record
    {
        /// <summary>The record's position among its siblings.</summary>
        public int Index { get; set; }
    }

    public partial class DataRecord
    {
        public CellCollection Cells { get; } = new CellCollection();
    }

    public partial class CellCollection : Collection<Cell>
    {
    }

    public partial class Cell
    {
        public Cell(Field field, object value)
        {
            Field = field;
            Value = value;
        }

        public Field Field { get; }

        public object Value { get; set; }

        /// <summary>The value as the field shows it; the value itself here.</summary>
        public object ConvertedValue
        {
            get { return Value; }
        }
    }

    /// <summary>A row that groups the records sharing a value of the grouped field.</summary>
    public partial class GroupByRecord : Record
    {
        public GroupByRecord(DataPresenterBase dataPresenter)
        {
            DataPresenter = dataPresenter;
        }

        public DataPresenterBase DataPresenter { get; }

        /// <summary>The layout of the records it groups.</summary>
        public FieldLayout FieldLayout { get; set; }

        public RecordCollection ChildRecords { get; } = new RecordCollection();
    }

    /// <summary>The row of a layout's field labels.</summary>
    public partial class HeaderRecord : Record
    {
        public HeaderRecord(FieldLayout fieldLayout)
        {
            FieldLayout = fieldLayout;
        }

        public FieldLayout FieldLayout { get; }

        public DataPresenterBase DataPresenter
        {
            get { return FieldLayout?.DataPresenter; }
        }
    }

    public partial class LabelPresenter
    {
        public Field Field { get; set; }
    }

    public static partial class DataPresenterCommands
    {
        public static readonly RoutedCommand StartEditMode = new RoutedCommand("StartEditMode", typeof(DataPresenterCommands));
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public partial class FieldLayoutInitializingEventArgs : RoutedEventArgs
    {
        public FieldLayoutInitializingEventArgs(FieldLayout fieldLayout)
        {
            FieldLayout = fieldLayout;
        }

        public FieldLayout FieldLayout { get; }
    }
}
