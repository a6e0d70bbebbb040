using System;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Provides an abstract representation of time boundaries defined for time series reports.
	/// </summary>
	public interface IReportTimeBoundary : IAnnotation
	{
		/// <summary>
		/// The time stamp of the boundary.
		/// </summary>
		DateTime Timestamp { get; }
	}

}
