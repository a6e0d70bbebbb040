/*
 * Mutable data for one plotted line: a description, a group tag, a line type and a tuning
 * temperature, plus a Points list that callers fill in place.
 */
using System.Collections.Generic;

namespace PipesimCSLink
{
    public class PsLineData : IPsLineData
    {
        public string Description { get; set; }
        public string GroupTag { get; set; }
        public TuningLineType LineType { get; set; }
        public double TuningTemperature { get; set; }
        public List<IPsPoint> Points { get; } = new List<IPsPoint>();
    }
}
