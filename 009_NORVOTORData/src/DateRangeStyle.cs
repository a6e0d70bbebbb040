using System.ComponentModel.DataAnnotations;

namespace NORVOTOR.Data
{
	/// <summary>
	/// Enumerates the styles of date ranges selected by the user in queries.
	/// </summary>
	/// <seealso cref="DateRangeUnit"/>
	public enum DateRangeStyle
	{
		/// <summary>
		/// Indicates that no time range filters will be applied to the results of the query.
		/// </summary>
		AllAvailable = 0,

		/// <summary>
		/// Indicates that the set of cases between "Now" and a certain number of recent <see cref="DateRangeUnit"/>s will
		/// be included in the query results.
		/// A "Now" value will be updated to the current system time when the query is executed, allowing recent cases
		/// to be included without the need to change the filter.
		/// </summary>
		MostRecent,

		/// <summary>
		/// Indicates that the set of cases that fall between a latest time and a certain number of recent
		/// <see cref="DateRangeUnit"/>s will be included in the query results.
		/// </summary>
		[Display(Name = "Most recent on database")]
		MostRecentPriorTo,

		/// <summary>
		/// Indicates that the set of cases that fall between a specified start and end date will
		/// be included in the query results.
		/// </summary>
		Custom
	}
}
