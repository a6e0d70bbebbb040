using System;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Symbol
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Excluded from COM, since this symbol exposes generic events.
	/// </summary>
	[ComVisible(false)]
	public interface IBarrelSymbol : IPointSymbol, ISymbol, ICloneable
	{
		/// <summary>
		/// What is the color of the barrel border?
		/// </summary>
		Color BorderColor { get; set;}
		/// <summary>
		/// What is the color of the barrel?
		/// </summary>
		Color BarrelColor { get; set;}
		/// <summary>
		/// Raised when the outline size changes.
		/// </summary>
		event EventHandler<EventArgs> OnOutlineSizeChanged;
	}
}
