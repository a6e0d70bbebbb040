// Written for this build: the first commit's unconventional forecast service fits a decline curve
// and reads its forecast through this class, but no part holds it. It fits with the chart common
// library's calculations (101) and writes the fitted parameters into the forecast's table.
// Assumed here (nothing in the repo gives them): time runs in months from the first point of the
// fit, rates are per day, and the forecast period is in years.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.TemplateManager.ViewModel;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Generators
{
    /// <summary>
    /// A decline curve fitted to the included historical rates, and its forecast: the fitted
    /// rates over the history, then one rate a month from the last historical month until the
    /// forecast period ends or the rate falls below the rate limit; and the cumulative volumes
    /// over both, continuing from the last historical cumulative.
    /// </summary>
    /// <typeparam name="T">The parameters of the calculation's decline model.</typeparam>
    public class DeclineCurveBuilder<T> where T : ParameterBase, new()
    {
        public DeclineCurveBuilder(
            IDeclineCurveCalculation calculation,
            List<ScatterSeriesItem> historical,
            IEnumerable<ScatterSeriesItem> historicalCumulative,
            List<ScatterSeriesItem> fitPoints,
            ForecastParameterRowContainer results,
            double forecastPeriod,
            double rateLimit,
            DateTime historyStart,
            DateTime fitStart,
            string rateUnit,
            string cumUnit,
            double factor,
            ForecastTemplateViewModel template)
        {
            var cumulative = historicalCumulative?.Where(x => !double.IsNaN(x.YValue)).ToList() ?? new List<ScatterSeriesItem>();
            var lastCum = cumulative.Count > 0 ? cumulative.Last().YValue : 0;

            Parameters = Fit(calculation, fitPoints.Select(x => Tuple.Create(x.Date, x.YValue)), fitStart);

            // The fit over the history, from the first point of the fit on, then the forecast.
            var fit = historical.Where(x => x.Date >= fitStart)
                .Select(x => Point(x.Date, calculation.DeclineCalculationValue(Months(fitStart, x.Date), Parameters))).ToList();
            var forecast = Forecast(calculation, Parameters, fitStart, historical.Last().Date, forecastPeriod, rateLimit, lastCum, factor);

            DcaResultData = fit.Concat(forecast.Select(x => Point(x.Item1, x.Item2))).ToList();
            DcaAccumulativeResultData = cumulative.Select(x => Point(x.Date, x.YValue)).Concat(forecast.Select(x => Point(x.Item1, x.Item3))).ToList();

            var last = forecast.Count > 0 ? forecast.Last() : null;
            WriteResults(results, calculation, fitStart, last?.Item1 ?? fitStart, last?.Item2 ?? double.NaN, lastCum, last?.Item3 ?? lastCum, rateUnit, cumUnit);
        }

        /// <summary>The parameters of the calculation's model fitted to dated rates.</summary>
        internal static T Fit(IDeclineCurveCalculation calculation, IEnumerable<Tuple<DateTime, double>> rates, DateTime fitStart)
        {
            calculation.LoadDataPoints(rates.Select(x => new DataPoint(Months(fitStart, x.Item1), x.Item2)));
            return calculation.GetOptimizeParameters() as T ?? new T();
        }

        /// <summary>
        /// The forecast after the last historical month, a month at a time, until the forecast
        /// period ends (50 years when none is set) or the rate falls below the rate limit: each
        /// month's date, rate and cumulative volume (continuing from the last historical one; a
        /// month's volume is its rate times its days, over the factor of the cumulative's unit).
        /// </summary>
        internal static List<Tuple<DateTime, double, double>> Forecast(IDeclineCurveCalculation calculation, ParameterBase parameters, DateTime fitStart,
            DateTime lastDate, double forecastPeriod, double rateLimit, double lastCum, double factor)
        {
            var rateToCum = factor > 0 && !double.IsNaN(factor) ? factor : 1;
            var endDate = forecastPeriod > 0 ? lastDate.AddMonths((int)Math.Round(forecastPeriod * 12)) : lastDate.AddYears(50);
            var forecast = new List<Tuple<DateTime, double, double>>();
            var total = lastCum;
            var previous = lastDate;
            for (var date = lastDate.AddMonths(1); date <= endDate; date = date.AddMonths(1))
            {
                var rate = calculation.DeclineCalculationValue(Months(fitStart, date), parameters);
                if (double.IsNaN(rate) || rate < rateLimit || rate <= 0)
                {
                    break;
                }

                total += rate * (date - previous).TotalDays / rateToCum;
                previous = date;
                forecast.Add(Tuple.Create(date, rate, total));
            }

            return forecast;
        }

        /// <summary>The fitted parameters.</summary>
        public T Parameters { get; }

        /// <summary>The fitted rates over the history, then the forecast rates.</summary>
        public IEnumerable<ScatterSeriesItem> DcaResultData { get; }

        /// <summary>The historical cumulative volumes, then the forecast ones.</summary>
        public IEnumerable<ScatterSeriesItem> DcaAccumulativeResultData { get; }

        private static double Months(DateTime start, DateTime date)
        {
            return (date - start).TotalDays / DataCacheExtensions.DaysPerMonth;
        }

        private static ScatterSeriesItem Point(DateTime date, double value)
        {
            return new ScatterSeriesItem { XValue = date.ToOADate(), YValue = value, Date = date };
        }

        /// <summary>
        /// The fitted parameters and the forecast's volumes go into the history column (0) and the
        /// forecast column (1) of the table.
        /// </summary>
        private void WriteResults(ForecastParameterRowContainer results, IDeclineCurveCalculation calculation, DateTime fitStart,
            DateTime endDate, double finalRate, double cumProd, double total, string rateUnit, string cumUnit)
        {
            if (results?.Parameters == null)
            {
                return;
            }

            var values = Parameters.Values.ToDictionary(x => x.Item1, x => (object)x.Item2);
            values[ParameterBase.Ti] = fitStart;
            values[ParameterBase.Te] = endDate;
            values[ParameterBase.FinalRate] = finalRate;
            values[ParameterBase.CumProd] = cumProd;
            values[ParameterBase.Reserve] = total - cumProd;
            values[ParameterBase.Eur] = total;
            values[ParameterBase.FitMethod] = (calculation as ICalculation)?.CalculationTypeName;

            foreach (var value in values)
            {
                if (results.Parameters.TryGetValue(value.Key, out var row))
                {
                    row.SetValue(value.Value, 0);
                    row.SetValue(value.Value, 1);
                    if (value.Key == ParameterBase.Qi || value.Key == ParameterBase.FinalRate)
                    {
                        row.Unit = rateUnit;
                    }
                    else if (value.Key == ParameterBase.CumProd || value.Key == ParameterBase.Reserve || value.Key == ParameterBase.Eur)
                    {
                        row.Unit = cumUnit;
                    }
                }
            }

            results.TempHasParameters = true;
            results.WorkingSegments = 2;
        }
    }
}
