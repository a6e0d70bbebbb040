/*
 * Adds flag and unflag operations, by record or by field value, and a FontSymbol for flags, on top
 * of the Flagged switch inherited from IFlagged.
 */
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// The interface for a flagable data
    /// </summary>
	public interface IFlaggable : IFlagged
	{

        #region Properties

        FontSymbol FlagSymbol { get; set; }

		#endregion


        #region Methods

        void Flag(IRecord record);

        void UnFlag(IRecord record);

        void Flag(FieldValue fieldValue);

        void UnFlag(FieldValue fieldValue);

        #endregion

    }
}
