// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: the
// grid's active record, selected cells and the header label presenter. SelectedItemsChanged is
// raised by NotifySelectedItemsChanged, which a host calls after changing SelectedItems.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public abstract partial class DataPresenterBase
    {
        public Record ActiveRecord { get; set; }

        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;

        public void NotifySelectedItemsChanged()
        {
            SelectedItemsChanged?.Invoke(this, new SelectedItemsChangedEventArgs());
        }
    }

    public partial class SelectedItemHolder
    {
        public List<Cell> Cells { get; } = new List<Cell>();
    }

    public partial class Cell
    {
    }

    /// <summary>The label of a field in the grid's header.</summary>
    public partial class LabelPresenter : ContentControl
    {
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public partial class SelectedItemsChangedEventArgs : EventArgs
    {
    }
}
