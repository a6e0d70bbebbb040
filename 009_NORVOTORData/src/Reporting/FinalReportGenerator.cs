using System.Text;
using System.Data;
using System.Linq;
using NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// An object that populates an overall Report's report table based on a 
    /// given Report's calculations.
    /// </summary>
    public class FinalReportGenerator : MultiCaseReportGenerator
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reportId">ID of the Report that defines what's to be done</param>
        public FinalReportGenerator(long reportId)
        {
            // Set the Report ID
            ReportId = reportId;
            SupportsCancellation = true;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Specifies the report to be processed
        /// </summary>
        public long ReportId { get; set; }

        /// <summary>
        /// Set this flag to true to have SQLite create query planner archives; this means that when the.
        /// report has a Recover Delta object this causes the SQL to be written as text to a file
        /// and the analysis process is run twice (two cases are evaluated).
        /// </summary>
        public bool GenerateQueryPlans { get; set; } 

        /// <summary>
        /// Archive of Query Plan files...
        /// </summary>
        public string QueryPlanArchive { get; private set; }

        /// <summary>
        /// Set this flag to true to have the GetReportTable return a format datatable, populated with 
        /// format strings, suitable for display. If false, the raw data is given.
        /// </summary>
        public bool GetFormattedTable { get; set; }

        /// <summary>
        /// Returns the report template used to build this report's results in .
        /// GetReportTable.
        /// </summary>
        public ReportTemplate ReportTemplate { get; private set; }

        /// <summary>
        /// Returns the report data associated with this report's results in .
        /// GetReportTable.
        /// </summary>
        public ReportData ReportData { get; private set; }

        /// <summary>
        /// Returns the ReportBuilder 
        /// </summary>
        private ReportBuilder ReportBuilder { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Fetches the Report table.
        /// </summary>
        public override void GetReportTable()
        {
            // Create the results: this is a preexisting table...
            Results = new DataTable();

            // Collects template diagnostics here so they can still be published in the finally
            // block if the query throws part-way.
            StringBuilder diagnostics = new StringBuilder(256);
            try
            {
                // Retrieve the template
                ReportTemplate = new DbReportTemplate(Connection, ReportId);
                // The template writes its diagnostics through this sink; the text reaches the
                // Diagnostics property only once the try block ends.
                ReportTemplate.DiagnosticsSink = (s) => { diagnostics.AppendLine(s); };

                // Override the current report style -- always shows all columns, regardless of number of cases
                ReportTemplate.ApplyToAll((t) =>
                {
                    // Forces the default style on the template and every child it applies to, so
                    // all columns appear whatever the number of cases.
                    t.ReportStyle = ReportStyle.Default;
                });

                // Do the option to show diagnostics
                if (VerboseDiagnostics)
                {
                    // Verbose output is switched on across every template, not only the top-level
                    // one.
                    ReportTemplate.ApplyToAll((t) => { t.DiagnosticsLevel = MultiCaseDiagnostics.Verbose; });
                }

                // Create a new report builder
                ReportBuilder = new ReportBuilder(Connection, ReportTemplate, CollectionIDs, Style, true);
                // Copied onto the builder before querying, since the archive read back below comes
                // from the builder after QueryForData.
                ReportBuilder.GenerateQueryPlans = GenerateQueryPlans;
                ReportBuilder.SafeMode = true;
                // Progress from the builder is forwarded through this generator's own progress
                // handler.
                ReportBuilder.ReportProgressChanged += OnReportProgressChanged;

                // Query for data
                ReportData = ReportBuilder.QueryForData().FirstOrDefault();

                // Keep query plan archive (if set...)
                QueryPlanArchive = ReportBuilder.QueryPlanArchive;
            }
            finally
            {
                // Runs on success and on failure alike, so the diagnostics gathered so far are
                // kept even when the query throws.
                Diagnostics = diagnostics.ToString();
                // Clearing the builder here makes a later Cancel a no-op once generation has
                // ended.
                ReportBuilder = null;
            }

            // Only act if we have data...
            if (ReportData != null)
            {
                // If QueryForData returned no data, Results stays the empty table created at the
                // start.
                if (GetFormattedTable)
                {
                    Results = ReportData.GetFormattedTable(Connection);
                }
                else
                {
                    Results = ReportData.Table;
                }
            }
        }

        /// <summary>
        /// Cancel the report generation process.
        /// </summary>
        public override void Cancel()
        {
            // Cancel only reaches a builder while GetReportTable is running; at any other time the
            // property is null and nothing happens.
            if (ReportBuilder != null)
                ReportBuilder.Cancel();
        }

        #endregion
    }
}
