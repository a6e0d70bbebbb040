// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: a summary
// of a field's values. The grid calls BeginCalculation, Aggregate once per value and
// EndCalculation; Calculate does the same for a host.
using System;
using System.Collections.Generic;

namespace Infragistics.Windows.DataPresenter
{
    public abstract partial class SummaryCalculator
    {
        public abstract string Name { get; }

        public abstract string Description { get; }

        public abstract void BeginCalculation(SummaryResult summaryResult);

        public abstract bool CanProcessDataType(Type dataType);

        public abstract void Aggregate(object dataValue, SummaryResult summaryResult, Record record);

        public abstract object EndCalculation(SummaryResult summaryResult);

        /// <summary>The text the summary shows: "Name = value" unless a calculator says otherwise.</summary>
        public virtual string ApplyDefaultFormat(object summaryResultValue, SummaryResult context)
        {
            return Name + " = " + summaryResultValue;
        }

        /// <summary>Runs a whole calculation over the values and gives the result's value.</summary>
        public object Calculate(IEnumerable<object> values)
        {
            var result = new SummaryResult();
            BeginCalculation(result);
            foreach (var value in values)
            {
                Aggregate(value, result, null);
            }

            result.Value = EndCalculation(result);
            return result.Value;
        }
    }

    /// <summary>The result of one summary; Value is set when the calculation ends.</summary>
    public partial class SummaryResult
    {
        public object Value { get; set; }
    }

    /// <summary>A summary the grid shows for a field.</summary>
    public partial class SummaryDefinition
    {
        public string Key { get; set; }

        public string SourceFieldName { get; set; }

        public SummaryCalculator Calculator { get; set; }
    }
}
