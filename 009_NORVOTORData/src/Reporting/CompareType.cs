namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Enumerates the comparisons a report filter can apply to a value.
	/// </summary>
	public enum CompareType
	{
		/// <summary>Greater than.</summary>
		GT = 0,

		/// <summary>Greater than or equal to.</summary>
		GE = 1,

		/// <summary>Less than.</summary>
		LT = 2,

		/// <summary>Less than or equal to.</summary>
		LE = 3,

		/// <summary>Equal to.</summary>
		EQ = 4,

		/// <summary>Not equal to.</summary>
		NE = 5
	}
}
