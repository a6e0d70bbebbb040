using System.ComponentModel;
using Velroren.Production.Ofm.Charts.Common.DataCache;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    /// <summary>
    /// User-editable data options; AreOptionsValid reports whether the current combination can be
    /// used.
    /// </summary>
    public interface IAnalysisDataOptions : INotifyPropertyChanged
    {
        AnalysisDataOptions DataOptions { get; set; }

        DateRangeOptions DateRangeOption { get; set; }
        GroupByOptions GroupByOption { get; set; }
        AggregateOptions AggregateOption { get; set; }
        NormalizationOptions NormalizationOption { get; set; }
        ElapsedOptions ElapsedTime { get; set; }
        FillOptions FillOption { get; set; }
        bool ForceSporadic { get; set; }
        int ScanMonths { get; set; }
        string ElapsedTimeVariableName { get; set; }

        bool AreOptionsValid { get; set; }
    }
}
