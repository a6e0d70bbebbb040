/*
 * Presents a MeasuredDataPoint through IMeasuredDatumProvider. Pressure, temperature and liquid
 * holdup pass straight through and stay null when the point has no value.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal class MeasuredDataPointDatumProvider : IMeasuredDatumProvider
    {
        private readonly MeasuredDataPoint measuredDataPoint;
        private readonly double offset;

        public MeasuredDataPointDatumProvider(MeasuredDataPoint measuredDataPoint, double offset)
        {
            this.measuredDataPoint = measuredDataPoint;
            this.offset = offset;
        }

        public double Distance
        {
            // Distance is the measured depth shifted by the offset; for example, a depth of 1500
            // with an offset of 200 gives 1300.
            get { return measuredDataPoint.MeasuredDepth - offset; }
        }

        public Double? Pressure
        {
            get { return measuredDataPoint.Pressure; }
        }

        public Double? Temperature
        {
            get { return measuredDataPoint.Temperature; }
        }

        public Double? LiquidHoldup
        {
            get { return measuredDataPoint.LiquidHoldup; }
        }
    }
}
