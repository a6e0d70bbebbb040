/*
 * Report generator for one flowsheet object, built from a database connection and object ID,
 * holding balance reports by key.
 */
using System.Collections.Generic;

using NORVOTOR.Utilities;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.UnitsOfMeasure;

namespace NORVOTOR.Data.Reporting
{
	public class FlowsheetReportGenerator : ObjectReportGenerator
	{
		public FlowsheetReportGenerator(PSDbConnection dbCxn, long objectID)
		{
			this.Connection = dbCxn;
			this.ObjectID = objectID;
		}

		/// <summary>
		/// Only this class can set it; the constructor leaves it unset.
		/// </summary>
		public Dictionary<BalanceKey, BalanceReport> BalanceReports { get; private set; }
	}
}
