namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
	/// <summary>
	/// Type of regression
	/// </summary>
	public enum RegessionType
	{
		/// <summary>
		/// The historic.
		/// </summary>
		Historic = 0,

		/// <summary>
		/// The user defined.
		/// </summary>
		UserDefined = 1,

		/// <summary>
		/// The db saved.
		/// </summary>
		DbSaved = 2
	}
}
