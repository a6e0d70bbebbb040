// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: a series' PropertyUpdated event, raised with the old and new value of each property the
// series reports as changed.
using System;

namespace Infragistics.Controls.Charts
{
    public partial class PropertyUpdatedEventArgs : EventArgs
    {
        public PropertyUpdatedEventArgs(string propertyName, object oldValue, object newValue)
        {
            PropertyName = propertyName;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string PropertyName { get; }

        public object OldValue { get; }

        public object NewValue { get; }
    }

    public delegate void PropertyUpdatedEventHandler(object sender, PropertyUpdatedEventArgs e);

    public abstract partial class Series
    {
        public event PropertyUpdatedEventHandler PropertyUpdated;

        internal void RaisePropertyUpdated(string propertyName, object oldValue, object newValue)
        {
            PropertyUpdated?.Invoke(this, new PropertyUpdatedEventArgs(propertyName, oldValue, newValue));
        }
    }
}
