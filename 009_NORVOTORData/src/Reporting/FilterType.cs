namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Enumerates how the variable filters of a report section are combined.
	/// </summary>
	public enum FilterType
	{
		/// <summary>All filters must match.</summary>
		MatchAll = 0,

		/// <summary>Any one filter must match.</summary>
		MatchAny = 1
	}
}
