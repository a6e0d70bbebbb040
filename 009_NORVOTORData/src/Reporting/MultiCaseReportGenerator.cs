using System.Collections.Generic;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Storage;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// A base class for multi-case reporting.
	/// </summary>
	public abstract class MultiCaseReportGenerator : ReportGenerator
	{
		/// <summary>
		/// Gets or sets a collection of collection IDs representing the collections being reported on.
		/// For a non-history collection, this will only have one member.
		/// </summary>
		public IList<long> CollectionIDs { get; set; }

		/// <summary>
		/// Gets or sets the style of the report.
		/// </summary>
		public ReportStyle Style { get; set; }
	}
}
