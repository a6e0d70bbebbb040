/*
 * Declares one viscosity-versus-temperature point that links back to its IImplBlackOilFluid. Both
 * values default to NaN and carry Temperature and Oil_Viscosity measure tags, and points compare
 * with one another through IEquatable.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Class to represent a data point of oil viscosity versus temperature
    /// </summary>
    public interface IImplViscosityPoint : IImplModelItem, System.IEquatable<IImplViscosityPoint>
    {
        IImplBlackOilFluid BlackOilFluid { get; set; }
        
        [UnitMeasurement("Temperature")]
        [DefaultValue(double.NaN)]
        double Temperature { get; set; }

        /// <summary>
        /// A NaN Viscosity fails every ordered comparison, so check it with double.IsNaN before
        /// using the point.
        /// </summary>
        [UnitMeasurement("Oil_Viscosity")]
        [DefaultValue(double.NaN)]
        double Viscosity { get; set; }

    }
}
