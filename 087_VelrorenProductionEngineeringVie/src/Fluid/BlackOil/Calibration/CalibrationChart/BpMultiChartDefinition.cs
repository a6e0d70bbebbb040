/*
 * Keeps only the bubble-point series that pass the base experimental check and belong to a
 * calibrated fluid if they are experimental, and accepts the first series offered for each line
 * type.
 */
using PipesimCSLink;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration.CalibrationChart
{
    public class BpMultiChartDefinition : CalibrationMultiChartDefinition
    {
        public override void AddSeries(IEnumerable<CalibrationMultiChartSeries> series)
        {
            foreach (var s in series)
            {
                if (!CanAddSeries(s))
                {
                    continue;
                }
                if (s.LineType == TuningLineType.Experimental && !s.IsFluidCalibrated)
                {
                    continue;
                }
                // ignore duplicates
                if (_series.Any(e => e.LineType == s.LineType))
                {
                   continue;
                }
                _series.Add(s);
            }
        }

        public BpMultiChartDefinition(UpperValueAndName upperKey) : base(upperKey)
        {
        }
    }
}
