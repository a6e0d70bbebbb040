/*
 * Plot-type key for the multi-chart. Setting Value also stores it as a TuningPlotType, which
 * drives ordering, filtering and titles.
 */
using PipesimCSLink;
using Velroren.Production.Engineering.UI.MultiChart;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration.CalibrationChart
{
    public class UpperValueAndName : IValueAndName
    {
        private object _value;

        public string Name { get; set; }

        public object Value
        {
            get { return _value; }
            set { _value = value;
                // This is an unboxing cast, so a null Value throws NullReferenceException.
                TuningPlotType = (TuningPlotType) value;
            }
        }

        public string UnitMeasurement { get; set; }

        public TuningPlotType TuningPlotType { get; private set; }
    }
}
