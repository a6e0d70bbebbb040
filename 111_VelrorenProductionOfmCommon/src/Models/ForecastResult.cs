// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;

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
    
        /// <summary>The method, period and rate limit the forecast was made with.</summary>
        public ForecastSettings Settings { get; set; }

        /// <summary>The forecast's rates by date.</summary>
        public IEnumerable<Tuple<DateTime, double>> Results { get; set; }

        /// <summary>Which historical points were left out of the fit, in their order.</summary>
        public IEnumerable<bool> IsSelectedList { get; set; }
    }

    /// <summary>The settings of a forecast: its method with its parameters, its period and its rate limit.</summary>
    public class ForecastSettings
    {
        public ForecastSettings(ForecastAlgorithm algorithm, double forecastPeriod, double rateLimit)
        {
            Algorithm = algorithm;
            ForecastPeriod = forecastPeriod;
            RateLimit = rateLimit;
        }

        public ForecastAlgorithm Algorithm { get; }

        public double ForecastPeriod { get; }

        public double RateLimit { get; }
    }

    /// <summary>A forecast method by name, with its parameters' values by name.</summary>
    public class ForecastAlgorithm
    {
        public ForecastAlgorithm(string name, List<Tuple<string, double>> properties)
        {
            Name = name;
            Properties = properties;
        }

        public string Name { get; }

        public List<Tuple<string, double>> Properties { get; }
    }
}
