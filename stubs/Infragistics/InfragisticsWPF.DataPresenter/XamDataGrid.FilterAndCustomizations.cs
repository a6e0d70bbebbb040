// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: what 102's
// annotation manager uses of the grid: its filter and layout events, the records that pass the
// filter, saved customizations (the fields' column order, one name a line) and field positions.
// Nothing is drawn: no user filters or drags, so the filter and position events are only raised
// by a host; every record passes the filter.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public enum FilterUIType
    {
        Default,
        FilterRecord,
        LabelIcons
    }

    public enum CustomizationType
    {
        All,

        Layout
    }

    public partial class FieldLayoutSettings
    {
        public FilterUIType FilterUIType { get; set; }
    }

    public partial class FieldPosition
    {
        public int Column { get; set; }
    }

    public partial class Field
    {
        public int Index { get; internal set; }

        public Visibility Visibility { get; set; }

        public FieldPosition ActualPosition { get; } = new FieldPosition();
    }

    /// <summary>The grid's records as its filter leaves them (every record passes here).</summary>
    public partial class RecordManager
    {
        private readonly XamDataGrid grid;

        internal RecordManager(XamDataGrid grid)
        {
            this.grid = grid;
        }

        public IEnumerable<DataRecord> GetFilteredInDataRecords()
        {
            return grid.Records.OfType<DataRecord>();
        }
    }

    /// <summary>The element that shows one data record.</summary>
    public partial class DataRecordPresenter : Control
    {
    }

    public partial class XamDataGrid
    {
        private RecordManager recordManager;

        public FieldLayoutSettings FieldLayoutSettings { get; set; } = new FieldLayoutSettings();

        public RecordManager RecordManager => recordManager ?? (recordManager = new RecordManager(this));

        public event EventHandler<FieldLayoutInitializedEventArgs> FieldLayoutInitialized;

        public event EventHandler<FieldPositionChangedEventArgs> FieldPositionChanged;

        public event EventHandler<RecordFilterDropDownPopulatingEventArgs> RecordFilterDropDownPopulating;

        public event EventHandler<RecordFilterChangedEventArgs> RecordFilterChanged;

        public event EventHandler<RecordsInViewChangedEventArgs> RecordsInViewChanged;

        public event EventHandler<CustomFilterSelectionControlOpeningEventArgs> CustomFilterSelectionControlOpening;

        /// <summary>Scrolls the item's record into view; nothing scrolls here.</summary>
        public void BringDataItemIntoView(object dataItem, bool selectRecord)
        {
        }

        /// <summary>The column order of the first layout's fields: their names, one a line.</summary>
        public string SaveCustomizations()
        {
            var layout = FieldLayouts.FirstOrDefault();
            if (layout == null)
            {
                return string.Empty;
            }

            return string.Join("\n", layout.Fields.OrderBy(f => f.ActualPosition.Column).Select(f => f.Name));
        }

        /// <summary>Puts the first layout's fields back in the saved column order.</summary>
        public void LoadCustomizations(string customizations, CustomizationType type)
        {
            var layout = FieldLayouts.FirstOrDefault();
            if (layout == null || string.IsNullOrEmpty(customizations))
            {
                return;
            }

            var names = customizations.Split('\n').ToList();
            foreach (var field in layout.Fields)
            {
                var column = names.IndexOf(field.Name);
                if (column >= 0)
                {
                    field.ActualPosition.Column = column;
                }
            }
        }

        /// <summary>Numbers the fields of the layouts and tells FieldLayoutInitialized.</summary>
        public void NotifyFieldLayoutInitialized(FieldLayout layout)
        {
            var index = 0;
            foreach (var field in layout.Fields)
            {
                field.Index = index;
                field.ActualPosition.Column = index++;
            }

            FieldLayoutInitialized?.Invoke(this, new FieldLayoutInitializedEventArgs(layout));
        }
    }

    /// <summary>One entry of a field's filter drop-down.</summary>
    public partial class FilterDropDownItem
    {
        public FilterDropDownItem(string displayText)
        {
            DisplayText = displayText;
        }

        public string DisplayText { get; }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public partial class FieldLayoutInitializedEventArgs : RoutedEventArgs
    {
        public FieldLayoutInitializedEventArgs(FieldLayout fieldLayout)
        {
            FieldLayout = fieldLayout;
        }

        public FieldLayout FieldLayout { get; }
    }

    public partial class FieldPositionChangedEventArgs : RoutedEventArgs
    {
    }

    public partial class RecordFilterChangedEventArgs : RoutedEventArgs
    {
    }

    public partial class RecordsInViewChangedEventArgs : RoutedEventArgs
    {
    }

    public partial class RecordFilterDropDownPopulatingEventArgs : RoutedEventArgs
    {
        public List<FilterDropDownItem> DropDownItems { get; } = new List<FilterDropDownItem>();
    }

    public partial class CustomFilterSelectionControlOpeningEventArgs : CancelEventArgs
    {
        public CustomFilterSelectionControlOpeningEventArgs(FrameworkElement control)
        {
            Control = control;
        }

        public FrameworkElement Control { get; }
    }
}
