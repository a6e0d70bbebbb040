/*
 * Exposes a single read-write double Value with nothing else attached.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDoubleOptionBase
    {
        double Value { get; set; }
    }
}
