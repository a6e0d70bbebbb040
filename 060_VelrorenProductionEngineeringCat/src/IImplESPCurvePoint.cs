/*
 * One pump curve point; Pump fills it with cubic meters per second, meters, watts and a fractional
 * efficiency.
 */
namespace Velroren.Production.Engineering.Catalogs
{
    public interface IImplESPCurvePoint
    {
        int ID { get; }
        double? Flowrate { get; }
        double? Head { get; }
        double? Efficiency { get; }
        double? Power { get; }
    }
}
