/*
 * Declares the inputs of a two-phase separator: operating pressure, efficiency, which fluid phase
 * is the product and which is separated, and whether the separated stream is connected onward.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Class to represent rudimentary two phase separator (for metering)
    /// </summary>
    public interface IImplTwoPhaseSeparator : IImplEquipment
    {
        [DefaultValue(false)]
        bool ConnectToSeparatedStream { get; set; }

        [UnitMeasurement("Efficiency")]
        [DefaultValue(double.NaN)]
        double Efficiency { get; set; }

        [UnitMeasurement("Pressure")]
        [DefaultValue(double.NaN)]
        double Pressure { get; set; }

        /// <summary>
        /// ProductFluid and SeparatedFluid both default to liquid, so at least one must be set
        /// explicitly for the two to differ.
        /// </summary>
        [DefaultValue(SeparatorFluidType.liquid)]
        SeparatorFluidType ProductFluid { get; set; }

        [DefaultValue(SeparatorFluidType.liquid)]
        SeparatorFluidType SeparatedFluid { get; set; }

    }
}
