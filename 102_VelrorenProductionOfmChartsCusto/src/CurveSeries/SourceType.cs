namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
	/// <summary>
	/// Type of source used
	/// </summary>
	public enum SourceType
	{
		/// <summary>
		/// The regression.
		/// </summary>
		Regression = 0,

		/// <summary>
		/// The saved.
		/// </summary>
		Saved = 1,

		/// <summary>
		/// The compare.
		/// </summary>
		Compare = 2
	}
}
