// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: what 103's
// decline-curve result grids use besides the rest of this stand-in: the event raised before the
// column chooser opens, with the chooser (a plain control; the stand-in grid shows no chooser, so
// nothing raises it here); the event raised when a copy to the clipboard has gathered its values,
// which its handlers may change; a record's value of a field; field groups, field settings and
// widths kept as set; record selection; the wrapper the grid puts around items that are lists of
// values (Items); clearing the selection.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public abstract partial class DataPresenterBase
    {
        public event EventHandler<FieldChooserOpeningEventArgs> FieldChooserOpening;

        public event EventHandler<ClipboardCopyingEventArgs> ClipboardCopying;

        /// <summary>
        /// The text a copy puts on the clipboard: with fields, a line a record of its fields' values
        /// (tab-separated, as the ClipboardCopying handlers leave them); without, the items.
        /// </summary>
        private string CopyText(IList<Record> records)
        {
            var fields = FieldLayouts.SelectMany(l => l.Fields).ToList();
            if (fields.Count == 0)
            {
                return string.Join("\r\n", records.OfType<DataRecord>().Select(r => r.DataItem));
            }

            var args = new ClipboardCopyingEventArgs(records, fields);
            ClipboardCopying?.Invoke(this, args);
            return string.Join("\r\n", Enumerable.Range(0, args.RecordCount)
                .Select(r => string.Join("\t", Enumerable.Range(0, fields.Count).Select(c => Convert.ToString(args.Values[r, c]?.Value)))));
        }
    }

    public partial class XamDataGrid
    {
        /// <summary>Takes in a saved layout, of every kind.</summary>
        public void LoadCustomizations(string customizations)
        {
            LoadCustomizations(customizations, CustomizationType.All);
        }
    }

    public abstract partial class Record
    {
        public bool IsSelected { get; set; }
    }

    public partial class FieldLayoutSettings
    {
        public Infragistics.Windows.Controls.SelectionType SelectionTypeRecord { get; set; }
    }

    public partial class FieldLayout
    {
        /// <summary>The fields and field groups laid out, in order.</summary>
        public System.Collections.ObjectModel.ObservableCollection<FieldItem> FieldItems { get; } = new System.Collections.ObjectModel.ObservableCollection<FieldItem>();
    }

    /// <summary>A group of fields under one label.</summary>
    public partial class FieldGroup : FieldItem
    {
        public bool AllowCollapsing { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<FieldItem> Children { get; } = new System.Collections.ObjectModel.ObservableCollection<FieldItem>();
    }

    public partial class FieldItem
    {
        public object Label
        {
            get { return GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public FieldLength Width { get; set; }
    }

    public partial class Field
    {
        public Type DataType { get; set; }

        public AllowFieldHiding AllowHiding { get; set; }

        public Style CellValuePresenterStyle { get; set; }
    }

    public enum AllowFieldHiding
    {
        Default,
        Never,
        Always
    }

    public enum FieldLengthUnitType
    {
        Auto,
        Pixel,
        Star
    }

    public partial struct FieldLength
    {
        public FieldLength(double value, FieldLengthUnitType unitType)
            : this(value)
        {
            UnitType = unitType;
            IsAuto = unitType == FieldLengthUnitType.Auto;
        }

        public FieldLengthUnitType UnitType { get; private set; }
    }

    /// <summary>The item of a record whose data item is a list of values (such as a dictionary).</summary>
    public class EnumerableObjectWrapper
    {
        public EnumerableObjectWrapper(System.Collections.IEnumerable items)
        {
            Items = items;
        }

        public System.Collections.IEnumerable Items { get; }
    }

    public static partial class DataPresenterCommands
    {
        public static readonly System.Windows.Input.RoutedCommand ClearAllSelected = new System.Windows.Input.RoutedCommand("ClearAllSelected", typeof(DataPresenterCommands));
    }

    public partial class DataRecord
    {
        /// <summary>The record's value of a field: its cell, else the item's member or key of the field's name.</summary>
        public object GetCellValue(Field field)
        {
            var cell = Cells.FirstOrDefault(c => c.Field == field);
            if (cell != null)
            {
                return cell.Value;
            }

            var dictionary = (DataItem as EnumerableObjectWrapper)?.Items as IDictionary<string, object> ?? DataItem as IDictionary<string, object>;
            if (dictionary != null)
            {
                object value;
                return dictionary.TryGetValue(field.Name, out value) ? value : null;
            }

            return DataItem == null || field.Name == null ? null : TypeDescriptor.GetProperties(DataItem)[field.Name]?.GetValue(DataItem);
        }
    }

    /// <summary>A copied value and whether it is already the text to copy.</summary>
    public class CellValueHolder
    {
        public CellValueHolder(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public bool IsDisplayText { get; set; }
    }

    /// <summary>The column chooser of a grid.</summary>
    public partial class FieldChooser : Control
    {
        public Visibility FieldGroupSelectorVisibility { get; set; }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public partial class FieldChooserOpeningEventArgs : RoutedEventArgs
    {
        public FieldChooserOpeningEventArgs(FieldChooser fieldChooser)
        {
            FieldChooser = fieldChooser;
        }

        public FieldChooser FieldChooser { get; }
    }

    /// <summary>The values of a copy: a row a record, a column a field.</summary>
    public class ClipboardCopyingEventArgs : CancelEventArgs
    {
        private readonly IList<Field> fields;

        public ClipboardCopyingEventArgs(IList<Record> records, IList<Field> fields)
        {
            this.fields = fields;
            RecordCount = records.Count;
            Values = new CellValueHolder[records.Count, fields.Count];
            for (var r = 0; r < records.Count; r++)
            {
                for (var c = 0; c < fields.Count; c++)
                {
                    Values[r, c] = new CellValueHolder((records[r] as DataRecord)?.GetCellValue(fields[c]));
                }
            }
        }

        public int RecordCount { get; }

        public CellValueHolder[,] Values { get; }

        /// <summary>The column of a field among the copied values, -1 when it is not copied.</summary>
        public int GetSourceFieldIndex(Field field)
        {
            return fields.IndexOf(field);
        }
    }
}
