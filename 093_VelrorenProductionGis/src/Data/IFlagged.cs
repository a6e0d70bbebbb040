using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// The interface for a flagged data
    /// </summary>
	public interface IFlagged
	{

        #region Properties

        /// <summary>
        /// Flagged switches flag drawing for the set as a whole, not for single records.
        /// </summary>
        bool Flagged { get; set; }

		#endregion
    }
}
