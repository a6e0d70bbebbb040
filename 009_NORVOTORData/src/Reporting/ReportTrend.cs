/*
 * ReportTrend builds a read-only chart from a stored summary item. ConstructFrom takes the child
 * objects of type TrendedVariable, orders them by their Offset attribute, and wraps each one as
 * the Y variable of its own series. It takes the X variable from the first XVariable child, if
 * there is one. Nothing assigns Axis2DataSeries or the per-series XVariable, so both stay null.
 */
using System.Collections.Generic;
using System.Linq;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.Storage;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Defines a read-only trend chart of a report summary, built from stored
	/// trended variables.
	/// </summary>
	public class ReportTrend : SummaryItem, IChart
	{

		#region Construction and Copy

		/// <summary>
		/// Initialises a instance with the specified name.
		/// </summary>
		public ReportTrend(string name) : base(name)
		{ }

		public override void ConstructFrom(DbObject summItemObj)
		{
			// A missing Offset counts as double.MaxValue, so those variables sort last. OrderBy is
			// stable, so equal offsets keep their stored order.
			DbObject[] trendVarObjs = summItemObj.Objects.Where((o) => o.ObjectType == "TrendedVariable").OrderBy((o) => o.Variables.GetAttributeValue("Offset", double.MaxValue)).ToArray();

			List<IChartDataSeries> dataSeries = new List<IChartDataSeries>();

			// Load children
			foreach (DbObject trendVarObj in trendVarObjs) {
				ReportDataSeries series = new ReportDataSeries();
				series.YVariable = new TrendedVariable(trendVarObj);
				dataSeries.Add(series);
			}
			DataSeries = dataSeries.ToArray();

			DbObject xvarObj = summItemObj.Objects.Where((o) => o.ObjectType == "XVariable").FirstOrDefault();
			if (xvarObj != null) {
				XVariable = new TrendedVariable(xvarObj);
			}
		}

		/// <summary>
		/// Every series reports itself as visible.
		/// </summary>
		private class ReportDataSeries : IChartDataSeries
		{
			public IChartVariable YVariable { get; set; }

			public IChartVariable XVariable { get; set; }

			public bool IsVisible { get { return true; } }
		}

		public string Title { get { return Name; } }

		public bool IsReadOnly { get { return true; } }

		public bool AllowAxisHighlighting { get { return false; } }

		public bool DetectOutliers { get { return true; } }

		public ICollection<IChartDataSeries> DataSeries { get; private set; }

		public ICollection<IChartDataSeries> Axis2DataSeries { get; private set; }

		public IChartVariable XVariable { get; private set; }

		#endregion
	}
}
