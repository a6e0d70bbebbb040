/*
 * Declares an Efficiency, a PHValue and a CalculatePH flag beside it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDeWaardCorrosionModel
    {
        bool CalculatePH { get; set; }
        double Efficiency { get; set; }
        double PHValue { get; set; }
    }
}
