using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Map;

namespace Velroren.Production.Gis.Renderer
{   
    #region  BarrelRenderer

    /// <summary>
	/// Defines the renderer that renders a collection of records using symbols at their shape locations at certain ratio and
    /// size with color matches each individual field value
	/// </summary>
	public interface IBarrelRenderer : IRatioRenderer, IFieldsRenderer, ISymbolsRenderer
	{
		IField SizeField
		{
			get;
			set;
		}

        /// <summary>
        /// SizeMode says whether the size comes from the symbol, SizeField's value, a ratio or a
        /// sum.
        /// </summary>
        SizeModeType SizeMode
        {
            get;
            set;
        }
	}
    #endregion
}
