/*
 * Gives a dashboard's printable parts as an array of IPrintable.
 */
namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IDashboard
    {
        IPrintable[] Printables { get; }
    }
}
