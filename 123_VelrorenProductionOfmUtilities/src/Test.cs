/*
 * Reads test definitions from the batch XML. Tests collects each test element, and Test.Read turns
 * its attributes into a result file path, a log flag, a frequency, a date mode and the dates that
 * mode needs. It then reads nested entities and functions into the test's own collections. Every
 * value found and every missing attribute is recorded in ExecuteBatchReport.ErrorStrings.
 * Attribute names must match exactly, while attribute values and child element names are compared
 * in lower case.
 */
namespace Velroren.Production.Ofm.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    public class Test
    {
        private EntityCollection _entities = new EntityCollection();
        private Functions _functions = new Functions();

        /// <summary>
        /// These defaults hold when an attribute is absent or not recognised. The dates stay at
        /// DateTime's default value until Read sets them.
        /// </summary>
        public Test()
        {
            this.ReportDateType = Velroren.Production.Ofm.Utilities.ReportDateType.LastDate;
            this.Frequency = ReportFrequency.eResultFrequencyAllRows;
            this.LogReport = false;
        }

        public ReportDateType ReportDateType { get; set; }

        public ReportFrequency Frequency { get; set; }

        /// <summary>
        /// Filled only in the AtDate mode, and only when the AtDate attribute exists.
        /// </summary>
        public DateTime AtDate { get; set; }

        public EntityCollection EntityCollection
        {
            get
            {
                return this._entities;
            }
            set
            {
                this._entities = value;
            }
        }

        public Functions Functions
        {
            get
            {
                return this._functions;
            }
            set
            {
                this._functions = value;
            }
        }

        /// <summary>
        /// An absolute path that Read resolves against the batch file's folder.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Filled only in the DateRange mode, and only when both StartDate and EndDate attributes
        /// exist; EndDate follows the same rule.
        /// </summary>
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public bool LogReport { get; set; }

        /// <summary>
        /// Attributes are read in a fixed order. The date mode must be known before the switch
        /// picks which date attributes to look at, so a StartDate on an AtDate test is ignored.
        /// Nested collections are appended to, so calling Read twice on one Test adds the same
        /// entities again.
        /// </summary>
        public bool Read(XmlNode topNode, string batchFileName)
        {
            bool flag = false;
            XmlAttribute fileNameAttribute = topNode.Attributes["FileName"];
            if (fileNameAttribute != null)
            {
                // A relative name is joined to the batch file's folder. For example, batch
                // runs\suite.xml and FileName out\a.txt give runs\out\a.txt, which GetFullPath
                // makes absolute. A rooted FileName replaces the folder part, as Path.Combine
                // does.
                string path = Path.Combine(Path.GetDirectoryName(batchFileName), fileNameAttribute.InnerText);
                this.FileName = Path.GetFullPath(path);
                ExecuteBatchReport.ErrorStrings.Add(string.Format("File Name: {0}", this.FileName));
            }
            else
            {
                ExecuteBatchReport.ErrorStrings.Add("File name is not specified for Test");
            }
            XmlAttribute logReportAttribute = topNode.Attributes["LogReport"];
            if (logReportAttribute != null)
            {
                // Only the text "true", in any case, turns on the log report; any other value,
                // such as "yes", gives false.
                this.LogReport = logReportAttribute.InnerText.ToLower() == "true";
                ExecuteBatchReport.ErrorStrings.Add(string.Format("Log Report: {0}", this.LogReport));
            }
            else
            {
                ExecuteBatchReport.ErrorStrings.Add("LogReport is not specified. Regular Report is assumed");
            }
            XmlAttribute frequencyAttribute = topNode.Attributes["Frequency"];
            // Values are compared in lower case, so "Monthly" and "MONTHLY" both match. "none"
            // maps to all rows and "default" to the automatic frequency. An unknown value keeps
            // the constructor's AllRows and is logged as that.
            if (frequencyAttribute != null)
            {
                if (frequencyAttribute.InnerText.ToLower() == "annually")
                {
                    this.Frequency = ReportFrequency.eResultFrequencyAnnual;
                }
                else if (frequencyAttribute.InnerText.ToLower() == "semiannually")
                {
                    this.Frequency = ReportFrequency.eResultFrequencySemiAnnual;
                }
                else if (frequencyAttribute.InnerText.ToLower() == "quarterly")
                {
                    this.Frequency = ReportFrequency.eResultFrequencyQuarterly;
                }
                else if (frequencyAttribute.InnerText.ToLower() == "monthly")
                {
                    this.Frequency = ReportFrequency.eResultFrequencyMonthly;
                }
                else if (frequencyAttribute.InnerText.ToLower() == "daily")
                {
                    this.Frequency = ReportFrequency.eResultFrequencyDaily;
                }
                else if (frequencyAttribute.InnerText.ToLower() == "hourly")
                {
                    this.Frequency = ReportFrequency.eResultFrequencyHourly;
                }
                else if (frequencyAttribute.InnerText.ToLower() == "minute")
                {
                    this.Frequency = ReportFrequency.eResultFrequencyMinute;
                }
                else if (frequencyAttribute.InnerText.ToLower() == "second")
                {
                    this.Frequency = ReportFrequency.eResultFrequencySecond;
                }
                else if (frequencyAttribute.InnerText.ToLower() == "none")
                {
                    this.Frequency = ReportFrequency.eResultFrequencyAllRows;
                }
                else if (frequencyAttribute.InnerText.ToLower() == "default")
                {
                    this.Frequency = ReportFrequency.eResultFrequencyAuto;
                }
                ExecuteBatchReport.ErrorStrings.Add(string.Format("Frequency:{0}", this.Frequency));
            }
            else
            {
                ExecuteBatchReport.ErrorStrings.Add("Frequency Not specified AllRows is assumed");
            }
            XmlAttribute reportDateTypeAttribute = topNode.Attributes["ReportDateType"];
            if (reportDateTypeAttribute != null)
            {
                // An unrecognised value leaves LastDate in place, and that mode needs no dates.
                if (reportDateTypeAttribute.InnerText.ToLower() == "lastdate")
                {
                    this.ReportDateType = Velroren.Production.Ofm.Utilities.ReportDateType.LastDate;
                }
                else if (reportDateTypeAttribute.InnerText.ToLower() == "atdate")
                {
                    this.ReportDateType = Velroren.Production.Ofm.Utilities.ReportDateType.AtDate;
                }
                else if (reportDateTypeAttribute.InnerText.ToLower() == "daterange")
                {
                    this.ReportDateType = Velroren.Production.Ofm.Utilities.ReportDateType.DateRange;
                }
                else if (reportDateTypeAttribute.InnerText.ToLower() == "alldates")
                {
                    this.ReportDateType = Velroren.Production.Ofm.Utilities.ReportDateType.AllDates;
                }
                ExecuteBatchReport.ErrorStrings.Add(string.Format("Report Date Type:{0}", this.ReportDateType));
            }
            else
            {
                ExecuteBatchReport.ErrorStrings.Add("ReportDateType Not specified LastDate is assumed");
            }
            // LastDate and AllDates read no date attributes, so they match no case in the switch.
            switch (this.ReportDateType)
            {
                case Velroren.Production.Ofm.Utilities.ReportDateType.AtDate:
                {
                    XmlAttribute atDateAttribute = topNode.Attributes["AtDate"];
                    if (atDateAttribute != null)
                    {
                        // DateTime.Parse uses the current culture and throws FormatException on
                        // unreadable text. The exception leaves Read unfinished and propagates to
                        // the caller.
                        this.AtDate = DateTime.Parse(atDateAttribute.InnerText);
                        ExecuteBatchReport.ErrorStrings.Add(string.Format("AtDate Value {0}", this.AtDate));
                    }
                    else
                    {
                        ExecuteBatchReport.ErrorStrings.Add("AtDate type is specified, but Date is missing");
                    }
                    break;
                }
                case Velroren.Production.Ofm.Utilities.ReportDateType.DateRange:
                {
                    XmlAttribute startDateAttribute = topNode.Attributes["StartDate"];
                    XmlAttribute endDateAttribute = topNode.Attributes["EndDate"];
                    // Both dates are required; if either one is missing, neither is set.
                    if ((startDateAttribute != null) && (endDateAttribute != null))
                    {
                        this.StartDate = DateTime.Parse(startDateAttribute.InnerText);
                        this.EndDate = DateTime.Parse(endDateAttribute.InnerText);
                        ExecuteBatchReport.ErrorStrings.Add(string.Format("StartDate {0} EndDate {1}", this.StartDate, this.EndDate));
                    }
                    else
                    {
                        ExecuteBatchReport.ErrorStrings.Add("DateRange type is specified, but Start Date or End Date is missing");
                    }
                    break;
                }
            }
            // Every entities or functions child is read into the same collections, so two entities
            // elements give one combined list.
            foreach (XmlNode childNode in topNode.ChildNodes)
            {
                if (childNode.Name.ToLower() == "entities")
                {
                    this.EntityCollection.Read(childNode);
                }
                else if (childNode.Name.ToLower() == "functions")
                {
                    this.Functions.Read(childNode);
                }
            }
            return flag;
        }
    }

    /// <summary>
    /// Each test is added before it is read, so if its Read throws, the partly read test is already
    /// in the list.
    /// </summary>
    public class Tests : List<Test>
    {
        public bool Read(XmlNode topNode, string batchFileName)
        {
            bool flag = false;
            foreach (XmlNode node in topNode.ChildNodes)
            {
                if (node.Name.ToLower() == "test")
                {
                    Test item = new Test();
                    base.Add(item);
                    item.Read(node, batchFileName);
                }
            }
            return flag;
        }
    }
}
