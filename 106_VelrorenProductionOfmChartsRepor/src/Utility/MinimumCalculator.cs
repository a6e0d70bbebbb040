/*
 * Finds the smallest double in a summary. The running minimum starts at Double.MaxValue, and NaN
 * is skipped because it never compares as less. _count records how many times the minimum was
 * lowered, not how many values were seen. For example, 5, 3 and 8 give a minimum of 3 with a count
 * of 2. When the count is zero, the result is NaN.
 */
using System;
using Infragistics.Windows.DataPresenter;

namespace Velroren.Production.Ofm.Charts.Report.Utility
{
    public class MinimumCalculator : SummaryCalculator
    {
        private double _min;
        private int _count ;

        public override void BeginCalculation(SummaryResult summaryResult)
        {
            _min = Double.MaxValue;  
            _count = 0;
        }

        public override bool CanProcessDataType(Type dataType)
        {
            return (dataType == typeof(double));
        }

        public override void Aggregate(object dataValue, SummaryResult summaryResult, Record record)
        {
            var dVal = dataValue as double?;
            if (dVal < _min && dVal != null)
            {
                _min = (double)dataValue;
                _count++;
            }
        }

        public override object EndCalculation(SummaryResult summaryResult)
        {
            return _count == 0 ? double.NaN : _min;
        }

        public override string Name
        {
            get { return "Minimum"; }
        }

        public override string Description
        {
            get { return "Record minimum"; }
        }
    }
}
