/*
 * Declares a gas lift valve record holding manufacturer, series and valve type strings, a
 * VpcRawData string, and numeric bellow area, port size and Ptro pressure, each numeric value
 * defaulting to NaN.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplVpcGasLiftValve : IImplModelItem
    {
        [UnitMeasurement("Small_Area")]
        [DefaultValue(double.NaN)]
        double BellowArea { get; set; }

        [DefaultValue("")]
        string Manufacturer { get; set; }

        /// <summary>
        /// PortSize uses the Tube_Wall_Thickness measure tag, while BellowArea uses Small_Area.
        /// </summary>
        [UnitMeasurement("Tube_Wall_Thickness")]
        [DefaultValue(double.NaN)]
        double PortSize { get; set; }

        [UnitMeasurement("Pressure")]
        [DefaultValue(double.NaN)]
        double Ptro { get; set; }

        [DefaultValue("")]
        string Series { get; set; }

        [DefaultValue("")]
        string ValveType { get; set; }

        [DefaultValue("")]
        string VpcRawData { get; set; }
    }
}
