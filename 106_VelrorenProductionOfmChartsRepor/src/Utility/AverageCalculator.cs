/*
 * Supplies two grid summary calculators for Infragistics data presenters, each keeping running
 * state between BeginCalculation, Aggregate and EndCalculation. BeginCalculation has to run first,
 * since it resets the totals that Aggregate builds on for each record. EndCalculation then turns
 * those totals into the value shown in the summary cell.
 */
using System;
using Velroren.Production.Ofm.Common.Utilities;
using Infragistics.Windows.DataPresenter;

namespace Velroren.Production.Ofm.Charts.Report.Utility
{
    /// <summary>
    /// Averages double values and skips null and NaN. For example, values 2, NaN and 4 give a count
    /// of 2, a sum of 6 and a result of 3.
    /// </summary>
    public class AverageCalculator : SummaryCalculator
    {
        private double _sum;
        private int _count;

        public override void BeginCalculation(SummaryResult summaryResult)
        {
            _sum = 0;
            _count = 0;
        }

        public override bool CanProcessDataType(Type dataType)
        {
            return (dataType == typeof(double));
        }

        public override void Aggregate(object dataValue, SummaryResult summaryResult, Record record)
        {
            if (dataValue == null || double.IsNaN((double) dataValue)) return;
            _count++; 
            _sum += (double)dataValue;
        }

        /// <summary>
        /// Gives 0 when no value was counted, and also when the sum compares equal to 0.0 through
        /// IsEqual. The int literal is widened, so the result is always a double.
        /// </summary>
        public override object EndCalculation(SummaryResult summaryResult)
        {
            return _count == 0 || _sum.IsEqual(0.0) ? 0 : _sum / _count;
        }

        public override string Name
        {
            get { return "Average"; }
        }

        public override string Description
        {
            get { return "Record value average"; }
        }
    }


    /// <summary>
    /// Counts doubles that are not NaN and strings that are not empty. Values of any other type are
    /// accepted by CanProcessDataType but are never counted.
    /// </summary>
    public class CountCalculator : SummaryCalculator
    {
        private int _count;

        public override void BeginCalculation(SummaryResult summaryResult)
        {
            _count = 0;
        }

        public override bool CanProcessDataType(Type dataType)
        {
            return true;
        }

        public override void Aggregate(object dataValue, SummaryResult summaryResult, Record record)
        {
            if (dataValue is double)
            {
                if (!double.IsNaN((double) dataValue))
                {
                    _count++;
                }
            }
            else if (dataValue is string && !string.IsNullOrEmpty((string) dataValue))
            {
                _count++;
            }
        }

        public override object EndCalculation(SummaryResult summaryResult)
        {
            return _count;
        }

        public override string Name
        {
            get { return "Count"; }
        }

        public override string Description
        {
            get { return "Record count"; }
        }

        /// <summary>
        /// Puts the name before the number, with group separators and no decimals. For example,
        /// 1234 is shown as "Count = 1,234" under a culture that uses commas.
        /// </summary>
        public override string ApplyDefaultFormat(object summaryResultValue, SummaryResult context)
        {
            return string.Format("{1} = {0:n0}", summaryResultValue, Name );
        }
    }
}
