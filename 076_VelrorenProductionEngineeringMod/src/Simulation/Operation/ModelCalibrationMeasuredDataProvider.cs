/*
 * Hands out flowline temperature measurements one flowline at a time, treating successive
 * flowlines as consecutive segments of one path. Each call returns the points whose measured depth
 * falls within the current flowline's span, then advances a running depth offset and drops the
 * returned points. Flowlines must therefore be requested in path order, and each only once.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    class ModelCalibrationMeasuredDataProvider : IMeasuredDataProvider
    {
        /// <summary>
        /// Start depth of the next flowline along the path; it grows by each flowline's length on
        /// every call that returns points.
        /// </summary>
        private double measuredDepth;
        private readonly LinkedList<MeasuredDataPoint> _temperatureMeasuredData;

        public ModelCalibrationMeasuredDataProvider(ModelCalibrationOperation calibrationOperation)
        {
            measuredDepth = 0;
            _temperatureMeasuredData = new LinkedList<MeasuredDataPoint>(calibrationOperation.FlowlineMeasuredData);
        }

        public IEnumerable<IMeasuredDatumProvider> GetMeasuredData(Flowline flowline)
        {
            // On this early return the offset is not advanced. Max below throws if the chosen
            // survey collection is empty.
            if (_temperatureMeasuredData.Count == 0)
            {
                return Enumerable.Empty<IMeasuredDatumProvider>();
            }

            // Get the measured length of the flowline

            double flowlineMD = flowline.UseGISData
                ? flowline.SimpleGeographicSurveys.Select(x => x.MeasuredDistance).Max()
                : flowline.DeviationSurveys.Select(x => x.MeasuredDistance).Max();

            // Points are sorted by depth and taken while they lie within the offset plus the
            // flowline length. For example, with points at 200, 900 and 1500 and a first flowline
            // of 1000, the first call returns 200 and 900 at offset 0. A second flowline of 800
            // then covers up to 1800 and returns 1500 at offset 1000.
            var measuredData = _temperatureMeasuredData.
                OrderBy(x => x.MeasuredDepth).
                TakeWhile(e =>
                {
                    var currentMeasuredDepth = ModelUnitConverterFactory.UnitConverter.LengthToEngine(e.MeasuredDepth);
                    if (currentMeasuredDepth <= measuredDepth + flowlineMD)
                    {
                        return true;
                    }
                    return false;
                });

            // ToList runs the lazy query now, while measuredDepth still holds this flowline's
            // start and before the list is modified below. Each provider is given that start
            // offset.
            var providers = measuredData.Select(e => new MeasuredDataPointDatumProvider(e, measuredDepth)).ToList();
            measuredDepth = flowlineMD + measuredDepth;

            // Removes as many points from the front of the list as were returned, so the next
            // flowline starts with the remainder.
            for (int providerIndex = 0; providerIndex < providers.Count; providerIndex++)
            {
                _temperatureMeasuredData.RemoveFirst();
            }

            return providers;

        }
    }
}
