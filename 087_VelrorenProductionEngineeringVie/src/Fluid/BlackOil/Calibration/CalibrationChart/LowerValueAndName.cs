/*
 * Temperature key for the multi-chart. Setting Value also stores it as a double in Temperature,
 * which the view model compares with AlmostEqual.
 */
using Velroren.Production.Engineering.UI.MultiChart;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration.CalibrationChart
{
    public class LowerValueAndName : IValueAndName
    {
        private object _value;

        public string Name { get; set; }

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Temperature = System.Convert.ToDouble(value);
            }
        }

        public string UnitMeasurement { get; set; }

        public double Temperature { get; private set; }
    }
}
