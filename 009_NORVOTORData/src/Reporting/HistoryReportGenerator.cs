/*
 * Builds one history report table across the selected cases from three kinds of source: KPI
 * utility objects of the base case, report templates, and the active user views. GetReportTable
 * loads the source lists, then runs one lambda per source in parallel. Each lambda opens its own
 * connection and returns a table with a leading "Report" column, or null. Non-null tables go into
 * a dictionary under a shared lock. They are then merged in source order, and the date columns are
 * sorted. CancelPending is checked before each source and after the parallel pass, and Cancel also
 * cancels any running ReportBuilder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using NORVOTOR.Utilities;

using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Monitoring;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>Class to handle obtaining and formatting data for reports and then presenting it in a DataTable.</summary>
	public class HistoryReportGenerator : MultiCaseReportGenerator
	{
		/// <summary>
		/// Marks the generator as cancellable, so callers may invoke Cancel while GetReportTable
		/// runs.
		/// </summary>
		public HistoryReportGenerator(PetroSIM_Collections appRoot)
		{
			ApplicationRoot = appRoot;
			SupportsCancellation = true;
		}

		#region Properties

		public PetroSIM_Collections ApplicationRoot { get; set; }

		#endregion //Properties

		/// <summary>
		/// Set during GetReportTable to true when the KPI, template and active view counts sum to
		/// zero.
		/// </summary>
		public bool NoReportsAvailable { get; private set; }

		public override void GetReportTable()
		{
			//clear old results
			Results = new DataTable();

			//set up for lazy-evaluation of all data tables
			var appInfo = new MonitoringAppInfo(ApplicationRoot);
			var templates = new ReportTemplate[] {};
			var activeReportNames = appInfo.ActiveReports;
			// Validation runs only when there is something to report; a failed check returns with
			// Results left as the empty table created above.
			if (templates.Length > 0 || activeReportNames.Length > 0)
			{
				//may not be necessary to check for this
				if (!Connection.ValidateReportingTables()) { return; }
			}

			PetroSIM_Objects[] kpiUtilities;
			PetroSIM_Views[] userViews;
			using (var entities = Connection.NewContext())
			{
				var baseCaseCollId = appInfo.BaseCase.CollectionID;
				// Only the base case's KPI utilities are read, ordered by name; this order later
				// decides the merge order.
				kpiUtilities = entities.PetroSIM_Objects.Where(obj => obj.CollectionID == baseCaseCollId && obj.Type == "KPIUtilityObject").OrderBy(obj => obj.ObjectName).ToArray();
				if (activeReportNames.Length != 0)
				{
					userViews = entities.PetroSIM_Views.Where(v => activeReportNames.Contains(v.ViewName)).ToArray();
					//reorganize these to match the order they appear in the tree
					userViews = userViews.OrderBy(v => v.ViewName, new ListPositionComparer<string>(activeReportNames)).ToArray();
				}
				else
				{
					userViews = new PetroSIM_Views[0];
				}
			}

			DataTable results = null;

			var numKpiUtilities = kpiUtilities.Length;
			var numTemplates = templates.Length;

			int reportCtr = 0;
			// Denominator for progress; when it is zero the parallel loop has no items, so the
			// division below never runs.
			int numReports = numKpiUtilities + numTemplates + activeReportNames.Length;
			NoReportsAvailable = numReports == 0;

			//provide some progress reporting here ... 
			var runningReports = new List<string>();
			bool addedAny = false;
			var tableDict = new Dictionary<int, DataTable>();
			var threadLock = new object { };
			// Called with true when a source starts and false when it ends, always under
			// threadLock so the shared list and counter stay consistent across parallel workers.
			Action<string, bool> UpdateProgress = (reportName, adding) =>
			{
				lock (threadLock)
				{
					if (adding)
					{
						runningReports.Add(reportName);
						addedAny = true;
					}
					else
					{
						runningReports.Remove(reportName);
						Interlocked.Increment(ref reportCtr);
					}
					string message = string.Empty;
					if (CancelPending) { message = "Cancelling..."; }
					else if (runningReports.Count>0)
					{
						// With two sources running, named A and B, the message lists both names in
						// quotes.
						message = string.Format("Getting data for {0}...", ArrayFunctions.ToString(runningReports.Select(s => "'"+s+"'")));
					}
					else
					{ message = addedAny ? "Post-processing..." : "Getting data..."; }
					// Example: 5 sources with 2 finished gives 2/5*100 = 40 percent.
					double percent = ((double)reportCtr / (double)numReports) * 100.0;
					OnReportProgressChanged(message, percent);
				}
			};

			// A source skipped by cancellation returns null before reporting progress, so it never
			// counts toward the percentage.
			Func<PetroSIM_Objects, DataTable> GetKPITable = kpiUtility =>
			{
				if (this.CancelPending) { return null; }
				try
				{ 
					UpdateProgress(kpiUtility.ObjectName, true);
					using (var conn = new PSDbConnection(Connection.ConnectionInfo))
					{ 
						using (var entities = conn.NewContext())
						{
							var kpiReportTable = KPIReport.GetKPITrendReport(entities, kpiUtility,
								CollectionIDs, KPIReportType.Default);
							try
							{
								// Pivot returns a new table; if it throws
								// InvalidOperationException, the catch below keeps the unpivoted
								// table and returns it.
								kpiReportTable = kpiReportTable.Pivot("Date", "Value");
								kpiReportTable.Columns.Add("Report", typeof(string)).SetOrdinal(0);
								foreach (var row in kpiReportTable.Rows.Cast<DataRow>())
								{
									row.BeginEdit();
									row[0] = "Key Performance Indicators";
									// Committing each row keeps the added "Report" values from
									// showing as pending changes when the tables are merged.
									row.AcceptChanges();
								}
							}
							catch(InvalidOperationException) { }//don't do anything (this seems to occur when a given report has no data)
							return kpiReportTable;
						}
					}
				}
				finally
				{ UpdateProgress(kpiUtility.ObjectName, false); }
			};

			// Forces every section of the template tree to TimeSeries for the query and restores
			// the captured style in finally, even on failure; the nullable guards the case where
			// capture never happened.
			Func<ReportTemplate, DataTable> GetReportTable = template =>
			{ 
				if (this.CancelPending) { return null; }
				var oldStyle = new ReportStyle?();
				try
				{
					UpdateProgress(template.Name, true);
					oldStyle = template.ReportStyle;
					//set its style to Time Series (for the whole tree) before querying
					template.ApplyToAll(t => t.ReportStyle = ReportStyle.TimeSeries);

					DataTable resultsTable = null;
					try
					{
						using (var conn = new PSDbConnection(Connection.ConnectionInfo))
						{
							template.DbUnitSetId = conn.GetPreferredUnitSetId();
							// Exposing the builder lets Cancel stop its query; it is cleared in
							// finally once the query ends.
							ActiveReportBuilder = new ReportBuilder(conn, template, CollectionIDs, ReportStyle.Default, true);
							ActiveReportBuilder.NumParallelQueries = 1;
							// Only the first result table from the builder is used.
							var dataTable = ActiveReportBuilder.QueryForData().FirstOrDefault();
							resultsTable = dataTable != null ? dataTable.Table : null;
						}
					}
					finally
					{ ActiveReportBuilder = null; }

					// Empty results become null, so MergeTable skips them.
					if (resultsTable == null || resultsTable.Rows.Count == 0) { return null; }

					resultsTable.Columns.Add("Report", typeof(string)).SetOrdinal(0);
					foreach (var row in resultsTable.Rows.Cast<DataRow>())
					{
						row.BeginEdit();
						row[0] = template.Name;
						row.AcceptChanges();
					}

					// Object must be renamed to Group first; renaming Section to Object before
					// that would clash with the existing Object column.
					resultsTable.Columns["Object"].ColumnName = "Group";
					resultsTable.Columns["Section"].ColumnName = "Object";
					return resultsTable;
				}
				finally
				{
					if (oldStyle.HasValue)
					{
						template.ApplyToAll(t => t.ReportStyle = oldStyle.Value);
					}
					UpdateProgress(template.Name, false);
				}
			};

			Func<PetroSIM_Views, DataTable> GetViewTable = report =>
			{
				if (this.CancelPending) { return null; }
				try
				{
					UpdateProgress(report.ViewName, true);
					using (var conn = new PSDbConnection(Connection.ConnectionInfo))
					{
						using (var entities = conn.NewContext())
						{
							var dataTable = DataViewReport.GetReportTable(entities, report.ViewID, CollectionIDs);
							if (dataTable == null || dataTable.Rows.Count == 0) { return null; }

							// PivotDataView replaces dataTable through ref with the pivoted table.
							PivotDataView(ref dataTable, report.ViewName);
							return dataTable;
						}
					}
				}
				finally
				{ UpdateProgress(report.ViewName, false); }
			};

			// Null tables are dropped, and the shared dictionary is written only under threadLock
			// because workers call this concurrently.
			Action<object, DataTable> MergeTable = (obj, reportTable) =>
			{ 
				if (reportTable != null)
				{
					try { lock (threadLock) { tableDict.Add(obj.GetHashCode(), reportTable); } }
					catch (InvalidOperationException ex)
					{
						var message = ex.Message;
					}
				}
			};

			//ensure the lazy evaluation DataSources are iterated over property
			var sources2 = kpiUtilities.Cast<object>().Union(templates.Cast<object>()).Union(userViews.Cast<object>()).ToArray();
			
			//parallel options
			var parOptions = new ParallelOptions { MaxDegreeOfParallelism = Connection.ParallelQueryMaxDOP };
			// Dispatches on the runtime type of each source; Union above has already removed
			// duplicate sources.
			Parallel.ForEach(sources2, parOptions, obj =>
			{
				DataTable dataTable = null;
				if (obj is PetroSIM_Objects)
				{ 
					dataTable = GetKPITable(obj as PetroSIM_Objects);
				}
				else if (obj is ReportTemplate)
				{
					dataTable = GetReportTable(obj as ReportTemplate);
				}
				else if (obj is PetroSIM_Views)
				{
					dataTable = GetViewTable(obj as PetroSIM_Views);
				}
				MergeTable(obj, dataTable);
			});

			// On cancellation Results stays the empty table set at the start.
			if (this.CancelPending) { return; }

			//consolidate the tables into single unit and then merge into resultsTable
			foreach (var obj in sources2)
			{
				DataTable dt;
				// The first stored table becomes the base, and later tables are merged into it
				// with preserveChanges true. With the default schema action, columns missing from
				// the base are added, so the result has the union of all date columns.
				if (tableDict.TryGetValue(obj.GetHashCode(), out dt))
				{
					if (results == null) { results = dt; results.BeginLoadData(); }
					else
					{
						results.Merge(dt, true);
					}
				}
				if (this.CancelPending) { return; }
			}

			if (results != null)
			{
				results.AcceptChanges();

				//move any timeseries results columns to be in chronological order (if they are not)
				try
				{
					// Columns after "Units" are taken as date columns and sorted by name as
					// strings, descending when the TimeSeriesDesc setting is true. Any exception,
					// such as a missing Units column, leaves the column order unchanged.
					int unitsOrd = results.Columns["Units"].Ordinal;
					var dateColumnNames = results.Columns.Cast<DataColumn>().Where(dc => dc.Ordinal > unitsOrd).Select(dc => dc.ColumnName);
					string[] sortedNames = null;
					if (IAppInfo.GetAppSetting<bool>("TimeSeriesDesc"))
					{ sortedNames = dateColumnNames.OrderByDescending(s => s).ToArray(); }
					else { sortedNames = dateColumnNames.OrderBy(s => s).ToArray(); }
					results.SortColumns(sortedNames);
				}
				catch (Exception)
				{
				}
			}

			// Results is null when no source produced rows.
			Results = results;
		}

		/// <summary>
		/// Renames CaseTime to Date and pivots Date against Value, so view tables match the KPI
		/// layout. Then it fills a leading "Report" column with the view name. If
		/// InvalidOperationException is thrown, reportTable keeps its last assigned table.
		/// </summary>
		protected static void PivotDataView(ref DataTable reportTable, string viewName)
		{
			try
			{
				//since the case time won't match the history time, column will hit vals array instead and:
				reportTable.Columns["CaseTime"].ColumnName = "Date";

				//the main point here is to create a similar table format to other reports so they can be combined and filtered
				reportTable = reportTable.Pivot("Date", "Value");
				reportTable.Columns.Add("Report", typeof(string)).SetOrdinal(0);
				reportTable.BeginLoadData();
				foreach (var row in reportTable.Rows.Cast<DataRow>())
				{
					row.BeginEdit();
					row[0] = viewName;
					row.AcceptChanges();
				}
				reportTable.AcceptChanges();
			}
			catch (InvalidOperationException) { }//don't do anything (this seems to occur when a given report has no data)
		}

		#region Cancellation

		private ReportBuilder ActiveReportBuilder { get; set; }

		private bool CancelPending { get; set; }

		/// <summary>
		/// Sets the flag checked by every source lambda and the merge loop, then stops the current
		/// ReportBuilder query if one is running.
		/// </summary>
		public override void Cancel()
		{
			CancelPending = true;
			if (ActiveReportBuilder != null)
			{ 
				ActiveReportBuilder.Cancel();
			}
		}

		#endregion //Cancellation
	}
}
