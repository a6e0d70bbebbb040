using System;
using NORVOTOR.Data.Reporting;

namespace NORVOTOR.Data.Monitoring
{
    /// <summary>
    /// A point in time where a monitoring application's time series is divided, as a start of run.
    /// </summary>
    public class AppTimeBoundary : IReportTimeBoundary
    {
        public AppTimeBoundary(string label, string description, DateTime timestamp)
        {
            Label = label;
            Description = description;
            Timestamp = timestamp;
        }

        public string Label { get; private set; }

        public string Description { get; private set; }

        public DateTime Timestamp { get; private set; }
    }
}
