namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for sets of data that could be rendered by labels
	/// </summary>
	public interface ILabelableSet

	{
        #region Properties

		/// <summary>
		/// LabelDisplayed only turns labels on; LabelRenderer sets how they look.
		/// </summary>
		bool LabelDisplayed
		{
			set;
			get;
		}

		object LabelRenderer
		{
			set;
			get;
		}

        #endregion
    }
}
