using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api.Dca
{
    /// <summary>
    /// The saved parameters of one phase's forecast: who saved it and when, its segments, and how
    /// it ends.
    /// </summary>
    public class ForecastResultParameters
    {
        public ForecastResultParameters(string phase, DateTime timeStamp, string createdBy, IList<ForecastSegment> segments,
            double endTime, ForecastEndBy forecastEndBy, DateTime lastHistCumDate, double lastHistCum)
        {
            Phase = phase;
            TimeStamp = timeStamp;
            CreatedBy = createdBy;
            Segments = segments ?? new List<ForecastSegment>();
            EndTime = endTime;
            ForecastEndBy = forecastEndBy;
            LastHistCumDate = lastHistCumDate;
            LastHistCum = lastHistCum;
        }

        public string Phase { get; }

        public DateTime TimeStamp { get; }

        public string CreatedBy { get; }

        public IList<ForecastSegment> Segments { get; }

        public double EndTime { get; }

        public ForecastEndBy ForecastEndBy { get; }

        public DateTime LastHistCumDate { get; }

        public double LastHistCum { get; }
    }
}
