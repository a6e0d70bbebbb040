/*
 * Holds the key, measurement, value and unit flag of one chart series condition, and formats
 * numbers according to ValueForamt.
 */
using Velroren.Production.Engineering.Common.Units;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public class SeriesCondition
    {
        private const string NumberFormat = "0.";
        private const string ScientificNotationFormat = "0.00E+0";

        public bool IsEngineUnit { get; set; }
        public string Key { get; set; }
        public string Measurement { get; set; }
        public double Value { get; set; }
        public ValueForamts ValueForamt { get; set; }

        internal string FormatValue(double value)
        {
            return value.ToString(GetValueFormat(value));
        }

        private string GetValueFormat(double value)
        {
            switch (ValueForamt)
            {
                case ValueForamts.UseNumber:
                    return UnitsHelper.DecimalFormat;
                case ValueForamts.UseScientificNotationWhenNecessary:
                    // Only values above 1,000,000 switch to scientific form: 2500000 prints as
                    // 2.50E+6, while 1000000 itself and any negative value are rounded to a whole
                    // number.
                    if (value > 1000000)
                    {
                        return ScientificNotationFormat;
                    }
                    else
                    {
                        return NumberFormat;
                    }
            }
            // Any ValueForamt not matched above falls back to whole-number formatting.
            return NumberFormat;
        }
    }
}
