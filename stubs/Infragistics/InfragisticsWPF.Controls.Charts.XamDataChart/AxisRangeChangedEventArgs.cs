// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the event an axis raises when its shown range changes. The stand-in chart draws nothing, so
// nothing raises it here; it carries the old and the new range.
using System;

namespace Infragistics.Controls.Charts
{
    public partial class AxisRangeChangedEventArgs : EventArgs
    {
        public AxisRangeChangedEventArgs(double oldMinimumValue, double minimumValue, double oldMaximumValue, double maximumValue)
        {
            OldMinimumValue = oldMinimumValue;
            MinimumValue = minimumValue;
            OldMaximumValue = oldMaximumValue;
            MaximumValue = maximumValue;
        }

        public double OldMinimumValue { get; }

        public double MinimumValue { get; }

        public double OldMaximumValue { get; }

        public double MaximumValue { get; }
    }

    public delegate void AxisRangeChangedEventHandler(object sender, AxisRangeChangedEventArgs e);

    public abstract partial class Axis
    {
        public event AxisRangeChangedEventHandler RangeChanged;
    }
}
