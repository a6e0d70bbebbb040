using PipesimCSLink;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Inflow from the Forchheimer equation: its coefficients A and F, passed to the engine as
    /// given.
    /// </summary>
    internal class ForchheimerCompletion : Completion
    {
        public ForchheimerCompletion(CompletionModel completion, FluidMode fluidMode)
            : base(completion, fluidMode)
        {
            var forchheimerModel = completion as ForchheimerCompletionModel;
            if (forchheimerModel != null)
            {
                PsUtilities.StringToCharArray("FORCHHEIMER", EngineData.IFP.ifptyp);
                EngineData.IFP.ifp_a = forchheimerModel.CoefficientA;
                EngineData.IFP.ifp_b = forchheimerModel.CoefficientF;
            }
        }
    }
}
