/*
 * Catalog ESP motor contract covering identity, manufacturer, series, model, configuration,
 * diameter and length, nameplate power, voltage and amperage, efficiency and power factor, plus
 * the motor's coefficient rows.
 */
namespace Velroren.Production.Engineering.Catalogs
{
    public interface IImplEspMotor : ICatalogEntity
    {
        int MotorID { get; }
        string ManufacturerName { get; }
        string Series { get; }
        string Model { get; }
        string Configuration { get;}
        double? Diameter { get; }
        double? Length { get; }
        double? NPPower { get; }
        double? NPVoltage { get; }
        double? NPAmperage { get; }
        double? Efficiency { get; }
        double? PowerFactor { get; }

        System.Collections.Generic.IEnumerable<IMotorCoefficient> GetMotorCoefficients();
    }
}
