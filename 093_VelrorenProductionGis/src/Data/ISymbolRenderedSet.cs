namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for set of data that could be rendered by symbol, label and selection renderer
	/// </summary>
	public interface ISymbolRenderedSet
	{
        #region Properties

		object SymbolRenderer
		{
			get;
			set;
		}

		object LabelRenderer
		{
			get;
			set;
		}

		object SelectionRenderer
		{
			get;
			set;
		}

        #endregion
    }
}
