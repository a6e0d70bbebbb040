using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The three phase separator holds information about the thermodynamic state of 
    /// the separator during a flow model simulation. A three phase separator can have many
    /// inlet flows and gas, oil and water product flows.Because this model employs a thermodynamic
    /// flash model for performing its calculations it must be sited in a thermodynamically consistent
    /// context. Each thermodynamically consistent sub network can have at most one reference pressure
    /// and one reference temperature. The reference pressure and temperature are formally defined
    /// as the pressure and temperature of the thermodynamic flash needed to estimate the equilibrium
    /// fluid state properties.
    /// </summary>
    public interface IImplThreePhaseSeparator : IImplEquipment
    {
        /// <summary>
        /// Efficiency of the gas-oil phase separation
        /// </summary>
        [UnitMeasurement("Efficiency")]
        [DefaultValue(double.NaN)]
        double GasOilEfficiency { get; set; }

        /// <summary>
        /// Separator pressure
        /// </summary>
        [UnitMeasurement("Pressure")]
        [DefaultValue(double.NaN)]
        double Pressure { get; set; }

        /// <summary>
        /// Property <c>ProductFluid</c>
        /// </summary>
        [DefaultValue(SeparatorFluidType.liquid)]
        SeparatorFluidType ProductFluid { get; set; }

        /// <summary>
        /// Efficiency of the water-oil phase separation
        /// </summary>
        [UnitMeasurement("Efficiency")]
        [DefaultValue(double.NaN)]
        double WaterOilEfficiency { get; set; }
    }

}
