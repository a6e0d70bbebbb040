/*
 * Holds shared behaviour for the ESP design sub-operation services. Derived classes supply
 * ProcessResult and Validate, and may override the property-name overload of OnModelChanged, which
 * the event-args overload feeds. The two static chart helpers work as a pair: GetMaxYaxisValue
 * finds the largest Y value among the secondary axis series, and AddOrUpdateRateSeries uses that
 * height to draw a vertical green marker at a flow rate, replacing any earlier marker with the
 * same title.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Simulation;
using Velroren.Production.Engineering.UI.Chart;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Media;

namespace Velroren.Production.Engineering.ESPDesign
{
    internal abstract class BaseESPDesignSubOperationService : IESPDesignSubOperationService
    {
        public abstract void ProcessResult(ESPDesignResult result, IImplESPDesignResultSink resultSink);

        public abstract bool Validate(ESPDesignOperation operation);

        /// <summary>
        /// API for derived classes to pass property change event of model
        /// </summary>
        /// <param name="resultSink"></param>
        /// <param name="e"></param>
        protected internal void OnModelChanged(IImplESPDesignResultSink resultSink, DomainObjectChangeEventArgs e)
        {
            // Unwraps the event so overriding classes only deal with the list of changed property
            // names.
            OnModelChanged(resultSink, e.PropertyNames);
        }

        /// <summary>
        /// Virtual method Implemented by derived classes in case their is any model change that require
        /// re-propagation of results to output.
        /// </summary>
        /// <param name="resultSink"></param>
        /// <param name="propertyNames"></param>
        public virtual void OnModelChanged(IImplESPDesignResultSink resultSink, IEnumerable<string> propertyNames)
        {
            // Derived method that need model change event can override this API
        }

        protected bool HandleResults(ESPDesignResult result)
        {
            bool success = true;
            return success;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Draws the marker as a two-point line from (rate, 0) to (rate, maxValue); rate 1200 and
        /// maxValue 3500 give the points (1200, 0) and (1200, 3500), sorted by X.
        /// </summary>
        internal static void AddOrUpdateRateSeries(double rate, ChartAreaDefinition chart, double maxValue, string outputVariable, string unit, string flowrateVariable, string flowRateUnit, string seriesName)
        {
            if (chart == null)
            {
                throw new ArgumentNullException("chart");
            }

            // A NaN height returns before anything is removed, so an earlier marker with this
            // title stays on the chart unchanged.
            if (double.IsNaN(maxValue))
            {
                return;
            }

            // Removing the same-titled series first makes repeated calls replace the marker
            // instead of stacking copies; a blank name skips this, so each such call adds another
            // series. A NaN rate still removes the old marker but adds none.
            if (!string.IsNullOrWhiteSpace(seriesName))
            {
                var series = chart.Series.FirstOrDefault(s => string.Equals(s.Title, seriesName));
                if (series != null)
                {
                    chart.RemoveSeries(series);
                }
            }

            NumericParameterData rateData = new NumericParameterData(flowrateVariable, flowRateUnit);
            NumericParameterData pressureData = new NumericParameterData(outputVariable, unit);
            if (double.IsNaN(rate) == false)
            {
                rateData.Add(rate);
                // The rate is added twice so both points share one X value, which makes the line
                // vertical.
                var rate2 = rate;
                rateData.Add(rate2);
                pressureData.Add(0);
                pressureData.Add(maxValue);
                var x = chart.AddSeries(rateData, pressureData, SeriesStyleType.Line, SeriesSortOrder.SortByX);
                x.LineColor = Brushes.Green.Color;
                x.PointsVisible = false;
                x.Title = seriesName;
            }
        }

        internal static double GetMaxYaxisValue(ChartAreaDefinition chart)
        {
            // Starts at NaN so that NaN comes back when no series has a numeric maximum, and
            // AddOrUpdateRateSeries draws nothing for it. For maxima 120 and 340 the result is
            // 340.
            double maxVal = double.NaN;
            var series = chart.SecondaryAxis.AssociatedSeries;
            foreach (var item in series)
            {
                if (item.MaxValueIsANumber())
                {
                    double val = item.GetMaximumYValue();
                    if (double.IsNaN(maxVal))
                    {
                        maxVal = val;
                    }
                    else if (val > maxVal)
                    {
                        maxVal = val;
                    }
                }
            }
            return maxVal;
        }
    }
}
