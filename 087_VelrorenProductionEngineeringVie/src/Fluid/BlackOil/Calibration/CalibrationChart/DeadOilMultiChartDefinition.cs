/*
 * Chart definition whose AddSeries drops experimental series and keeps at most one series per line
 * type.
 */
using System.Collections.Generic;
using System.Linq;
using PipesimCSLink;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration.CalibrationChart
{
    public class DeadOilMultiChartDefinition : CalibrationMultiChartDefinition
    {
        public DeadOilMultiChartDefinition(UpperValueAndName upperKey) : base(upperKey)
        {
        }

        public override void AddSeries(IEnumerable<CalibrationMultiChartSeries> series)
        {
            foreach (var s in series)
            {
                if (CanAddSeries(s) && s.LineType != TuningLineType.Experimental)
                {
                    // The first accepted series of a line type wins. Later ones of the same type
                    // are ignored, including those from later AddSeries calls, because _series
                    // itself is checked.
                    var hasSameLineType = _series.Any(e=>e.LineType == s.LineType);

                    if (hasSameLineType == false)
                    {
                        _series.Add(s);
                    }
                }
            }
        }
    }
}
