namespace NORVOTOR.Data
{
	/// <summary>
	/// Enumerates all the possible sort order types that can be specified in a case data query.
	/// </summary>
	public enum SortOrder
	{
		/// <summary>
		/// Indicates that no sort order will be applied to the query results.
		/// The unit operation (DU) timestamps are omitted entirely from the result set.
		/// This is by far the fastest mode of operation.
		/// </summary>
		None = 0,

		/// <summary>
		/// Indicates that results will be sorted in the ascending order of the unit operation timestamp.
		/// </summary>
		Ascending = 1,

		/// <summary>
		/// Indicates that results will be sorted in the descending order of the unit operation timestamp.
		/// </summary>
		Descending = 2
	}
}
