using System;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Models
{
    /// <summary>
    /// One row of the rate spreadsheet; NaN marks an empty value and -1 an empty schedule.
    /// </summary>
    public class OfmDcaSpreadsheetRow
    {
        public OfmDcaSpreadsheetRow()
        {
            // Each row gets a fresh unique id, so two rows with the same date still differ.
            Id = Guid.NewGuid().ToString();

            // NaN rather than zero, so an unset rate reads as missing and not as a real zero rate.
            HistoricalRate = double.NaN;
            FittedRate = double.NaN;
            WorkingForecast = double.NaN;
            // Schedules are integers and cannot hold NaN, so -1 marks none.
            WorkingSchedule = -1;
            DatabaseForecast = double.NaN;
            DatabaseSchedule = -1;
            CumOil = double.NaN;
            WOR = double.NaN;
            GOR = double.NaN;
            Wcut = double.NaN;
            Ocut = double.NaN;
            FittedWOR = double.NaN;
            FittedGOR = double.NaN;
            FittedWcut = double.NaN;
            FittedOcut = double.NaN;
            HistoricalCum = double.NaN;
            WorkingForecastCum = double.NaN;
            DatabaseForecastCum = double.NaN;
        }

        public string Id { get; set; }

        public DateTime Date { get; set; }

        public object XValue { get; set; }

        public double HistoricalRate { get; set; }

        public double FittedRate { get; set; }

        public double WorkingForecast { get; set; }

        public int WorkingSchedule { get; set; }

        public double DatabaseForecast { get; set; }

        public int DatabaseSchedule { get; set; }

        public double CumOil { get; set; }

        public double WOR { get; set; }

        public double GOR { get; set; }

        public double Wcut { get; set; }

        public double Ocut { get; set; }

        public double FittedWOR { get; set; }

        public double FittedGOR { get; set; }

        public double FittedWcut { get; set; }

        public double FittedOcut { get; set; }

        public double HistoricalCum { get; set; }

        public double WorkingForecastCum { get; set; }

        public double DatabaseForecastCum { get; set; }
    }
}
