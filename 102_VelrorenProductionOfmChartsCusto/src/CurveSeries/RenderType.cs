namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries {
	/// <summary>
	/// Type of rendering
	/// </summary>
	public enum RenderType {
		/// <summary>
		/// The full render includes computation data values and rendering visuals.
		/// </summary>
		Full,

		/// <summary>
		/// The UI only render just includes rendering visuals.
		/// </summary>
		UiOnly,
	}
}
