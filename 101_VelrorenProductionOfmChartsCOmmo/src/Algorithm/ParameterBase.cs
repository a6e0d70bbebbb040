using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    /// <summary>
    /// Holds named parameter values and their unit strings; the concurrent dictionaries allow
    /// access from several threads.
    /// </summary>
    public abstract class ParameterBase
    {
        #region Names
        
        /// <summary>
        /// Key names below are dictionary keys; the Title constants are display labels and may
        /// differ from keys, such as DLim and "Switch Rate".
        /// </summary>
        public const string Eur = "EUR";
        public const string Qi = "qi";
        public const string Qinf = "qinf";
        public const string B = "b";
        public const string Di = "Di";
        public const string Ti = "ti";
        public const string Te = "te";
        public const string N = "n";
        public const string Dinf = "Dinf";
        public const string Tau = "Tau";
        public const string A = "a";
        public const string M = "m";
        public const string DLim = "DLim";
        public const string InitialTime = "initialTime";
        public const string InitialSlope = "initialSlope";
        public const string FinalRate = "FinalRate";
        public const string CumProdTitle = "Cumulative Production";
        public const string CumProd = "Cum Prod";
        public const string CumProductionReportingDateTitle = "Cumulative @ Reporting Date";
        public const string CumProductionReportingData = "CumProd@Date";
        public const string ReservesReportingDate = "Reserves@Date";
        public const string ReportDate = "ReportDate";
        public const string Q1 = "q1";
        public const string Reserve = "Reserve";
        public const string ArpsAlgorithmName = "Arps";
        public const string DuongAlgorithmName = "Duong";
        public const string SepdAlgorithmName = "SEPD";
        public const string PowerLawAlgorithmName = "Power Law";
        public const string CalculatedAlgorithmName = "Calculated";
        public const string ForecastEndBy = "End by";
        public const string ForecastEndByRate = "Rate";
        public const string ForecastEndByTime = "Time";
        public const string ForecastPeriod = "Forecast Period";
        public const string RateLimit = "Rate Limit";
        public const string LastSavedBy = "Last Saved By";
        public const string SavedDate = "Saved Date";
        public const string Parameters = "Parameters";
        public const string Slope = "Slope";
        public const string Intercept = "Intercept";
        public const string StartRatio = "Start Ratio";
        public const string EndRatio = "End Ratio";
        public const string FitMethod = "Fit Method";
        public const string Empty = "";
        public const string EurTitle = "EUR";
        public const string QiTitle = "qi";
        public const string QinfTitle = "qinf";
        public const string BTitle = "b";
        public const string DiTitle = "Di";
        public const string TiTitle = "ti (Start Time)";
        public const string TeTitle = "te (End Time)";
        public const string NTitle = "n";
        public const string DinfTitle = "Dinf";
        public const string TauTitle = "Tau";
        public const string ATitle = "a";
        public const string MTitle = "m";
        public const string DLimTitle = "Switch Rate";
        public const string InitialTimeTitle = "Initial Time";
        public const string InitialSlopeTitle = "Initial Slope";
        public const string FinalRateTitle = "Final Rate";
        public const string ReservesReportingDateTitle = "Reserves @ Reporting Date";
        public const string ReportDateTitle = "Report Date";
        public const string Q1Title = "q1";
        public const string ReserveTitle = "Reserves";
        public const string ArpsAlgorithmNameTitle = "Arps";
        public const string DuongAlgorithmNameTitle = "Duong";
        public const string SepdAlgorithmNameTitle = "SEPD";
        public const string PowerLawAlgorithmNameTitle = "Power Law";
        public const string CalculatedAlgorithmNameTitle = "Calculated";
        public const string ForecastEndByTitle = "End By";
        public const string ForecastEndByRateTitle = "Rate";
        public const string ForecastEndByTimeTitle = "Time";
        public const string ForecastPeriodTitle = "Forecast Period";
        public const string RateLimitTitle = "Rate Limit";
        public const string LastSavedByTitle = "Last Updated By";
        public const string SavedDateTitle = "Last Updated Date";
        public const string TemplateTitle = "Template";
        public const string ParametersTitle = "Parameters";
        public const string SlopeTitle = "Slope";
        public const string InterceptTitle = "Intercept";
        public const string StartRatioTitle = "Start Ratio";
        public const string EndRatioTitle = "End Ratio";
        public const string FitMethodTitle = "Fit Method";

        #endregion

        /// <summary>
        /// Keys compare case-sensitively, so "N" and "n" are different entries.
        /// </summary>
        protected readonly ConcurrentDictionary<string, double> ParameterDictionary = new ConcurrentDictionary<string, double>();
        protected readonly ConcurrentDictionary<string, string> UnitDictionary = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Get value
        /// </summary>
        /// <param name="key">name of the parameter to get</param>
        /// <returns>value of the parameter</returns>
        public double GetValue(string key)
        {
            double value;
            // A missing key returns NaN rather than throwing, so NaN means either unset or not yet
            // fitted.
            return ParameterDictionary.TryGetValue(key, out value) ? value : double.NaN;
        }

        /// <summary>
        /// Add the parameter to the dictionary, or update it if it already exists.
        /// </summary>
        /// <param name="key">the name of the parameter</param>
        /// <param name="value">the parameter value</param>
        public void SetValue(string key, double value)
        {
            // Last write wins; an existing value is replaced without merging.
            ParameterDictionary.AddOrUpdate(key, value, (k, v) => value);
        }

        /// <summary>
        /// Enumerates a live view of the dictionary, not a snapshot list; order is not guaranteed.
        /// </summary>
        public IEnumerable<Tuple<string, double>> Values
        {
            get
            {
                return ParameterDictionary.Select(x => new Tuple<string, double>(x.Key, x.Value));
            }
        }

        public string GetUnitValue(string key)
        {
            string value;
            // A missing unit yields an empty string.
            return UnitDictionary.TryGetValue(key, out value) ? value : string.Empty;
        }

        public void SetUnitValue(string key, string value)
        {
            UnitDictionary.AddOrUpdate(key, value, (k, v) => value);
        }
    }

    /// <summary>
    /// Every value starts as NaN so unfitted parameters are distinguishable from zero.
    /// </summary>
    public class ArpsParameters : ParameterBase
    {
        public ArpsParameters()
        {
            SetValue(Qi, double.NaN);
            SetUnitValue(Qi, "bbl/d");
            SetValue(Di, double.NaN);
            SetUnitValue(Di, "M.n.");
            SetValue(B, double.NaN);
            SetUnitValue(Eur, "bbl");
            SetUnitValue(Reserve, "bbl");
            SetUnitValue(FinalRate, "bbl/d");

            SetValue(Eur, double.NaN);
        }
    }

    /// <summary>
    /// No units are registered here, so GetUnitValue returns an empty string for every key.
    /// </summary>
    public class DuongParameters : ParameterBase
    {
        public DuongParameters()
        {
            SetValue(A, double.NaN);
            SetValue(M, double.NaN);
            SetValue(Q1, double.NaN);
            SetValue(Qinf, double.NaN);
            SetValue(InitialTime, double.NaN);
            SetValue(InitialSlope, double.NaN);
            SetValue(Eur, double.NaN);
        }
    }
    /// <summary>
    /// Seeds the same keys that GetOptimizeParameters fills, plus Eur.
    /// </summary>
    public class SepdParameters : ParameterBase
    {
        public SepdParameters()
        {
            SetValue(Qi, double.NaN);
            SetValue(Tau, double.NaN);
            SetValue(N, double.NaN);
            SetValue(Eur, double.NaN);
        }
    }

    public class PowerlawParameters : ParameterBase
    {
        public PowerlawParameters()
        {
            SetValue(Qi, double.NaN);
            SetValue(Dinf, double.NaN);
            SetValue(Di, double.NaN);
            SetValue(N, double.NaN);
            SetValue(Eur, double.NaN);
        }
    }
}
