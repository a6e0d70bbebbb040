using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Storage;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Reporting
{
    public partial class HxHistoryReportGenerator : HistoryReportGenerator
    {
		#region Fields

		/// <summary>
		/// Maps each required view ID to its matched rows; a null value means the view has not been
		/// gathered yet.
		/// </summary>
		private Dictionary<long, DataRow[]> _requiredViewData;

		#endregion // Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="HxHistoryReportGenerator"/> class.
		/// </summary>
		public HxHistoryReportGenerator(PetroSIM_Collections appRoot)
			: base(appRoot)
        {
        }

		#endregion // Constructor

		#region Public Methods

		/// <summary>
		/// Repeated IDs are ignored, and a null array leaves the set of required views unchanged.
		/// </summary>
		public void AddRequiredViewIds(params long[] viewIds)
		{
			if (viewIds != null)
			{
				if (_requiredViewData == null)
				{
					_requiredViewData = new Dictionary<long, DataRow[]>();
				}
				foreach (long viewId in viewIds)
				{
					if (!_requiredViewData.ContainsKey(viewId))
					{
						_requiredViewData.Add(viewId, null);
					}
				}
			}
		}

		/// <summary>
		/// Returns false when the view is unknown, has not been gathered yet, or matched no rows.
		/// </summary>
		public bool TryGetViewData(long viewId, out DataRow[] dataRows)
		{
			if (_requiredViewData == null)
			{
				dataRows = null;
				return false;
			}
			if (_requiredViewData.TryGetValue(viewId, out dataRows) && 
				dataRows != null && 
				dataRows.Length > 0)
			{
				return true;
			}
			return false;
		}

		#endregion // Public Methods

		#region Public Properties

		public DataTable KpiImprovementTable { get; private set; }

		/// <summary>
		/// The base pass must fill Results first, because required view rows are matched against
		/// those results before any extra query runs.
		/// </summary>
		public override void GetReportTable()
		{
			// make sure we have collections to report on
			base.GetReportTable();

			// Run logical query collections with facade layer...
			using (PSEntities.PSEntities ctx = this.Connection.NewContext())
			{
				this.GetRequiredViewData(ctx);
				this.GetKpiImprovementTable(ctx);
			}
		}

		#endregion // Public Properties

		#region Private Methods

		private void GetRequiredViewData(PSEntities.PSEntities ctx)
		{
			// Convenience method...
			Func<DataRow, string, string, bool> columnValueIs = delegate(DataRow row, string colName, string value)
			{
				// Report names are compared case-insensitively.
				return string.Compare(row.Field<string>(colName), value, true) == 0;
			};

			if (_requiredViewData == null)
			{
				return;
			}

			// for each collection ID, extract the same data as for a single collection and pivot based on collection ID
			long[] viewIds = _requiredViewData.Keys.ToArray();
			long[] cases = this.CollectionIDs.ToArray();
			EnumerableRowCollection<DataRow> currResults = this.Results.AsEnumerable();
			var reportNameById = ctx.PetroSIM_Views
				.Where(view => viewIds.Contains(view.ViewID))
				.Select(view => new { ViewID = view.ViewID, ViewName = view.ViewName })
				.ToDictionary(v => v.ViewID, v => v.ViewName);
			foreach (long viewId in viewIds)
			{
				// Throws KeyNotFoundException for a view ID that has no row in PetroSIM_Views.
				string reportName = reportNameById[viewId];
				DataRow[] rows = currResults.Where(r => columnValueIs(r, "Report", reportName)).ToArray();
				// The view is queried and pivoted on its own only when the history results hold no
				// rows with its report name.
				if (rows.Length == 0) // then we couldn't match up this report name in the existing results, query for it, pivot it and extract it ourselves
				{
					DataTable kpiReport = DataViewReport.GetReportTable(ctx, viewId, cases);
					if (kpiReport != null && kpiReport.Rows.Count > 0)
					{
						// "pivot" this single report data table
						HistoryReportGenerator.PivotDataView(ref kpiReport, reportName);

						// match rows for it
						rows = kpiReport.AsEnumerable().Where(r => columnValueIs(r, "Report", reportName)).ToArray();
					}
				}
				// Can store an empty array, which TryGetViewData reports as no data.
				_requiredViewData[viewId] = rows;
			}
		}
		#endregion // Private Methods
	}
}
