/*
 * Marks an object whose highlighted state can be read and set.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IHighlightable
    {
        bool IsHighlighted { get; set; }
    }
}
