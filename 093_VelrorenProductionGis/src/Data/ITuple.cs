namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface of tuple pair
	/// </summary>
	public interface ITuple
	{
        #region Properties

		/// <summary>
		/// Untyped bounds, so both ends must be of the same comparable type.
		/// </summary>
		object Start
		{
			set;
			get;
		}

		object End
		{
			set;
			get;
		}

        #endregion
    }
}
