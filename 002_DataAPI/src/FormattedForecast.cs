/*
 * Shows a forecast as flat properties: Count, Begin and End are copied from its result at
 * construction, while Name, Case, Phase and DcaId are read from the wrapped forecast on each
 * access.
 */
using System;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;

namespace DataAPI
{
    internal class FormattedForecast
    {
        readonly Forecast _forecast;

        public FormattedForecast(Forecast forecast)
        {
            _forecast = forecast;
            // The result is read only here, so the three copied values stay as they were when this
            // wrapper was built.
            var forecastResult = forecast.ForecastResult;
            Count = forecastResult.Count;
            Begin = forecastResult.Begin;
            End = forecastResult.End;
        }

        public Forecast Forecast{ get { return _forecast; } }
        public string Name{ get { return _forecast.ForecastEntityName; } }
        public string Case{ get { return _forecast.Case.Name; } }
        public string Phase { get { return _forecast.Phase.Name; } }
        public int DcaId{ get { return _forecast.DcaId; } }
        public int Count { get; private set; }
        public DateTime Begin { get; private set; }
        public DateTime End { get; private set; }
    }
}
