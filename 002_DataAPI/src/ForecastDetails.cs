/*
 * Flattens one forecast's result into time–value pairs, matching the i-th sample time with the
 * i-th value converted to double, then exposes the pairs for enumeration.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using System;

namespace DataAPI
{
    class ForecastDetails : IEnumerable
    {
        readonly List<ForecastDetail> _details = new List<ForecastDetail>();

        public ForecastDetails(Forecast forecast)
        {
            var dts = forecast.ForecastResult.SampleTimes.ToArray();
            var values = forecast.ForecastResult.ValuesAsObjects.ToArray();
            // Count sets the loop bound, so both arrays must hold at least Count items.
            for (int i = 0, n = forecast.ForecastResult.Count; i < n; i++) {
                _details.Add(new ForecastDetail(dts[i], Convert.ToDouble(values[i])));
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _details.GetEnumerator();
        }
    }
}
