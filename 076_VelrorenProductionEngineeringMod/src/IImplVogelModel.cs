/*
 * Declares a completion model parameterised by an absolute open flow potential, tagged as a liquid
 * flow rate, and a Vogel coefficient, both defaulting to NaN.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Model IPR curves using Vogel's Equation.
    /// </summary>
    public interface IImplVogelModel : IImplCompletionModel
    {
        [UnitMeasurement("Liquid_Flowrate")]
        [DefaultValue(double.NaN)]
        double AbsoluteOpenFlowPotential { get; set; }

        /// <summary>
        /// No UnitMeasurement tag: the coefficient is a plain number.
        /// </summary>
        [DefaultValue(double.NaN)]
        double VogelCoefficient { get; set; }

    }
}
