using PipesimCSLink;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Inflow from the Jones equation: the laminar coefficient A and the turbulent coefficient B of
    /// the completion's basis, passed to the engine as given.
    /// </summary>
    internal class JonesCompletion : Completion
    {
        public JonesCompletion(CompletionModel completion, FluidMode fluidMode)
            : base(completion, fluidMode)
        {
            var jonesModel = completion as JonesCompletionModel;
            if (jonesModel != null)
            {
                PsUtilities.StringToCharArray("JONES", EngineData.IFP.ifptyp);
                var isGas = CompletionBasis == CompletionType.Gas;
                EngineData.IFP.ifp_a = isGas ? jonesModel.GasCoefficientA : jonesModel.LiquidCoefficientA;
                EngineData.IFP.ifp_b = isGas ? jonesModel.GasCoefficientB : jonesModel.LiquidCoefficientB;
            }
        }
    }
}
