// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: filters
// that compare a field with an operand, and groups that join filters with and/or.
using System.Collections.Generic;
using Infragistics.Windows.Controls;

namespace Infragistics.Windows.DataPresenter
{
    public abstract partial class CrossFieldRecordFilterBase
    {
    }

    public partial class CrossFieldRecordFilter : CrossFieldRecordFilterBase
    {
        public string FieldName { get; set; }

        public ComparisonOperator Operator { get; set; }

        public object Operand { get; set; }
    }

    public partial class CrossFieldRecordFilterGroup : CrossFieldRecordFilterBase
    {
        public LogicalOperator LogicalOperator { get; set; }

        public List<CrossFieldRecordFilterBase> Filters { get; } = new List<CrossFieldRecordFilterBase>();
    }
}
