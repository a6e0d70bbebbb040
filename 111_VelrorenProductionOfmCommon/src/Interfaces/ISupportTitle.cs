/*
 * Gives a read-only Title string for anything that displays one.
 */
namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface ISupportTitle
    {
        string Title { get; }
    }
}
