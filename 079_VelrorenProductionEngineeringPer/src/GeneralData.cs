/*
 * Holds the header fields for a perforation run report; only ReportDate is derived, and the rest
 * are plain settable values.
 */
namespace Velroren.Production.Engineering.PerforationAnalysis
{
    using System;

    /// <summary>
    /// A class to hold general data for the perforation run.
    /// </summary>
    public class GeneralData
    {
        /// <summary>
        /// Null or empty input leaves ReportDate null. Any other text goes through DateTime.Parse,
        /// which throws on unparseable input, and a parsed DateTime.MinValue is replaced by the
        /// current local time.
        /// </summary>
        public GeneralData(string reportDate)
        {
            if (!string.IsNullOrEmpty(reportDate))
            {
                DateTime dt = DateTime.Parse(reportDate);
                ReportDate = dt == DateTime.MinValue ? string.Format("{0:MM/dd/yyyy h:mm tt}", DateTime.Now) : string.Format("{0:MM/dd/yyyy h:mm tt}", dt);
            }
        }

        public string WellName
        {
            get; set;
        }

        public string FieldName
        {
            get; set;
        }

        public string CountryName
        {
            get; set;
        }

        public string ReportDate
        {
            get; private set;
        }

        public string GeneratedBy
        {
            get; set;
        }

        public string GeneratedFor
        {
            get; set;
        }
    }
}
