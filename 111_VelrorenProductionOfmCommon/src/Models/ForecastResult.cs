// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use (the forecast settings and curves that the
// decline curve part also sets need types no part holds yet).
using System;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// A forecast worked out in the charts, as handed to the host to be saved.
    /// </summary>
    public class ForecastResult
    {
        public string LastUpdateBy { get; set; }

        public bool EndByRate { get; set; }

        public DateTime LastHistCumDate { get; set; }

        public double LastHistCum { get; set; }

        public DateTime ReportDate { get; set; }

        public double CumAtReportDate { get; set; }

        public double ReserveAtReportDate { get; set; }

        public DateTime DateStamp { get; set; }
    }
}
