using System.Linq;
using System.Collections.Generic;
using NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// An object that populates an overall Report's report table based on a 
    /// given Report's calculations.
    /// </summary>
    public class SingleCaseFinalReportGenerator : ObjectReportGenerator
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbCxn">Passes the SimCalcs.db file that contains the information</param>
        /// <param name="objectID">Passes the objects ID</param>
        public SingleCaseFinalReportGenerator(PSDbConnection dbCxn, long objectID, IList<long> collIDs)
        {
            // Set the Report ID
            Connection = dbCxn;
            // The template is loaded here in the constructor, so a bad object ID fails when the
            // generator is built, not when it runs.
            ObjectID = objectID;

            // Create a template
            Template = new DbReportTemplate(Connection, ObjectID);

            // Determine what collection IDS to use
            if (collIDs == null || collIDs.Count == 0)
            {
                // The default case (no collection...)
                collIDs = new long[] { Template.ReportObject.CollectionID };
            }
            // A null or empty list falls back to the template's own collection, so CollectionIDs
            // always holds at least one ID.
            CollectionIDs = collIDs;

            // Indicate this class supports cancel
            SupportsCancellation = true;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the Collection Ids for the report style being used...
        /// </summary>
        public IList<long> CollectionIDs { get; private set; }

        /// <summary>
        /// Returns the report template used to build this report's results in .GetReportTable.
        /// </summary>
        public DbReportTemplate Template { get; private set; }

        /// <summary>
        /// Returns the report data associated with this report's results in .GetReportTable.
        /// </summary>
        public ReportData[] SectionData { get; private set; }

        /// <summary>
        /// Gets the ReportBuilder object.
        /// </summary>
        private ReportBuilder ReportBuilder { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Build the report.
        /// </summary>
        public override void GetReportTable()
        {
            // Set the report to have a single case style
            Template.ReportStyle = ReportStyle.SingleCase;

            // Only the top-level template is set to single case here; child templates keep their
            // own style.
            try
            {
                // Create a new report builder
                ReportBuilder = new ReportBuilder(Connection, Template, CollectionIDs);
                // Builder progress is passed on through this generator's own progress handler.
                ReportBuilder.ReportProgressChanged += OnReportProgressChanged;

                // Get the section data...
                List<ReportData> data = ReportBuilder.QueryForData(true);
                // Holds every section's data; this method never sets Results.
                SectionData = data.ToArray();
            }
            finally
            {
                // Runs even when the query throws, so Cancel never reaches a builder that is no
                // longer in use.
                ReportBuilder = null;
            }
        }

        /// <summary>
        /// Cancel the report generation process.
        /// </summary>
        public override void Cancel()
        {
            // Does nothing unless GetReportTable is running.
            if (ReportBuilder != null)
                ReportBuilder.Cancel();
        }

        #endregion
    }
}
