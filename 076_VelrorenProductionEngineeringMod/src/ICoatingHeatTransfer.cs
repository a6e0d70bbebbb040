/*
 * Declares a coating layer with a description, thickness and thermal conductivity, linked to a
 * PipeHeatTransfer.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICoatingHeatTransfer
    {
        string Description { get; set; }
        PipeHeatTransfer PipeHeatTransfer { get; set; }
        double ThermalConductivity { get; set; }
        double Thickness { get; set; }
    }
}
