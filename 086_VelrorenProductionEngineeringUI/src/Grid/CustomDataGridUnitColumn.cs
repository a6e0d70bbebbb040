using System.Windows;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>
    /// A numeric text column whose values have a unit measurement and are shown in the active
    /// unit, named under the header with an optional sub-header.
    /// </summary>
    public class CustomDataGridUnitColumn : CustomDataGridTextColumn
    {
        public static readonly DependencyProperty UnitMeasurementProperty =
            DependencyProperty.Register("UnitMeasurement", typeof(string), typeof(CustomDataGridUnitColumn));

        public static readonly DependencyProperty ActiveSymbolProperty =
            DependencyProperty.Register("ActiveSymbol", typeof(string), typeof(CustomDataGridUnitColumn),
                new PropertyMetadata(null, (d, e) => ((CustomDataGridUnitColumn)d).ActiveSymbolChanged?.Invoke(d, e)));

        public static readonly DependencyProperty SubHeaderProperty =
            DependencyProperty.Register("SubHeader", typeof(string), typeof(CustomDataGridUnitColumn));

        /// <summary>The unit measurement of the values (for example a pressure).</summary>
        public string UnitMeasurement
        {
            get { return (string)GetValue(UnitMeasurementProperty); }
            set { SetValue(UnitMeasurementProperty, value); }
        }

        /// <summary>The symbol of the unit the values are shown in; empty for the current unit system's.</summary>
        public string ActiveSymbol
        {
            get { return (string)GetValue(ActiveSymbolProperty); }
            set { SetValue(ActiveSymbolProperty, value); }
        }

        public string SubHeader
        {
            get { return (string)GetValue(SubHeaderProperty); }
            set { SetValue(SubHeaderProperty, value); }
        }

        /// <summary>Raised when the symbol the values are shown in changes.</summary>
        public event DependencyPropertyChangedEventHandler ActiveSymbolChanged;

        /// <summary>The height of the header's label row, or null for the header's own.</summary>
        public double? HeaderLabelHeight { get; set; }

        /// <summary>What the column stands for (for example a chart axis).</summary>
        public object Tag { get; set; }

        protected override string Measurement
        {
            get { return UnitMeasurement; }
            set { UnitMeasurement = value; }
        }

        protected override string DisplaySymbol
        {
            get { return ActiveSymbol; }
        }

        protected override bool IsNumeric()
        {
            return true;
        }
    }
}
