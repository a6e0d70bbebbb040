namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Enumerates the possible ways to group variables in consolidated reports.
	/// </summary>
	public enum GroupBy
	{
		/// <summary>Ungrouped listing of all variables.</summary>
		Default = -1,

		/// <summary>
		/// Poor man's default for reports where grouping is irrelevant.
		/// </summary>
		ObjectType = 0,

		/// <summary>Groups the variables by the common variable names, sorted alphabetically.</summary>
		Variable = 1,

		/// <summary>Groups the variables by the object they came from, sorted alphabetically.</summary>
		ObjectName = 2
	}
}
