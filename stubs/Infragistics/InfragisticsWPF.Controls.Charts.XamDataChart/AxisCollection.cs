// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: a chart's axes; it tells listeners before it is emptied.
using System;
using System.Collections.ObjectModel;

namespace Infragistics.Controls.Charts
{
    public partial class AxisCollection : ObservableCollection<Axis>
    {
        /// <summary>Raised before every axis is removed at once.</summary>
        public event EventHandler<EventArgs> CollectionResetting;

        protected override void ClearItems()
        {
            CollectionResetting?.Invoke(this, EventArgs.Empty);
            base.ClearItems();
        }
    }
}
