using System;
using System.Linq;
using System.Data;

namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// An object that create's a DataTable representing a true report with sections
    /// and subsections.
    /// </summary>
    public class ReportSectionReportGenerator : ObjectReportGenerator
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dbCxn">DbConnection to the Project.db file containing the information</param>
        /// <param name="objectID">ID of the report section to be processed</param>
        public ReportSectionReportGenerator(PSDbConnection dbCxn, long objectID)
        {
            // Connection and ObjectID are only stored here; the template is read from them when
            // GetReportTable runs.
            Connection = dbCxn;
            ObjectID = objectID;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Build the requested data table
        /// </summary>
        public override void GetReportTable()
        {
            // Rebuilt on every call, so Template always holds the template from the most recent
            // call.
            Template = new DbReportTemplate(Connection, ObjectID);

            // Use this collection ID...
            long[] collectionIDs = new long[] { Template.ReportObject.CollectionID };

            // Apply Single mode
            Template.ApplyToAll((t) => { t.ReportStyle = ReportStyle.SingleCase; });

            // Create a new report builder
            ReportBuilder rbld = new ReportBuilder(Connection, Template, collectionIDs);

            // Query for data
            ReportData rptData = rbld.QueryForData().FirstOrDefault();

            // Capture the table
            Results = rptData.Table;
        }

        /// <summary>
        /// Returns the report template used in the last invocation of GetReportTable.
        /// </summary>
        public DbReportTemplate Template { get; private set; }

        #endregion
    }
}
