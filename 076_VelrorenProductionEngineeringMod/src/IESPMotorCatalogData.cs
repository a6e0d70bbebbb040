/*
 * Describes an ESP motor catalog entry: name, manufacturer, NP amperage, power and voltage, and
 * floor efficiency and power factor. Its ESPMotorCoefficient entries sit in a get-only collection.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IESPMotorCatalogData
    {
        double FloorEfficiency { get; set; }

        double FloorPowerFactor { get; set; }

        string Manufacturer { get; set; }

        IDomainObjectCollection<ESPMotorCoefficient> MotorCoefficients { get; }

        string MotorName { get; set; }

        double NPAmperage { get; set; }

        double NPPower { get; set; }

        double NPVoltage { get; set; }
    }
}
