// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the source of a numeric axis's tick positions. The axis hands it the visible range; the
// derived class gives the major and minor values.
using System.Collections.Generic;

namespace Infragistics.Controls.Charts
{
    public partial class TickmarkValuesInitializationParameters
    {
        public double VisibleMinimum { get; set; }

        public double VisibleMaximum { get; set; }
    }

    public abstract partial class TickmarkValues
    {
        public virtual void Initialize(TickmarkValuesInitializationParameters initializationParameters)
        {
        }

        public abstract IEnumerable<double> MajorValues();

        public abstract IEnumerable<double> MinorValues();
    }

    public abstract partial class NumericAxisBase
    {
        public TickmarkValues TickmarkValues { get; set; }
    }
}
