namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
	/// <summary>
	/// Kinds of direction indicators.
	/// </summary>
	internal enum IndicatorType
	{
		/// <summary>
		/// Numeric values are explicit, so code that stores or compares them as integers keeps
		/// working if members are reordered.
		/// </summary>
		ProfileDirection = 0,
		FlowDirection = 1,
		InOutLet = 2,
	}
}
