// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: the data
// grid, a plain control (its members sit on the presenter base, as in the library). It keeps one
// record per item of its DataSource, the field layouts given
// in XAML and a record selection; Copy puts the selected items, one a line, on the clipboard.
// Nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]

namespace Infragistics.Windows.DataPresenter
{
    public abstract partial class DataPresenterBase : Control
    {
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(
            "DataSource", typeof(IEnumerable), typeof(DataPresenterBase), new FrameworkPropertyMetadata(null));

        private readonly SelectedItemHolder selectedItems = new SelectedItemHolder();

        private readonly ObservableCollection<FieldLayout> fieldLayouts = new ObservableCollection<FieldLayout>();

        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public ObservableCollection<FieldLayout> FieldLayouts
        {
            get { return fieldLayouts; }
        }

        /// <summary>One record per item of the DataSource, in its order (a dictionary item wrapped).</summary>
        public IList<Record> Records
        {
            get
            {
                return (DataSource ?? new object[0]).Cast<object>()
                    .Select((item, i) => (Record)new DataRecord(item is IDictionary<string, object> ? new EnumerableObjectWrapper((IEnumerable)item) : item) { Index = i })
                    .ToList();
            }
        }

        public SelectedItemHolder SelectedItems
        {
            get { return selectedItems; }
        }

        public bool ExecuteCommand(RoutedCommand command)
        {
            if (command == DataPresenterCommands.ClearAllSelected)
            {
                selectedItems.Records.Clear();
                return true;
            }

            if (command != DataPresenterCommands.Copy || selectedItems.Records.Count == 0)
            {
                return false;
            }

            Clipboard.SetText(CopyText(selectedItems.Records));
            return true;
        }
    }

    public partial class XamDataGrid : DataPresenterBase
    {
    }

    public partial class SelectedItemHolder
    {
        private readonly RecordCollection records = new RecordCollection();

        public RecordCollection Records
        {
            get { return records; }
        }
    }

    public partial class RecordCollection : List<Record>
    {
    }

    public abstract partial class Record
    {
    }

    public partial class DataRecord : Record
    {
        public DataRecord(object dataItem)
        {
            DataItem = dataItem;
        }

        public object DataItem { get; }
    }

    public static partial class DataPresenterCommands
    {
        public static readonly RoutedCommand Copy = new RoutedCommand("Copy", typeof(DataPresenterCommands));
    }

    [ContentProperty("Fields")]
    public partial class FieldLayout
    {
        private readonly Collection<Field> fields = new Collection<Field>();

        public Collection<Field> Fields
        {
            get { return fields; }
        }
    }

    public partial class Field
    {
        public string Name { get; set; }

        public FieldSettings Settings { get; set; }
    }

    public partial class FieldSettings
    {
        public System.Type EditorType { get; set; }

        public Style EditorStyle { get; set; }
    }
}
