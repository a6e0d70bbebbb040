namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for set of data that might have scaled symbols
	/// </summary>
	public interface ISymbolScalableSet
	{
        #region Properties

		bool ScaledSymbol
		{
			get;
			set;
		}

		/// <summary>
		/// Used when ScaledSymbol is true to get each record's symbol scale.
		/// </summary>
		GetSymbolScaleCallBack GetSymbolScaleCallBack
		{
			get;
			set;
		}

        #endregion
    }
}
