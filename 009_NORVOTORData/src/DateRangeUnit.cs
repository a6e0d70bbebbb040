namespace NORVOTOR.Data
{
	/// <summary>
	/// Enumerates the possible units for a <see cref="DateRangeStyle.MostRecent"/> date range query.
	/// This is used in the SIF report filter settings.
	/// </summary>
	/// <seealso cref="DateRangeStyle"/>
	public enum DateRangeUnit
	{
		/// <summary>
		/// Hours is 0. Values are positional, so reordering them changes their meaning.
		/// </summary>
		Hours,
		Days,
		Weeks,
		Months,
		Years
	}
}
