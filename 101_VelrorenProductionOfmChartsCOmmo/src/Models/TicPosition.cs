/*
 * Selects where tick marks are placed: Inside, Outside, or None.
 */
namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public enum TicPosition
    {
        Inside,
        Outside,
        None
    }
}
