/*
 * Holds case type name constants and maps a case type string onto the CaseType enum.
 */
namespace NORVOTOR.Data
{
    using NORVOTOR.Data.Reporting;

    public static class CaseTypes
    {
        public const string Standard = "Standard";
        public const string TimeSeries = "Time Series";
        public const string Monitoring = "Monitoring";
        
        public const string TimeSeriesBase = "Time Series Base";
        public const string MonitoringBase = "Monitoring Base";

        /// <summary>
        /// Returns CaseType.Standard whenever the enum parser rejects the input, so an unrecognized
        /// name never throws here.
        /// </summary>
        public static CaseType GetCaseType(string caseType)
        {
            CaseType toReturn;
            if (Utilities.EnumParser.TryParse(caseType, out toReturn))
            {
                return toReturn;
            }

            return CaseType.Standard;
        }
    }
}
