/*
 * Wraps each forecast in a FormattedForecast for non-generic enumeration; the wrappers are built
 * once in the constructor, so later additions to the source sequence aren't seen.
 */
using Velroren.Production.Ofm.Api;
using System.Collections;
using System.Collections.Generic;

namespace DataAPI
{
    class ForecastCollection : IEnumerable
    {
        List<FormattedForecast> _forecasts = new List<FormattedForecast>();

        public ForecastCollection(IEnumerable<Forecast> forecasts)
        {
            foreach (var forecast in forecasts) {
                _forecasts.Add(new FormattedForecast(forecast));
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _forecasts.GetEnumerator();
        }
    }
}
