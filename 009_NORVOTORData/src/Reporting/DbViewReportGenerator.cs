using System;
using System.Data;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Storage;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Reporting
{
    public class DbViewReportGenerator : MultiCaseReportGenerator
    {
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DbViewReportGenerator"/> class.
		/// </summary>
		public DbViewReportGenerator(long viewId)
        {
			this.ViewId = viewId;
        }
		#endregion // Constructor

		#region Public Properties

		/// <summary>
		/// Gets or sets the view identifier uniquely identifying the logical query used for this report.
		/// </summary>
		public long ViewId { get; set; }

		public override void GetReportTable()
		{
			// Reset first so a failed query does not leave an earlier result in place.
			this.Results = new DataTable();

			// Run logical query collections with facade layer...
			using (PSEntities.PSEntities ctx = this.Connection.NewContext())
			{
				string pivotColName;
				var data = DataViewReport.GetReportTable(ctx, this.ViewId, this.CollectionIDs, this.Style, GroupBy.Default, out pivotColName);
				if (data != null)
				{
					try
					{
						// Pivots only when the query named a time column; the newest-first order
						// comes from the TimeSeriesDesc setting.
						if (!String.IsNullOrWhiteSpace(pivotColName))
						{
							SortOrder so = IAppInfo.GetAppSetting<bool>("TimeSeriesDesc") ? SortOrder.Descending : SortOrder.Ascending;
							// If the pivot throws InvalidOperationException, the table is kept
							// unpivoted.
							data = data.Pivot(pivotColName, "Value", so);
						}
					}
					catch (InvalidOperationException)
					{
					}
				}
				this.Results = data;
			}
		}
		#endregion // Public Properties
	}
}
