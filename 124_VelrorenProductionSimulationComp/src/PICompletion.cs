using PipesimCSLink;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Inflow from a productivity index: the liquid PI for a liquid completion, the gas PI for a
    /// gas one.
    /// </summary>
    internal class PICompletion : Completion
    {
        public PICompletion(CompletionModel completion, FluidMode fluidMode)
            : base(completion, fluidMode)
        {
            var piModel = completion as PIModel;
            if (piModel != null)
            {
                PsUtilities.StringToCharArray("PI", EngineData.IFP.ifptyp);
                // The same units CalcPi converts an engine PI back with.
                EngineData.IFP.ifppi = CompletionBasis == CompletionType.Gas
                    ? UnitConverterFactory.GetSIToEngine("Gas_Productivity_Index_Per_Pressure")(piModel.GasPI)
                    : UnitConverterFactory.GetSIToEngine("Liquid_Productivity_Index")(piModel.LiquidPI);
                EngineData.ifpbpc = piModel.UseVogelBelowBubblepoint;
                EngineData.IFP.wcut_correct = piModel.UseVogelWaterCutCorrection;
            }
        }
    }
}
