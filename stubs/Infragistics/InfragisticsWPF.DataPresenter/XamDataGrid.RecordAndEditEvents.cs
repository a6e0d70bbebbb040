// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: what 109's
// type well manager grid uses besides the rest of this stand-in: the events a grid raises when a
// record is first shown and when a cell's editing ends, and the cell area of a record (a styled
// control). The stand-in grid shows nothing, so nothing raises these here.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;

namespace Infragistics.Windows.DataPresenter
{
    public partial class XamDataGrid
    {
        public event EventHandler<InitializeRecordEventArgs> InitializeRecord;

        public event EventHandler<EditModeEndingEventArgs> EditModeEnding;
    }

    /// <summary>The part of a record that holds its cells.</summary>
    public partial class DataRecordCellArea : Control
    {
    }

    public abstract partial class Record
    {
        public bool HasChildren { get; set; }

        public Visibility ExpansionIndicatorVisibility { get; set; }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public partial class InitializeRecordEventArgs : RoutedEventArgs
    {
        public InitializeRecordEventArgs(Record record)
        {
            Record = record;
        }

        public Record Record { get; }
    }

    /// <summary>A cell's editing ends: cancel keeps it in edit mode, AcceptChanges false drops the edit.</summary>
    public partial class EditModeEndingEventArgs : CancelEventArgs
    {
        public EditModeEndingEventArgs(Cell cell, ValueEditor editor)
        {
            Cell = cell;
            Editor = editor;
            AcceptChanges = true;
        }

        public Cell Cell { get; }

        public ValueEditor Editor { get; }

        public bool AcceptChanges { get; set; }
    }
}
