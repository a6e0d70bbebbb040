/*
 * Declares one coating layer used in pipe heat transfer: a description, a thermal conductivity and
 * a thickness, plus a settable link to an IImplPipeHeatTransfer.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IImplCoatingHeatTransfer : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplCoatingHeatTransfer>
  {
    [DefaultValue("")]
    string Description { get; set; }

    /// <summary>
    /// Unlike the scalar properties, this reference carries no DefaultValue attribute.
    /// </summary>
    IImplPipeHeatTransfer PipeHeatTransfer { get; set; }

    [UnitMeasurement("Thermal_Conductivity")]
    [DefaultValue(double.NaN)]
    double ThermalConductivity { get; set; }

    /// <summary>
    /// Thickness uses the Tube_Wall_Thickness unit category, so it is measured in the same units as
    /// a tube wall.
    /// </summary>
    [UnitMeasurement("Tube_Wall_Thickness")]
    [DefaultValue(double.NaN)]
    double Thickness { get; set; }
  }
}
